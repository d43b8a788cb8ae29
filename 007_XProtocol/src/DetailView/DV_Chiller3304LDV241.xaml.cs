/*
 * Shows a chiller controller's register block in a WPF detail view and lets the user edit its
 * settings. UpdateUI reads addresses 200 to 224 from a raw byte array through CalAddress and
 * scales temperatures by 0.1. It maps 0 to an "unused" label for several timers, lights LEDs and
 * drives animations from status bit masks, and queues the current temperature from address 219 for
 * the plot. The plot points live in rtgraph_col1: Init creates it, CreateRealtimeGraphDataSource
 * binds it to the plotter, and it is trimmed and appended only on the plotter's dispatcher. The
 * click handlers pass each setting's address, scale and range to base-class setup dialogs, and
 * InitializeUI blanks the display.
 */
using Common;
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using Util;

namespace XProtocol.DetailView
{
    /// <summary>
    /// DV_Chiller3304LDV241.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class DV_Chiller3304LDV241 : BaseDetailView
    {
        /// <summary>
        /// Signature used to marshal one plot value onto the plotter's dispatcher in
        /// UpdateRealtimeGraph.
        /// </summary>
        delegate void UpdateRealtimGraphDelegate(double value1);
        /// <summary>
        /// Plot points for the single temperature series, oldest first; created in Init, read by
        /// the plotter through the data source, and changed only in UpdateRealtimeGraphCall on the
        /// dispatcher thread.
        /// </summary>
        private ObservableCollection<RealtimeGraphItem> rtgraph_col1;

        /// <summary>
        /// Builds the view without a controller or name; controller is not assigned here, which
        /// imgPower_MouseUp checks before sending a power change.
        /// </summary>
        public DV_Chiller3304LDV241()
        {
            InitializeComponent();

            this.Init();
        }

        /// <summary>
        /// The controller is stored before Init so that the setup handlers can read its
        /// recent_data; the name goes straight into the header text block.
        /// </summary>
        public DV_Chiller3304LDV241(Controller ctrl, string controllerName)
        {
            InitializeComponent();

            this.controller = ctrl;
            UpdateTextBlock(this.txtDetailController, controllerName);

            this.Init();
        }

        /// <summary>
        /// Creates the empty point collection and registers it as one orange line of thickness 2,
        /// labelled with the "temper" resource; it must run after InitializeComponent because it
        /// uses realtimePlotter and, through the data source, dateAxis.
        /// </summary>
        private void Init()
        {
            Color[] rtgraphPallet = {
                                        Color.FromRgb(255, 161, 0),
                                    };

            this.rtgraph_col1 = new ObservableCollection<RealtimeGraphItem>();

            this.realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(this.rtgraph_col1), rtgraphPallet[0], 2, Res2Str("temper"));

            this.realtimePlotter.NewLegend.HorizontalAlignment = System.Windows.HorizontalAlignment.Right;

        }

        /// <summary>
        /// Wraps a point collection for the plotter: X is each item's Date converted to a double by
        /// dateAxis, so points line up with the date axis, and Y is the item's Rate.
        /// </summary>
        protected Microsoft.Research.DynamicDataDisplay.DataSources.EnumerableDataSource<RealtimeGraphItem> CreateRealtimeGraphDataSource(ObservableCollection<RealtimeGraphItem> rates)
        {
            var graphSrc = new Microsoft.Research.DynamicDataDisplay.DataSources.EnumerableDataSource<RealtimeGraphItem>(rates);
            graphSrc.SetXMapping(ci => this.dateAxis.ConvertToDouble(ci.Date));
            graphSrc.SetYMapping(ci => ci.Rate);
            return graphSrc;
        }

        public override void UpdateUI(byte[] data)
        {
            // A null or empty frame leaves every field as it was; any non-empty array is decoded
            // from the fixed addresses below.
            if (data == null) return;
            if (data.Length == 0) return;

            int     idata;
            // fdata keeps the current temperature from address 219 so it can be plotted at the
            // end.
            double fdata;

            // 냉각수 설정 온도
            idata = CalAddress.mGetConverterAddrToInt16(data, 200);
            // Temperatures are signed tenths: raw 235 prints 23.5℃ and raw -50 prints -5.0℃.
            UpdateTextBlock(this.txtSetupTemper, string.Format("{0:F1}℃", idata * 0.1));

            // 냉각 온도차
            idata = CalAddress.mGetConverterAddrToInt16(data, 201);
            UpdateTextBlock(this.txtSetupCoolingDev, string.Format("{0:F1}℃", idata * 0.1));

            // 정전 회복 시간
            idata = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 202);
            // For this timer 0 shows the "unused" text; any other value is shown in seconds, e.g.
            // 30 prints 30 followed by the "sec" text.
            if (idata == 0) UpdateTextBlock(this.txtSetupOutageRecovery, Res2Str("unused"));
            else            UpdateTextBlock(this.txtSetupOutageRecovery, string.Format("{0}{1}", idata, Res2Str("sec")));

            // 정지 지연
            idata = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 203);
            // Unlike the recovery timer, a stop delay of 0 is printed as a number of seconds
            // rather than as unused.
            UpdateTextBlock(this.txtSetupStopDelay, string.Format("{0}{1}", idata, Res2Str("sec")));

            // 냉각 지연
            idata = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 204);
            UpdateTextBlock(this.txtSetupCoolingDelay, string.Format("{0}{1}", idata, Res2Str("sec")));

            // 콤프 지연
            idata = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 205);
            if (idata == 0) UpdateTextBlock(this.txtSetupCompDelay, Res2Str("unused"));
            else            UpdateTextBlock(this.txtSetupCompDelay, string.Format("{0}{1}", idata, Res2Str("sec")));

            // 펌프다운 시간
            idata = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 206);
            if (idata == 0) UpdateTextBlock(this.txtSetupPumpDown, Res2Str("unused"));
            else            UpdateTextBlock(this.txtSetupPumpDown, string.Format("{0}{1}", idata, Res2Str("sec")));

            // 빙수 운전 선택
            idata = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 207);
            // Only 0 and 1 are known modes; any other raw value prints Unknown.
            if (idata == 0) UpdateTextBlock(this.txtSetupFreezingOperation, Res2Str("unused"));
            else if (idata == 1) UpdateTextBlock(this.txtSetupFreezingOperation, Res2Str("used"));
            else UpdateTextBlock(this.txtSetupFreezingOperation, "Unknown");

            // 빙수 설정 온도
            idata = CalAddress.mGetConverterAddrToInt16(data, 208);
            UpdateTextBlock(this.txtSetupFreezing, string.Format("{0:F1}℃", idata * 0.1));

            // 빙수 온도차
            idata = CalAddress.mGetConverterAddrToInt16(data, 209);
            UpdateTextBlock(this.txtSetupFreezingDev, string.Format("{0:F1}℃", idata * 0.1));

            // 빙수 운전시간
            idata = CalAddress.mGetConverterAddrToInt16(data, 210);
            // The freezing and alarm times are read as signed 16-bit values and shown in minutes,
            // not seconds.
            UpdateTextBlock(this.txtSetupFreezingOperationTime, string.Format("{0}{1}", idata, Res2Str("minute")));

            // 빙수 정지시간
            idata = CalAddress.mGetConverterAddrToInt16(data, 211);
            if (idata == 0) UpdateTextBlock(this.txtSetupFreezingStopTime, Res2Str("unused"));
            else            UpdateTextBlock(this.txtSetupFreezingStopTime, string.Format("{0}{1}", idata, Res2Str("minute")));

            // 저온 경보 온도
            idata = CalAddress.mGetConverterAddrToInt16(data, 212);
            UpdateTextBlock(this.txtSetupLowTempWarning, string.Format("{0:F1}℃", idata * 0.1));

            // 저온 경보 지연 시간
            idata = CalAddress.mGetConverterAddrToInt16(data, 213);
            if (idata == 0) UpdateTextBlock(this.txtSetupLowTempWarningTime, Res2Str("unused"));
            else            UpdateTextBlock(this.txtSetupLowTempWarningTime, string.Format("{0}{1}", idata, Res2Str("minute")));

            // 고온 경보 온도
            idata = CalAddress.mGetConverterAddrToInt16(data, 214);
            UpdateTextBlock(this.txtSetupHighTempWarning, string.Format("{0:F1}℃", idata * 0.1));

            // 고온 경보 지연 시간
            idata = CalAddress.mGetConverterAddrToInt16(data, 215);
            if (idata == 0) UpdateTextBlock(this.txtSetupHighTempWarningTime, Res2Str("unused"));
            else            UpdateTextBlock(this.txtSetupHighTempWarningTime, string.Format("{0}{1}", idata, Res2Str("minute")));

            // 압축기 기동 경보
            idata = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 216);
            if (idata == 0) UpdateTextBlock(this.txtSetupCompWarning, Res2Str("unused"));
            else            UpdateTextBlock(this.txtSetupCompWarning, string.Format("{0}{1}", idata, Res2Str("sec")));

            // Device State
            int adrPos = CalAddress.mGetConverterAddressPos(217);
            // Device state is one flag byte, taken from the byte after the position
            // mGetConverterAddressPos gives for 217: 0x01 drives the power button, 0x02 pump, 0x04
            // compressor, 0x08 solenoid valve, 0x10 heater and 0x20 remote stop.
            SetImagePowerButton(this.imgPower, data[adrPos + 1], 1);

            SetLEDForSystem(data[adrPos + 1], 2,    this.imgSystemPump);
            SetLEDForSystem(data[adrPos + 1], 4,    this.imgSystemComp);
            SetLEDForSystem(data[adrPos + 1], 8,    this.imgSystemSol);
            SetLEDForSystem(data[adrPos + 1], 16,   this.imgSystemHeater);
            SetLEDForSystem(data[adrPos + 1], 32,   this.imgSystemRemoteStop);

            // Animations follow the same bits: each part runs while its bit is set and is stopped
            // otherwise, so every frame sets all seven parts explicitly.
            if ((data[adrPos + 1] & 0x02) > 0) UpdateAnimation(this.ani, "CirculatingPump", true);
            else UpdateAnimation(this.ani, "CirculatingPump", false);
            if ((data[adrPos + 1] & 0x04) > 0) UpdateAnimation(this.ani, "Compressor", true);
            else UpdateAnimation(this.ani, "Compressor", false);
            if ((data[adrPos + 1] & 0x08) > 0) UpdateAnimation(this.ani, "SolenoidValve", true);
            else UpdateAnimation(this.ani, "SolenoidValve", false);
            // The pipes and water reuse the pump, compressor and valve bits, so they animate
            // together with those parts.
            if ((data[adrPos + 1] & 0x02) > 0) UpdateAnimation(this.ani, "CoolingWaterPipe", true);
            else UpdateAnimation(this.ani, "CoolingWaterPipe", false);
            if ((data[adrPos + 1] & 0x04) > 0) UpdateAnimation(this.ani, "RefrigerantPipe", true);
            else UpdateAnimation(this.ani, "RefrigerantPipe", false);
            if ((data[adrPos + 1] & 0x08) > 0) UpdateAnimation(this.ani, "Water", true);
            else UpdateAnimation(this.ani, "Water", false);
            if ((data[adrPos + 1] & 0x10) > 0) UpdateAnimation(this.ani, "Heater", true);
            else UpdateAnimation(this.ani, "Heater", false);

            // Warning State
            adrPos = CalAddress.mGetConverterAddressPos(218);

            // Warning flags at address 218 use all eight bits, 0x01 through 0x80, one per warning
            // LED.
            SetLEDForWarning(data[adrPos + 1], 1, this.imgWarnPump);
            SetLEDForWarning(data[adrPos + 1], 2, this.imgWarnComp);
            SetLEDForWarning(data[adrPos + 1], 4, this.imgWarnWaterFlow);
            SetLEDForWarning(data[adrPos + 1], 8, this.imgWarnSensor);
            SetLEDForWarning(data[adrPos + 1], 16, this.imgWarnLowTemper);
            SetLEDForWarning(data[adrPos + 1], 32, this.imgWarnHighTemper);
            SetLEDForWarning(data[adrPos + 1], 64, this.imgWarnHighPressure);
            SetLEDForWarning(data[adrPos + 1], 128, this.imgWarnCondenserFan);

            // 현재 냉수 온도
            idata = CalAddress.mGetConverterAddrToInt16(data, 219);
            // Kept for the plot call at the end of this method.
            fdata = idata * 0.1;
            UpdateTextBlock(this.curTemper, string.Format("{0:F1}℃", fdata));

            // Input State
            adrPos = CalAddress.mGetConverterAddressPos(220);
            // Input flags at address 220 use the low five bits, 0x01 through 0x10.
            SetLEDForSystem(data[adrPos + 1], 1, this.imgInputWaterCirculation);
            SetLEDForSystem(data[adrPos + 1], 2, this.imgInputComp);
            SetLEDForSystem(data[adrPos + 1], 4, this.imgInputPump);
            SetLEDForSystem(data[adrPos + 1], 8, this.imginputHighPressure);
            SetLEDForSystem(data[adrPos + 1], 16, this.imgInputCondenserFan);

            // 냉수 온도차
            idata = CalAddress.mGetConverterAddrToSByteIgnoreHighBit(data, 222);
            // Shown in tenths like the temperatures; its setup dialog allows -9.9 to 9.9℃.
            UpdateTextBlock(this.txtSetupSensorDev, string.Format("{0:F1}℃", idata * 0.1));

            // 히터 설정 온도
            idata = CalAddress.mGetConverterAddrToInt16(data, 223);
            // A heater setting of 0 shows "unused" instead of 0.0℃.
            if (idata == 0) UpdateTextBlock(this.txtSetupHeaterDev, Res2Str("unused"));
            else            UpdateTextBlock(this.txtSetupHeaterDev, string.Format("{0:F1}℃", idata * 0.1));

            // 원격 제어
            idata = CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 224);
            // 0 selects a_cp and 1 selects b_cp; other values print Unknown.
            if (idata == 0) UpdateTextBlock(this.txtSetupCPRemote, Res2Str("a_cp"));
            else if (idata == 1) UpdateTextBlock(this.txtSetupCPRemote, Res2Str("b_cp"));
            else UpdateTextBlock(this.txtSetupCPRemote, "Unknown");


            // Plotted last, after all text and LEDs, using the temperature from address 219.
            UpdateRealtimeGraph(fdata);
        }

        private void UpdateRealtimeGraph(double value1)
        {
            // BeginInvoke queues the append on the plotter's dispatcher and returns at once, so
            // the collection bound to the plotter is only changed on its UI thread whatever thread
            // calls UpdateUI.
            this.realtimePlotter.Dispatcher.BeginInvoke(new UpdateRealtimGraphDelegate(UpdateRealtimeGraphCall), value1);
        }

        private void UpdateRealtimeGraphCall(double value1)
        {
            // The new point's time is taken once, so the duplicate check below compares against
            // the same instant that would be stored.
            DateTime ctime = DateTime.Now;

            try
            {
                // Drops points from the front while the oldest is older than RealtimeGraphWidth *
                // 60 seconds; with a width of 10, anything over 600 s old is removed. Points are
                // appended in time order, so stopping at the first recent point keeps all later
                // ones.
                while (true)
                {
                    if (this.rtgraph_col1.Count > 0)
                    {
                        var ci = this.rtgraph_col1[0];
                        if ((DateTime.Now - ci.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                            this.rtgraph_col1.RemoveAt(0);
                        else
                        {
                            break;
                        }
                    }
                    else
                    {
                        break;
                    }
                }

                // A point whose time is not later than the last stored one is skipped, keeping X
                // values strictly increasing when two updates land within the clock's resolution.
                if (this.rtgraph_col1.Count > 0)
                {
                    var ci = this.rtgraph_col1[this.rtgraph_col1.Count - 1];
                    if (ctime <= ci.Date) return;
                }

                this.rtgraph_col1.Add(new RealtimeGraphItem() { Date = ctime, Rate = value1 });
            }
            catch (Exception ex)
            {
                // Errors are logged with their stack trace and swallowed, so a failed plot update
                // does not stop later ones.
                Logging.PrintLog("DV_Chiller3304LDV241::UpdateRealtimeGraphCall() : " + ex.Message + "\n" + ex.StackTrace);
            }
        }

        /// <summary>
        /// Power toggle on the power image; it needs a controller because the current state word
        /// comes from its recent_data.
        /// </summary>
        private void imgPower_MouseUp(object sender, MouseButtonEventArgs e)
        {
            if (this.controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }

            // Passes address 217, the controller's entry 17 (address minus 200, the same offset
            // every handler here uses) and bit mask 1, the power bit that UpdateUI gives
            // SetImagePowerButton.
            this.SetupChangePowerValue(217, (ushort)this.controller.recent_data[17], 1);
        }

        private void btnSetupTemper_Click(object sender, RoutedEventArgs e)
        {
            // Each setup handler passes the unit, the address, a scale (10 for tenths of a degree,
            // 1 for whole units), a range text and the min and max in display units; here -35 to
            // 75℃.
            var desc = string.Format("{0} : -35.0~75.0℃", Res2Str("range"));
            this.SetupControllerValue(sender, "℃", 200, 10, desc, -35, 75);
        }

        private void btnSetupTemperDev_Click(object sender, RoutedEventArgs e)
        {
            var desc = string.Format("{0} : 0.2~9.9℃", Res2Str("range"));
            this.SetupControllerValue(sender, "℃", 201, 10, desc, 0.2, 9.9);
        }

        private void btnSetupOutageRecovery_Click(object sender, RoutedEventArgs e)
        {
            var desc = string.Format("{0} : 1~240{1}", Res2Str("range"), Res2Str("sec"));
            // Timers where 0 means unused go through the matched-value variant, passing 0 with the
            // "unused" text and whether the controller's entry for this address is currently 0.
            this.SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 202, 1, desc, 1, 240, true, 0, Res2Str("unused"), this.controller.recent_data[2] == 0);
        }

        private void btnSetupStopDelay_Click(object sender, RoutedEventArgs e)
        {
            var desc = string.Format("{0} : 1~240{1}", Res2Str("range"), Res2Str("sec"));
            this.SetupControllerValue(sender, Res2Str("sec"), 203, 1, desc, 1, 240);
        }

        private void btnSetupCoolingDelay_Click(object sender, RoutedEventArgs e)
        {
            var desc = string.Format("{0} : 1~240{1}", Res2Str("range"), Res2Str("sec"));
            this.SetupControllerValue(sender, Res2Str("sec"), 204, 1, desc, 1, 240);
        }

        private void btnSetupCompDelay_Click(object sender, RoutedEventArgs e)
        {
            var desc = string.Format("{0} : 1~240{1}", Res2Str("range"), Res2Str("sec"));

            this.SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 205, 1, desc, 1, 240, true, 0, Res2Str("unused"), this.controller.recent_data[5] == 0);
        }

        private void btnSetupPumpDown_Click_1(object sender, RoutedEventArgs e)
        {
            var desc = string.Format("{0} : 1~240{1}", Res2Str("range"), Res2Str("sec"));
            this.SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 206, 1, desc, 1, 240, true, 0, Res2Str("unused"), this.controller.recent_data[6] == 0);
        }

        private void btnSetupFreezingOperation_Click(object sender, RoutedEventArgs e)
        {
            // List settings offer fixed raw values with their labels; here 0 for unused and 1 for
            // used, the same mapping UpdateUI shows for address 207.
            var desc = new SetupWindows.ListValueItems();
            desc.Add(0, Res2Str("unused"));
            desc.Add(1, Res2Str("used"));

            this.SetupControllerListValue(sender, controller.recent_data[7], 207, true, desc);
        }

        private void btnSetupFreezing_Click(object sender, RoutedEventArgs e)
        {
            var desc = string.Format("{0} : -35.0~75.0℃", Res2Str("range"));
            this.SetupControllerValue(sender, "℃", 208, 10, desc, -35, 75);
        }

        private void btnSetupFreezingDev_Click(object sender, RoutedEventArgs e)
        {
            var desc = string.Format("{0} : 0.1~30.0℃", Res2Str("range"));
            this.SetupControllerValue(sender, "℃", 209, 10, desc, 0.1, 30);
        }

        private void btnSetupFreezingOperationTime_Click(object sender, RoutedEventArgs e)
        {
            var desc = string.Format("{0} : 1~240{1}", Res2Str("range"), Res2Str("minute"));
            this.SetupControllerValue(sender, Res2Str("minute"), 210, 1, desc, 1, 240);
        }

        private void btnSetupFreezingStopTime_Click(object sender, RoutedEventArgs e)
        {
            var desc = string.Format("{0} : 1~240{1}", Res2Str("range"), Res2Str("minute"));
            this.SetupControllerValue_SingleMatchedValue(sender, Res2Str("minute"), 211, 1, desc, 1, 240, true, 0, Res2Str("unused"), this.controller.recent_data[11] == 0);
        }

        private void btnSetupLowTempWarning_Click(object sender, RoutedEventArgs e)
        {
            var desc = string.Format("{0} : 0.0~50.0℃", Res2Str("range"));
            this.SetupControllerValue(sender, "℃", 212, 10, desc, 0, 50);
        }

        private void btnSetupLowTempWarningTime_Click(object sender, RoutedEventArgs e)
        {
            var desc = string.Format("{0} : 1~240{1}", Res2Str("range"), Res2Str("minute"));
            this.SetupControllerValue_SingleMatchedValue(sender, Res2Str("minute"), 213, 1, desc, 1, 240, true, 0, Res2Str("unused"), this.controller.recent_data[13] == 0);
        }

        private void btnSetupHighTempWarning_Click(object sender, RoutedEventArgs e)
        {
            var desc = string.Format("{0} : 0.0~50.0℃", Res2Str("range"));
            this.SetupControllerValue(sender, "℃", 214, 10, desc, 0, 50);
        }

        private void btnSetupHighTempWarningTime_Click(object sender, RoutedEventArgs e)
        {
            var desc = string.Format("{0} : 1~240{1}", Res2Str("range"), Res2Str("minute"));
            this.SetupControllerValue_SingleMatchedValue(sender, Res2Str("minute"), 215, 1, desc, 1, 240, true, 0, Res2Str("unused"), this.controller.recent_data[15] == 0);
        }

        private void btnSetupCompWarning_Click(object sender, RoutedEventArgs e)
        {
            var desc = string.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));
            // The compressor start alarm allows up to 250 seconds, unlike the 240 limit of the
            // other timers.
            this.SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 216, 1, desc, 1, 250, true, 0, Res2Str("unused"), this.controller.recent_data[16] == 0);
        }

        private void btnSetupSensorDev_Click(object sender, RoutedEventArgs e)
        {
            var desc = string.Format("{0} : -9.9~9.9℃", Res2Str("range"));
            // Address 222 goes through ParameterSetupControllerValue rather than
            // SetupControllerValue, with a range that includes negative offsets.
            this.ParameterSetupControllerValue(sender, "℃", 222, 10, desc, -9.9, 9.9);
        }

        private void btnSetupCPRemoteSelection_Click(object sender, RoutedEventArgs e)
        {
            var desc = new SetupWindows.ListValueItems();
            desc.Add(0, Res2Str("a_cp"));
            desc.Add(1, Res2Str("b_cp"));

            // Offers 0 and 1 with the same labels UpdateUI prints for address 224.
            this.SetupControllerListValue(sender, controller.recent_data[24], 224, true, desc);
        }

        private void btnSetupHeaterDev_Click(object sender, RoutedEventArgs e)
        {
            var desc = string.Format("{0} : 0.1~20.0℃", Res2Str("range"));

            // The heater setting uses a scale of 10 with 0 as the "unused" value, matching the
            // tenths shown in UpdateUI; 0.1~20.0℃ is the raw range 1~200.
            this.SetupControllerValue_SingleMatchedValue(sender, "℃", 223, 10, desc, 0.1, 20, true, 0, Res2Str("unused"), controller.recent_data[23] == 0);
        }

        /// <summary>
        /// Resets the view to a blank state: stops the animation, turns off the power button and
        /// every LED, and clears each setting text; the plot points are left as they are.
        /// </summary>
        public override void InitializeUI()
        {
            RunAnimation(this.ani, false);

            SetImagePowerButton(this.imgPower, 0, 0);

            SetLEDForSystem(0, 0, this.imgSystemPump);
            SetLEDForSystem(0, 0, this.imgSystemComp);
            SetLEDForSystem(0, 0, this.imgSystemSol);
            SetLEDForSystem(0, 0, this.imgSystemHeater);
            SetLEDForSystem(0, 0, this.imgSystemRemoteStop);

            SetLEDForSystem(0, 0, this.imgWarnPump);
            SetLEDForSystem(0, 0, this.imgWarnComp);
            SetLEDForSystem(0, 0, this.imgWarnWaterFlow);
            SetLEDForSystem(0, 0, this.imgWarnSensor);
            SetLEDForSystem(0, 0, this.imgWarnLowTemper);
            SetLEDForSystem(0, 0, this.imgWarnHighTemper);
            SetLEDForSystem(0, 0, this.imgWarnHighPressure);
            SetLEDForSystem(0, 0, this.imgWarnCondenserFan);

            SetLEDForSystem(0, 1, this.imgInputWaterCirculation);
            SetLEDForSystem(0, 2, this.imgInputComp);
            SetLEDForSystem(0, 4, this.imgInputPump);
            SetLEDForSystem(0, 8, this.imginputHighPressure);
            SetLEDForSystem(0, 16, this.imgInputCondenserFan);

            UpdateTextBlock(this.curTemper, "");
            UpdateTextBlock(this.txtSetupTemper, "");
            UpdateTextBlock(this.txtSetupCoolingDev, "");
            UpdateTextBlock(this.txtSetupCompDelay, "");
            UpdateTextBlock(this.txtSetupPumpDown, "");
            UpdateTextBlock(this.txtSetupSensorDev, "");
            UpdateTextBlock(this.txtSetupOutageRecovery, "");
            UpdateTextBlock(this.txtSetupStopDelay, "");
            UpdateTextBlock(this.txtSetupCoolingDelay, "");
            UpdateTextBlock(this.txtSetupHeaterDev, "");
            UpdateTextBlock(this.txtSetupFreezingOperation, "");
            UpdateTextBlock(this.txtSetupFreezing, "");
            UpdateTextBlock(this.txtSetupFreezingDev, "");
            UpdateTextBlock(this.txtSetupFreezingOperationTime, "");
            UpdateTextBlock(this.txtSetupFreezingStopTime, "");
            UpdateTextBlock(this.txtSetupLowTempWarning, "");
            UpdateTextBlock(this.txtSetupLowTempWarningTime, "");
            UpdateTextBlock(this.txtSetupHighTempWarning, "");
            UpdateTextBlock(this.txtSetupHighTempWarningTime, "");
            UpdateTextBlock(this.txtSetupCompWarning, "");
            UpdateTextBlock(this.txtSetupCPRemote, "");
        }
    }
}
