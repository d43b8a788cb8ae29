/*
 * Shows one controller's register block and lets the user edit its setup registers. Init builds
 * updateinfos, a table keyed by register address that ties each register to a TextBlock, a raw
 * range, a unit, a scale, a signedness and optional value labels. It also starts a one-second
 * timer. UpdateUI takes a fresh byte buffer and first runs the table-driven pass in
 * UpdateFromModeBusInfos. It then decodes the status bits, times and temperatures that need their
 * own handling. The setup click handlers pass an address to BtnEventFromModeBusInfos, which reuses
 * the same table entry to open an editor with the right range and unit. UpdateUI writes the stop
 * flags that timer_Tick shows, and while the defrost schedule dialog is open UpdateUI also feeds
 * it live values.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using XControls;

namespace XProtocol.DetailView
{
    /// <summary>
    /// Interaction logic for DV_UCFentemexWDNTCV100.xaml
    /// </summary>
    public partial class DV_UCFentemexWDNTCV100 : BaseDetailView
    {

        #region Global variables

        /// <summary>
        /// Register address to display and edit metadata. Init fills it once through
        /// InsertModeBusData; UpdateFromModeBusInfos reads it on every update and
        /// BtnEventFromModeBusInfos reads it on every setup click, and both return early or skip
        /// when it is null.
        /// </summary>
        Dictionary<int, ModeBusInfo> updateinfos = null;

        /// <summary>
        /// Set by UpdateUI from bit 15 of register 233 and read by timer_Tick, which shows
        /// txtRemoteStop only while it is true; bScheduleStop below works the same way with bit 4.
        /// </summary>
        bool bRemoteStop = false;

        bool bScheduleStop = false;

        /// <summary>
        /// Non-null only while the schedule dialog opened by imgSetupDefrostSchedule_MouseUp is
        /// showing; UpdateUI checks it to decide whether to push the current time and the nine
        /// defrost slots into the chart.
        /// </summary>
        SetupWindows.ScheduleChartWnd defrostScheduleWnd = null;

        /// <summary>
        /// Loaded from the control's resources in Init and swapped onto the cooling Border by
        /// SetHVACStateCall; the "as Style" cast leaves the field null if the resource is not a
        /// Style.
        /// </summary>
        Style hvacOnStyle = null;
        Style hvacOffStyle = null;

        #endregion /* Global varaibles */

        /// <summary>
        /// Parameterless form builds the view without a controller, so the controller-dependent
        /// handlers depend on the controller being assigned later; the image handlers check for
        /// null and show an error instead.
        /// </summary>
        public DV_UCFentemexWDNTCV100()
        {
            InitializeComponent();
            Init();
        }

        /// <summary>
        /// Stores the controller before Init runs and writes the given name into the header
        /// TextBlock.
        /// </summary>
        public DV_UCFentemexWDNTCV100(Common.Controller ctrl, string controllerName)
        {
            InitializeComponent();
            this.controller = ctrl;
            UpdateTextBlock(this.txtDetailController, controllerName);
            Init();
        }

        /// <summary>
        /// Must run after InitializeComponent, because InsertModeBusData stores references to the
        /// named TextBlocks and the styles come from the XAML resources.
        /// </summary>
        void Init()
        {
            this.hvacOnStyle = this.Resources["stateOnStyle"] as Style;
            this.hvacOffStyle = this.Resources["stateOffStyle"] as Style;

            // Creating the dictionary before InsertModeBusData matters, because InsertModeBusData
            // returns without adding anything when updateinfos is null.
            this.updateinfos = new Dictionary<int, ModeBusInfo>();
            InsertModeBusData();
            // A one-second DispatcherTimer drives the blinking message panel and the two stop
            // labels. It runs on the dispatcher thread, so timer_Tick can set Visibility directly.
            System.Windows.Threading.DispatcherTimer dispatcherTimer = new System.Windows.Threading.DispatcherTimer();
            dispatcherTimer.Interval = new TimeSpan(0, 0,1);
            dispatcherTimer.Tick += new EventHandler(timer_Tick);
            dispatcherTimer.Start();
            // The timer is started in Init and started again on every Loaded, and it is stopped on
            // Unloaded, so a view that is removed and reinserted resumes blinking.
            this.Loaded += (s, e) => dispatcherTimer.Start();
            this.Unloaded += (s, e) => dispatcherTimer.Stop();
        }

        /// <summary>
        /// Each tick flips the message stack between Visible and Hidden, so it blinks with a
        /// two-second period. Hidden keeps its layout space, so the panel does not shift while it
        /// blinks. The stop labels use Collapsed and so take no space while their flag is false.
        /// </summary>
        private void timer_Tick(object sender, EventArgs e)
        {
            if (stkFlickerMessages.Visibility == Visibility.Visible)
                stkFlickerMessages.Visibility = Visibility.Hidden;
            else
                stkFlickerMessages.Visibility = Visibility.Visible;

            txtRemoteStop.Visibility = (this.bRemoteStop) ? Visibility.Visible : Visibility.Collapsed;
            txtScheduleStop.Visibility = (this.bScheduleStop) ? Visibility.Visible : Visibility.Collapsed;
        }

        #region Delegate function

        /// <summary>
        /// ShowDefrostTempPanelCallDelegate has the same (RowDefinition, bool) signature as
        /// ShowDefrostRemainTimePanelCall, so ShowDefrostRemainTimePanel uses it as well when it
        /// marshals to the dispatcher.
        /// </summary>
        delegate void ResizeMainValuePanelDelegate(bool bShow);
        delegate void SetHVACStateDelegate(Border bd, bool bHVACState);
        delegate void ShowDefrostSensorTemperDelegate(bool bShow);
        delegate void ShowDefrostEndingSetupTemperDelegate(bool bShow);
        delegate void ShowDefrostTempPanelCallDelegate(RowDefinition rdef, bool bShow);
        delegate void ShowDefrostRemainTimePanelCallDelegate(RowDefinition rdef, bool bShow);

        #endregion /* Delegate function */

        /// <summary>
        /// Decodes one polled buffer. Registers are located through Util.CalAddress, by offset or
        /// as a 16-bit value, so every address used here must lie inside the buffer. Table-driven
        /// fields are written first, and the hand-coded fields after them.
        /// </summary>
        public override void UpdateUI(byte[] data)
        {
            // Null and empty buffers leave the whole display untouched, including the stop flags
            // the timer shows.
            if (data == null)
                return;

            if (data.Length == 0)
                return;

            byte[] temp = new byte[2];

            double tempCurTemper = 0;
            double tempSetupTemper = 0;
            double tempCurDefTemper = 0;


            short sNum = 0;
            ushort usNum = 0;

            int pos = 0;

            // Fills every TextBlock listed in updateinfos. Registers 210 and 218 are in that table
            // too, so curTemper gets written once here and once more further down in the same
            // format.
            UpdateFromModeBusInfos(data);
           
            //Address 233
            pos = Util.CalAddress.mGetConverterAddressPos(233);
            // The same byte of register 233 drives the power image through mask 2 and the defrost
            // image through mask 8; imgPower_MouseUp and imgDefrost_MouseUp write back through the
            // same masks.
            SetImagePowerButton(this.imgPower, data[pos + 1], 2);
            SetImageDefrostButton(this.imgDefrost, data[pos + 1], 8);
            // When bit 3 (mask 8) is set, the remaining-time row collapses to height 0; otherwise
            // it opens to 18.
            if ((data[pos + 1] & 8) > 0)
                ShowDefrostRemainTimePanel(this.rdfDefrostremaintiem, false);
            else
                ShowDefrostRemainTimePanel(this.rdfDefrostremaintiem, true);

            // Reads register 233 again as a full 16-bit value so that bit 15 is reachable. Bit 2
            // picks the cooling Border style, and bits 4 and 15 become the schedule and remote
            // stop flags.
            usNum = Util.CalAddress.mGetConverterAddrToUInt16(data, 233);
            SetHVACState(bdCooing, ((usNum & (1 << 2)) > 0));
            this.bScheduleStop = (usNum & (1 << 4)) > 0;
            this.bRemoteStop = (usNum & (1 << 15)) > 0;
            
            //Address 207
            pos = Util.CalAddress.mGetConverterAddressPos(207);

            // Each bit of this byte of register 207 lights one output LED. The same bits then
            // drive the animation parts below: bit 6 defrost, bit 0 evaporator, bit 1 solenoid
            // valve and bit 2 compressor together with condenser.
            SetLEDForSystem(data[pos + 1], 1 << 0, imgOutputFan);
            SetLEDForSystem(data[pos + 1], 1 << 1, imgOutputLsv);
            SetLEDForSystem(data[pos + 1], 1 << 2, imgOutputComp);
            SetLEDForSystem(data[pos + 1], 1 << 3, imgOutputWaterSV);
            SetLEDForSystem(data[pos + 1], 1 << 4, imgOutputPump);
            SetLEDForSystem(data[pos + 1], 1 << 5, imgOutputFuzzySV);
            SetLEDForSystem(data[pos + 1], 1 << 6, imgOutputDefrost);
            SetLEDForSystem(data[pos + 1], 1 << 7, imgOutputAlarm);

            if ((data[pos + 1] & (1 << 6)) > 0)
                UpdateAnimation(ani, "Defrost", true);
            else
                UpdateAnimation(ani, "Defrost", false);

            if ((data[pos + 1] & (1 << 0)) > 0)
                UpdateAnimation(ani, "Evaporator", true);
            else
                UpdateAnimation(ani, "Evaporator", false);

            if ((data[pos + 1] & (1 << 1)) > 0)
                UpdateAnimation(ani, "SolenoidValve", true);
            else
                UpdateAnimation(ani, "SolenoidValve", false);

            if ((data[pos + 1] & (1 << 2)) > 0)
            {
                UpdateAnimation(ani, "Compressor", true);
                UpdateAnimation(ani, "Condensor", true);
            }
            else
            {
                UpdateAnimation(ani, "Compressor", false);
                UpdateAnimation(ani, "Condensor", false);
            }

            // The pipe animates when either bit 1 or bit 2 is set, so it runs if only one of the
            // solenoid valve or compressor outputs is on.
            if ((data[pos + 1] & (1 << 1)) > 0
                || (data[pos + 1] & (1 << 2)) > 0)
                UpdateAnimation(ani, "Pipe", true);
            else
                UpdateAnimation(ani, "Pipe", false);

            string strTemp;

            // Register 220 is split by 60 with the "hours"/"minute" labels. For example, 135 gives
            // 2 hours 15 minutes. Values under 60 are shown alone with the "sec" label, so 45
            // reads as 45 sec.
            usNum = Util.CalAddress.mGetConverterAddrToUInt16(data, 220);
            if (usNum / 60 > 0)
                strTemp = string.Format("{0}{1}{2}{3}", usNum / 60, Res2Str("hours"), usNum % 60, Res2Str("minute"));
            else
                strTemp = string.Format("{0}{1}", usNum % 60, Res2Str("sec"));
            
            UpdateTextBlock(this.txtDefrostRemainTime, strTemp);

            // Register 222 uses the same split with the "minute"/"sec" labels: 75 gives 1 minute
            // 15 sec, and 40 gives 40 sec.
            usNum = Util.CalAddress.mGetConverterAddrToUInt16(data, 222);
            if (usNum / 60 > 0)
                strTemp = string.Format("{0}{1}{2}{3}", usNum / 60, Res2Str("minute"), usNum % 60, Res2Str("sec"));
            else
                strTemp = string.Format("{0}{1}", usNum % 60, Res2Str("sec"));

            UpdateTextBlock(this.txtDefrostProgresstime, strTemp);


            // Register 234 spreads its warning bits over both bytes. Bits 0, 1 and 4 to 7 of the
            // byte at pos+1 map to the first six warnings, and all eight bits of the byte at pos
            // map to the rest. Bits 2 and 3 of pos+1 are not shown.
            pos = Util.CalAddress.mGetConverterAddressPos(234);

            SetLEDForWarning(data[pos + 1], 1 << 0, imgWarnControlTemper);
            SetLEDForWarning(data[pos + 1], 1 << 1, imgWarnDefrostTemper);
            SetLEDForWarning(data[pos + 1], 1 << 4, imgWarnFan);
            SetLEDForWarning(data[pos + 1], 1 << 5, imgWarnComp);
            SetLEDForWarning(data[pos + 1], 1 << 6, imgWarnLP);
            SetLEDForWarning(data[pos + 1], 1 << 7, imgWarnHP);
            SetLEDForWarning(data[pos], 1 << 0, imgWarnPump);
            SetLEDForWarning(data[pos], 1 << 1, imgWarnRP);
            SetLEDForWarning(data[pos], 1 << 2, imgWarnINT);
            SetLEDForWarning(data[pos], 1 << 3, imgWarnSuperCooling);
            SetLEDForWarning(data[pos], 1 << 4, imgWarnOP);
            SetLEDForWarning(data[pos], 1 << 5, imgWarnLowTemp);
            SetLEDForWarning(data[pos], 1 << 6, imgWarnHighTemp);
            SetLEDForWarning(data[pos], 1 << 7, imgWarnLpUnstable);

            // Register 235 contributes only bit 0 of its byte at pos+1, the pump-down warning.
            pos = Util.CalAddress.mGetConverterAddressPos(235);
            SetLEDForWarning(data[pos + 1], 1<<0, imgWarnPumpDown);


            sNum = Util.CalAddress.mGetConverterAddrToInt16(data, 210);
            tempCurDefTemper = sNum * 0.1;

            // Temperatures are signed tenths: a raw value of 253 shows as 25.3 and -50 shows as
            // -5.0, with the unit symbol from GetUnit.
            sNum = Util.CalAddress.mGetConverterAddrToInt16(data, 218);
            tempCurTemper = sNum * 0.1;

            UpdateTextBlock(this.curTemper, string.Format("{0:F1}{1}", tempCurTemper, GetUnit(Eunit.tem)));

            // 236
            sNum = Util.CalAddress.mGetConverterAddrToInt16(data, 236);
            // Register 236 uses the same tenths scaling, and its value goes to setupTemper, a
            // separate control from txtSetupTemper, which the table fills.
            tempSetupTemper = sNum * 0.1;
            UpdateTextBlock(this.setupTemper, string.Format("{0:F1}{1}", tempSetupTemper, GetUnit(Eunit.tem)));

            // 263
            usNum = Util.CalAddress.mGetConverterAddrToUInt16(data, 263);
            // Register 263 is also the used/unused defrost-temperature setting in updateinfos. Any
            // nonzero value opens the defrost sensor row to 45, and 0 collapses it.
            if (usNum > 0)
                ShowDefrostTempPanel(DefrostSensorTemper, true);
            else
                ShowDefrostTempPanel(DefrostSensorTemper, false);

            // 246, 253 - 261
            usNum = Util.CalAddress.mGetConverterAddrToUInt16(data, 246);

            // The chart only gets values while its dialog is open. ShowDialog blocks the click
            // handler, and the field is cleared after the dialog closes, so this branch stops
            // running then.
            if (this.defrostScheduleWnd != null)
            {
                // The low bytes of registers 200 and 201 are passed as the chart's current time.
                this.defrostScheduleWnd.scheduleChart.SetCurrentTime(Util.CalAddress.mGetConverterAddrToLowByte(data, 200), Util.CalAddress.mGetConverterAddrToLowByte(data, 201));

                pos = Util.CalAddress.mGetConverterAddressPos(253);
                // Slots 1 to 9 come from registers 253 to 261, the same mapping
                // SetDefrostTimeForDWController uses to write them back. Each slot gets both bytes
                // of its register and the register 246 value read above.
                this.defrostScheduleWnd.scheduleChart.SetDefrostTime(1, data[pos], data[pos + 1], usNum);

                pos = Util.CalAddress.mGetConverterAddressPos(254);
                this.defrostScheduleWnd.scheduleChart.SetDefrostTime(2, data[pos], data[pos + 1], usNum);

                pos = Util.CalAddress.mGetConverterAddressPos(255);
                this.defrostScheduleWnd.scheduleChart.SetDefrostTime(3, data[pos], data[pos + 1], usNum);

                pos = Util.CalAddress.mGetConverterAddressPos(256);
                this.defrostScheduleWnd.scheduleChart.SetDefrostTime(4, data[pos], data[pos + 1], usNum);

                pos = Util.CalAddress.mGetConverterAddressPos(257);
                this.defrostScheduleWnd.scheduleChart.SetDefrostTime(5, data[pos], data[pos + 1], usNum);

                pos = Util.CalAddress.mGetConverterAddressPos(258);
                this.defrostScheduleWnd.scheduleChart.SetDefrostTime(6, data[pos], data[pos + 1], usNum);

                pos = Util.CalAddress.mGetConverterAddressPos(259);
                this.defrostScheduleWnd.scheduleChart.SetDefrostTime(7, data[pos], data[pos + 1], usNum);

                pos = Util.CalAddress.mGetConverterAddressPos(260);
                this.defrostScheduleWnd.scheduleChart.SetDefrostTime(8, data[pos], data[pos + 1], usNum);

                pos = Util.CalAddress.mGetConverterAddressPos(261);
                this.defrostScheduleWnd.scheduleChart.SetDefrostTime(9, data[pos], data[pos + 1], usNum);   
            }

            strTemp = string.Empty;
            // Registers 292/293 and 294/295 hold the start and finish times as separate hour and
            // minute values, each shown with its resource label. For example, 8 and 30 gives
            // "8<hour> 30<minute>".
            usNum = Util.CalAddress.mGetConverterAddrToUInt16(data, 292);                                         //시 업데이트
            strTemp = string.Format("{0}{1} ", usNum, Res2Str("hour"));
            usNum = Util.CalAddress.mGetConverterAddrToUInt16(data, 293);
            strTemp += string.Format("{0}{1}", usNum, Res2Str("minute"));
            UpdateTextBlock(this.txtSetupScheduleStartTime, strTemp);

            strTemp = string.Empty;
            usNum = Util.CalAddress.mGetConverterAddrToUInt16(data, 294);
            strTemp = string.Format("{0}{1} ", usNum, Res2Str("hour"));
            usNum = Util.CalAddress.mGetConverterAddrToUInt16(data, 295);
            strTemp += string.Format("{0}{1}", usNum, Res2Str("minute"));
            UpdateTextBlock(this.txtSetupScheduleFinishTime, strTemp);
        }

        /// <summary>
        /// If the row's dispatcher is the calling thread, the height is applied at once. Otherwise
        /// it is queued with BeginInvoke, so the change lands after this call returns.
        /// ShowDefrostTempPanel below follows the same pattern.
        /// </summary>
        void ShowDefrostRemainTimePanel(RowDefinition rdef, bool bShow)
        {
            if (rdef.CheckAccess())
                ShowDefrostRemainTimePanelCall(rdef, bShow);
            else            
                rdef.Dispatcher.BeginInvoke(new ShowDefrostTempPanelCallDelegate(ShowDefrostRemainTimePanelCall), new object[] { rdef, bShow });
        }
        
        void ShowDefrostTempPanel(RowDefinition rdef, bool bShow)
        {
            if (rdef.CheckAccess())
                ShowDefrostTempPanelCall(rdef, bShow);
            else
                rdef.Dispatcher.BeginInvoke(new ShowDefrostTempPanelCallDelegate(ShowDefrostTempPanelCall), new object[] { rdef, bShow });
        }

        /// <summary>
        /// Height 0 hides the row without removing it from the grid, and 18 restores it.
        /// ShowDefrostTempPanelCall uses 45 for its taller row.
        /// </summary>
        void ShowDefrostRemainTimePanelCall(RowDefinition rdef, bool bShow)
        {
            if (bShow)
            {
                rdef.Height = new GridLength(18);
            }
            else
            {
                rdef.Height = new GridLength(0);
            }
        }

        void ShowDefrostTempPanelCall(RowDefinition rdef, bool bShow)
        {
            if (bShow)
            {
                rdef.Height = new GridLength(45);
            }
            else
            {
                rdef.Height = new GridLength(0);
            }
        }

        /// <summary>
        /// Unlike the row helpers, this always queues through BeginInvoke, even on the UI thread,
        /// so the style change is applied after the current dispatcher work finishes.
        /// </summary>
        void SetHVACState(Border bd, bool bHVACState)
        {         
            bd.Dispatcher.BeginInvoke(new SetHVACStateDelegate(SetHVACStateCall), new object[]{ bd, bHVACState });        
        }

        void SetHVACStateCall(Border bd, bool bHVACState)
        { 
            bd.Style = (bHVACState) ? this.hvacOnStyle : this.hvacOffStyle;
        }

        /// <summary>
        /// Sets the same DefrostSensorTemper row heights as ShowDefrostTempPanelCall, but without
        /// the dispatcher check, so it must be called on the UI thread.
        /// </summary>
        void ShowDefrostSensorTemperCall(bool bShow)
        {
            if (bShow)
                DefrostSensorTemper.Height = new GridLength(45);
            else
                DefrostSensorTemper.Height = new GridLength(0);
        }

        /// <summary>
        /// Register 236 and register 237 below skip BtnRuningFilter, so they can be edited while
        /// the controller is running, unlike the other setup buttons.
        /// </summary>
        private void btnSetupTemper_Click(object sender, RoutedEventArgs e)
        {
            BtnEventFromModeBusInfos(236, sender);
        }

        #region MouseUp, Event

        /// <summary>
        /// Builds the schedule dialog for this controller, using equipment number 0, and wires its
        /// save event to ChangeDefrostTime. ShowDialog blocks until the dialog closes, and UpdateUI
        /// keeps feeding the open chart during that time.
        /// </summary>
        private void imgSetupDefrostSchedule_MouseUp(object sender, MouseButtonEventArgs e)
        {
            this.defrostScheduleWnd = new SetupWindows.ScheduleChartWnd();
            this.defrostScheduleWnd.scheduleChart.eqpNo = 0;
            this.defrostScheduleWnd.scheduleChart.converterID = this.controller.ConverterID;
            this.defrostScheduleWnd.scheduleChart.controllerID = this.controller.ID;
            this.defrostScheduleWnd.scheduleChart.SetControllerName(this.controller.Name);
            // The dialog's owner comes from the shared XProtocolManager instance, not from this
            // control's window.
            this.defrostScheduleWnd.Owner = XProtocolManager.Instance().Owner;
            this.defrostScheduleWnd.scheduleChart.SetDefrostTimeForDWControllerHandler += new XControls.ScheduleChartControl.SetDefrostTimeForDWControllerDelegate(ChangeDefrostTime);
            this.defrostScheduleWnd.ShowDialog();
            // Clearing the field after the dialog closes stops UpdateUI from pushing values into a
            // closed window.
            this.defrostScheduleWnd = null;
        }

        /// <summary>
        /// The chart event buffer needs at least 7 bytes: a 16-bit converter id from BitConverter
        /// in bytes 0 and 1, then the controller id, equipment number, slot count, hour and minute
        /// in bytes 2 to 6.
        /// </summary>
        private void ChangeDefrostTime(byte[] buffer)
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
        /// Writes one defrost slot to this view's controller. Slot numbers 1 to 9 map to registers
        /// 253 to 261, and any other count leaves the address at 0. Failures are logged, not
        /// thrown.
        /// </summary>
        public void SetDefrostTimeForDWController(UInt16 converter_id, byte controller_id, byte eqpNo, byte count, byte hour, byte minute)
        {
            try
            {
                if (controller != null)
                {
                    UInt16 address = 0;
                    switch (count)
                    {
                        case 1: address = 253; break;
                        case 2: address = 254; break;
                        case 3: address = 255; break;
                        case 4: address = 256; break;
                        case 5: address = 257; break;
                        case 6: address = 258; break;
                        case 7: address = 259; break;
                        case 8: address = 260; break;
                        case 9: address = 261; break;
                    }

                    // The hour goes to byte 1 and the minute to byte 0. On a little-endian
                    // machine, BitConverter then gives hour * 256 + minute, so 6:30 becomes 1566.
                    byte[] by = new byte[2];
                    by[1] = hour;
                    by[0] = minute;

                    UInt16 changeValue = BitConverter.ToUInt16(by, 0);
                    // Produces the label for the change: slot 3 at 6:05 reads "No.3 <defrost_time>
                    // : 6<hour2> 05<minute>", because D2 pads the minute to two digits.
                    string changeString = string.Format("No.{0} {1} : {2}{3} {4:D2}{5}"
                                                    , count
                                                    , Res2Str("defrost_time")
                                                    , hour
                                                    , Res2Str("hour2")
                                                    , minute
                                                    , Res2Str("minute"));

                    SetValueForController(address, changeValue, changeString);
                }
            }
            catch (Exception ex)
            {
                Util.Logging.PrintLog("DV_UCDWDDC201V10::SetDefrostTimeForDWController() : " + ex.Message + "\n" + ex.StackTrace);
            }
        }

        /// <summary>
        /// recent_data appears to be indexed by register minus 200 elsewhere in this view, so index
        /// 33 matches register 233. Mask 2 is the bit UpdateUI uses for the power image.
        /// </summary>
        private void imgPower_MouseUp(object sender, MouseButtonEventArgs e)
        {
            if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Hand);
            }
            else
            {
                SetupChangePowerValue(233, (ushort)(controller.recent_data[33]), 2, 1);
            }
        }

        /// <summary>
        /// Uses the same register 233 value as the power handler, with mask 8, the bit UpdateUI
        /// uses for the defrost image.
        /// </summary>
        private void imgDefrost_MouseUp(object sender, MouseButtonEventArgs e)
        {
            if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Hand);
            }
            else
            {
                SetupChangeDefrostValue(233, (ushort)(controller.recent_data[33]), 8, 4096);
            }
        }



        #endregion /* MouseUp Event */

        /// <summary>
        /// Resets the indicators and clears the setup TextBlocks. Passing value 0 and mask 0 means
        /// no bit tests as set for any indicator. The warning images go through SetLEDForSystem
        /// here rather than SetLEDForWarning.
        /// </summary>
        public override void InitializeUI()
        { 
           /* 초기화 */
            SetImagePowerButton(imgPower,0,0);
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
            SetLEDForSystem(0, 0, imgWarnLpUnstable);
            SetLEDForSystem(0, 0, imgWarnPumpDown);
            // Only the setup fields are cleared. Live values such as curTemper and the accumulated
            // times keep their last text until the next UpdateUI.
            UpdateTextBlock(txtSetupTemper, "");
            UpdateTextBlock(txtSetupCoolingTolerance, "");
            UpdateTextBlock(txtSetupReturnPower, "");
            UpdateTextBlock(txtSetupStopDelay, "");
            UpdateTextBlock(txtSetupCoolingDelay, "");
            UpdateTextBlock(txtSetupCompDelay, "");
            UpdateTextBlock(txtSetupPumpDown,"");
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
            UpdateTextBlock(txtSetupDefrostTempCal,"");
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
            UpdateTextBlock(txtSetupScheduleEnable, "");
            UpdateTextBlock(txtSetupScheduleStartTime, "");
            UpdateTextBlock(txtSetupScheduleFinishTime, "");
        }
        
        private void btnSetupCoolingTolerance_Click(object sender, RoutedEventArgs e)
        {
            BtnEventFromModeBusInfos(237, sender);
        }
        
        /// <summary>
        /// Every setup handler from here on first checks BtnRuningFilter and does nothing further
        /// while the controller is running. Each one then passes its own register address, which
        /// must be a key in updateinfos.
        /// </summary>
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

        /// <summary>
        /// Register 246 is the cycle count, limited to 1 to 9. UpdateUI also passes its value to
        /// every defrost slot on the schedule chart.
        /// </summary>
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

        /// <summary>
        /// Address 262 is not added by InsertModeBusData, so BtnEventFromModeBusInfos finds no
        /// entry and returns without opening an editor.
        /// </summary>
        private void btnSetupTemp_Click(object sender, RoutedEventArgs e)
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
        /// Address 269 is skipped; the sensor time registers run from 270 to 277.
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
        /// Register 291 is the schedule on/off list setting; the start and finish times below have
        /// their own handlers because each time spans two registers.
        /// </summary>
        private void btnSetupScheduleEnable_click(object sender, RoutedEventArgs e)
        {
            if (BtnRuningFilter())
                return;

            BtnEventFromModeBusInfos(291, sender);
        }       

        /// <summary>
        /// Edits the start time across registers 292 (hour) and 293 (minute). It is refused for
        /// NORMAL users and while the controller is running. The text comes from the first
        /// TextBlock inside the button's StackPanel.
        /// </summary>
        private void btnSetupScheduleStartTime_click(object sender, RoutedEventArgs e)
        {
            if (this.OwnerAuthority == Common.UserAuthority.NORMAL)
            {
                MessageBox.Show(Res2Str("cant_set_value_unauth_user"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Hand);
            }
            else
            {
                Button btnThis = sender as Button;
                if (btnThis == null)
                    return;

                StackPanel spThis = btnThis.Content as StackPanel;
                if (spThis == null)
                    return;

                // A StackPanel with fewer than two children ends the handler quietly. Only the
                // first child is used afterwards.
                if (spThis.Children.Count < 2)
                    return;

                TextBlock txtThis = spThis.Children[0] as TextBlock;
                if (txtThis == null)
                    return;
                
                // The current hour and minute come from recent_data at address minus 200, so
                // indices 92 and 93 here, and 94 and 95 in the finish handler.
                ushort minAddr = 292;
                ushort maxAddr = 293;
                // The displayed text loses its colons before it is sent, so "08:30" is passed as
                // "0830".
                if (controller.IsRunning)
                    MessageBox.Show(Res2Str("cant_change_on_running"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Hand);
                else
                    XProtocolManager.Instance().ChangeControllerSetupTwoAddressTimeValue(controller, txtThis.Text.Replace(":", ""), (byte)controller.recent_data[minAddr - 200], minAddr, (byte)(controller.recent_data[maxAddr - 200]), maxAddr);
            }
        }

        /// <summary>
        /// Same flow as the start time handler, for registers 294 (hour) and 295 (minute).
        /// </summary>
        private void btnSetupScheduleFinishTime_click(object sender, RoutedEventArgs e)
        {
            if (this.OwnerAuthority == Common.UserAuthority.NORMAL)
            {
                MessageBox.Show(Res2Str("cant_set_value_unauth_user"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Hand);
            }
            else
            {
                Button btnThis = sender as Button;
                if (btnThis == null)
                    return;

                StackPanel spThis = btnThis.Content as StackPanel;
                if (spThis == null)
                    return;

                if (spThis.Children.Count < 2)
                    return;

                TextBlock txtThis = spThis.Children[0] as TextBlock;
                if (txtThis == null)
                    return;
                
                ushort minAddr = 294;
                ushort maxAddr = 295;

                if (controller.IsRunning)
                    MessageBox.Show(Res2Str("cant_change_on_running"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Hand);
                else
                    XProtocolManager.Instance().ChangeControllerSetupTwoAddressTimeValue(controller, txtThis.Text.Replace(":", ""), (byte)controller.recent_data[minAddr - 200], minAddr, (byte)(controller.recent_data[maxAddr - 200]), maxAddr);
            }
        }


        #region

        /// <summary>
        /// Selects the suffix GetUnit appends. The first three units are fixed symbols, the rest
        /// are resource strings, and empty adds nothing.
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
            hours,
        }

        /// <summary>
        /// mul0 uses a scale of 1. Any other value, empty included, makes GetMulty return 10, but
        /// only mul01 makes UpdateFromModeBusInfos show the value in tenths.
        /// </summary>
        public enum Emulty
        {
            empty,
            mul0,
            mul01,
        }

        /// <summary>
        /// U2 reads the register as an unsigned 16-bit value and S2 as a signed one; the choice
        /// decides whether a value such as -451 can match an option key.
        /// </summary>
        public enum Esize
        {
            U2,
            S2,
        }

        /// <summary>
        /// One table row per register. min and max are in raw register units, so for mul01 entries
        /// -450..500 means -45.0 to 50.0.
        /// </summary>
        public class ModeBusInfo
        {
            /// <summary>
            /// When true, a value with no option label is shown as a scaled number with its unit.
            /// When false, the value must be one of dataOptions; BtnEventFromModeBusInfos opens a
            /// list editor and display falls back to "MissMatchData".
            /// </summary>
            public bool bDataFormat = true;
            public int addr = 0;
            public int min = 0;
            public int max = 0;
            public Eunit unit = Eunit.empty;
            public Emulty multy = Emulty.empty;
            public Esize size = Esize.U2;      //0:Unsigned; 1:signed
            /// <summary>
            /// Maps raw register values to labels. For bDataFormat entries, only the first item is
            /// offered by the editor as a special value beside the numeric range.
            /// </summary>
            public SetupWindows.ListValueItems dataOptions = null;
            /// <summary>
            /// The TextBlock that UpdateFromModeBusInfos writes; each entry owns its own target.
            /// </summary>
            public TextBlock upDateUI = null;

            /// <summary>
            /// Plain numeric entry: dataOptions stays null and bDataFormat stays true.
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
            /// Entry with value labels. Pass bDataFormat false for a pure list, or true for a
            /// numeric range with labelled exceptions such as 0 = unused.
            /// </summary>
            public ModeBusInfo(TextBlock upDateUI, int addr, int min, int max, Eunit unit, Emulty multy, Esize size, SetupWindows.ListValueItems dataOptions, bool bDataFormat)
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


        #endregion

        #region

        /// <summary>
        /// Units not listed in the switch, including empty, return an empty string, so values print
        /// with no suffix.
        /// </summary>
        public string GetUnit(Eunit unit)
        {
            string retunit = string.Empty;
            switch (unit)
            {
                case Eunit.tem: retunit = "℃"; break;
                case Eunit.per: retunit = "%"; break;
                case Eunit.co2: retunit = "ppm"; break;
                case Eunit.step: retunit = Res2Str("step"); break;
                case Eunit.sec: retunit = Res2Str("sec"); break;
                case Eunit.hour: retunit = Res2Str("hour"); break;
                case Eunit.min: retunit = Res2Str("minute"); break;
                case Eunit.count: retunit = Res2Str("count"); break;
                case Eunit.hours: retunit = Res2Str("hours"); break;
            }

            return retunit;
        }

        /// <summary>
        /// Returns true after warning the user when the controller is running; callers return on
        /// true. It reads controller without a null check.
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
        /// Opens the editor for one table entry. A list entry gets its options; a numeric entry
        /// gets a range text and bounds divided by GetMulty. For example, 278 gives -45.0 to 50.0,
        /// and 239 gives 1 to 250. An unknown address or a null table does nothing.
        /// </summary>
        public void BtnEventFromModeBusInfos(UInt16 addr, object sender)
        {
            string range = string.Empty;

            if (updateinfos == null)
                return;

            ModeBusInfo actInfo;
            updateinfos.TryGetValue(addr, out actInfo);

            if (actInfo == null)
                return;

            // List editors receive the raw current value from recent_data at address minus 200
            // along with the label set.
            if (actInfo.bDataFormat == false)
            {
                SetupControllerListValue(sender, controller.recent_data[addr - 200], addr, true, actInfo.dataOptions);
            }
            else
            {
                // A numeric entry with labels uses the single-matched-value editor; an entry with
                // a null or empty label list uses the plain range editor below.
                if (actInfo.dataOptions != null && actInfo.dataOptions.Count > 0)
                {
                    var itr = actInfo.dataOptions.GetEnumerator();
                    if (itr.MoveNext())
                    {
                        range = this.GetRange(actInfo.min, actInfo.max, actInfo.multy, actInfo.unit);
                        // Only the first entry of dataOptions is passed as the single special
                        // value. With 0 = "unused", the editor offers 0 beside the numeric range,
                        // and the last argument says whether the register currently holds that
                        // value, such as -451 for the alarm limits.
                        SetupControllerValue_SingleMatchedValue(sender, GetUnit(actInfo.unit), addr, GetMulty(actInfo.multy),
                                                                    range, actInfo.min / GetMulty(actInfo.multy), actInfo.max / GetMulty(actInfo.multy), false,
                                                                    itr.Current.Key, itr.Current.Value, (controller.recent_data[addr - 200] == itr.Current.Key));
                    }
                }
                else
                {
                    range = this.GetRange(actInfo.min, actInfo.max, actInfo.multy, actInfo.unit);
                    SetupControllerValue(sender, GetUnit(actInfo.unit), addr, GetMulty(actInfo.multy), range, actInfo.min / GetMulty(actInfo.multy), actInfo.max / GetMulty(actInfo.multy));
                }
            }
           
        }

        /// <summary>
        /// For each table entry it reads the register, shows its label if the value has one, and
        /// otherwise shows the scaled value with its unit. For a list entry with no label for the
        /// value it shows "MissMatchData". For example, 239 shows "unused" for 0 and "30" plus sec
        /// for 30.
        /// </summary>
        public void UpdateFromModeBusInfos(byte[] data)
        {         
            // Dictionary value order is not guaranteed, but each entry writes only its own
            // TextBlock, so order does not change the result.
            foreach (ModeBusInfo actInfo in updateinfos.Values)
            {
                short san = 0;
                UInt16 uan = 0;
                string strUpdate = string.Empty;
                string strOption = string.Empty;
                if (actInfo.size == Esize.U2)
                {
                    uan = Util.CalAddress.mGetConverterAddrToUInt16(data, actInfo.addr);
                    if (actInfo.dataOptions != null)
                        actInfo.dataOptions.TryGetValue(uan, out strOption);
                    
                    // A missing option, a null option list, or an empty label all fall back to the
                    // numeric or "MissMatchData" text.
                    if (strOption == null || strOption == string.Empty || strOption == "")
                    {
                        if (actInfo.bDataFormat)
                        {
                            // mul01 shows tenths with one decimal: raw 253 gives "25.3". Other
                            // scales print the raw integer.
                            if (actInfo.multy == Emulty.mul01)
                                strUpdate = string.Format("{0:F1}", uan * 0.1);
                            else
                                strUpdate = uan.ToString();

                            strOption = string.Format("{0}{1}", strUpdate, GetUnit(actInfo.unit));
                        }
                        else
                        {
                            strOption = "MissMatchData";
                        }
                    }
                }
                else if (actInfo.size == Esize.S2)
                {
                    // The signed read lets negative values show, so a raw -451 in register 278
                    // matches its "unused" label, while -450 shows as "-45.0℃".
                    san = Util.CalAddress.mGetConverterAddrToInt16(data, actInfo.addr);
                    if (actInfo.dataOptions != null)
                        actInfo.dataOptions.TryGetValue(san, out strOption);
                    
                    if (strOption == null || strOption == string.Empty || strOption == "")
                    {
                        if (actInfo.bDataFormat)
                        {
                            if (actInfo.multy == Emulty.mul01)
                                strUpdate = string.Format("{0:F1}", san * 0.1);
                            else
                                strUpdate = san.ToString();

                            strOption = string.Format("{0}{1}", strUpdate, GetUnit(actInfo.unit));
                        }
                        else
                        {
                            strOption = "MissMatchData";
                        }
                    }
                }

                // An entry whose size is neither U2 nor S2 would write an empty string here.
                UpdateTextBlock(actInfo.upDateUI, strOption);
            }
        }

        /// <summary>
        /// Returns the label for a value, or null when the value has none; dataOptions must not be
        /// null. The UInt16 overload below does the same for unsigned reads.
        /// </summary>
        public string OptionDataReturn(Int16 data, ModeBusInfo info)
        {
            string value;
            info.dataOptions.TryGetValue(data, out value);
            return (value == null) ? null : value;
        }

        public string OptionDataReturn(UInt16 data, ModeBusInfo info)
        {
            string value;
            info.dataOptions.TryGetValue(data, out value);
            return (value == null) ? null : value;
        }


        /// <summary>
        /// mul0 prints raw bounds, so 1 to 250 stays 1 ~ 250. Any other scale divides by 10 and
        /// prints one decimal, so -450 to 500 becomes -45.0 ~ 50.0, each with the unit suffix.
        /// </summary>
        private string GetRange(int min, int max, Emulty mul, Eunit unit)
        {
            string ret = string.Empty;

            if (mul == Emulty.mul0)
            {
                ret = string.Format("{0} : {1} ~ {2}{3}", Res2Str("range"), min, max, GetUnit(unit));
            }
            else
            {
                ret = string.Format("{0} : {1:F1} ~ {2:F1}{3}", Res2Str("range"), min / GetMulty(mul), max / GetMulty(mul), GetUnit(unit));
            }
            return ret;
        }
        /// <summary>
        /// Returns a double, so integer bounds divided by it keep their fraction, and -99 becomes
        /// -9.9.
        /// </summary>
        private double GetMulty(Emulty mul)
        {
            return (mul == Emulty.mul0) ? (1) : (10);
        }

        /// <summary>
        /// Builds the register table. Each key equals the addr stored in its entry. Dictionary.Add
        /// throws on a duplicate key, so the method must run only once on a fresh dictionary, as
        /// Init does.
        /// </summary>
        public void InsertModeBusData()
        {
            if (updateinfos == null)
                return;
            // A new ListValueItems is created before each labelled entry, so no two entries share
            // a label list.
            SetupWindows.ListValueItems itemListValue = null;

            // Registers 210 and 218 are live readings, not setup values; they have no button and
            // appear here only so the table-driven pass displays them.
            this.updateinfos.Add(210, new ModeBusInfo(this.curDefrostSensorTemper, 210, -450, 500, Eunit.tem, Emulty.mul01, Esize.S2));
            this.updateinfos.Add(218, new ModeBusInfo(this.curTemper, 218, -450, 500, Eunit.tem, Emulty.mul01, Esize.S2));

            #region List
            //221
            itemListValue = new SetupWindows.ListValueItems();
            itemListValue.Add(0, Res2Str("ready"));
            itemListValue.Add(1, Res2Str("pump_delay"));
            itemListValue.Add(2, Res2Str("pump_run"));
            itemListValue.Add(3, Res2Str("pump_end"));
            itemListValue.Add(4, Res2Str("fuzzy_run"));
            itemListValue.Add(5, Res2Str("completed2"));
            // A pure list (bDataFormat false). Values 0 to 5 have labels; any other value shows
            // "MissMatchData".
            updateinfos.Add(221, new ModeBusInfo(this.txtDefrostStep, 221, 0, 5, Eunit.empty, Emulty.mul0, Esize.U2, itemListValue, false));

            #endregion
            this.updateinfos.Add(236, new ModeBusInfo(this.txtSetupTemper, 236, -450, 500, Eunit.tem, Emulty.mul01, Esize.S2));
            this.updateinfos.Add(237, new ModeBusInfo(this.txtSetupCoolingTolerance, 237, 1, 99, Eunit.tem, Emulty.mul01, Esize.S2));

            #region List
            //239
            itemListValue = new SetupWindows.ListValueItems();
            itemListValue.Add(0, Res2Str("unused"));
            // A numeric range of 1 to 250 with 0 as a labelled extra value. Many of the delay and
            // sensor time entries below follow this pattern, with their own maxima.
            updateinfos.Add(239, new ModeBusInfo(this.txtSetupReturnPower, 239, 1, 250, Eunit.sec, Emulty.mul0, Esize.U2, itemListValue, true));
            //240
            itemListValue = new SetupWindows.ListValueItems();
            itemListValue.Add(0, Res2Str("unused"));
            updateinfos.Add(240, new ModeBusInfo(this.txtSetupStopDelay, 240, 1, 250, Eunit.sec, Emulty.mul0, Esize.U2, itemListValue, true));

            //241
            itemListValue = new SetupWindows.ListValueItems();
            itemListValue.Add(0, Res2Str("unused"));
            updateinfos.Add(241, new ModeBusInfo(this.txtSetupCoolingDelay, 241, 1, 900, Eunit.sec, Emulty.mul0, Esize.U2, itemListValue, true));

            //242
            itemListValue = new SetupWindows.ListValueItems();
            itemListValue.Add(0, Res2Str("unused"));
            updateinfos.Add(242, new ModeBusInfo(this.txtSetupCompDelay, 242, 1, 250, Eunit.sec, Emulty.mul0, Esize.U2, itemListValue, true));

            //243
            itemListValue = new SetupWindows.ListValueItems();
            // Here 0 is labelled with a fixed text instead of a resource string.
            itemListValue.Add(0, "LP");
            updateinfos.Add(243, new ModeBusInfo(this.txtSetupPumpDown, 243, 1, 250, Eunit.sec, Emulty.mul0, Esize.U2, itemListValue, true));

            //244
            itemListValue = new SetupWindows.ListValueItems();
            itemListValue.Add(0, Res2Str("always"));
            itemListValue.Add(1, Res2Str("interlock2"));
            updateinfos.Add(244, new ModeBusInfo(this.txtSetupAirBlow, 244, 0, 1, Eunit.empty, Emulty.mul0, Esize.U2, itemListValue, false));

            //245
            itemListValue = new SetupWindows.ListValueItems();
            itemListValue.Add(0, Res2Str("unused"));
            itemListValue.Add(1, Res2Str("cycle"));
            itemListValue.Add(2, Res2Str("input"));
            updateinfos.Add(245, new ModeBusInfo(this.txtSetupStartType, 245, 0, 2, Eunit.empty, Emulty.mul0, Esize.U2, itemListValue, false));

            //246
            updateinfos.Add(246, new ModeBusInfo(this.txtSetupCycleCount, 246, 1, 9, Eunit.count, Emulty.mul0, Esize.U2));

            //247
            updateinfos.Add(247, new ModeBusInfo(this.txtSetupPumpDelay, 247, 1, 250, Eunit.sec, Emulty.mul0, Esize.U2));

            //248
            updateinfos.Add(248, new ModeBusInfo(this.txtSetupPumpRun, 248, 1, 60, Eunit.min, Emulty.mul0, Esize.U2));

            //249
            updateinfos.Add(249, new ModeBusInfo(this.txtSetupFuzzyRun, 249, 1, 60, Eunit.min, Emulty.mul0, Esize.U2));

            //250
            itemListValue = new SetupWindows.ListValueItems();
            itemListValue.Add(0, Res2Str("unused"));
            updateinfos.Add(250, new ModeBusInfo(this.txtSetupDefrostAfterAirBowDelay, 250, 1, 360, Eunit.sec, Emulty.mul0, Esize.U2, itemListValue, true));

            //251
            itemListValue = new SetupWindows.ListValueItems();
            itemListValue.Add(0, Res2Str("unused"));
            updateinfos.Add(251, new ModeBusInfo(this.txtSetupDefrostAfterCoolingDelay, 251, 1, 360, Eunit.sec, Emulty.mul0, Esize.U2, itemListValue, true));

            //252
            itemListValue = new SetupWindows.ListValueItems();
            itemListValue.Add(0, Res2Str("unused"));
            updateinfos.Add(252, new ModeBusInfo(this.txtSetupDefrostAfterHighTempDelay, 252, 1, 240, Eunit.min, Emulty.mul0, Esize.U2, itemListValue, true));

            //263
            itemListValue = new SetupWindows.ListValueItems();
            itemListValue.Add(0, Res2Str("unused"));
            itemListValue.Add(1, Res2Str("used"));
            updateinfos.Add(263, new ModeBusInfo(this.txtSetupDefrostTemp, 263, 0, 1, Eunit.empty, Emulty.mul0, Esize.U2, itemListValue, false));

            //264
            updateinfos.Add(264, new ModeBusInfo(this.txtSetupIndoorTempCal, 264, -99, 99, Eunit.tem, Emulty.mul01, Esize.S2));
            //265
            updateinfos.Add(265, new ModeBusInfo(this.txtSetupDefrostTempCal, 265, -99, 99, Eunit.tem, Emulty.mul01, Esize.S2));

            //266
            itemListValue = new SetupWindows.ListValueItems();
            itemListValue.Add(0, "OP");
            itemListValue.Add(1, "INT");
            itemListValue.Add(2, "OC");
            itemListValue.Add(3, "RP");
            itemListValue.Add(4, "DEF");
            itemListValue.Add(5, "RM");
            updateinfos.Add(266, new ModeBusInfo(this.txtSetupDI6, 266, 0, 5, Eunit.empty, Emulty.mul0, Esize.U2, itemListValue, false));

            //267
            itemListValue = new SetupWindows.ListValueItems();
            itemListValue.Add(0, "OP");
            itemListValue.Add(1, "INT");
            itemListValue.Add(2, "OC");
            itemListValue.Add(3, "RP");
            itemListValue.Add(4, "DEF");
            itemListValue.Add(5, "RM");
            updateinfos.Add(267, new ModeBusInfo(this.txtSetupDI7, 267, 0, 5, Eunit.empty, Emulty.mul0, Esize.U2, itemListValue, false));

            //268
            itemListValue = new SetupWindows.ListValueItems();
            itemListValue.Add(0, "OP");
            itemListValue.Add(1, "INT");
            itemListValue.Add(2, "OC");
            itemListValue.Add(3, "RP");
            itemListValue.Add(4, "DEF");
            itemListValue.Add(5, "RM");
            updateinfos.Add(268, new ModeBusInfo(this.txtSetupDI8, 268, 0, 5, Eunit.empty, Emulty.mul0, Esize.U2, itemListValue, false));

            //270
            itemListValue = new SetupWindows.ListValueItems();
            itemListValue.Add(0, Res2Str("unused"));
            updateinfos.Add(270, new ModeBusInfo(this.txtSetupSensorTimeFan, 270, 1, 250, Eunit.sec, Emulty.mul0, Esize.U2, itemListValue, true));

            //271
            itemListValue = new SetupWindows.ListValueItems();
            itemListValue.Add(0, Res2Str("unused"));
            updateinfos.Add(271, new ModeBusInfo(this.txtSetupSensorTimeComp, 271, 1, 250, Eunit.sec, Emulty.mul0, Esize.U2, itemListValue, true));

            //272
            itemListValue = new SetupWindows.ListValueItems();
            itemListValue.Add(0, Res2Str("unused"));
            updateinfos.Add(272, new ModeBusInfo(this.txtSetupSensorTimeLP, 272, 1, 600, Eunit.sec, Emulty.mul0, Esize.U2, itemListValue, true));
            //273
            itemListValue = new SetupWindows.ListValueItems();
            itemListValue.Add(0, Res2Str("unused"));
            updateinfos.Add(273, new ModeBusInfo(this.txtSetupSensorTimeHP, 273, 1, 250, Eunit.sec, Emulty.mul0, Esize.U2, itemListValue, true));
            //274
            itemListValue = new SetupWindows.ListValueItems();
            itemListValue.Add(0, Res2Str("unused"));
            updateinfos.Add(274, new ModeBusInfo(this.txtSetupSensorTimePump, 274, 1, 250, Eunit.sec, Emulty.mul0, Esize.U2, itemListValue, true));
            //275
            itemListValue = new SetupWindows.ListValueItems();
            itemListValue.Add(0, Res2Str("unused"));
            updateinfos.Add(275, new ModeBusInfo(this.txtSetupSensorTimeDI6, 275, 1, 250, Eunit.sec, Emulty.mul0, Esize.U2, itemListValue, true));
            //276
            itemListValue = new SetupWindows.ListValueItems();
            itemListValue.Add(0, Res2Str("unused"));
            updateinfos.Add(276, new ModeBusInfo(this.txtSetupSensorTimeDI7, 276, 1, 250, Eunit.sec, Emulty.mul0, Esize.U2, itemListValue, true));

            //277
            itemListValue = new SetupWindows.ListValueItems();
            itemListValue.Add(0, Res2Str("unused"));
            updateinfos.Add(277, new ModeBusInfo(this.txtSetupSensorTimeDI8, 277, 1, 250, Eunit.sec, Emulty.mul0, Esize.U2, itemListValue, true));
           

            //278
            itemListValue = new SetupWindows.ListValueItems();
            itemListValue.Add(-451, Res2Str("unused"));
            // -451 lies just below the -450 minimum, so it can act as the "unused" marker without
            // clashing with a valid temperature; the S2 read keeps it negative so it matches.
            updateinfos.Add(278, new ModeBusInfo(this.txtSetupLowTemp, 278, -450, 500, Eunit.tem, Emulty.mul01, Esize.S2, itemListValue, true));
            //279
            itemListValue = new SetupWindows.ListValueItems();
            itemListValue.Add(-451, Res2Str("unused"));
            updateinfos.Add(279, new ModeBusInfo(this.txtSetupHighTemp, 279, -450, 500, Eunit.tem, Emulty.mul01, Esize.S2, itemListValue, true));

            //280
            itemListValue = new SetupWindows.ListValueItems();
            itemListValue.Add(0, Res2Str("unused"));
            updateinfos.Add(280, new ModeBusInfo(this.txtSetupHLPUnstable, 280, 1, 20, Eunit.count, Emulty.mul0, Esize.U2, itemListValue, true));

            // Registers 281 to 284 are display-only accumulated times in raw hours. No setup
            // button refers to them, so BtnEventFromModeBusInfos never opens them.
            updateinfos.Add(281, new ModeBusInfo(this.txtFanAccumTime, 281, 0, 60000, Eunit.hours, Emulty.mul0, Esize.U2));
            updateinfos.Add(282, new ModeBusInfo(this.txtCompAccumTime, 282, 0, 60000, Eunit.hours, Emulty.mul0, Esize.U2));
            updateinfos.Add(283, new ModeBusInfo(this.txtPumpAccumTime, 283, 0, 60000, Eunit.hours, Emulty.mul0, Esize.U2));
            updateinfos.Add(284, new ModeBusInfo(this.txtDefrostAccumTime, 284, 0, 60000, Eunit.hours, Emulty.mul0, Esize.U2));
            //291
            itemListValue = new SetupWindows.ListValueItems();
            itemListValue.Add(0, Res2Str("unused"));
            itemListValue.Add(1, Res2Str("used"));
            // Register 291 is a 0/1 list. Its button goes through BtnEventFromModeBusInfos, while
            // the schedule times it relates to use their own two-register handlers.
            updateinfos.Add(291, new ModeBusInfo(this.txtSetupScheduleEnable, 291, 0, 1, Eunit.empty, Emulty.mul0, Esize.U2, itemListValue, false));            
            #endregion
            

        }

        #endregion
    }
}
