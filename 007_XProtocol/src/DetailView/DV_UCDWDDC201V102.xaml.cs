/*
 * Runs a WPF detail panel for one controller. Each incoming data buffer is decoded by register
 * address into status LEDs, equipment animations, formatted values and, when open, a defrost
 * schedule chart. Button clicks open editors that write setting registers back through the base
 * view. A table built once at construction maps each register address to a ModeBusInfo that names
 * its target TextBlock, raw range, scale, signedness and optional labelled values.
 * UpdateFromModeBusInfos uses that table to render every entry, and BtnEventFromModeBusInfos uses
 * the same entry to choose and configure the edit dialog. Bit-packed flags and timers are decoded
 * by hand in UpdateUI, and element changes are posted through each element's Dispatcher when the
 * caller is not on its thread.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Threading;

using Util;
using Common;
using Facilities;

namespace XProtocol.DetailView
{
    /// <summary>
    /// DV_UCDWDDC201V102.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class DV_UCDWDDC201V102 : BaseDetailView
    {
        /// <summary>
        /// Unit tag attached to a register; GetUnit turns it into the suffix shown after a value,
        /// with empty giving no suffix, tem and per and co2 fixed symbols, and the rest localized
        /// strings from Res2Str.
        /// </summary>
        public enum Eunit

        {
            empty = 0,
            tem,          //온도
            per,          //퍼센트
			co2,          //CO₂
			step,         //스텝
			sec,          //초
			hour,         //시간
			min,          //분
            count,        //횟수
            hours			//시간
        }
        /// <summary>
        /// Scale of a raw register value; GetMulty turns mul0 into divisor 1 and every other member
        /// into divisor 10, and UpdateFromModeBusInfos multiplies by 0.1 only for mul01.
        /// </summary>
        public enum Emulty            //데이터를 가공하는 방법
        {
            empty = 0,
            mul0,         //절대 값 A
            mul01,        //절대 값 * 0.1 (소수 표시).
        }
        /// <summary>
        /// How the two register bytes are read: U2 through mGetConverterAddrToUInt16 and S2 through
        /// mGetConverterAddrToInt16, so negative temperatures must be S2.
        /// </summary>
        public enum Esize
        {
            U2 = 0,
            S2,
        }
        /// <summary>
        /// One row of the register table, used both to render a value and to set up its edit
        /// dialog, so the same min, max, scale and options drive display and input.
        /// </summary>
        public class ModeBusInfo    //최초 생성 시 모두 넣어줘야 함
        {
            /// <summary>
            /// True means a numeric value, where dataOptions only labels special raw values; false
            /// means a pure choice list, where a raw value without a matching option is shown as
            /// "MissMatchData".
            /// </summary>
            public bool bDataFormat = true;                 //데이터를 받아서 처리할때 사용 (
            /// <summary>
            /// Register address; it is also the dictionary key and, minus 200, the index into
            /// controller.recent_data when editing.
            /// </summary>
            public int addr = 0;
            /// <summary>
            /// min and max are in raw register units, before scaling; for mul01 entries -450 and
            /// 500 mean -45.0 to 50.0.
            /// </summary>
            public int min = 0;
            public int max = 0;
            public Eunit unit = Eunit.empty;
            public Emulty multy = Emulty.empty;
            public Esize size = Esize.U2;
            /// <summary>
            /// Raw value to label map; the edit path treats the first enumerated entry as the
            /// single special value outside the numeric range.
            /// </summary>
            public XProtocol.SetupWindows.ListValueItems dataOptions = null;
            /// <summary>
            /// TextBlock that UpdateFromModeBusInfos writes the formatted text into on every data
            /// update.
            /// </summary>
            public TextBlock upDateUI = null;                       //최신 데이터를 받아와서 변경 할경우(
            //변경이 필요할 경우 텍스트 블록을 번수로 지정하여 생성자를 만들어서, 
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
            /// Full form used when an entry has labelled values; the shorter constructor leaves
            /// dataOptions null and bDataFormat true, giving a plain scaled number.
            /// </summary>
            public ModeBusInfo(TextBlock upDateUI, int addr, int min, int max, Eunit unit, Emulty multy, Esize size, XProtocol.SetupWindows.ListValueItems dataOptions, bool bDataFormat)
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
        /// Register address to ModeBusInfo table; built in Init and read on every UpdateUI call and
        /// every setup button click.
        /// </summary>
        Dictionary<int, ModeBusInfo> updateinfos;
        /// <summary>
        /// Without a controller argument, any handler that calls into controller depends on
        /// whatever the base view holds.
        /// </summary>
        public DV_UCDWDDC201V102()
        {
            InitializeComponent();
            Init();
        }

        /// <summary>
        /// Stores the controller before Init so later clicks and edits can use its IDs and cached
        /// data; the controller name is written to the header TextBlock.
        /// </summary>
        public DV_UCDWDDC201V102(Common.Controller ctrl, string controllerName)
        {
            InitializeComponent();
            this.controller = ctrl;
            UpdateTextBlock(txtDetailController, controllerName);
            Init();
        }

        /// <summary>
        /// Order matters: the dictionary must exist before InsertModeBusData, which returns early
        /// on a null table.
        /// </summary>
        private void Init()
        {
            // Pulled from the control's resources; the as cast leaves the field null if the
            // resource is missing or not a Style, and SetHVACStateCall would then assign null.
            hvacOnStyle = this.Resources["stateOnStyle"] as Style;
            hvacOffStyle = this.Resources["stateOffStyle"] as Style;
            updateinfos = new Dictionary<int, ModeBusInfo>();
            InsertModeBusData();
        }

        /// <summary>
        /// Non-null only while the schedule dialog is shown; UpdateUI feeds chart data only in that
        /// window.
        /// </summary>
        XProtocol.SetupWindows.ScheduleChartWnd defrostScheduleWnd = null;
        Style hvacOnStyle = null;
        Style hvacOffStyle = null;

        /// <summary>
        /// Decodes one full register snapshot: first every table entry through
        /// UpdateFromModeBusInfos, then flag bits, animations, timers, warnings and the schedule
        /// chart by hand.
        /// </summary>
        public override void UpdateUI(byte[] data)
        {
                // A null or empty buffer leaves every element as it was.
                if (data == null)
                    return;
                if (data.Length == 0)
                    return;

                Byte[] temp = new Byte[2];
                Int16 ff;
                UInt16 gg;
                Double f2 = 0;
                Double f1 = 0;

                int converterPos;
                // Table-driven values are refreshed first; the hand-written sections below only
                // touch registers and elements the table does not cover, apart from 218.
                UpdateFromModeBusInfos(data);
                // Each register occupies two bytes at the returned position, read below as
                // data[pos] and data[pos + 1].
                converterPos = CalAddress.mGetConverterAddressPos(233);
                // The same byte drives three things: bit 0x01 the power button image, bit 0x08 the
                // defrost button image and the remaining-time row.
                SetImagePowerButton(imgPower, data[converterPos + 1], 0x01);
                SetImageDefrostButton(imgDefrost, data[converterPos + 1], 0x08);
                // When bit 0x08 is set the remaining-time row is collapsed to height 0; when clear
                // it is shown at 18 pixels.
                if ((data[converterPos + 1] & 0x08) > 0)
                    ShowDefrostRemainTimePanel(rdfDefrostremaintiem, false);
                else
                    ShowDefrostRemainTimePanel(rdfDefrostremaintiem, true);
                // Bit 0x04 switches the bdCooing border between the on and off styles.
                if ((data[converterPos + 1] & 0x04) > 0)
                    SetHVACState(bdCooing, true);
                else
                    SetHVACState(bdCooing, false);
               

                // Bit 0x80 of the other byte of register 233 controls the blinking remote-stop
                // text.
                if ((data[converterPos] & 0x80) > 0)
                {
                    // A new thread is started only when none is alive, so repeated snapshots with
                    // the bit set do not pile up threads.
                    if ((thFlicker == null) || (!thFlicker.IsAlive))
                    {
                        // bFlicker starts true so the first pass of RemoteFlicker shows the text,
                        // and bthFlicker keeps its loop running.
                        bFlicker = true;
                        bthFlicker = true;
                        thFlicker = new Thread(RemoteFlicker);
                        thFlicker.IsBackground = true;
                        thFlicker.Start();
                    }
                }
                else
                {
                    // The text is hidden at once; clearing bthFlicker makes the loop end at its
                    // next check.
                    RemoteVisibility(false);
                    bFlicker = false;
                    bthFlicker = false;
                    if ((thFlicker != null) && (thFlicker.IsAlive))
                    {
                        // Join waits at most 500 ms, so it can return while the thread is still in
                        // its 1500 ms sleep; the update does not block longer than that.
                        thFlicker.Join(500);
                    }
                }

                //Output Status
                converterPos = CalAddress.mGetConverterAddressPos(207);
                // Register 207 packs seven output flags into bits 0x01 to 0x40 of one byte, each
                // mirrored to its LED image.
                SetLEDForSystem(data[converterPos + 1], 0x01, imgOutputFan);
                SetLEDForSystem(data[converterPos + 1], 0x02, imgOutputLsv);
                SetLEDForSystem(data[converterPos + 1], 0x04, imgOutputComp);
                SetLEDForSystem(data[converterPos + 1], 0x08, imgOutputWaterSV);
                SetLEDForSystem(data[converterPos + 1], 0x10, imgOutputPump);
                SetLEDForSystem(data[converterPos + 1], 0x20, imgOutputFuzzySV);
                SetLEDForSystem(data[converterPos + 1], 0x40, imgOutputDefrost);
                // The animation states follow the same bits as the LEDs above, so a change to a
                // bit mapping must be made in both places.
                if ((data[converterPos + 1] & 0x40) > 0)
                    UpdateAnimation(ani, "Defrost", true);
                else
                    UpdateAnimation(ani, "Defrost", false);
                if ((data[converterPos + 1] & 0x01) > 0)
                    UpdateAnimation(ani, "Evaporator", true);
                else
                    UpdateAnimation(ani, "Evaporator", false);
                if ((data[converterPos + 1] & 0x02) > 0)
                    UpdateAnimation(ani, "SolenoidValve", true);
                else
                    UpdateAnimation(ani, "SolenoidValve", false);
                if ((data[converterPos + 1] & 0x04) > 0)
                {
                    UpdateAnimation(ani, "Compressor", true);
                    UpdateAnimation(ani, "Condensor", true);
                }
                else
                {
                    UpdateAnimation(ani, "Compressor", false);
                    UpdateAnimation(ani, "Condensor", false);
                }
                // The pipe animation runs when either bit 0x02 or bit 0x04 is set.
                if ((data[converterPos + 1] & 0x02) > 0 || (data[converterPos + 1] & 0x04) > 0)
                    UpdateAnimation(ani, "Pipe", true);
                else
                    UpdateAnimation(ani, "Pipe", false);
                // Register 220 holds whole minutes split into hours and minutes; for example 135
                // gives 2, the hours label, 15 and the minute label, while 45 gives only 45 and
                // the minute label.
                gg = CalAddress.mGetConverterAddrToUInt16(data, 220);
                string tempText;
                if ((gg / 60) > 0)
                    tempText = string.Format("{0}{1}{2}{3}", (gg / 60), Res2Str("hours"), (gg % 60), Res2Str("minute"));
                else
                    tempText = string.Format("{0}{1}", (gg % 60), Res2Str("minute"));
                UpdateTextBlock(txtDefrostRemainTime, tempText);


                // Register 222 is split the same way one unit lower: 135 gives 2 minutes and 15
                // seconds, 45 gives only 45 seconds.
                gg = CalAddress.mGetConverterAddrToUInt16(data, 222);
                if ((gg / 60) > 0)
                    tempText = string.Format("{0}{1}{2}{3}", (gg / 60), Res2Str("minute"), (gg % 60), Res2Str("sec"));
                else
                    tempText = string.Format("{0}{1}", (gg % 60), Res2Str("sec"));
                UpdateTextBlock(txtDefrostProgresstime, tempText);

                //Warning Status
                converterPos = CalAddress.mGetConverterAddressPos(234);
                // Register 234 holds fourteen warning flags across both bytes; bits 0x04 and 0x08
                // of the second byte have no LED here.
                SetLEDForWarning(data[converterPos + 1], 0x01, imgWarnControlTemper);
                SetLEDForWarning(data[converterPos + 1], 0x02, imgWarnDefrostTemper);
                SetLEDForWarning(data[converterPos + 1], 0x10, imgWarnFan);
                SetLEDForWarning(data[converterPos + 1], 0x20, imgWarnComp);
                SetLEDForWarning(data[converterPos + 1], 0x40, imgWarnLP);
                SetLEDForWarning(data[converterPos + 1], 0x80, imgWarnHP);

                SetLEDForWarning(data[converterPos], 0x01, imgWarnPump);
                SetLEDForWarning(data[converterPos], 0x02, imgWarnRP);
                SetLEDForWarning(data[converterPos], 0x04, imgWarnINT);
                SetLEDForWarning(data[converterPos], 0x08, imgWarnSuperCooling);
                SetLEDForWarning(data[converterPos], 0x10, imgWarnOP);
                SetLEDForWarning(data[converterPos], 0x20, imgWarnLowTemp);
                SetLEDForWarning(data[converterPos], 0x40, imgWarnHighTemp);
                SetLEDForWarning(data[converterPos], 0x80, imgWarnLpUnstable);

                // Register 235 adds two more warning flags in bits 0x01 and 0x02 of its second
                // byte.
                converterPos = CalAddress.mGetConverterAddressPos(235);
                SetLEDForWarning(data[converterPos + 1], 0x01, imgWarnPumpDown);
                SetLEDForWarning(data[converterPos + 1], 0x02, imgWarnLock);


                ff = CalAddress.mGetConverterAddrToInt16(data, 210);
                f1 = (ff * 0.1);

                // Register 218 is signed tenths of a degree; a raw value of 235 becomes 23.5 and
                // is shown as "23.5℃".
                ff = CalAddress.mGetConverterAddrToInt16(data, 218);
                f2 = (ff * 0.1);

                UpdateTextBlock(curTemper, string.Format("{0:F1}{1}", f2, GetUnit(Eunit.tem)));

                //setup 
                ff = CalAddress.mGetConverterAddrToInt16(data, 236);
                // Register 236 is also signed tenths and goes to setupTemper, while the table
                // entry for 236 writes the same value to txtSetupTemper.
                f1 = (ff * 0.1);
                UpdateTextBlock(setupTemper, string.Format("{0:F1}{1}", f1, GetUnit(Eunit.tem)));

                // Any non-zero value in register 263 shows the defrost sensor row at 45 pixels;
                // zero collapses it.
                gg = CalAddress.mGetConverterAddrToUInt16(data, 263);
                if (gg > 0)
                    ShowDefrostTempPanel(DefrostSensorTemper, true);
                else
                    ShowDefrostTempPanel(DefrostSensorTemper, false);


                // Register 246 is read once and handed to all nine slot calls below.
                gg = CalAddress.mGetConverterAddrToUInt16(data, 246);
                // The chart is fed only while the modal schedule dialog is open; the field is
                // nulled when ShowDialog returns.
                if (defrostScheduleWnd != null)
                {
                    // Low bytes of registers 200 and 201 are passed as the chart's current time.
                    defrostScheduleWnd.scheduleChart.SetCurrentTime(CalAddress.mGetConverterAddrToLowByte(data, 200), CalAddress.mGetConverterAddrToLowByte(data, 201));
                    converterPos = CalAddress.mGetConverterAddressPos(253);
                    // Slot n reads the two bytes of register 252 + n, so slot 1 is 253 and slot 9
                    // is 261, the same mapping SetDefrostTimeForDWController uses when writing.
                    defrostScheduleWnd.scheduleChart.SetDefrostTime(1, data[converterPos], data[converterPos + 1], gg);

                    converterPos = CalAddress.mGetConverterAddressPos(254);
                    defrostScheduleWnd.scheduleChart.SetDefrostTime(2, data[converterPos], data[converterPos + 1], gg);

                    converterPos = CalAddress.mGetConverterAddressPos(255);
                    defrostScheduleWnd.scheduleChart.SetDefrostTime(3, data[converterPos], data[converterPos + 1], gg);

                    converterPos = CalAddress.mGetConverterAddressPos(256);
                    defrostScheduleWnd.scheduleChart.SetDefrostTime(4, data[converterPos], data[converterPos + 1], gg);

                    converterPos = CalAddress.mGetConverterAddressPos(257);
                    defrostScheduleWnd.scheduleChart.SetDefrostTime(5, data[converterPos], data[converterPos + 1], gg);

                    converterPos = CalAddress.mGetConverterAddressPos(258);
                    defrostScheduleWnd.scheduleChart.SetDefrostTime(6, data[converterPos], data[converterPos + 1], gg);

                    converterPos = CalAddress.mGetConverterAddressPos(259);
                    defrostScheduleWnd.scheduleChart.SetDefrostTime(7, data[converterPos], data[converterPos + 1], gg);

                    converterPos = CalAddress.mGetConverterAddressPos(260);
                    defrostScheduleWnd.scheduleChart.SetDefrostTime(8, data[converterPos], data[converterPos + 1], gg);

                    converterPos = CalAddress.mGetConverterAddressPos(261);
                    defrostScheduleWnd.scheduleChart.SetDefrostTime(9, data[converterPos], data[converterPos + 1], gg);
                }                
        }

       

        /// <summary>
        /// Changes the row directly on the UI thread, otherwise posts the change asynchronously
        /// through the row's Dispatcher.
        /// </summary>
        private void ShowDefrostRemainTimePanel(RowDefinition rdef, bool bShow)
        {
            if (rdef.CheckAccess())
                ShowDefrostRemainTimePanelCall(rdef, bShow);
            else
                rdef.Dispatcher.BeginInvoke(new ShowDefrostTempPanelCallDelegate(ShowDefrostRemainTimePanelCall), rdef, bShow);
        }
        /// <summary>
        /// Same dispatch pattern as the remaining-time row, used for the defrost sensor row.
        /// </summary>
        private void ShowDefrostTempPanel(RowDefinition rdef, bool bShow)
        {
            if (rdef.CheckAccess())
                ShowDefrostTempPanelCall(rdef, bShow);
            else
                rdef.Dispatcher.BeginInvoke(new ShowDefrostTempPanelCallDelegate(ShowDefrostTempPanelCall), rdef, bShow);
        }
        /// <summary>
        /// 18 pixels shows the row and 0 collapses it, so the grid reflows around it.
        /// </summary>
        private void ShowDefrostRemainTimePanelCall(RowDefinition rdef, bool bShow)
        {
            if (bShow)
                rdef.Height = new GridLength(18);
            else
                rdef.Height = new GridLength(0);
        }
        /// <summary>
        /// 45 pixels shows the sensor temperature row and 0 collapses it.
        /// </summary>
        private void ShowDefrostTempPanelCall(RowDefinition rdef, bool bShow)
        {
            if (bShow)
                rdef.Height = new GridLength(45);
            else
                rdef.Height = new GridLength(0);
        }
        private delegate void ShowDefrostTempPanelCallDelegate(RowDefinition rdef, bool bShow);
        private delegate void ShowDefrostRemainTimePanelCallDelegate(RowDefinition rdef, bool bShow);
        private delegate void ShowDefrostEndingSetupTemperDelegate(bool bShow);
        private delegate void ResizeMainValuePanelDelegate(bool bShow);


        private delegate void UPdateRemoteVisibility(bool bVal);
        /// <summary>
        /// Calls itself through the Dispatcher when off the UI thread; Hidden keeps the text's
        /// layout space, so blinking does not shift nearby elements.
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
        /// Shared between UpdateUI and the flicker thread: bFlicker is the next phase to show,
        /// bthFlicker keeps the loop alive, and thFlicker is the running thread.
        /// </summary>
        bool bFlicker = false;
        Thread thFlicker = null;
        bool bthFlicker = false;
        /// <summary>
        /// Background loop that blinks txtRemoteStop: visible for 1500 ms, hidden for 500 ms,
        /// repeating until bthFlicker is cleared.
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

        private delegate void SetHVACStateDelegate(Border bd, bool bHVACState);
        /// <summary>
        /// Always posts through BeginInvoke, even on the UI thread, so the style change runs later
        /// in the dispatcher queue rather than at once.
        /// </summary>
        private void SetHVACState(Border bd, bool bHVACState)
        {
            bd.Dispatcher.BeginInvoke(new SetHVACStateDelegate(SetHVACStateCall), bd, bHVACState);
        }

        /// <summary>
        /// Swaps the whole Style of the border; the two styles come from Init.
        /// </summary>
        private void SetHVACStateCall(Border bd, bool bHVACState)
        {
            if (bHVACState)
                bd.Style = hvacOnStyle;
            else
                bd.Style = hvacOffStyle;
        }

        private delegate void ShowDefrostSensorTemperDelegate(bool bShow);
        private void ShowDefrostSensorTemperCall(bool bShow)
        {
            if (bShow)
                DefrostSensorTemper.Height = new GridLength(45);
            else
                DefrostSensorTemper.Height = new GridLength(0);
        }


        /// <summary>
        /// Setup temperature skips BtnRuningFilter, so it can be edited while the controller is
        /// running.
        /// </summary>
        private void btnSetupTemper_Click(object sender, RoutedEventArgs e)
        {
            BtnEventFromModeBusInfos(236, sender);
        }

        /// <summary>
        /// Builds a fresh modal schedule dialog per click, tagged with this controller's converter
        /// ID, ID and name; while ShowDialog blocks, UpdateUI keeps feeding the chart through
        /// defrostScheduleWnd.
        /// </summary>
        private void imgSetupDefrostSchedule_MouseUp(object sender, MouseButtonEventArgs e)
        {
            defrostScheduleWnd = new XProtocol.SetupWindows.ScheduleChartWnd();
            defrostScheduleWnd.scheduleChart.eqpNo = 0;
            defrostScheduleWnd.scheduleChart.converterID = controller.ConverterID;
            defrostScheduleWnd.scheduleChart.controllerID = controller.ID;
            defrostScheduleWnd.scheduleChart.SetControllerName(controller.Name);
            defrostScheduleWnd.Owner = XProtocolManager.Instance().Owner;
            // Edits made in the chart come back through ChangeDefrostTime as a packed byte buffer.
            defrostScheduleWnd.scheduleChart.SetDefrostTimeForDWControllerHandler += new XControls.ScheduleChartControl.SetDefrostTimeForDWControllerDelegate(ChangeDefrostTime);
            defrostScheduleWnd.ShowDialog();
            defrostScheduleWnd = null;
        }

        /// <summary>
        /// Buffer layout: bytes 0 and 1 are the converter ID read by BitConverter in machine byte
        /// order, then one byte each for controller ID, equipment number, slot count, hour and
        /// minute.
        /// </summary>
        private void ChangeDefrostTime(byte[] buffer)
        {
            ushort converterId = BitConverter.ToUInt16(buffer, 0);
            byte controllerId = buffer[2];
            byte eqpNo = buffer[3];
            byte count = buffer[4];
            byte hour = buffer[5];
            byte minute = buffer[6];
            SetDefrostTimeForDWController(converterId, controllerId, eqpNo, count, hour, minute);
        }

        /// <summary>
        /// Writes one defrost time slot; any exception is logged and not rethrown, so a failed
        /// write does not close the dialog.
        /// </summary>
        public void SetDefrostTimeForDWController(ushort converter_id, byte controller_id, byte eqpNo, byte count, byte hour, byte minute)
        {
            try
            {
                if (controller == null) return;

                // 제설 시각 1~9 : 253 ~ 261
                ushort addr = 0;
                // Slots 1 to 9 map to registers 253 to 261; for any other count addr stays 0 and
                // is passed on as is.
                if (count >= 1 && count <= 9)
                    addr = (ushort)(252 + count);

                // Hour goes in byte 1 and minute in byte 0; on a little-endian machine hour 6 and
                // minute 30 give 0x061E, which is 1566.
                byte[] timeBytes = new byte[2];
                timeBytes[1] = hour;
                timeBytes[0] = minute;
                ushort timeValue = BitConverter.ToUInt16(timeBytes, 0);
                // Confirmation text, for example count 3, hour 6, minute 5 gives "No.3", the
                // defrost label, "6", the hour label and "05" with the minute label.
                string message = string.Format("No.{0} {1} : {2}{3} {4:D2}{5}", count, Res2Str("defrost_time"), hour, Res2Str("hour2"), minute, Res2Str("minute"));
                SetValueForController(addr, timeValue, message);
            }
            catch (Exception er)
            {
                Logging.PrintLog("DV_UCDWDDC201V10::SetDefrostTimeForDWController() : " + er.Message + "\n" + er.StackTrace);
            }
        }

        /// <summary>
        /// Shows an error dialog instead of writing when no controller is set.
        /// </summary>
        private void imgPower_MouseUp(object sender, MouseButtonEventArgs e)
        {
            if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }
            // recent_data[33] is register 233 under the address minus 200 rule, and 0x01 is the
            // power bit that UpdateUI reads from that register.
            SetupChangePowerValue(233, (ushort)controller.recent_data[33], 0x01);
        }

        private void imgDefrost_MouseUp(object sender, MouseButtonEventArgs e)
        {
            if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }
            // Uses the same register 233 value with the defrost bit 0x08 that UpdateUI reads for
            // the defrost button.
            SetupChangeDefrostValue(233, (ushort)controller.recent_data[33], 0x08, 0x1000);
        }

        /// <summary>
        /// Resets the power and defrost buttons and LED images with zero data and clears the setup
        /// text blocks, for example before any data has arrived.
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
        /// Cooling tolerance, like setup temperature, is not blocked by BtnRuningFilter.
        /// </summary>
        private void btnSetupCoolingTolerance_Click(object sender, RoutedEventArgs e)
        {
            BtnEventFromModeBusInfos(237, sender);
        }

        /// <summary>
        /// This and every following setup button refuse to open an editor while the controller
        /// reports IsRunning.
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
        /// The cycle count at 246 is also the value UpdateUI hands to every schedule chart slot.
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
		/// Register 263 also decides in UpdateUI whether the defrost sensor row is shown.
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
		/// Low and high temperature limits accept -45.0 to 50.0 degrees, with raw -451 as the
		/// special value.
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
		/// Register 291 is a two-choice list, so it opens the list editor rather than a numeric
		/// one.
		/// </summary>
		private void btnSetupLOCK_Click(object sender, RoutedEventArgs e)
		{
            if (BtnRuningFilter()) return;
            BtnEventFromModeBusInfos(291, sender);
        }


		/// <summary>
		/// An unknown or empty unit returns an empty string, so values are shown without a suffix.
		/// </summary>
		public string GetUnit(Eunit unit)
        {
            string resStr = string.Empty;
            switch (unit)
            {
                case Eunit.tem:
                    resStr = "℃";
                    break;
                case Eunit.per:
                    resStr = "%";
                    break;
                case Eunit.co2:
                    resStr = "ppm";
                    break;
                case Eunit.step:
                    resStr = Res2Str("step");
                    break;
                case Eunit.sec:
                    resStr = Res2Str("sec");
                    break;
                case Eunit.hour:
                    resStr = Res2Str("hour");
                    break;
                case Eunit.min:
                    resStr = Res2Str("minute");
                    break;
                case Eunit.count:
                    resStr = Res2Str("count");
                    break;
                case Eunit.hours:
                    resStr = Res2Str("hours");
                    break;
            }
            return resStr;
        }

        /// <summary>
        /// Returns true after showing a notice when the controller is running, and callers return
        /// without editing; it reads this.controller with no null check of its own.
        /// </summary>
        public bool BtnRuningFilter()
        {
            if (this.controller.IsRunning) 
            {
                MessageBox.Show(Res2Str("cant_change_on_running"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Hand);
                return true;
            }
            else
                return false;
        }
        /// <summary>
        /// Looks up the register's table entry and opens one of three base-view editors: a choice
        /// list, a numeric range with one special value, or a plain numeric range.
        /// </summary>
        public void BtnEventFromModeBusInfos(ushort addr, object sender)
        {
            string maxMinStr = string.Empty;
            // Addresses with no table entry do nothing, so a new button needs a matching
            // InsertModeBusData row.
            if (updateinfos == null) return;
            ModeBusInfo mbi = null;
            updateinfos.TryGetValue(addr, out mbi);
            if (mbi == null) return;
            if (!mbi.bDataFormat)
            {
                // Pure choice list: the current raw value at recent_data[addr - 200] preselects
                // the option.
                this.SetupControllerListValue(sender, controller.recent_data[addr - 200], addr, true, mbi.dataOptions);
            }
            else
            {
                // Only the first option (for example 0 meaning unused) is passed as the one
                // special value besides the numeric range. The last argument tells whether the
                // current raw value equals that option's key.
                if (mbi.dataOptions != null && mbi.dataOptions.Count > 0)
                {
                    // Dictionary enumeration yields the first stored option, which in the tables
                    // here is the only option of each numeric entry.
                    Dictionary<int, string>.Enumerator enumerator = mbi.dataOptions.GetEnumerator();
                    if (enumerator.MoveNext())
                    {
                        // For register 239 this gives a range text of 1 ~ 250 with the seconds
                        // label, bounds 1 and 250, special key 0 with the unused label, and a
                        // match flag true when recent_data[39] is 0.
                        maxMinStr = GetRange(mbi.min, mbi.max, mbi.multy, mbi.unit);
                        SetupControllerValue_SingleMatchedValue(sender, GetUnit(mbi.unit), addr,
                            GetMulty(mbi.multy), maxMinStr, mbi.min / GetMulty(mbi.multy), mbi.max / GetMulty(mbi.multy), false,
                            enumerator.Current.Key, enumerator.Current.Value, controller.recent_data[addr - 200] == enumerator.Current.Key);
                    }
                }
                else
                {
                    // Plain numeric entries: min and max are divided by the scale, so register 237
                    // with 1 and 99 offers 0.1 to 9.9 degrees with a divisor of 10.
                    maxMinStr = GetRange(mbi.min, mbi.max, mbi.multy, mbi.unit);
                    this.SetupControllerValue(sender, GetUnit(mbi.unit), addr, GetMulty(mbi.multy), maxMinStr, mbi.min / GetMulty(mbi.multy), mbi.max / GetMulty(mbi.multy));
                }
            }
        }

        /// <summary>
        /// Renders every table entry into its TextBlock: read the register as U2 or S2, prefer an
        /// option label, else format the number with its scale and unit.
        /// </summary>
        public void UpdateFromModeBusInfos(byte[] data)
        {
            Int16 i16 = 0;
            UInt16 u16 = 0;
            string valStr, text;
            foreach (ModeBusInfo mbi in updateinfos.Values)
            {
                // Locals are reset each pass so a value or label from the previous entry cannot
                // leak into the next.
                i16 = 0;
                u16 = 0;
                valStr = string.Empty;
                text = string.Empty;
                if (mbi.size == Esize.U2)
                {
                    // Unsigned path: raw 0 at register 239 matches its option and shows the unused
                    // label instead of "0".
                    u16 = CalAddress.mGetConverterAddrToUInt16(data, mbi.addr);
                    if (mbi.dataOptions != null)
                        mbi.dataOptions.TryGetValue(u16, out text);
                    // A failed TryGetValue sets text to null, and an entry without options keeps
                    // the empty string, so both lead to numeric formatting.
                    if (text == null || text == string.Empty || text == "")
                    {
                        if (mbi.bDataFormat)
                        {
                            // mul01 shows one decimal, so raw 125 becomes "12.5"; otherwise the
                            // raw integer is printed.
                            if (mbi.multy == Emulty.mul01)
                                valStr = string.Format("{0:F1}", u16*0.1);
                            else
                                valStr = u16.ToString();

                            text = string.Format("{0}{1}", valStr, GetUnit(mbi.unit));
                        }
                        else
                        {
                            // Choice-list entries have no numeric fallback, so an out-of-table raw
                            // value is flagged with this literal text.
                            text = "MissMatchData";
                        }
                    }
                }
                else if (mbi.size == Esize.S2)
                {
                    // Signed path, needed for values below zero: raw -125 with mul01 becomes
                    // "-12.5℃", and raw -451 at registers 278 and 279 matches the unused label.
                    i16 = CalAddress.mGetConverterAddrToInt16(data, mbi.addr);
                    if (mbi.dataOptions != null)
                        mbi.dataOptions.TryGetValue(i16, out text);
                    if (text == null || text == string.Empty || text == "")
                    {
                        if (mbi.bDataFormat)
                        {
                            if (mbi.multy == Emulty.mul01)
                                valStr = string.Format("{0:F1}", i16 * 0.1);
                            else
                                valStr = i16.ToString();

                            text = string.Format("{0}{1}", valStr, GetUnit(mbi.unit));
                        }
                        else
                        {
                            text = "MissMatchData";
                        }
                    }
                }
                // Writes even when the text is unchanged, so every snapshot rewrites every
                // table-driven TextBlock.
                UpdateTextBlock(mbi.upDateUI, text);
            }
        }
        /// <summary>
        /// Returns the option label for a signed raw value, or null when none matches;
        /// info.dataOptions must not be null or the lookup throws.
        /// </summary>
        public string OptionDataReturn(Int16 data, DV_UCDWDDC201V102.ModeBusInfo info)
        {
            string str;
            info.dataOptions.TryGetValue(data, out str);
            if (str == null) return null;
            return str;
        }
        /// <summary>
        /// Unsigned overload with the same lookup and null result on a miss.
        /// </summary>
        public string OptionDataReturn(UInt16 data, DV_UCDWDDC201V102.ModeBusInfo info)
        {
            string str;
            info.dataOptions.TryGetValue(data, out str);
            if (str == null) return null;
            return str;
        }



        /// <summary>
        /// mul0 prints the raw bounds as integers; other scales divide by 10 and print one decimal,
        /// so -450 and 500 become "-45.0 ~ 50.0" followed by the unit.
        /// </summary>
        private string GetRange(int min, int max, DV_UCDWDDC201V102.Emulty mul, DV_UCDWDDC201V102.Eunit unit)
        {
            string str = string.Empty;
            if (mul == DV_UCDWDDC201V102.Emulty.mul0)
                str = string.Format("{0} : {1} ~ {2}{3}", Res2Str("range"), min, max, GetUnit(unit));
            else
                str = string.Format("{0} : {1:F1} ~ {2:F1}{3}", Res2Str("range"), min / GetMulty(mul), max / GetMulty(mul), GetUnit(unit));

            return str;
        }

        /// <summary>
        /// Divisor applied to min and max before they reach an editor; Emulty.empty also yields 10.
        /// </summary>
        private double GetMulty(DV_UCDWDDC201V102.Emulty mul)
        {
            return (mul == DV_UCDWDDC201V102.Emulty.mul0) ? 1d : 10d;
        }

        /// <summary>
        /// Fills the register table once; Dictionary.Add throws on a duplicate address, so each
        /// register may appear only once.
        /// </summary>
        public void InsertModeBusData()
        {
            if (updateinfos == null) return;
            // A new list is created before each entry that needs one, so no two entries share an
            // option map.
            XProtocol.SetupWindows.ListValueItems listValueItems = null;
            // 210 현재 제설 센서 온도
            updateinfos.Add(210, new ModeBusInfo(curDefrostSensorTemper, 210, -450, 500, Eunit.tem, Emulty.mul01, Esize.S2));
            // 218 현재 측정 온도
            updateinfos.Add(218, new ModeBusInfo(curTemper, 218, -450, 500, Eunit.tem, Emulty.mul01, Esize.S2));

            //7th.DEF Running Step
            listValueItems = new XProtocol.SetupWindows.ListValueItems();
            // Step labels for raw values 0 to 5 of register 221; the entry is display-only list
            // data with bDataFormat false.
            listValueItems.Add(0, Res2Str("ready"));
            listValueItems.Add(1, Res2Str("pump_delay"));
            listValueItems.Add(2, Res2Str("pump_run"));
            listValueItems.Add(3, Res2Str("pump_end"));
            listValueItems.Add(4, Res2Str("fuzzy_run"));
            listValueItems.Add(5, Res2Str("completed2"));
            // Any value of register 221 outside 0 to 5 is shown as "MissMatchData".
            updateinfos.Add(221, new ModeBusInfo(txtDefrostStep, 221, 0, 5, Eunit.empty, Emulty.mul0, Esize.U2, listValueItems, false));
            // 236 제설 종료 온도
            updateinfos.Add(236, new ModeBusInfo(txtSetupTemper, 236, -450, 500, Eunit.tem, Emulty.mul01, Esize.S2));
            // 237 냉각 공차 온도
            updateinfos.Add(237, new ModeBusInfo(txtSetupCoolingTolerance, 237, 1, 99, Eunit.tem, Emulty.mul01, Esize.S2));
            // 239 복귀 전원 시간
            listValueItems = new XProtocol.SetupWindows.ListValueItems();
            // Raw 0 is the special unused value; the numeric range starts at 1, so 0 is reachable
            // only through that option.
            listValueItems.Add(0, Res2Str("unused"));
            updateinfos.Add(239, new ModeBusInfo(txtSetupReturnPower, 239, 1, 250, Eunit.sec, Emulty.mul0, Esize.U2, listValueItems, true));
            // 240 정지 지연 시간
            listValueItems = new XProtocol.SetupWindows.ListValueItems();
            listValueItems.Add(0, Res2Str("unused"));
            updateinfos.Add(240, new ModeBusInfo(txtSetupStopDelay, 240, 1, 250, Eunit.sec, Emulty.mul0, Esize.U2, listValueItems, true));
            // 241 냉각 지연 시간
            listValueItems = new XProtocol.SetupWindows.ListValueItems();
            listValueItems.Add(0, Res2Str("unused"));
            // Same pattern as 239 and 240 but with an upper bound of 900 seconds.
            updateinfos.Add(241, new ModeBusInfo(txtSetupCoolingDelay, 241, 1, 900, Eunit.sec, Emulty.mul0, Esize.U2, listValueItems, true));
            // 242 Comp 운전 지연 시간
            listValueItems = new XProtocol.SetupWindows.ListValueItems();
            listValueItems.Add(0, Res2Str("unused"));
            updateinfos.Add(242, new ModeBusInfo(txtSetupCompDelay, 242, 1, 250, Eunit.sec, Emulty.mul0, Esize.U2, listValueItems, true));
            // 243 Pump Down 시간
            listValueItems = new XProtocol.SetupWindows.ListValueItems();
            // Raw 0 of register 243 is labelled with the literal "LP" rather than a localized
            // string.
            listValueItems.Add(0, "LP");
            updateinfos.Add(243, new ModeBusInfo(txtSetupPumpDown, 243, 1, 250, Eunit.sec, Emulty.mul0, Esize.U2, listValueItems, true));
            // 244 Air Blow 사용
            listValueItems = new XProtocol.SetupWindows.ListValueItems();
            // Register 244 is a two-way choice with no numeric fallback.
            listValueItems.Add(0, Res2Str("always"));
            listValueItems.Add(1, Res2Str("interlock2"));
            updateinfos.Add(244, new ModeBusInfo(txtSetupAirBlow, 244, 0, 1, Eunit.empty, Emulty.mul0, Esize.U2, listValueItems, false));
            // 245 Start Type
            listValueItems = new XProtocol.SetupWindows.ListValueItems();
            // Register 245 offers three choices, 0 to 2, edited through the list editor.
            listValueItems.Add(0, Res2Str("unused"));
            listValueItems.Add(1, Res2Str("cycle"));
            listValueItems.Add(2, Res2Str("input"));
            updateinfos.Add(245, new ModeBusInfo(txtSetupStartType, 245, 0, 2, Eunit.empty, Emulty.mul0, Esize.U2, listValueItems, false));
            // 246 Cycle 제설 횟수
            updateinfos.Add(246, new ModeBusInfo(txtSetupCycleCount, 246, 1, 9, Eunit.count, Emulty.mul0, Esize.U2));
            // 247 Pump 지연 시간
            updateinfos.Add(247, new ModeBusInfo(txtSetupPumpDelay, 247, 1, 250, Eunit.sec, Emulty.mul0, Esize.U2));
            // 248 Pump 동작 시간
            updateinfos.Add(248, new ModeBusInfo(txtSetupPumpRun, 248, 1, 60, Eunit.min, Emulty.mul0, Esize.U2));
            // 249 Fuzzy Run 시간
            updateinfos.Add(249, new ModeBusInfo(txtSetupFuzzyRun, 249, 1, 60, Eunit.min, Emulty.mul0, Esize.U2));
            // 250 저장 기간 제설 전환 지연 시간
            listValueItems = new XProtocol.SetupWindows.ListValueItems();
            // Registers 250 and 251 take 1 to 360 seconds and register 252 takes 1 to 240 minutes,
            // each with 0 as the unused value.
            listValueItems.Add(0, Res2Str("unused"));
            updateinfos.Add(250, new ModeBusInfo(txtSetupDefrostAfterAirBowDelay, 250, 1, 360, Eunit.sec, Emulty.mul0, Esize.U2, listValueItems, true));
            // 251 냉각 기준 제설 전환 지연 시간
            listValueItems = new XProtocol.SetupWindows.ListValueItems();
            listValueItems.Add(0, Res2Str("unused"));
            updateinfos.Add(251, new ModeBusInfo(txtSetupDefrostAfterCoolingDelay, 251, 1, 360, Eunit.sec, Emulty.mul0, Esize.U2, listValueItems, true));
            // 252 고온 경과 감지 제설 전황 지연 시간
            listValueItems = new XProtocol.SetupWindows.ListValueItems();
            listValueItems.Add(0, Res2Str("unused"));
            updateinfos.Add(252, new ModeBusInfo(txtSetupDefrostAfterHighTempDelay, 252, 1, 240, Eunit.min, Emulty.mul0, Esize.U2, listValueItems, true));
            // 263 사용 제설 센서
            listValueItems = new XProtocol.SetupWindows.ListValueItems();
            // Register 263 is shown as a used or unused choice here, while UpdateUI separately
            // treats any non-zero value as used for the row height.
            listValueItems.Add(0, Res2Str("unused"));
            listValueItems.Add(1, Res2Str("used"));
            updateinfos.Add(263, new ModeBusInfo(txtSetupDefrostTemp, 263, 0, 1, Eunit.empty, Emulty.mul0, Esize.U2, listValueItems, false));
            // 264 실내 온도 센서 보정
            updateinfos.Add(264, new ModeBusInfo(txtSetupIndoorTempCal, 264, -99, 99, Eunit.tem, Emulty.mul01, Esize.S2));
            // 265 제설 온도 센서 보정
            updateinfos.Add(265, new ModeBusInfo(txtSetupDefrostTempCal, 265, -99, 99, Eunit.tem, Emulty.mul01, Esize.S2));
            // 266 DI6 입력 선택
            listValueItems = new XProtocol.SetupWindows.ListValueItems();
            // Registers 266, 267 and 268 each get an identical seven-entry list built separately,
            // keys 0 to 6.
            listValueItems.Add(0, "OP");
            listValueItems.Add(1, "INT");
            listValueItems.Add(2, "OC");
            listValueItems.Add(3, "RP");
            listValueItems.Add(4, "DEF");
            listValueItems.Add(5, "RM");
            listValueItems.Add(6, "LOCK");
            updateinfos.Add(266, new ModeBusInfo(txtSetupDI6, 266, 0, 6, Eunit.empty, Emulty.mul0, Esize.U2, listValueItems, false));
            // 267 DI7 입력 선택
            listValueItems = new XProtocol.SetupWindows.ListValueItems();
            listValueItems.Add(0, "OP");
            listValueItems.Add(1, "INT");
            listValueItems.Add(2, "OC");
            listValueItems.Add(3, "RP");
            listValueItems.Add(4, "DEF");
            listValueItems.Add(5, "RM");
            listValueItems.Add(6, "LOCK");
            updateinfos.Add(267, new ModeBusInfo(txtSetupDI7, 267, 0, 6, Eunit.empty, Emulty.mul0, Esize.U2, listValueItems, false));
            //268 DI8 입력 선택
            listValueItems = new XProtocol.SetupWindows.ListValueItems();
            listValueItems.Add(0, "OP");
            listValueItems.Add(1, "INT");
            listValueItems.Add(2, "OC");
            listValueItems.Add(3, "RP");
            listValueItems.Add(4, "DEF");
            listValueItems.Add(5, "RM");
            listValueItems.Add(6, "LOCK");
            updateinfos.Add(268, new ModeBusInfo(txtSetupDI8, 268, 0, 6, Eunit.empty, Emulty.mul0, Esize.U2, listValueItems, false));
            // 270 FAN 감지 시간
            listValueItems = new XProtocol.SetupWindows.ListValueItems();
            // Registers 270 to 277 share the pattern 1 to 600 seconds with 0 as unused, each with
            // its own list instance.
            listValueItems.Add(0, Res2Str("unused"));
            updateinfos.Add(270, new ModeBusInfo(txtSetupSensorTimeFan, 270, 1, 600, Eunit.sec, Emulty.mul0, Esize.U2, listValueItems, true));
            // 271 COMP 감지 시간
            listValueItems = new XProtocol.SetupWindows.ListValueItems();
            listValueItems.Add(0, Res2Str("unused"));
            updateinfos.Add(271, new ModeBusInfo(txtSetupSensorTimeComp, 271, 1, 600, Eunit.sec, Emulty.mul0, Esize.U2, listValueItems, true));
            // 272 LP 감지 시간
            listValueItems = new XProtocol.SetupWindows.ListValueItems();
            listValueItems.Add(0, Res2Str("unused"));
            updateinfos.Add(272, new ModeBusInfo(txtSetupSensorTimeLP, 272, 1, 600, Eunit.sec, Emulty.mul0, Esize.U2, listValueItems, true));
            // 273 HP 감지 시간
            listValueItems = new XProtocol.SetupWindows.ListValueItems();
            listValueItems.Add(0, Res2Str("unused"));
            updateinfos.Add(273, new ModeBusInfo(txtSetupSensorTimeHP, 273, 1, 600, Eunit.sec, Emulty.mul0, Esize.U2, listValueItems, true));
            // 274 Pump 감지 시간
            listValueItems = new XProtocol.SetupWindows.ListValueItems();
            listValueItems.Add(0, Res2Str("unused"));
            updateinfos.Add(274, new ModeBusInfo(txtSetupSensorTimePump, 274, 1, 600, Eunit.sec, Emulty.mul0, Esize.U2, listValueItems, true));
            // 275 DI6 감지 시간
            listValueItems = new XProtocol.SetupWindows.ListValueItems();
            listValueItems.Add(0, Res2Str("unused"));
            updateinfos.Add(275, new ModeBusInfo(txtSetupSensorTimeDI6, 275, 1, 600, Eunit.sec, Emulty.mul0, Esize.U2, listValueItems, true));
            // 276 DI7 감지 시간
            listValueItems = new XProtocol.SetupWindows.ListValueItems();
            listValueItems.Add(0, Res2Str("unused"));
            updateinfos.Add(276, new ModeBusInfo(txtSetupSensorTimeDI7, 276, 1, 600, Eunit.sec, Emulty.mul0, Esize.U2, listValueItems, true));
            // 277 DI8 감지 시간
            listValueItems = new XProtocol.SetupWindows.ListValueItems();
            listValueItems.Add(0, Res2Str("unused"));
            updateinfos.Add(277, new ModeBusInfo(txtSetupSensorTimeDI8, 277, 1, 600, Eunit.sec, Emulty.mul0, Esize.U2, listValueItems, true));
            // 278 저온 경고 기준
            listValueItems = new XProtocol.SetupWindows.ListValueItems();
            // Here the special key is -451, one below the -450 minimum, because 0 lies inside the
            // valid signed temperature range.
            listValueItems.Add(-451, Res2Str("unused"));
            updateinfos.Add(278, new ModeBusInfo(txtSetupLowTemp, 278, -450, 500, Eunit.tem, Emulty.mul01, Esize.S2, listValueItems, true));
            // 279 고온 경고 기준
            listValueItems = new XProtocol.SetupWindows.ListValueItems();
            listValueItems.Add(-451, Res2Str("unused"));
            updateinfos.Add(279, new ModeBusInfo(txtSetupHighTemp, 279, -450, 500, Eunit.tem, Emulty.mul01, Esize.S2, listValueItems, true));
            // 280 HP/LP 불안정 경고 기준
            listValueItems = new XProtocol.SetupWindows.ListValueItems();
            // Register 280 takes a count of 1 to 20 with 0 as unused.
            listValueItems.Add(0, Res2Str("unused"));
            updateinfos.Add(280, new ModeBusInfo(txtSetupHLPUnstable, 280, 1, 20, Eunit.count, Emulty.mul0, Esize.U2, listValueItems, true));
            // 281 팬 누적 운전 시간
            updateinfos.Add(281, new ModeBusInfo(txtFanAccumTime, 281, 0, 60000, Eunit.hours, Emulty.mul0, Esize.U2));
            // 282 컴프레서 누적 운전 시간
            updateinfos.Add(282, new ModeBusInfo(txtCompAccumTime, 282, 0, 60000, Eunit.hours, Emulty.mul0, Esize.U2));
            // 283 펌프 누적 운전 시간
            updateinfos.Add(283, new ModeBusInfo(txtPumpAccumTime, 283, 0, 60000, Eunit.hours, Emulty.mul0, Esize.U2));
            // 284 제설 누적 운전 시간
            updateinfos.Add(284, new ModeBusInfo(txtDefrostAccumTime, 284, 0, 60000, Eunit.hours, Emulty.mul0, Esize.U2));
            // 291 Lock 입력 시 동작
            listValueItems = new XProtocol.SetupWindows.ListValueItems();
            // Register 291 is a two-choice list for the lock input behaviour, edited by
            // btnSetupLOCK_Click.
            listValueItems.Add(0, Res2Str("normal_control"));
            listValueItems.Add(1, Res2Str("output_off"));
            updateinfos.Add(291, new ModeBusInfo(txtSetupLOCK, 291, 0, 1, Eunit.empty, Emulty.mul0, Esize.U2, listValueItems, false));
        }
    }
}
