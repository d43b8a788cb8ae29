/*
 * Drives a WPF detail panel for one controller: it turns a raw register snapshot into LED images,
 * animations, text and row heights, and turns button clicks into setup writes. Init builds
 * updateinfos, a table keyed by register address that pairs each address with its TextBlock, raw
 * range, scale, unit, signedness and optional value labels. UpdateFromModeBusInfos reads that
 * table to render values, and BtnEventFromModeBusInfos reads it to open the matching edit dialog.
 * UpdateUI renders the table first, then decodes bit fields and registers outside the table by
 * hand. A background thread flashes the remote-stop text while a status bit is set.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Threading;

using Facilities;

using Util;
using Common;
using XProtocol.SetupWindows;
using XControls;
using System.Windows.Media.Animation;

namespace XProtocol.DetailView
{
    /// <summary>
    /// DV_UCDWDDC201V10.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class DV_UCDWDDC201V10 : BaseDetailView
    {
        /// <summary>
        /// The parameterless form leaves the inherited controller reference unset; the power and
        /// defrost handlers check it for null before use. InitializeComponent must run before Init,
        /// because InsertModeBusData stores the named TextBlocks, which are null until then.
        /// </summary>
        public DV_UCDWDDC201V10()
        {
            InitializeComponent();
            Init();
        }

        /// <summary>
        /// Stores ctrl before Init so the click handlers and the schedule window can read its ids
        /// and recent_data; controllerName is only shown in txtDetailController.
        /// </summary>
        public DV_UCDWDDC201V10(Controller ctrl, string controllerName)
        {
            InitializeComponent();

            this.controller = ctrl;
            UpdateTextBlock(this.txtDetailController, controllerName);
            Init();
        }

        #region hvac function

        #region forinit
        /// <summary>
        /// Non-null only while the defrost schedule dialog is open (see
        /// imgSetupDefrostSchedule_MouseUp); UpdateUI pushes schedule data into it only then.
        /// </summary>
        ScheduleChartWnd defrostScheduleWnd = null;
        Style hvacOnStyle = null;
        Style hvacOffStyle = null; 
        /// <summary>
        /// Loads the on/off border styles from this control's resources, then builds the address
        /// table. The as cast yields null if a resource is not a Style, and SetHVACStateCall would
        /// then assign that null.
        /// </summary>
        void Init()
        {
            hvacOnStyle = this.Resources["stateOnStyle"] as Style;
            hvacOffStyle = this.Resources["stateOffStyle"] as Style;

            // The dictionary must exist before InsertModeBusData runs, because it returns without
            // adding anything if updateinfos is null.
            updateinfos = new Dictionary<int, ModeBusInfo>();
            InsertModeBusData();
        }
        #endregion

        /// <summary>
        /// Maps a register address to its display and edit description. Each key is the same number
        /// as its entry's addr field, so a lookup by address finds the entry that reads that
        /// address.
        /// </summary>
        Dictionary<int, ModeBusInfo> updateinfos;
        /// <summary>
        /// Describes one 16-bit register: the TextBlock that shows it, its raw range, unit, scale,
        /// signedness and optional labels for particular raw values.
        /// </summary>
        public class ModeBusInfo
        {
            /// <summary>
            /// True for numeric registers edited with a min/max range; false for list registers,
            /// which show only labels from dataOptions and display MissMatchData when the raw value
            /// has no label.
            /// </summary>
            public bool bDataFormat = true;

            public int addr = 0;
            /// <summary>
            /// min and max are raw register values before scaling; for example -450 and 500 with
            /// mul01 mean -45.0 to 50.0.
            /// </summary>
            public int min = 0;
            public int max = 0;
            public Eunit unit = Eunit.empty;
            public Emulty multy = Emulty.empty;
            public Esize size = Esize.U2;
            /// <summary>
            /// Raw value to label; a label found here replaces the numeric text in
            /// UpdateFromModeBusInfos.
            /// </summary>
            public ListValueItems dataOptions = null;
            public TextBlock upDateUI = null;
            /// <summary>
            /// Numeric register without labels: bDataFormat keeps its default of true and
            /// dataOptions stays null.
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
            /// Full form, used for list registers (bDataFormat false) and for numeric registers
            /// that give one raw value a label.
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
        /// GetUnit turns each member into the suffix written after a value; empty gives no suffix.
        /// </summary>
        public enum Eunit
        {
            empty,
            tem,
            per,
            co2,
            step,
            sec,
            hour,
            min,
            count,
            hours
        }
        /// <summary>
        /// Scale of the raw value: mul0 shows the raw integer, mul01 divides by 10 for one decimal.
        /// GetMulty returns 1 only for mul0 and 10 for every other member, including empty.
        /// </summary>
        public enum Emulty
        {
            empty,
            mul0,
            mul01
        }
        /// <summary>
        /// U2 reads the register as ushort, S2 as short, so S2 is needed for values below zero such
        /// as -450.
        /// </summary>
        public enum Esize
        {
            U2,
            S2,
        }

        /// <summary>
        /// Renders one snapshot. The table pass runs first, so the hand-written updates after it
        /// win where both touch the same control, as curTemper does. Null or empty data is ignored.
        /// Positions come from CalAddress, and data[pos] and data[pos + 1] are the two bytes of one
        /// register.
        /// </summary>
        public override void UpdateUI(byte[] data)
        {
            if (data == null) return;

            if (data.Length == 0) return;

            byte[] temp = new byte[2];

            short stemp = 0;
            ushort utemp = 0;
            double dtemp = 0;
            string stemp2;

            double curTemperature = 0;
            double setTemperature = 0;

            int pos = 0;

            UpdateFromModeBusInfos(data);

            pos = CalAddress.mGetConverterAddressPos(233);
            // Address 233, byte data[pos + 1]: bit 0 drives the power button and bit 3 the defrost
            // button, the same masks 0x01 and 0x08 that imgPower_MouseUp and imgDefrost_MouseUp
            // pass when writing the register back.
            SetImagePowerButton(imgPower, data[pos + 1], (1 << 0));
            SetImageDefrostButton(imgDefrost, data[pos + 1], (1 << 3));
            // When bit 3 is set the remaining-time row collapses to height 0; when it is clear the
            // row is shown at height 18.
            if ((data[pos + 1] & (1 << 3)) > 0) ShowDefrostRemainTimePanel(rdfDefrostremaintiem, false);
            else ShowDefrostRemainTimePanel(rdfDefrostremaintiem, true);
            // Bit 2 switches the bdCooing border between the on and off styles.
            if ((data[pos + 1] & (1 << 2)) > 0) SetHVACState(bdCooing, true);
            else SetHVACState(bdCooing, false);
            // Bit 7 of the other byte starts the flicker thread. A new thread is created only when
            // none exists or the last one has ended, so repeated snapshots with the bit set don't
            // stack threads.
            if ((data[pos] & (1 << 7)) > 0)
            {
                // flicker
                if (thFlicker == null || thFlicker.IsAlive == false)
                {
                    // bFlicker true makes RemoteFlicker begin with its visible phase; bthFlicker
                    // keeps its loop alive. IsBackground lets the process exit without waiting for
                    // this thread.
                    bFlicker = true;
                    bthFlicker = true;
                    thFlicker = new Thread(RemoteFlicker);
                    thFlicker.IsBackground = true;
                    thFlicker.Start();
                }
            }
            else
            {
                // Bit clear: hide the text, clear both flags so the loop exits, then wait up to
                // 500 ms. The thread may be inside its 1500 ms sleep, so Join can return while it
                // is still alive; it then ends at its next loop check.
                RemoteVisibility(false);
                bFlicker = false;
                bthFlicker = false;
                if (thFlicker != null && thFlicker.IsAlive == true)
                {
                    thFlicker.Join(500);
                }
            }
            // Address 207, byte data[pos + 1]: bits 0 to 6 each light one output LED, and the same
            // bits drive the named animations below.
            pos = CalAddress.mGetConverterAddressPos(207);
            SetLEDForSystem(data[pos + 1], (1 << 0), imgOutputFan);
            SetLEDForSystem(data[pos + 1], (1 << 1), imgOutputLsv);
            SetLEDForSystem(data[pos + 1], (1 << 2), imgOutputComp);
            SetLEDForSystem(data[pos + 1], (1 << 3), imgOutputWaterSV);
            SetLEDForSystem(data[pos + 1], (1 << 4), imgOutputPump);
            SetLEDForSystem(data[pos + 1], (1 << 5), imgOutputFuzzySV);
            SetLEDForSystem(data[pos + 1], (1 << 6), imgOutputDefrost);
            // Bit 6 also runs the Defrost animation, bit 0 Evaporator, bit 1 SolenoidValve, and
            // bit 2 both Compressor and Condensor.
            if ((data[pos + 1] & (1 << 6)) > 0)
            {
                UpdateAnimation(ani, "Defrost", true);
            }
            else {
                UpdateAnimation(ani, "Defrost", false);
            }

            if ((data[pos + 1] & (1 << 0)) > 0)
            {
                UpdateAnimation(ani, "Evaporator", true);
            }
            else {
                UpdateAnimation(ani, "Evaporator", false);
            }

            if ((data[pos + 1] & (1 << 1)) > 0)
            {
                UpdateAnimation(ani, "SolenoidValve", true);
            }
            else {
                UpdateAnimation(ani, "SolenoidValve", false);
            }

            if ((data[pos + 1] & (1 << 2)) > 0)
            {
                UpdateAnimation(ani, "Compressor", true);
                UpdateAnimation(ani, "Condensor", true);
            }
            else {
                UpdateAnimation(ani, "Compressor", false);
                UpdateAnimation(ani, "Condensor", false);
            }

            // Pipe runs when either bit 1 or bit 2 is set, so it stays on while only one of the
            // two is set.
            if ((data[pos + 1] & (1 << 1)) > 0 || (data[pos + 1] & (1 << 2)) > 0)
            {
                UpdateAnimation(ani, "Pipe", true);

            }
            else
            {
                UpdateAnimation(ani, "Pipe", false);

            }
            // Address 220 holds minutes: 125 gives 125 / 60 = 2 and 125 % 60 = 5, shown as 2 with
            // the hours label and then 5 with the minute label; below 60, such as 45, only the
            // minutes part is shown.
            utemp = CalAddress.mGetConverterAddrToUInt16(data, 220);
            if ((utemp / 60) > 0)
                stemp2 = string.Format("{0}{1}{2}{3}", utemp / 60, Res2Str("hours"), utemp % 60, Res2Str("minute"));
            else
                stemp2 = string.Format("{0}{1}", utemp % 60, Res2Str("minute"));
            UpdateTextBlock(txtDefrostRemainTime, stemp2);
            // Address 222 is formatted the same way one unit lower: 75 shows 1 with the minute
            // label and 15 with the sec label.
            utemp = CalAddress.mGetConverterAddrToUInt16(data, 222);
            if ((utemp / 60) > 0)
                stemp2 = string.Format("{0}{1}{2}{3}", utemp / 60, Res2Str("minute"), utemp % 60, Res2Str("sec"));
            else
                stemp2 = string.Format("{0}{1}", utemp % 60, Res2Str("sec"));
            UpdateTextBlock(txtDefrostProgresstime, stemp2);
            // Address 234 warning bits: in data[pos + 1], bits 0, 1 and 4 to 7 are used and bits 2
            // and 3 are not read; in data[pos], all eight bits are used, giving 14 warning LEDs.
            pos = CalAddress.mGetConverterAddressPos(234);
            SetLEDForWarning(data[pos + 1], (1 << 0), imgWarnControlTemper);
            SetLEDForWarning(data[pos + 1], (1 << 1), imgWarnDefrostTemper);
            SetLEDForWarning(data[pos + 1], (1 << 4), imgWarnFan);
            SetLEDForWarning(data[pos + 1], (1 << 5), imgWarnComp);
            SetLEDForWarning(data[pos + 1], (1 << 6), imgWarnLP);
            SetLEDForWarning(data[pos + 1], (1 << 7), imgWarnHP);

            SetLEDForWarning(data[pos], (1 << 0), imgWarnPump);
            SetLEDForWarning(data[pos], (1 << 1), imgWarnRP);
            SetLEDForWarning(data[pos], (1 << 2), imgWarnINT);
            SetLEDForWarning(data[pos], (1 << 3), imgWarnSuperCooling);
            SetLEDForWarning(data[pos], (1 << 4), imgWarnOP);
            SetLEDForWarning(data[pos], (1 << 5), imgWarnLowTemp);
            SetLEDForWarning(data[pos], (1 << 6), imgWarnHighTemp);
            SetLEDForWarning(data[pos], (1 << 7), imgWarnLpUnstable);

            stemp = CalAddress.mGetConverterAddrToInt16(data, 210);
            curTemperature = stemp * 0.1;
            // Address 218 is read as signed tenths: raw 235 shows 23.5 followed by ℃, and raw -12
            // shows -1.2.
            stemp = CalAddress.mGetConverterAddrToInt16(data, 218);
            curTemperature = stemp * 0.1;
            UpdateTextBlock(curTemper, string.Format("{0:F1}{1}", curTemperature, GetUnit(Eunit.tem)));
            // The set temperature from address 236 goes to setupTemper; the table entry for 236
            // writes the same value to txtSetupTemper.
            stemp = CalAddress.mGetConverterAddrToInt16(data, 236);
            setTemperature = stemp * 0.1;
            UpdateTextBlock(setupTemper, string.Format("{0:F1}{1}", setTemperature, GetUnit(Eunit.tem)));

            // Address 263 is the list register edited by btnSetupDefrostTemp_Click, with labels
            // for 0 and 1. Any nonzero value shows the defrost sensor row at height 45; zero
            // collapses it.
            utemp = CalAddress.mGetConverterAddrToUInt16(data, 263);
            if (utemp > 0)
                ShowDefrostTempPanel(this.DefrostSensorTemper, true);
            else
                ShowDefrostTempPanel(this.DefrostSensorTemper, false);

            // The value read here is passed as the last argument to each of the nine
            // SetDefrostTime calls.
            utemp = CalAddress.mGetConverterAddrToUInt16(data, 246); //defrost_total_cycle_count
            if (defrostScheduleWnd != null)
            {
                // The current time comes from the low bytes of addresses 200 and 201. Slots 1 to 9
                // then read addresses 253 to 261, the same mapping SetDefrostTimeForDWController
                // uses when writing a slot.
                defrostScheduleWnd.scheduleChart.SetCurrentTime(CalAddress.mGetConverterAddrToLowByte(data, 200), CalAddress.mGetConverterAddrToLowByte(data, 201));
                pos = CalAddress.mGetConverterAddressPos(253);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(1, data[pos], data[pos + 1], utemp);

                pos = CalAddress.mGetConverterAddressPos(254);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(2, data[pos], data[pos + 1], utemp);

                pos = CalAddress.mGetConverterAddressPos(255);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(3, data[pos], data[pos + 1], utemp);

                pos = CalAddress.mGetConverterAddressPos(256);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(4, data[pos], data[pos + 1], utemp);

                pos = CalAddress.mGetConverterAddressPos(257);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(5, data[pos], data[pos + 1], utemp);

                pos = CalAddress.mGetConverterAddressPos(258);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(6, data[pos], data[pos + 1], utemp);

                pos = CalAddress.mGetConverterAddressPos(259);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(7, data[pos], data[pos + 1], utemp);

                pos = CalAddress.mGetConverterAddressPos(260);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(8, data[pos], data[pos + 1], utemp);

                pos = CalAddress.mGetConverterAddressPos(261);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(9, data[pos], data[pos + 1], utemp);
            }

        }

        /// <summary>
        /// Row height can only be set on the thread that owns rdef. Off that thread the change is
        /// queued with BeginInvoke and happens later, so callers must not rely on the height being
        /// updated when this returns.
        /// </summary>
        private void ShowDefrostRemainTimePanel(RowDefinition rdef, bool bShow)
        {
            if (rdef.CheckAccess())
                ShowDefrostRemainTimePanelCall(rdef, bShow);
            else
                rdef.Dispatcher.BeginInvoke(new ShowDefrostTempPanelCallDelegate(this.ShowDefrostRemainTimePanelCall), new object[] { rdef, bShow });
        }

        /// <summary>
        /// Same marshalling as ShowDefrostRemainTimePanel, but for the defrost sensor row.
        /// </summary>
        private void ShowDefrostTempPanel(RowDefinition rdef, bool bShow)
        {
            if (rdef.CheckAccess())
                ShowDefrostTempPanelCall(rdef, bShow);
            else
                rdef.Dispatcher.BeginInvoke(new ShowDefrostTempPanelCallDelegate(this.ShowDefrostTempPanelCall), new object[] { rdef, bShow });
        }

        /// <summary>
        /// Height 0 collapses the row; the shown height is 18 here and 45 in
        /// ShowDefrostTempPanelCall.
        /// </summary>
        private void ShowDefrostRemainTimePanelCall(RowDefinition rdef, bool bShow)
        {
            if (bShow)
                rdef.Height = new GridLength(18);
            else
                rdef.Height = new GridLength(0);
        }

        private void ShowDefrostTempPanelCall(RowDefinition rdef, bool bShow)
        {
            if (bShow)
                rdef.Height = new GridLength(45);
            else
                rdef.Height = new GridLength(0);
        }
        #region remote

        /// <summary>
        /// Hidden, unlike Collapsed, keeps the text's layout space, so flashing does not move
        /// neighbouring elements. Off the UI thread the method queues itself through the dispatcher
        /// and runs again there, where CheckAccess then succeeds.
        /// </summary>
        public void RemoteVisibility(bool bVal)
        {
            if (this.txtRemoteStop.CheckAccess())
                if (bVal)
                    this.txtRemoteStop.Visibility = Visibility.Visible;
                else
                    this.txtRemoteStop.Visibility = Visibility.Hidden;
            else
                this.txtRemoteStop.Dispatcher.BeginInvoke(new UPdateRemoteVisibility(RemoteVisibility), new object[] { bVal });
        }
        private delegate void UPdateRemoteVisibility(bool bVal);
        /// <summary>
        /// Thread and flags shared between UpdateUI and RemoteFlicker: bthFlicker keeps the loop
        /// running, and bFlicker selects the next phase.
        /// </summary>
        Thread thFlicker = null;
        bool bFlicker = false;
        bool bthFlicker = false;

        /// <summary>
        /// Alternates the remote-stop text: visible for 1500 ms, then hidden for 500 ms, a 2 s
        /// cycle, until bthFlicker is cleared. The flag is only checked between phases.
        /// </summary>
        public void RemoteFlicker()
        {
            while (bthFlicker == true)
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
        #endregion


        #endregion



        #region hvac

        /// <summary>
        /// Always queues the change through BeginInvoke, even on the UI thread, so the style
        /// changes after the current call returns.
        /// </summary>
        private void SetHVACState(Border bd, bool bHVACState)
        {
            bd.Dispatcher.BeginInvoke(new SetHVACStateDelegate(SetHVACStateCall), new object[] { bd, bHVACState });
        }

        private delegate void ResizeMainValuePanelDelegate(bool bShow);
        private delegate void SetHVACStateDelegate(Border bd, bool bHVACState);
        private delegate void ShowDefrostEndingSetupTemperDelegate(bool bShow);
        private delegate void ShowDefrostRemainTimePanelCallDelegate(RowDefinition rdef, bool bShow);
        private delegate void ShowDefrostSensorTemperDelegate(bool bShow);
        private delegate void ShowDefrostTempPanelCallDelegate(RowDefinition rdef, bool bShow);


        /// <summary>
        /// Applies the styles loaded in Init.
        /// </summary>
        private void SetHVACStateCall(Border bd, bool bHVACState)
        {
            if (bHVACState)
                bd.Style = hvacOnStyle;
            else
                bd.Style = hvacOffStyle;
        }

        /// <summary>
        /// Sets the same 45/0 heights as ShowDefrostTempPanelCall, but directly on
        /// DefrostSensorTemper and without marshalling, so WPF requires it to run on the UI thread.
        /// </summary>
        private void ShowDefrostSensorTemperCall(bool bShow)
        {
            if (bShow)
                this.DefrostSensorTemper.Height = new GridLength(45);
            else
                this.DefrostSensorTemper.Height = new GridLength(0);
        }

        #endregion

        /// <summary>
        /// Goes straight to the edit dialog for address 236 without BtnRuningFilter, so the set
        /// temperature can be changed while the controller runs.
        /// </summary>
        void btnSetupTemper_Click(object sender, RoutedEventArgs e)
        {
            BtnEventFromModeBusInfos(236, sender);
        }

        /// <summary>
        /// ShowDialog blocks until the window closes. During that time defrostScheduleWnd is
        /// non-null and UpdateUI feeds it the current time and the nine slots; setting it back to
        /// null afterwards stops those updates. Edits made in the chart come back through
        /// ChangeDefrostTime.
        /// </summary>
        void imgSetupDefrostSchedule_MouseUp(object sender, MouseButtonEventArgs e)
        {
            defrostScheduleWnd = new ScheduleChartWnd();

            defrostScheduleWnd.scheduleChart.eqpNo = 0;
            defrostScheduleWnd.scheduleChart.converterID = this.controller.ConverterID;
            defrostScheduleWnd.scheduleChart.controllerID = this.controller.ID;
            defrostScheduleWnd.scheduleChart.SetControllerName(this.controller.Name);
            defrostScheduleWnd.Owner = XProtocolManager.Instance().Owner;
            defrostScheduleWnd.scheduleChart.SetDefrostTimeForDWControllerHandler += new XControls.ScheduleChartControl.SetDefrostTimeForDWControllerDelegate(ChangeDefrostTime);
            defrostScheduleWnd.ShowDialog();
            defrostScheduleWnd = null;
        }

        /// <summary>
        /// Unpacks the chart's buffer: a UInt16 from bytes 0 and 1 in BitConverter's machine byte
        /// order, then bytes 2 to 6. The buffer needs at least 7 bytes, or BitConverter or the
        /// indexing throws. The values are forwarded in the order they were read.
        /// </summary>
        private void ChangeDefrostTime(byte[] buffer)
        {
            UInt16 controller_id = 0;
            byte equpNo = 0;
            byte count = 0;
            byte hour = 0;
            byte minute = 0;
            byte tempOffOn = 0;

            controller_id = BitConverter.ToUInt16(buffer, 0);
            equpNo = buffer[2];
            count = buffer[3];
            hour = buffer[4];
            minute = buffer[5];
            tempOffOn = buffer[6];

            SetDefrostTimeForDWController(controller_id, equpNo, count, hour, minute, tempOffOn);
        }
        /// <summary>
        /// Writes one defrost slot. count 1 to 9 selects address 253 to 261 (252 + count); any
        /// other count leaves addr at 0. Nothing is sent when controller is null, and exceptions
        /// are logged rather than rethrown.
        /// </summary>
        public void SetDefrostTimeForDWController(UInt16 converter_id, byte controller_id, byte eqpNo, byte count, byte hour, byte minute)
        {
            try
            {
                if (controller != null)
                {
                    UInt16 addr = 0;
                    switch (count)
                    {
                        case 1: addr = 253; break;
                        case 2: addr = 254; break;
                        case 3: addr = 255; break;
                        case 4: addr = 256; break;
                        case 5: addr = 257; break;
                        case 6: addr = 258; break;
                        case 7: addr = 259; break;
                        case 8: addr = 260; break;
                        case 9: addr = 261; break;
                    }

                    // Packs hour into tempByte[1] and minute into tempByte[0]. On a little-endian
                    // machine ToUInt16 then yields hour * 256 + minute, so 6:30 becomes 0x061E =
                    // 1566.
                    byte[] tempByte = new byte[2];
                    tempByte[1] = hour;
                    tempByte[0] = minute;
                    UInt16 tempData = BitConverter.ToUInt16(tempByte, 0);
                    // Confirmation text: count 3 at 6:05 gives No.3, the defrost_time label, 6
                    // with hour2, and 05 with minute, since {4:D2} pads the minute to two digits.
                    string setupOption = string.Format("No.{0} {1} : {2}{3} {4:D2}{5}", count, Res2Str("defrost_time"), hour, Res2Str("hour2"), minute, Res2Str("minute"));
                    SetValueForController(addr, tempData, setupOption);
                }
            }
            catch (Exception ex)
            {
                Logging.PrintLog("DV_UCDWDDC201V10::SetDefrostTimeForDWController() : " + ex.Message + "\n" + ex.StackTrace);
            }
        }

        #region event
        /// <summary>
        /// recent_data[33] is the cached value of address 233 under the addr - 200 indexing that
        /// BtnEventFromModeBusInfos uses. Mask 0x01 is the power bit that UpdateUI reads at bit 0.
        /// </summary>
        private void imgPower_MouseUp(object sender, MouseButtonEventArgs e)
        {
            if (this.controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }
            SetupChangePowerValue(233, (ushort)this.controller.recent_data[33], 0x01);
        }

        /// <summary>
        /// Uses the same register and cached value as the power button, with mask 0x08, the bit
        /// UpdateUI uses for the defrost button. The last argument is passed through as given.
        /// </summary>
        private void imgDefrost_MouseUp(object sender, MouseButtonEventArgs e)
        {
            if (this.controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }
            SetupChangeDefrostValue(233, (ushort)this.controller.recent_data[33], 0x08, 0x1000);
        }

        #endregion

        /// <summary>
        /// Resets the display: each LED helper gets zero for both value and mask, and each setup
        /// TextBlock is cleared to an empty string.
        /// </summary>
        public override void InitializeUI()
        {
            SetImagePowerButton(imgPower, 0, 0);
            SetImageDefrostButton(imgDefrost, 0, 0);

            SetLEDForSystem(0, 0, imgOutputFan);
            SetLEDForSystem(0, 0, imgOutputLsv);
            SetLEDForSystem(0, 0, imgOutputComp);
            SetLEDForSystem(0, 0, imgOutputWaterSV);
            SetLEDForSystem(0, 0, imgOutputPump);
            SetLEDForSystem(0, 0, imgOutputFuzzySV);
            SetLEDForSystem(0, 0, imgOutputDefrost);

            SetLEDForSystem(0, 0, imgWarnControlTemper);
            SetLEDForSystem(0, 0, imgWarnDefrostTemper);
            SetLEDForSystem(0, 0, imgWarnFan);
            SetLEDForSystem(0, 0, imgWarnComp);
            SetLEDForSystem(0, 0, imgWarnLP);
            SetLEDForSystem(0, 0, imgWarnHP);
            SetLEDForSystem(0, 0, imgWarnPump);
            SetLEDForSystem(0, 0, imgWarnRP);
            SetLEDForSystem(0, 0, imgWarnINT);
            SetLEDForSystem(0, 0, imgWarnSuperCooling);
            SetLEDForSystem(0, 0, imgWarnOP);
            SetLEDForSystem(0, 0, imgWarnLowTemp);
            SetLEDForSystem(0, 0, imgWarnHighTemp);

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
        /// Cooling tolerance, address 237, also skips BtnRuningFilter.
        /// </summary>
        private void btnSetupCoolingTolerance_Click(object sender, RoutedEventArgs e)
        {
            BtnEventFromModeBusInfos(237, sender);
        }

        /// <summary>
        /// Pattern for the handlers that follow: refuse while the controller runs, then open the
        /// dialog for the handler's address. Each address must have an entry in updateinfos, or the
        /// click does nothing.
        /// </summary>
        private void btnSetupReturnPower_Click(object sender, RoutedEventArgs e)
        {
            if (BtnRuningFilter() == true) return;
            BtnEventFromModeBusInfos(239, sender);
        }

        private void btnSetupStopDelay_Click(object sender, RoutedEventArgs e)
        {
            if (BtnRuningFilter() == true) return;
            BtnEventFromModeBusInfos(240, sender);
        }

        private void btnSetupCoolingDelay_Click(object sender, RoutedEventArgs e)
        {
            if (BtnRuningFilter() == true) return;
            BtnEventFromModeBusInfos(241, sender);
        }

        private void btnSetupCompDelay_Click(object sender, RoutedEventArgs e)
        {
            if (BtnRuningFilter() == true) return;
            BtnEventFromModeBusInfos(242, sender);
        }

        private void btnSetupPumpDown_Click(object sender, RoutedEventArgs e)
        {
            if (BtnRuningFilter() == true) return;
            BtnEventFromModeBusInfos(243, sender);
        }

        private void btnSetupAirBlow_Click(object sender, RoutedEventArgs e)
        {
            if (BtnRuningFilter() == true) return;
            BtnEventFromModeBusInfos(244, sender);
        }

        private void btnSetupStartType_Click(object sender, RoutedEventArgs e)
        {
            if (BtnRuningFilter() == true) return;
            BtnEventFromModeBusInfos(245, sender);
        }
        /// <summary>
        /// Address 246 is the cycle count, 1 to 9, whose live value UpdateUI also passes to the
        /// schedule chart.
        /// </summary>
        private void btnSetupCycleCount_Click(object sender, RoutedEventArgs e)
        {
            if (BtnRuningFilter() == true) return;
            BtnEventFromModeBusInfos(246, sender);
        }
        private void btnSetupPumpDelay_Click(object sender, RoutedEventArgs e)
        {
            if (BtnRuningFilter() == true) return;
            BtnEventFromModeBusInfos(247, sender);
        }
        private void btnSetupPumpRun_Click(object sender, RoutedEventArgs e)
        {
            if (BtnRuningFilter() == true) return;
            BtnEventFromModeBusInfos(248, sender);
        }

        private void btnSetupFuzzyRun_Click(object sender, RoutedEventArgs e)
        {
            if (BtnRuningFilter() == true) return;
            BtnEventFromModeBusInfos(249, sender);
        }
        private void btnSetupDefrostAfterAirBowDelay_Click(object sender, RoutedEventArgs e)
        {
            if (BtnRuningFilter() == true) return;
            BtnEventFromModeBusInfos(250, sender);
        }

        private void btnSetupDefrostAfterCoolingDelay_Click(object sender, RoutedEventArgs e)
        {
            if (BtnRuningFilter() == true) return;
            BtnEventFromModeBusInfos(251, sender);
        }

        private void btnSetupDefrostAfterHighTempDelay_Click(object sender, RoutedEventArgs e)
        {
            if (BtnRuningFilter() == true) return;
            BtnEventFromModeBusInfos(252, sender);
        }
        /// <summary>
        /// Address 263 is a list register; its value also shows or hides the defrost sensor row in
        /// UpdateUI.
        /// </summary>
        private void btnSetupDefrostTemp_Click(object sender, RoutedEventArgs e)
        {
            if (BtnRuningFilter() == true) return;
            BtnEventFromModeBusInfos(263, sender);
        }
        private void btnSetupIndoorTempCal_Click(object sender, RoutedEventArgs e)
        {
            if (BtnRuningFilter() == true) return;
            BtnEventFromModeBusInfos(264, sender);
        }
        private void btnSetupDefrostTempCal_Click(object sender, RoutedEventArgs e)
        {
            if (BtnRuningFilter() == true) return;
            BtnEventFromModeBusInfos(265, sender);
        }
        /// <summary>
        /// DI6, DI7 and DI8 (addresses 266 to 268) each pick one of six labels, raw 0 to 5.
        /// </summary>
        private void btnSetupDI6_Click(object sender, RoutedEventArgs e)
        {
            if (BtnRuningFilter() == true) return;
            BtnEventFromModeBusInfos(266, sender);
        }

        private void btnSetupDI7_Click(object sender, RoutedEventArgs e)
        {
            if (BtnRuningFilter() == true) return;
            BtnEventFromModeBusInfos(267, sender);
        }

        private void btnSetupDI8_Click(object sender, RoutedEventArgs e)
        {
            if (BtnRuningFilter() == true) return;
            BtnEventFromModeBusInfos(268, sender);
        }

        private void btnSetupSensorTimeFan_Click(object sender, RoutedEventArgs e)
        {
            if (BtnRuningFilter() == true) return;
            BtnEventFromModeBusInfos(270, sender);
        }
        private void btnSetupSensorTimeComp_Click(object sender, RoutedEventArgs e)
        {
            if (BtnRuningFilter() == true) return;
            BtnEventFromModeBusInfos(271, sender);
        }
        private void btnSetupSensorTimeLP_Click(object sender, RoutedEventArgs e)
        {
            if (BtnRuningFilter() == true) return;
            BtnEventFromModeBusInfos(272, sender);
        }
        private void btnSetupSensorTimeHP_Click(object sender, RoutedEventArgs e)
        {
            if (BtnRuningFilter() == true) return;
            BtnEventFromModeBusInfos(273, sender);
        }
        private void btnSetupSensorTimepPump_Click(object sender, RoutedEventArgs e)
        {
            if (BtnRuningFilter() == true) return;
            BtnEventFromModeBusInfos(274, sender);
        }

        private void btnSetupSensorTimeDI6_Click(object sender, RoutedEventArgs e)
        {
            if (BtnRuningFilter() == true) return;
            BtnEventFromModeBusInfos(275, sender);
        }

        private void btnSetupSensorTimeDI7_Click(object sender, RoutedEventArgs e)
        {
            if (BtnRuningFilter() == true) return;
            BtnEventFromModeBusInfos(276, sender);
        }

        private void btnSetupSensorTimeDI8_Click(object sender, RoutedEventArgs e)
        {
            if (BtnRuningFilter() == true) return;
            BtnEventFromModeBusInfos(277, sender);
        }

        /// <summary>
        /// Low and high temperature (278, 279) accept -45.0 to 50.0, plus the raw value -451
        /// offered as the unused option.
        /// </summary>
        private void btnSetupLowTemp_Click(object sender, RoutedEventArgs e)
        {
            if (BtnRuningFilter() == true) return;
            BtnEventFromModeBusInfos(278, sender);
        }

        private void btnSetupHighTemp_Click(object sender, RoutedEventArgs e)
        {
            if (BtnRuningFilter() == true) return;
            BtnEventFromModeBusInfos(279, sender);
        }

        private void btnSetupLPUnstable_Click(object sender, RoutedEventArgs e)
        {
            if (BtnRuningFilter() == true) return;
            BtnEventFromModeBusInfos(280, sender);
        }

        #region utils

        /// <summary>
        /// Returns the suffix text. tem, per and co2 are fixed symbols, the rest are localized
        /// through Res2Str, and empty returns an empty string.
        /// </summary>
        public string GetUnit(Eunit unit)
        {
            string tempS = string.Empty;
            switch (unit)
            {
                case Eunit.tem: tempS = "℃"; break;
                case Eunit.per: tempS = "%"; break;
                case Eunit.co2: tempS = "ppm"; break;
                case Eunit.step: tempS = Res2Str("step"); break;
                case Eunit.sec: tempS = Res2Str("sec"); break;
                case Eunit.hour: tempS = Res2Str("hour"); break;
                case Eunit.min: tempS = Res2Str("minute"); break;
                case Eunit.count: tempS = Res2Str("count"); break;
                case Eunit.hours: tempS = Res2Str("hours"); break;
            }

            return tempS;
        }

        /// <summary>
        /// Returns true, after telling the user, when the controller is running; callers then
        /// return without opening a dialog.
        /// </summary>
        public bool BtnRuningFilter()
        {
            if (controller.IsRunning == true)
            {
                MessageBox.Show(Res2Str("cant_change_on_running"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Error);
                return true;
            }
            return false;
        }

        /// <summary>
        /// Finds the table entry for addr and opens the matching edit dialog; an address not in the
        /// table returns silently. The current raw value is controller.recent_data[addr - 200], so
        /// address 239 reads index 39.
        /// </summary>
        public void BtnEventFromModeBusInfos(UInt16 addr, object sender)
        {
            string setUpOption = string.Empty;

            if (updateinfos == null) return;
            ModeBusInfo info;
            updateinfos.TryGetValue(addr, out info);
            if (info == null) return;

            if (info.bDataFormat == false)
            {
                // List register: the dialog offers the dataOptions labels and starts from the
                // current raw value.
                SetupControllerListValue(sender, controller.recent_data[(addr - 200)], (UInt16)addr, true, info.dataOptions);
            }
            else
            {
                // Numeric registers with a special value: only the first dataOptions entry is
                // offered, such as 0 for "unused". It is preselected when the current raw value
                // equals that entry's key.
                if (info.dataOptions != null && info.dataOptions.Count > 0)
                {
                    // Bounds are divided by GetMulty: for 278, -450 and 500 become -45.0 and 50.0
                    // with scale 10, and the key -451 is offered alongside. Each numeric entry
                    // given options in InsertModeBusData has exactly one.
                    Dictionary<int, string>.Enumerator ennum = info.dataOptions.GetEnumerator();
                    if (ennum.MoveNext())
                    {
                        setUpOption = GetRange(info.min, info.max, info.multy, info.unit);
                        SetupControllerValue_SingleMatchedValue(sender, GetUnit(info.unit), (UInt16)addr, GetMulty(info.multy), setUpOption, ((double)info.min) / GetMulty(info.multy), ((double)info.max) / GetMulty(info.multy), false, ennum.Current.Key, ennum.Current.Value, controller.recent_data[(addr - 200)] == ennum.Current.Key ? true : false);
                    }
                }
                else
                {
                    // Plain numeric register: same range text and scaled bounds, with no special
                    // value. For example, 237 with 1 to 99 and mul01 gives 0.1 to 9.9 ℃.
                    setUpOption = GetRange(info.min, info.max, info.multy, info.unit);
                    SetupControllerValue(sender, GetUnit(info.unit), (UInt16)addr, GetMulty(info.multy), setUpOption, ((double)info.min) / GetMulty(info.multy), ((double)info.max) / GetMulty(info.multy));
                }
            }

        }

        /// <summary>
        /// For each table entry, reads the raw value as signed or unsigned. It uses the dataOptions
        /// label if one matches; otherwise it formats the number when bDataFormat is true, or shows
        /// MissMatchData. The result goes to that entry's own TextBlock, so visiting order does not
        /// matter.
        /// </summary>
        public void UpdateFromModeBusInfos(byte[] data)
        {
            short stemp = 0;
            ushort utemp = 0;
            string stemp1;
            string stemp2;

            foreach (ModeBusInfo info in updateinfos.Values)
            {
                stemp = 0;
                utemp = 0;
                stemp1 = string.Empty;
                stemp2 = string.Empty;
                if (info.size == Esize.U2)
                {
                    // Example for 239: raw 0 finds the label unused; raw 30 finds none and becomes
                    // 30 with the sec label.
                    utemp = CalAddress.mGetConverterAddrToUInt16(data, info.addr);
                    if (info.dataOptions != null) info.dataOptions.TryGetValue(utemp, out stemp2);
                    if (stemp2 == null || stemp2 == string.Empty || stemp2 == string.Empty)
                    {
                        if (info.bDataFormat == true)
                        {
                            // mul01 gives one decimal, so raw 123 becomes 12.3; mul0 prints the
                            // raw integer.
                            if (info.multy == Emulty.mul01) stemp1 = String.Format("{0:F1}", utemp * 0.1);
                            else stemp1 = utemp.ToString();

                            stemp2 = string.Format("{0}{1}", stemp1, GetUnit(info.unit));
                        }
                        else
                        {
                            // List register with a raw value outside its labels, such as 7 for
                            // address 221, whose labels cover 0 to 5.
                            stemp2 = string.Format("MissMatchData");
                        }
                    }

                }
                else if (info.size == Esize.S2)
                {
                    // A signed read lets negative keys match: 278 with raw -451 shows the unused
                    // label, and raw -50 shows -5.0℃.
                    stemp = CalAddress.mGetConverterAddrToInt16(data, info.addr);
                    if (info.dataOptions != null) info.dataOptions.TryGetValue(stemp, out stemp2);
                    if (stemp2 == null || stemp2 == string.Empty || stemp2 == string.Empty)
                    {
                        if (info.bDataFormat == true)
                        {
                            if (info.multy == Emulty.mul01) stemp1 = String.Format("{0:F1}", stemp * 0.1);
                            else stemp1 = stemp.ToString();

                            stemp2 = string.Format("{0}{1}", stemp1, GetUnit(info.unit));
                        }
                        else
                        {
                            stemp2 = string.Format("MissMatchData");
                        }
                    }

                }
                UpdateTextBlock(info.upDateUI, stemp2);
            }
        }
        #endregion
        #region get sting from optionlist
        /// <summary>
        /// Looks up the label for a raw value and returns null when there is none. info.dataOptions
        /// must not be null.
        /// </summary>
        public string OptionDataReturn(short data, ModeBusInfo info)
        {
            string temp;
            info.dataOptions.TryGetValue(data, out temp);
            return temp == null ? null : temp;
        }
        public string OptionDataReturn(ushort data, ModeBusInfo info)
        {
            string temp;
            info.dataOptions.TryGetValue(data, out temp);
            return temp == null ? null : temp;
        }
        #endregion

        /// <summary>
        /// Builds the range hint shown in the edit dialogs. mul0 prints raw bounds, such as 1 ~ 250
        /// with sec for 239. Any other scale divides by GetMulty and prints one decimal, such as
        /// -45.0 ~ 50.0℃ for 236.
        /// </summary>
        private string GetRange(int min, int max, Emulty mul, Eunit unit)
        {
            string tempRange = string.Empty;
            if (mul == Emulty.mul0)
                tempRange = string.Format("{0} : {1} ~ {2}{3}", Res2Str("range"), min, max, GetUnit(unit));
            else
                tempRange = string.Format("{0} : {1:F1} ~ {2:F1}{3}", Res2Str("range"), ((double)min) / GetMulty(mul), ((double)max) / GetMulty(mul), GetUnit(unit));
            return tempRange;
        }
        /// <summary>
        /// Divisor from raw to shown value, also passed to the setup dialogs as the scale.
        /// </summary>
        private double GetMulty(Emulty mul)
        {
            return mul == Emulty.mul0 ? 1 : 10;
        }

        /// <summary>
        /// Fills updateinfos. Each key must be unique, because Dictionary.Add throws on a repeated
        /// key and this runs from the constructors. Each labelled entry gets its own
        /// ListValueItems. Addresses 253 to 261 are not here; UpdateUI and
        /// SetDefrostTimeForDWController handle them.
        /// </summary>
        public void InsertModeBusData()
        {
            if (updateinfos == null) return;
            ListValueItems tempInfo = null;

            // 210 and 218 are display-only here, since no click handler passes them to
            // BtnEventFromModeBusInfos. Both are signed tenths.
            updateinfos.Add(210, new ModeBusInfo(curDefrostSensorTemper, 210, -450, 500, Eunit.tem, Emulty.mul01, Esize.S2));
            updateinfos.Add(218, new ModeBusInfo(curTemper, 218, -450, 500, Eunit.tem, Emulty.mul01, Esize.S2));

            // 221 is a list register: raw 0 to 5 each have a label, and any other value shows
            // MissMatchData.
            tempInfo = new ListValueItems();
            tempInfo.Add(0, Res2Str("ready"));
            tempInfo.Add(1, Res2Str("pump_delay"));
            tempInfo.Add(2, Res2Str("pump_run"));
            tempInfo.Add(3, Res2Str("pump_end"));
            tempInfo.Add(4, Res2Str("fuzzy_run"));
            tempInfo.Add(5, Res2Str("completed2"));
            updateinfos.Add(221, new ModeBusInfo(txtDefrostStep, 221, 0, 5, Eunit.empty, Emulty.mul0, Esize.U2, tempInfo, false));

            updateinfos.Add(236, new ModeBusInfo(txtSetupTemper, 236, -450, 500, Eunit.tem, Emulty.mul01, Esize.S2));
            updateinfos.Add(237, new ModeBusInfo(txtSetupCoolingTolerance, 237, 1, 99, Eunit.tem, Emulty.mul01, Esize.S2));

            // Here and below, many numeric entries give raw 0 one label, shown instead of a number
            // and offered as the special choice in the edit dialog, while the editable range
            // starts at 1.
            tempInfo = new ListValueItems();
            tempInfo.Add(0, Res2Str("unused"));
            updateinfos.Add(239, new ModeBusInfo(txtSetupReturnPower, 239, 1, 250, Eunit.sec, Emulty.mul0, Esize.U2, tempInfo, true));
            tempInfo = new ListValueItems();
            tempInfo.Add(0, Res2Str("unused"));
            updateinfos.Add(240, new ModeBusInfo(txtSetupStopDelay, 240, 1, 250, Eunit.sec, Emulty.mul0, Esize.U2, tempInfo, true));
            tempInfo = new ListValueItems();
            tempInfo.Add(0, Res2Str("unused"));
            updateinfos.Add(241, new ModeBusInfo(txtSetupCoolingDelay, 241, 1, 900, Eunit.sec, Emulty.mul0, Esize.U2, tempInfo, true));
            tempInfo = new ListValueItems();
            tempInfo.Add(0, Res2Str("unused"));
            updateinfos.Add(242, new ModeBusInfo(txtSetupCompDelay, 242, 1, 250, Eunit.sec, Emulty.mul0, Esize.U2, tempInfo, true));
            tempInfo = new ListValueItems();
            // 243 gives raw 0 the fixed label LP instead of a localized word.
            tempInfo.Add(0, "LP");
            updateinfos.Add(243, new ModeBusInfo(txtSetupPumpDown, 243, 1, 250, Eunit.sec, Emulty.mul0, Esize.U2, tempInfo, true));
            tempInfo = new ListValueItems();
            tempInfo.Add(0, Res2Str("always"));
            tempInfo.Add(1, Res2Str("interlock2"));
            updateinfos.Add(244, new ModeBusInfo(txtSetupAirBlow, 244, 0, 1, Eunit.empty, Emulty.mul0, Esize.U2, tempInfo, false));
            tempInfo = new ListValueItems();
            tempInfo.Add(0, Res2Str("unused"));
            tempInfo.Add(1, Res2Str("cycle"));
            tempInfo.Add(2, Res2Str("input"));
            updateinfos.Add(245, new ModeBusInfo(txtSetupStartType, 245, 0, 2, Eunit.empty, Emulty.mul0, Esize.U2, tempInfo, false));
            // 246 to 249 have no labels, so every value, including one outside min and max, shows
            // as a number with its unit.
            updateinfos.Add(246, new ModeBusInfo(txtSetupCycleCount, 246, 1, 9, Eunit.count, Emulty.mul0, Esize.U2));
            updateinfos.Add(247, new ModeBusInfo(txtSetupPumpDelay, 247, 1, 250, Eunit.sec, Emulty.mul0, Esize.U2));
            updateinfos.Add(248, new ModeBusInfo(txtSetupPumpRun, 248, 1, 60, Eunit.min, Emulty.mul0, Esize.U2));
            updateinfos.Add(249, new ModeBusInfo(txtSetupFuzzyRun, 249, 1, 60, Eunit.min, Emulty.mul0, Esize.U2));
            tempInfo = new ListValueItems();
            tempInfo.Add(0, Res2Str("unused"));
            updateinfos.Add(250, new ModeBusInfo(txtSetupDefrostAfterAirBowDelay, 250, 1, 360, Eunit.sec, Emulty.mul0, Esize.U2, tempInfo, true));
            tempInfo = new ListValueItems();
            tempInfo.Add(0, Res2Str("unused"));
            updateinfos.Add(251, new ModeBusInfo(txtSetupDefrostAfterCoolingDelay, 251, 1, 360, Eunit.sec, Emulty.mul0, Esize.U2, tempInfo, true));
            tempInfo = new ListValueItems();
            tempInfo.Add(0, Res2Str("unused"));
            updateinfos.Add(252, new ModeBusInfo(txtSetupDefrostAfterHighTempDelay, 252, 1, 240, Eunit.min, Emulty.mul0, Esize.U2, tempInfo, true));
            tempInfo = new ListValueItems();
            tempInfo.Add(0, Res2Str("unused"));
            tempInfo.Add(1, Res2Str("used"));
            updateinfos.Add(263, new ModeBusInfo(txtSetupDefrostTemp, 263, 0, 1, Eunit.empty, Emulty.mul0, Esize.U2, tempInfo, false));
            // Calibration offsets are signed tenths: -99 to 99 means -9.9 to 9.9.
            updateinfos.Add(264, new ModeBusInfo(txtSetupIndoorTempCal, 264, -99, 99, Eunit.tem, Emulty.mul01, Esize.S2));
            updateinfos.Add(265, new ModeBusInfo(txtSetupDefrostTempCal, 265, -99, 99, Eunit.tem, Emulty.mul01, Esize.S2));
            tempInfo = new ListValueItems();
            tempInfo.Add(0, "OP");
            tempInfo.Add(1, "INT");
            tempInfo.Add(2, "OC");
            tempInfo.Add(3, "RP");
            tempInfo.Add(4, "DEF");
            tempInfo.Add(5, "RM");
            updateinfos.Add(266, new ModeBusInfo(txtSetupDI6, 266, 0, 5, Eunit.empty, Emulty.mul0, Esize.U2, tempInfo, false));
            tempInfo = new ListValueItems();
            tempInfo.Add(0, "OP");
            tempInfo.Add(1, "INT");
            tempInfo.Add(2, "OC");
            tempInfo.Add(3, "RP");
            tempInfo.Add(4, "DEF");
            tempInfo.Add(5, "RM");
            updateinfos.Add(267, new ModeBusInfo(txtSetupDI7, 267, 0, 5, Eunit.empty, Emulty.mul0, Esize.U2, tempInfo, false));
            tempInfo = new ListValueItems();
            tempInfo.Add(0, "OP");
            tempInfo.Add(1, "INT");
            tempInfo.Add(2, "OC");
            tempInfo.Add(3, "RP");
            tempInfo.Add(4, "DEF");
            tempInfo.Add(5, "RM");
            updateinfos.Add(268, new ModeBusInfo(txtSetupDI8, 268, 0, 5, Eunit.empty, Emulty.mul0, Esize.U2, tempInfo, false));
            tempInfo = new ListValueItems();
            tempInfo.Add(0, Res2Str("unused"));
            updateinfos.Add(270, new ModeBusInfo(txtSetupSensorTimeFan, 270, 1, 250, Eunit.sec, Emulty.mul0, Esize.U2, tempInfo, true));
            tempInfo = new ListValueItems();
            tempInfo.Add(0, Res2Str("unused"));
            updateinfos.Add(271, new ModeBusInfo(txtSetupSensorTimeComp, 271, 1, 250, Eunit.sec, Emulty.mul0, Esize.U2, tempInfo, true));
            tempInfo = new ListValueItems();
            tempInfo.Add(0, Res2Str("unused"));
            updateinfos.Add(272, new ModeBusInfo(txtSetupSensorTimeLP, 272, 1, 600, Eunit.sec, Emulty.mul0, Esize.U2, tempInfo, true));
            tempInfo = new ListValueItems();
            tempInfo.Add(0, Res2Str("unused"));
            updateinfos.Add(273, new ModeBusInfo(txtSetupSensorTimeHP, 273, 1, 250, Eunit.sec, Emulty.mul0, Esize.U2, tempInfo, true));
            tempInfo = new ListValueItems();
            tempInfo.Add(0, Res2Str("unused"));
            updateinfos.Add(274, new ModeBusInfo(txtSetupSensorTimePump, 274, 1, 250, Eunit.sec, Emulty.mul0, Esize.U2, tempInfo, true));
            tempInfo = new ListValueItems();
            tempInfo.Add(0, Res2Str("unused"));
            updateinfos.Add(275, new ModeBusInfo(txtSetupSensorTimeDI6, 275, 1, 250, Eunit.sec, Emulty.mul0, Esize.U2, tempInfo, true));
            tempInfo = new ListValueItems();
            tempInfo.Add(0, Res2Str("unused"));
            updateinfos.Add(276, new ModeBusInfo(txtSetupSensorTimeDI7, 276, 1, 250, Eunit.sec, Emulty.mul0, Esize.U2, tempInfo, true));
            tempInfo = new ListValueItems();
            tempInfo.Add(0, Res2Str("unused"));
            updateinfos.Add(277, new ModeBusInfo(txtSetupSensorTimeDI8, 277, 1, 250, Eunit.sec, Emulty.mul0, Esize.U2, tempInfo, true));
            tempInfo = new ListValueItems();
            // -451 is one below the minimum of -450, so the unused label cannot collide with an
            // allowed temperature.
            tempInfo.Add(-451, Res2Str("unused"));
            updateinfos.Add(278, new ModeBusInfo(txtSetupLowTemp, 278, -450, 500, Eunit.tem, Emulty.mul01, Esize.S2, tempInfo, true));
            tempInfo = new ListValueItems();
            tempInfo.Add(-451, Res2Str("unused"));
            updateinfos.Add(279, new ModeBusInfo(txtSetupHighTemp, 279, -450, 500, Eunit.tem, Emulty.mul01, Esize.S2, tempInfo, true));
            tempInfo = new ListValueItems();
            tempInfo.Add(0, Res2Str("unused"));
            updateinfos.Add(280, new ModeBusInfo(txtSetupHLPUnstable, 280, 1, 20, Eunit.count, Emulty.mul0, Esize.U2, tempInfo, true));

            // Accumulated times, 0 to 60000 with the hours unit; no handler edits them.
            updateinfos.Add(281, new ModeBusInfo(txtFanAccumTime, 281, 0, 60000, Eunit.hours, Emulty.mul0, Esize.U2));
            updateinfos.Add(282, new ModeBusInfo(txtCompAccumTime, 282, 0, 60000, Eunit.hours, Emulty.mul0, Esize.U2));
            updateinfos.Add(283, new ModeBusInfo(txtPumpAccumTime, 283, 0, 60000, Eunit.hours, Emulty.mul0, Esize.U2));
            updateinfos.Add(284, new ModeBusInfo(txtDefrostAccumTime, 284, 0, 60000, Eunit.hours, Emulty.mul0, Esize.U2));

            return;
        }


    }
}
