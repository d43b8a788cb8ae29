/*
 * Turns one controller's register block into the pump animation model, status text, LEDs and the
 * setup page, and writes setup changes back through base-class helpers. UpdateUI decodes each
 * register from the byte array it receives, but it picks pump roles from the cached
 * controller.recent_data. The setup click handlers also read recent_data, using index = address −
 * 200 (recent_data[32] for address 232). imgPower_MouseUp toggles the power bit of address 231
 * after a confirmation. InitializeUI resets the same widgets to an empty or off state. Both
 * UpdateUI and the handlers need the two-argument constructor to have run so that controller is
 * set.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;


using Common;

using System.Timers;
using XProtocol;
using System.Windows.Controls.Primitives;
using Facilities;
using XProtocol.SetupWindows;
using Util;

namespace XProtocol.DetailView
{
    /// <summary>
    /// DV_HeatStorageTank_V100.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class DV_HeatStorageTank_V100 : BaseDetailView
    {
        /// <summary>
        /// Init resolves these from the view's resources, and UpdateStateCall puts them on a
        /// Border. They stay null until Init runs, and only the two-argument constructor calls
        /// Init.
        /// </summary>
        Style stateOnStyle = null;
        Style stateOffStyle = null;

        private delegate void UpdateRealtimGraphDelegate(double value1, double value2, double value3, double value4, double value5, double value6, double value7, double value8, double value9, double value10, double value11, double value12, double value13, int nUseSensor);
        /// <summary>
        /// These delegates let the marshalling methods queue their *Call counterparts on the
        /// dispatcher of the element being changed.
        /// </summary>
        private delegate void UpdateStateDelegate(Border bd, bool bValue);        
        private delegate void ShowMainValueDelegate(RowDefinition rdef, bool bShow);

        public DV_HeatStorageTank_V100()
        {
            InitializeComponent();
        }

        /// <summary>
        /// controller must be set here, because UpdateUI, every setup handler and imgPower_MouseUp
        /// read controller.recent_data.
        /// </summary>
        public DV_HeatStorageTank_V100(Controller ctrl, string controllerName)
        {
            InitializeComponent();
            UpdateTextBlock(txtDetailController, controllerName);

            controller = ctrl;

            Init();            
        }
        private void Init()
        {
            // The 'as' cast yields null if the key resolves to something that is not a Style,
            // rather than throwing.
            stateOnStyle = this.Resources["StateON"] as Style;
            stateOffStyle = this.Resources["StateOFF"] as Style;
        }

        /// <summary>
        /// On the element's own UI thread the style is applied at once. From any other thread
        /// BeginInvoke only queues the call, so this returns before the style changes.
        /// </summary>
        private void UpdateState(Border bd, bool bValue)
        {
            if (bd.CheckAccess()) UpdateStateCall(bd, bValue);
            else bd.Dispatcher.BeginInvoke(new UpdateStateDelegate(UpdateStateCall), new object[] { bd, bValue });
        }

        private void UpdateStateCall(Border bd, bool bValue)
        {
            if (bValue) 
                bd.Style = stateOnStyle;
            else 
                bd.Style = stateOffStyle;
        }
        /// <summary>
        /// This uses the same thread check as UpdateState, but changes a grid row's height instead
        /// of a style.
        /// </summary>
        private void ShowMainValue(RowDefinition rdef, bool bShow)
        {
            if (rdef.CheckAccess())
                ShowMainValueCall(rdef, bShow);
            else
                rdef.Dispatcher.BeginInvoke(new ShowMainValueDelegate(ShowMainValueCall), new object[] { rdef, bShow });
        }

        private void ShowMainValueCall(RowDefinition rdef, bool bShow)
        {
            // A height of 45 shows the row and a height of 0 collapses it; the row stays in the
            // grid either way.
            if (bShow)
                rdef.Height = new GridLength(45);
            else
                rdef.Height = new GridLength(0);
        }
        /// <summary>
        /// Null or empty data leaves every widget unchanged. Every other read indexes data at
        /// positions derived from addresses up to 247, so a shorter array makes the indexing throw
        /// partway through, after some widgets are already updated.
        /// </summary>
        public override void UpdateUI(byte[] data)
        {
            if (data == null)
                return;
            if (data.Length == 0)
                return;

            byte[] b = new byte[2];

            //--------------------------------------------- Realtime Page Update Start
            int nRealTimePos = Util.CalAddress.mGetConverterAddrToInt16(data, 232);


            string strOn;
            //-----------------------  Pump Flow Start
            if (controller.recent_data[32] == 0)        //Main Pump 가 Unit1
            {
                int nPos2 = Util.CalAddress.mGetConverterAddressPos(207); //UO0 ~7
                strOn = (data[nPos2 + 1] & 0x0001) > 0 ? "ON" : "OFF";
                ani.GetModel().MainPump = $"{strOn}";
                strOn = (data[nPos2 + 1] & 0x0002) > 0 ? "ON" : "OFF";
                ani.GetModel().SubPump = $"{strOn}";
            }
            else if (controller.recent_data[32] == 1)        //Main Pump 가 Unit2
            {
                int nPos2 = Util.CalAddress.mGetConverterAddressPos(207); //UO0 ~7
                strOn = (data[nPos2 + 1] & 0x0002) > 0 ? "ON" : "OFF";
                ani.GetModel().MainPump = $"{strOn}";
                strOn = (data[nPos2 + 1] & 0x0001) > 0 ? "ON" : "OFF";
                ani.GetModel().SubPump = $"{strOn}";
            }

            int nPos = Util.CalAddress.mGetConverterAddressPos(231); //UO0 ~7
            // Bit 0x0002 of address 231 gives the RUN/STOP text. The same bit drives the
            // imgSystemRun LED further down.
            strOn = (data[nPos + 1] & 0x0002) > 0 ? "RUN" : "STOP";
            ani.GetModel().RunState = $"{strOn}";

            nPos = Util.CalAddress.mGetConverterAddressPos(207); //UO0 ~7
            // RunMainPump and RunSubPump always take bits 0x0001 and 0x0002 directly, whatever
            // recent_data[32] holds, unlike the MainPump and SubPump texts above.
            ani.GetModel().RunMainPump = ((data[nPos + 1] & 0x0001) > 0) ? true : false;

            nPos = Util.CalAddress.mGetConverterAddressPos(207); //UO0 ~7
            ani.GetModel().RunSubPump = ((data[nPos + 1] & 0x0002) > 0) ? true : false;
                        

            // This is called only after every model property has been assigned, so the animation
            // refreshes from one complete set of values.
            ani.GetModel().ModelDataUpdate();
            //-------------------------- Pump Flow End        

            // ----------------------- OutPut
            nPos = Util.CalAddress.mGetConverterAddressPos(207); //UO0 ~7
            // Each output is one bit of the same byte. For example, 0x21 gives 0x21 & 0x01 = 1 →
            // Unit1 "ON", 0x21 & 0x02 = 0 → Unit2 "OFF", and 0x21 & 0x20 = 0x20 → Warn "ON".
            strOn = (data[nPos + 1] & 0x0001) > 0 ? "ON" : "OFF";
            UpdateTextBlock(txtUnit1Output, strOn);

            strOn = (data[nPos + 1] & 0x0002) > 0 ? "ON" : "OFF";
            UpdateTextBlock(txtUnit2Output, strOn);            

            strOn = (data[nPos + 1] & 0x0020) > 0 ? "ON" : "OFF";
            UpdateTextBlock(txtWarnOutput, strOn);

            // Address 208 carries the four input states in bits 0x01, 0x02, 0x04 and 0x08.
            nPos = Util.CalAddress.mGetConverterAddressPos(208);
            strOn = (data[nPos + 1] & 0x0001) > 0 ? "ON" : "OFF";
            UpdateTextBlock(txtControlInput, strOn);

            strOn = (data[nPos + 1] & 0x0002) > 0 ? "ON" : "OFF";
            UpdateTextBlock(txtStopInput, strOn);

            strOn = (data[nPos + 1] & 0x0004) > 0 ? "ON" : "OFF";
            UpdateTextBlock(txtUnit1Input, strOn);

            strOn = (data[nPos + 1] & 0x0008) > 0 ? "ON" : "OFF";
            UpdateTextBlock(txtUnit2Input, strOn);


            // Realtime Page
            nRealTimePos = Util.CalAddress.mGetConverterAddrToInt16(data, 210); // OutageRecovery
            // The number is shown as read, followed by a unit string localized through Res2Str.
            UpdateTextBlock(txtOutageRecovery, $"{nRealTimePos}{Res2Str("sec")}");

            nRealTimePos = Util.CalAddress.mGetConverterAddrToInt16(data, 211); // Unit1 Stoptime
            UpdateTextBlock(txtStopDelay, $"{nRealTimePos}{Res2Str("sec")}");

            nRealTimePos = Util.CalAddress.mGetConverterAddrToInt16(data, 213); // Pump Operation
            UpdateTextBlock(txtPumpOperation, $"{nRealTimePos}{Res2Str("minute")}");

            nRealTimePos = Util.CalAddress.mGetConverterAddrToInt16(data, 214); // Pump Stop
            UpdateTextBlock(txtPumpStop, $"{nRealTimePos}{Res2Str("minute")}");

            nPos = Util.CalAddress.mGetConverterAddressPos(229); //DI Status
            // Bits 0x0001 and 0x0002 of address 229 light the two unit warning LEDs.
            SetLEDForWarning(data[nPos + 1], 0x0001, imgWarnUnit1);
            SetLEDForWarning(data[nPos + 1], 0x0002, imgWarnUnit2);

            nPos = Util.CalAddress.mGetConverterAddressPos(231);
            // Bit 0x01 of address 231 is the power state shown on imgPower, and it is the same bit
            // that imgPower_MouseUp toggles.
            SetImagePowerButton(imgPower, data[nPos + 1], 0x01);
            SetLEDForSystem(data[nPos + 1], 0x0002, imgSystemRun);
            SetLEDForSystem(data[nPos + 1], 0x0010, imgSystemControlInput);
            SetLEDForSystem(data[nPos + 1], 0x0020, imgSystemStopInput);

            //--------------------------------------------- Realtime Page Update End

            //--------------------------------------------- Setup Page Update Start

            nRealTimePos = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 232); // Main Pump Setup
            if (nRealTimePos == 0) UpdateTextBlock(txtSetupMainPump, Res2Str("unit1"));
            else if (nRealTimePos == 1) UpdateTextBlock(txtSetupMainPump, Res2Str("unit2"));
            else UpdateTextBlock(txtSetupMainPump, "Unknown");

            nRealTimePos = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 233);   // Operation Control
            if (nRealTimePos == 0) UpdateTextBlock(txtSetupOperationControl, Res2Str("always"));
            else if (nRealTimePos == 1) UpdateTextBlock(txtSetupOperationControl, Res2Str("cp"));
            else UpdateTextBlock(txtSetupOperationControl, "Unknown");

            nRealTimePos = Util.CalAddress.mGetConverterAddrToInt16(data, 234);   // Pump Operation
            UpdateTextBlock(txtSetupPumpOperation, $"{nRealTimePos}{Res2Str("minute")}");

            nRealTimePos = Util.CalAddress.mGetConverterAddrToInt16(data, 235);   // Pump Stop
            UpdateTextBlock(txtSetupPumpStop, $"{nRealTimePos}{Res2Str("minute")}");

            // Zero is shown as "unused" instead of "0 sec". For example, 15 shows "15" followed by
            // the seconds label. The stop delay and the four warning times below follow the same
            // rule.
            nRealTimePos = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 237);   // Pump Outage Recovery
            if (nRealTimePos == 0) UpdateTextBlock(txtSetupOutageRecovery, Res2Str("unused"));
            else UpdateTextBlock(txtSetupOutageRecovery, $"{nRealTimePos}{Res2Str("sec")}");

            nRealTimePos = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 238);   // Pump Operation Delay
            if (nRealTimePos == 0) UpdateTextBlock(txtSetupStopDelay, Res2Str("unused"));
            else UpdateTextBlock(txtSetupStopDelay, $"{nRealTimePos}{Res2Str("sec")}");

            nPos = Util.CalAddress.mGetConverterAddressPos(241);     // DI Status

            // A set bit shows "N.C" and a clear bit shows "N.O". These are the same label pair the
            // DI click handlers pass to SettingBitValue3 for address 241.
            strOn = (data[nPos + 1] & 0x0001) > 0 ? "N.C" : "N.O";
            UpdateTextBlock(txtSetupDIControlInput, strOn);

            strOn = (data[nPos + 1] & 0x0002) > 0 ? "N.C" : "N.O";
            UpdateTextBlock(txtSetupDIStopInput, strOn);

            strOn = (data[nPos + 1] & 0x0004) > 0 ? "N.C" : "N.O";
            UpdateTextBlock(txtSetupDIUnit1, strOn);

            strOn = (data[nPos + 1] & 0x0008) > 0 ? "N.C" : "N.O";
            UpdateTextBlock(txtSetupDIUnit2, strOn);

            nRealTimePos = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 242);   // Control Input Warning Time
            if (nRealTimePos == 0) UpdateTextBlock(txtSetupDI1WarningTime, Res2Str("unused"));
            else UpdateTextBlock(txtSetupDI1WarningTime, $"{nRealTimePos}{Res2Str("sec")}");


            nRealTimePos = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 243); // Stop Input Warning Time
            if (nRealTimePos == 0) UpdateTextBlock(txtSetupDI2WarningTime, Res2Str("unused"));
            else UpdateTextBlock(txtSetupDI2WarningTime, $"{nRealTimePos}{Res2Str("sec")}");

            nRealTimePos = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 244); // Unit1 Warning Time
            if (nRealTimePos == 0) UpdateTextBlock(txtSetupDI3WarningTime, Res2Str("unused"));
            else UpdateTextBlock(txtSetupDI3WarningTime, $"{nRealTimePos}{Res2Str("sec")}");

            nRealTimePos = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 245); // Unit2 Warning Time
            if (nRealTimePos == 0) UpdateTextBlock(txtSetupDI4WarningTime, Res2Str("unused"));
            else UpdateTextBlock(txtSetupDI4WarningTime, $"{nRealTimePos}{Res2Str("sec")}");

            // The accumulated hours are read through the signed Int16 helper into a short, unlike
            // the IgnoreHighBit reads above, and are shown without any range check.
            short nTemp = Util.CalAddress.mGetConverterAddrToInt16(data, 246); // Unit1 Accumulated Time
            UpdateTextBlock(txtPump1AccumTime, $"{nTemp}{Res2Str("hours")}");

            nTemp = Util.CalAddress.mGetConverterAddrToInt16(data, 247); // Unit2 Accumulated Time
            UpdateTextBlock(txtPump2AccumTime, $"{nTemp}{Res2Str("hours")}");


            //--------------------------------------------- Setup Page Update End     
        }


        /// <summary>
        /// The list values 0 and 1 match what UpdateUI decodes from address 232, and the cached
        /// recent_data[32] supplies the current value.
        /// </summary>
        private void btnSetupMainPump_Click(object sender, RoutedEventArgs e)
        {
            // async 뷸가능 : 메인 쓰레드에서 처리해야함. 

            ListValueItems lst = new ListValueItems();
            lst.Add(0, Res2Str("unit1"));
            lst.Add(1, Res2Str("unit2"));

            SetupControllerListValue(Res2Str("main_pump"), controller.recent_data[32], 232, false, lst);
        }

        private void btnSetupOperationControl_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems lst = new ListValueItems();
            lst.Add(0, Res2Str("always"));
            lst.Add(1, Res2Str("cp"));

            // recent_data[33] is the cached copy of address 233, following the same index =
            // address − 200 pairing as the main pump handler.
            SetupControllerListValue(Res2Str("operation_control"), controller.recent_data[33], 233, false, lst);
        }

        private void btnSetupPumpOperation_Click(object sender, RoutedEventArgs e)
        {
            // The range text is only for display, built from resources. Address 234 is passed both
            // as the third and as the last argument.
            string strMinMax = $"{Res2Str("range")} : 1~300{Res2Str("minute")}";
            SetupControllerValue(sender, Res2Str("minute"), 234, 1, strMinMax, 1, 234);
        }

        private void btnSetupPumpStop_Click(object sender, RoutedEventArgs e)
        {
            string strMinMax = $"{Res2Str("range")} : 1~300{Res2Str("minute")}";
            SetupControllerValue(sender, Res2Str("minute"), 235, 1, strMinMax, 1, 235);
        }


        private void btnSetupOutageRecovery_Click(object sender, RoutedEventArgs e)
        {
            // The dialog gets the range 1~250 seconds with 0 as the one extra value labelled
            // "unused". The final argument is whether the cached recent_data[37] is currently 0,
            // the value UpdateUI shows as "unused".
            SetupControllerValue_SingleMatchedValue(Res2Str("outage_recovery"), txtSetupOutageRecovery.Text, Res2Str("sec"), 237, 1, Range2Str("1~250", Res2Str("sec")),
                                                    1, 250, true, 0, Res2Str("unused"), controller.recent_data[37] == 0);

        }

        private void btnSetupStopDelay_Click(object sender, RoutedEventArgs e)
        {
            // This is the same setup as the outage recovery handler, but for address 238, using
            // recent_data[38] to test for the "unused" value.
            SetupControllerValue_SingleMatchedValue(Res2Str("stop_delay"), txtSetupStopDelay.Text, Res2Str("sec"), 238, 1, Range2Str("1~250", Res2Str("sec")),
                                                    1, 250, true, 0, Res2Str("unused"), controller.recent_data[38] == 0);

        }

        /// <summary>
        /// All four DI handlers target address 241, with bit_value equal to bit_mask so that
        /// exactly one bit is chosen. The bits are 0x0001 control input, 0x0002 stop input, 0x0004
        /// unit1 and 0x0008 unit2, the same bits UpdateUI decodes into N.C/N.O.
        /// </summary>
        private void btnSetupDIControlInput_Click(object sender, RoutedEventArgs e)
        {
            ushort value_addr = 241;
            ushort bit_value = 0x0001;
            ushort bit_mask = 0x0001;

            SettingBitValue3(sender, value_addr, bit_value, bit_mask, "N.C", "N.O");
        }

        private void btnSetupDIStopInput_Click(object sender, RoutedEventArgs e)
        {
            ushort value_addr = 241;
            ushort bit_value = 0x0002;
            ushort bit_mask = 0x0002;

            SettingBitValue3(sender, value_addr, bit_value, bit_mask, "N.C", "N.O");
        }

        private void btnSetupDIUnit1_Click(object sender, RoutedEventArgs e)
        {
            ushort value_addr = 241;
            ushort bit_value = 0x0004;
            ushort bit_mask = 0x0004;

            SettingBitValue3(sender, value_addr, bit_value, bit_mask, "N.C", "N.O");
        }

        private void btnSetupDIUnit2_Click(object sender, RoutedEventArgs e)
        {
            ushort value_addr = 241;
            ushort bit_value = 0x0008;
            ushort bit_mask = 0x0008;

            SettingBitValue3(sender, value_addr, bit_value, bit_mask, "N.C", "N.O");
        }


        /// <summary>
        /// Warning times at addresses 242 to 245 accept 1~300 seconds, with 0 as "unused". Each
        /// handler checks its own cached index, 42 to 45.
        /// </summary>
        private void btnSetupControlInputWarningTime_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("control_input_warntime"), txtSetupDI1WarningTime.Text, Res2Str("sec"), 242, 1, Range2Str("1~300", Res2Str("sec")),
                                                    1, 300, true, 0, Res2Str("unused"), controller.recent_data[42] == 0);
        }

        private void btnSetupStopInputWarningTime_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("stop_input_warntime"), txtSetupDI2WarningTime.Text, Res2Str("sec"), 243, 1, Range2Str("1~300", Res2Str("sec")),
                                                    1, 300, true, 0, Res2Str("unused"), controller.recent_data[43] == 0);
        }

        private void btnSetupPump1WarningTime_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("pump1_warntime"), txtSetupDI3WarningTime.Text, Res2Str("sec"), 244, 1, Range2Str("1~300", Res2Str("sec")),
                                                    1, 300, true, 0, Res2Str("unused"), controller.recent_data[44] == 0);
        }

        private void btnSetupPump2WarningTime_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("pump2_warntime"), txtSetupDI4WarningTime.Text, Res2Str("sec"), 245, 1, Range2Str("1~300", Res2Str("sec")),
                                                    1, 300, true, 0, Res2Str("unused"), controller.recent_data[45] == 0);
        }

        private void imgPower_MouseUp(object sender, MouseButtonEventArgs e)
        {
            // Without a controller there is no cached state to toggle, so the handler shows an
            // error and stops before reading recent_data.
            if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }

            ushort nPos = 231;
            // The current state comes from the cached recent_data[31] rather than from the latest
            // data passed to UpdateUI, while the write goes to address 231.
            ushort value = (ushort)controller.recent_data[31];
            byte bitValue = 0x0001; // Console Power Index는 Bit 0에 있다.
            // Users with NORMAL authority only get a notice, and nothing is written.
            if (OwnerAuthority == UserAuthority.NORMAL) MessageBox.Show(Res2Str("cant_set_value_unauth_user"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Hand);
            else
            {
                bool bValue = (value & bitValue) > 0 ? true : false;
                MessageBoxResult res;
                // The prompt asks to stop when the power bit is set and to start when it is clear.
                // Choosing No returns without any write.
                if (bValue) res = MessageBox.Show(Res2Str("stop_run"), Res2Str("operation"), MessageBoxButton.YesNo, MessageBoxImage.Question);
                else res = MessageBox.Show(Res2Str("start_run"), Res2Str("operation"), MessageBoxButton.YesNo, MessageBoxImage.Question);
                if (res == MessageBoxResult.No) return;
                bValue = !bValue;

                // The mask carries the new bit value. For example, if the cached value has bit 0
                // set (running), bValue becomes false after the toggle, the mask stays 0x00 and
                // the write is a stop. If bit 0 is clear, the mask becomes 0x0001 and the write is
                // a start.
                ushort bitMask = 0x00;
                if (bValue) bitMask = bitValue;

                string strLog = $"{Res2Str("operation")} : {(bValue ? Res2Str("run") : Res2Str("stop"))}";
                // The log text and the trailing 1/0 both reflect the new state. On failure the
                // manager's DisplayErrMsg is shown instead of the "applied" notice.
                if (SetValueForController(nPos, bitMask, strLog, 1, bValue == true ? 1 : 0))
                {
                    MessageBox.Show(Res2Str("applied"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Asterisk);
                }
                else
                    MessageBox.Show(XProtocolManager.Instance().DisplayErrMsg, Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Hand);
            }
        }


        public override void InitializeUI()
        {
            // Resetting the model first clears the pump animation before the widgets themselves
            // are blanked.
            ani.GetModel().Init();

            // A value and mask of 0 make every bit test come out clear, so the power button and
            // all LEDs show the off state.
            SetImagePowerButton(imgPower, 0, 0);
            SetLEDForSystem(0, 0, imgSystemRun);
            SetLEDForSystem(0, 0, imgSystemControlInput);
            SetLEDForSystem(0, 0, imgSystemStopInput);
            SetLEDForWarning(0, 0, imgWarnUnit1);
            SetLEDForWarning(0, 0, imgWarnUnit2);

            // This clears every text block that UpdateUI fills, so readings from a previous
            // controller or session do not remain until the next update arrives.
            UpdateTextBlock(txtUnit1Output, "");
            UpdateTextBlock(txtUnit2Output, "");
            UpdateTextBlock(txtWarnOutput, "");
            UpdateTextBlock(txtControlInput, "");
            UpdateTextBlock(txtStopInput, "");
            UpdateTextBlock(txtUnit1Input, "");
            UpdateTextBlock(txtUnit2Input, "");      

           
            UpdateTextBlock(txtOutageRecovery, "");
            UpdateTextBlock(txtStopDelay, "");

            UpdateTextBlock(txtPumpOperation, "");
            UpdateTextBlock(txtPumpStop, "");

            UpdateTextBlock(txtSetupMainPump, "");
            UpdateTextBlock(txtSetupOperationControl, "");

            UpdateTextBlock(txtSetupPumpOperation, "");
            UpdateTextBlock(txtSetupPumpStop, "");

            UpdateTextBlock(txtSetupOutageRecovery, "");
            UpdateTextBlock(txtSetupStopDelay, "");

            UpdateTextBlock(txtSetupDIControlInput, "");
            UpdateTextBlock(txtSetupDIStopInput, "");
            UpdateTextBlock(txtSetupDIUnit1, "");
            UpdateTextBlock(txtSetupDIUnit2, "");


            UpdateTextBlock(txtSetupDI1WarningTime, "");
            UpdateTextBlock(txtSetupDI2WarningTime, "");
            UpdateTextBlock(txtSetupDI3WarningTime, "");
            UpdateTextBlock(txtSetupDI4WarningTime, "");

            UpdateTextBlock(txtPump1AccumTime, "");
            UpdateTextBlock(txtPump2AccumTime, "");          
        }
    }
}
