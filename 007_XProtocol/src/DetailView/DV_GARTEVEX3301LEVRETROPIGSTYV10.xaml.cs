/*
 * Shows one controller's live state and its settings. UpdateUI decodes a raw register dump into
 * temperatures, LEDs, HVAC mode styles and setting texts, then queues the current temperature onto
 * a time-windowed chart. A one-second timer reads the remote-stop flag that UpdateUI stores and
 * blinks a notice while it is set. The click handlers open setup dialogs keyed by register
 * address, and they seed them from controller.recent_data. In that array each index pairs with the
 * address 200 higher, so 40 pairs with 240 and 42 pairs with 242.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;

using XControls;
using Util;
using Common;
using Microsoft.Research.DynamicDataDisplay.Charts;
using Microsoft.Research.DynamicDataDisplay.Filters;
using Microsoft.Research.DynamicDataDisplay;
using Microsoft.Research.DynamicDataDisplay.ViewportRestrictions;
using Microsoft.Research.DynamicDataDisplay.DataSources;
using XLanguage;

namespace XProtocol.DetailView {
    /// <summary>
    /// DV_GARTEVEX3301LEVRETROPIGSTYV10.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class DV_GARTEVEX3301LEVRETROPIGSTYV10 : BaseDetailView
    {
        /// <summary>
        /// Backing store for the single realtime line. CreateRealtimeGraphDataSource wraps it, so
        /// adding or removing items here is what moves the plot. UpdateRealtimeGraphCall is the
        /// only code that changes it.
        /// </summary>
        ObservableCollection<RealtimeGraphItem> rtgraph_col1;

        /// <summary>
        /// Written by UpdateUI from bit 0x80 of register 234 and read on every stopFlickerTimer
        /// tick. Nothing else links the data thread to the blinking.
        /// </summary>
        bool bRemoteStop = false;

        /// <summary>
        /// Started in Init and again on each Loaded, and stopped on Unloaded, so it only ticks
        /// while the view is in the visual tree.
        /// </summary>
        System.Windows.Threading.DispatcherTimer stopFlickerTimer = null;
        /// <summary>
        /// Taken from the view's own resources in Init. A missing key leaves the field null,
        /// because the cast is done with `as`.
        /// </summary>
        Style hvacOnStyle = null;
        Style hvacOffStyle = null;

        public DV_GARTEVEX3301LEVRETROPIGSTYV10()
        {
            InitializeComponent();

            Init();
        }

        public DV_GARTEVEX3301LEVRETROPIGSTYV10(Controller ctrl, string controllerName)
        {
            InitializeComponent();

            this.UpdateTextBlock(this.txtDetailController, controllerName);

            this.controller = ctrl;

            Init();
        }

        /// <summary>
        /// Must run after InitializeComponent, because it uses realtimePlotter, dateAxis and the
        /// resource dictionary that the XAML creates.
        /// </summary>
        void Init()
        {
            var color1 = Color.FromRgb(255, 161, 0);


            rtgraph_col1 = new ObservableCollection<RealtimeGraphItem>();


            // One orange line of thickness 2, labelled with the localized "temper" string. Its
            // points are rtgraph_col1 mapped through dateAxis.
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col1), color1, 2, Res2Str("temper"));
            this.realtimePlotter.NewLegend.HorizontalAlignment = System.Windows.HorizontalAlignment.Right;


            this.stopFlickerTimer = new System.Windows.Threading.DispatcherTimer();
            this.stopFlickerTimer.Tick += new EventHandler(stopFlickerTimer_Tick);
            this.stopFlickerTimer.Interval = new TimeSpan(0, 0, 1);
            this.stopFlickerTimer.Start();
            this.Loaded += (s, ev) => this.stopFlickerTimer.Start();
            this.Unloaded += (s, ev) => this.stopFlickerTimer.Stop();

            this.hvacOnStyle = this.Resources["HVACStateON"] as Style;
            this.hvacOffStyle = this.Resources["HVACStateOFF"] as Style;
        }

        /// <summary>
        /// BeginInvoke needs a concrete delegate type for the method group, which is why this
        /// private delegate exists.
        /// </summary>
        private delegate void SetHVACStateDelegate(Border bd, bool bHVACState);
        /// <summary>
        /// Callable from any thread. The style change is queued asynchronously on the border's
        /// dispatcher, so it takes effect after the caller returns.
        /// </summary>
        void SetHVACState(Border bd, bool bHVACState)
        {
            bd.Dispatcher.BeginInvoke(new SetHVACStateDelegate(SetHVACStateCall), bd, bHVACState);
        }


        void SetHVACStateCall(Border bd, bool bHVACState)
        {
            if (bHVACState)
                bd.Style = this.hvacOnStyle;
            else
                bd.Style = this.hvacOffStyle;
        }


        /// <summary>
        /// With bRemoteStop set, each one-second tick flips txtRemoteStop between Visible and
        /// Hidden, giving a blink with a two-second period. With the flag clear it forces Hidden,
        /// so the notice disappears within a second of the bit dropping.
        /// </summary>
        void stopFlickerTimer_Tick(object sender, EventArgs e)
        {
            if (this.bRemoteStop)
            {
                if (this.txtRemoteStop.Visibility == Visibility.Visible)
                    this.txtRemoteStop.Visibility = Visibility.Hidden;
                else
                    this.txtRemoteStop.Visibility = Visibility.Visible;
            }
            else
            {
                this.txtRemoteStop.Visibility = Visibility.Hidden;
            }
        }

        /// <summary>
        /// X comes from the item's Date through the date axis, and Y is the raw Rate. Because the
        /// source wraps the observable collection directly, later Add and RemoveAt calls on it
        /// refresh the chart without rebuilding the data source.
        /// </summary>
        protected EnumerableDataSource<RealtimeGraphItem> CreateRealtimeGraphDataSource(ObservableCollection<RealtimeGraphItem> rates)
        {
            EnumerableDataSource<RealtimeGraphItem> eds2 = new EnumerableDataSource<RealtimeGraphItem>(rates);
            eds2.SetXMapping(ci => this.dateAxis.ConvertToDouble(ci.Date));
            eds2.SetYMapping(ci => ci.Rate);

            return eds2;
        }



        /// <summary>
        /// Decodes a whole register snapshot. Null input, empty input or no controller makes it
        /// return without touching the UI. Fields are read by address through CalAddress, and the
        /// realtime graph is updated last with the measured temperature.
        /// </summary>
        public override void UpdateUI(byte[] data)
        {
            if (data == null)
                return;

            if (data.Length == 0)
                return;

            if (this.controller == null)
                return;

            int pos;
            byte[] sencoding = new byte[2];

            short sdata;
            ushort usdata;
            string text = null;


            // Signed tenths of a degree: a raw value of 235 shows as 23.5℃ and -50 shows as -5.0℃.
            // The scaled value is kept for the graph at the end.
            sdata = Util.CalAddress.mGetConverterAddrToInt16(data, 212);
            double rt_temper = sdata * 0.1;
            this.UpdateTextBlock(this.txtCurTemperMainPanel, string.Format("{0:F1}℃", rt_temper));

            // The value is unsigned, so the <= 0 test only matches 0, which shows "-". A value
            // such as 45 shows as 45 followed by the localized minute unit.
            usdata = Util.CalAddress.mGetConverterAddrToUInt16(data, 213);
            if (usdata <= 0)
                this.UpdateTextBlock(this.txtTimer, String.Format("-"));
            else
                this.UpdateTextBlock(this.txtTimer, String.Format("{0}{1}", usdata, Res2Str("minute")));


            // Output LEDs use single bits of the byte at pos + 1: 1 indoor fan, 2 compressor, 4
            // outdoor fan, 8 heater, 32 warning. Bit 16 is not read.
            pos = Util.CalAddress.mGetConverterAddressPos(207);
            this.SetLEDForSystem(data[pos + 1], 1, this.imgOutputIndoorFan);
            this.SetLEDForSystem(data[pos + 1], 2, this.imgOutputComp);
            this.SetLEDForSystem(data[pos + 1], 4, this.imgOutputOutdoorFan);
            this.SetLEDForSystem(data[pos + 1], 8, this.imgOutputHeater);
            this.SetLEDForSystem(data[pos + 1], 32, this.imgOutputWarning);


            // Register 234 carries several flags in its byte at pos + 1: bit 1 drives the power
            // button, bit 4 the cooling border and bit 8 the heating border. The remote-stop flag
            // sits in bit 0x80 of the other byte at pos.
            pos = Util.CalAddress.mGetConverterAddressPos(234);
            this.SetImagePowerButton(this.imgPower, data[pos + 1], 1);

            //냉방/난방
            if ((data[pos + 1] & 4) > 0)
                this.SetHVACState(this.bdCooing, true);
            else
                this.SetHVACState(this.bdCooing, false);

            if ((data[pos + 1] & 8) > 0)
                this.SetHVACState(this.bdHeating, true);
            else
                this.SetHVACState(this.bdHeating, false);


            //Remote stop
            this.bRemoteStop = ((data[pos] & 0x80)==0) ? false : true;


            // Warning LEDs use bits 1 through 64 of the byte at pos + 1 of register 235, one bit
            // per image.
            pos = Util.CalAddress.mGetConverterAddressPos(235);
            this.SetLEDForWarning(data[pos + 1], 1, this.imgWarnHeater);
            this.SetLEDForWarning(data[pos + 1], 2, this.imgWarnSensorOpen);
            this.SetLEDForWarning(data[pos + 1], 4, this.imgWarnSensorShort);
            this.SetLEDForWarning(data[pos + 1], 8, this.imgWarnComp);
            this.SetLEDForWarning(data[pos + 1], 16, this.imgWarnLPHP);
            this.SetLEDForWarning(data[pos + 1], 32, this.imgWarnHighTemper);
            this.SetLEDForWarning(data[pos + 1], 64, this.imgWarnIndoorFanRunningTime);



            // The setpoint uses the same tenths scaling as the current temperature, so 240 shows
            // as 24.0℃. It appears both on the main panel and in the setup list.
            sdata = Util.CalAddress.mGetConverterAddrToInt16(data, 239);
            text = string.Format("{0:F1}℃", sdata*0.1);
            this.UpdateTextBlock(this.txtSetupTemperMainPanel, text);
            this.UpdateTextBlock(this.txtSetupTemper, text);

            // Run type 0 is cooling, 1 is air blow and 2 is heating. Air blow hides the setpoint
            // button because that mode has no target temperature.
            usdata = Util.CalAddress.mGetConverterAddrToUInt16(data, 240);
            if (usdata == 0) text = Res2Str("cooling");
            else if (usdata == 1) text = Res2Str("air_blow");
            else if (usdata == 2) text = Res2Str("heating");
            this.UpdateTextBlock(this.txtSetupRunType, text);
            if (usdata == 1)
                this.ShowControl(this.btnSetupTemper, false);
            else
                this.ShowControl(this.btnSetupTemper, true);


            usdata = Util.CalAddress.mGetConverterAddrToUInt16(data, 242);
            if (usdata == 0) text = Res2Str("unused");
            else if (usdata == 1) text = Res2Str("used");
            this.UpdateTextBlock(this.txtSetupHeatingRun, text);

            usdata = Util.CalAddress.mGetConverterAddrToUInt16(data, 243);
            if (usdata == 0) text = Res2Str("unused");
            else if (usdata == 1) text = Res2Str("used");
            this.UpdateTextBlock(this.txtSetupIndoorFanStopMode, text);


            // Signed tenths, like register 212. The matching setup handler writes it with scale 10
            // within 0 to 100 raw, which is 0.0 to 10.0℃.
            sdata = Util.CalAddress.mGetConverterAddrToInt16(data, 244);
            this.UpdateTextBlock(this.txtSetupFanStopTemper, string.Format("{0:F1}℃", sdata * 0.1));


            // 0 means the function is off. Any other value is a count of hours, so 3 shows as 3
            // followed by the hours unit.
            usdata = Util.CalAddress.mGetConverterAddrToUInt16(data, 246);
            if (usdata == 0)
                text = Res2Str("unused");
            else
                text = string.Format("{0}{1}", usdata, Res2Str("hours"));
            this.UpdateTextBlock(this.txtSetupFinTime, text);


            usdata = Util.CalAddress.mGetConverterAddrToUInt16(data, 247);
            if (usdata == 0) text = Res2Str("unused");
            else if (usdata == 1) text = Res2Str("used");
            this.UpdateTextBlock(this.txtSetupAutoRun, text);

            // The auto-run start and stop hours are shown as plain numbers with no zero special
            // case. Their setup handlers allow 0 to 23.
            usdata = Util.CalAddress.mGetConverterAddrToUInt16(data, 248);
            text = string.Format("{0}{1}", usdata, Res2Str("hour"));
            this.UpdateTextBlock(this.txtSetupAutoRunStart, text);

            usdata = Util.CalAddress.mGetConverterAddrToUInt16(data, 249);
            text = string.Format("{0}{1}", usdata, Res2Str("hour"));
            this.UpdateTextBlock(this.txtSetupAutoRunStop, text);

            usdata = Util.CalAddress.mGetConverterAddrToUInt16(data, 250);
            if (usdata == 0) text = Res2Str("unused");
            else if (usdata == 1) text = Res2Str("used");
            this.UpdateTextBlock(this.txtSetupUseIndoorFanAccum, text);



            this.UpdateRealtimeGraph(rt_temper);
        }


        /// <summary>
        /// As with SetHVACStateDelegate, BeginInvoke needs a concrete delegate type.
        /// </summary>
        private delegate void UpdateRealtimGraphDelegate(double value1);
        /// <summary>
        /// Queues the point on the plotter's dispatcher, because rtgraph_col1 is bound to the chart
        /// and must only change on the UI thread.
        /// </summary>
        void UpdateRealtimeGraph(double value1)
        {
            this.realtimePlotter.Dispatcher.BeginInvoke(new UpdateRealtimGraphDelegate(UpdateRealtimeGraphCall), value1);
        }


        /// <summary>
        /// First drops points from the front that are older than RealtimeGraphWidth * 60 seconds;
        /// with a width of 10 that removes anything older than 600 s. It then appends the new point
        /// unless its time is not later than the last one. Any exception is logged and the point is
        /// lost.
        /// </summary>
        void UpdateRealtimeGraphCall(double value1)
        {
            var now = DateTime.Now;
            try
            {
                // Points are appended in time order, so the oldest is always at index 0. The loop
                // stops at the first point still inside the window, or when the collection is
                // empty.
                while(true)
                {
                    if(this.rtgraph_col1.Count > 0)
                    {
                        RealtimeGraphItem item = this.rtgraph_col1[0];
                        if ((DateTime.Now - item.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                            this.rtgraph_col1.RemoveAt(0);
                        else
                            break;
                    }
                    else
                    {
                        break;
                    }
                }


                // Keeps timestamps strictly increasing. A call whose captured time is not after
                // the last point's Date is dropped, so two updates within the clock's resolution
                // add only one point.
                if (this.rtgraph_col1.Count > 0)
                {
                    RealtimeGraphItem item = this.rtgraph_col1[this.rtgraph_col1.Count-1];
                    if (now <= item.Date)
                        return;
                }

                RealtimeGraphItem rgi = new RealtimeGraphItem() { Date = now, Rate = value1 };
                this.rtgraph_col1.Add(rgi);
            }
            catch (Exception ex)
            {
                Logging.PrintLog("DV_GARTEVEX3301LEVRETROPIGSTYV10::UpdateRealtimeGraphCall() : " + ex.Message + "\n" + ex.StackTrace);
            }
        }


        /// <summary>
        /// Writes register 239 with scale 10, the inverse of the 0.1 factor in UpdateUI. The limits
        /// 15 and 30 match the 15.0~30.0℃ shown in the dialog.
        /// </summary>
        private void btnSetupTemper_Click(object sender, RoutedEventArgs e)
        {
            string s = string.Format("{0} : 15.0~30.0℃", this.Res2Str("range"));
            this.SetupControllerValue(sender, "℃", 239, 10, s, 15, 30);
        }

        /// <summary>
        /// Heating is offered only when recent_data[42] is nonzero, which is the heating-run
        /// setting also written at address 242. The current run type comes from index 40, which
        /// pairs with address 240.
        /// </summary>
        private void btnSetupRunType_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems list_items = new SetupWindows.ListValueItems();

            list_items.Add(0, this.Res2Str("cooling"));
            list_items.Add(1, this.Res2Str("air_blow"));
            if (this.controller.recent_data[42] != 0)
                list_items.Add(2, this.Res2Str("heating"));

            this.SetupControllerListValue(sender, this.controller.recent_data[40], 240, false, list_items);
        }

        /// <summary>
        /// These used/unused handlers share one pattern: items 0 and 1, the current value from
        /// recent_data at the address minus 200, and the target address.
        /// </summary>
        private void btnSetupHeatingRun_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems list_items = new SetupWindows.ListValueItems();

            list_items.Add(0, this.Res2Str("unused"));
            list_items.Add(1, this.Res2Str("used"));

            this.SetupControllerListValue(sender, this.controller.recent_data[42], 242, true, list_items);
        }

        private void btnSetupIndoorFanStopMode_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems list_items = new SetupWindows.ListValueItems();

            list_items.Add(0, this.Res2Str("unused"));
            list_items.Add(1, this.Res2Str("used"));

            this.SetupControllerListValue(sender, this.controller.recent_data[43], 243, true, list_items);
        }




        /// <summary>
        /// Toggles the power flag, bit 1 of register 234, starting from the last received value at
        /// recent_data[34].
        /// </summary>
        private void imgPower_MouseUp(object sender, MouseButtonEventArgs e)
        {
            this.SetupChangePowerValue(234, (ushort)(this.controller.recent_data[34]), 1);
        }

        

        /// <summary>
        /// Puts every indicator back to its off state and blanks every setting text, leaving the
        /// graph as it is. The 0, 0 arguments give a zero byte and a zero mask, so every LED shows
        /// as off.
        /// </summary>
        public override void InitializeUI()
        {
            this.SetImagePowerButton(this.imgPower, 0, 0);


            this.SetLEDForSystem(0, 0, this.imgOutputComp);
            this.SetLEDForSystem(0, 0, this.imgOutputHeater);
            this.SetLEDForSystem(0, 0, this.imgOutputIndoorFan);
            this.SetLEDForSystem(0, 0, this.imgOutputOutdoorFan);
            this.SetLEDForSystem(0, 0, this.imgOutputWarning);

            this.SetLEDForSystem(0, 0, this.imgWarnComp);
            this.SetLEDForSystem(0, 0, this.imgWarnHeater);
            this.SetLEDForSystem(0, 0, this.imgWarnHighTemper);
            this.SetLEDForSystem(0, 0, this.imgWarnIndoorFanRunningTime);
            this.SetLEDForSystem(0, 0, this.imgWarnLPHP);
            this.SetLEDForSystem(0, 0, this.imgWarnSensorOpen);
            this.SetLEDForSystem(0, 0, this.imgWarnSensorShort);


            this.UpdateTextBlock(this.txtCurTemperMainPanel, "");
            this.UpdateTextBlock(this.txtSetupHeatingRun, "");
            this.UpdateTextBlock(this.txtSetupIndoorFanStopMode, "");
            this.UpdateTextBlock(this.txtSetupRunType, "");
            this.UpdateTextBlock(this.txtSetupTemper, "");
            this.UpdateTextBlock(this.txtSetupTemperMainPanel, "");
            this.UpdateTextBlock(this.txtTimer, "");
            this.UpdateTextBlock(this.txtSetupFinTime, "");
            this.UpdateTextBlock(this.txtSetupFanStopTemper, "");
            this.UpdateTextBlock(this.txtSetupAutoRun, "");
            this.UpdateTextBlock(this.txtSetupAutoRunStart, "");
            this.UpdateTextBlock(this.txtSetupAutoRunStop, "");
            this.UpdateTextBlock(this.txtSetupUseIndoorFanAccum, "");
        }

        /// <summary>
        /// Address 246 accepts 0 to 9 with scale 1. The value 0 is treated as a special choice
        /// shown as "unused", and whether it is currently selected is passed from recent_data[46]
        /// == 0.
        /// </summary>
        private void btnSetupFinTime_Click(object sender, RoutedEventArgs e)
        {
            string s = string.Format("{0} : 1~9{1}", this.Res2Str("range"), this.Res2Str("hours"));
            this.SetupControllerValue_SingleMatchedValue(sender, this.Res2Str("hours"), 246, 1, s, 0, 9, false, 0, this.Res2Str("unused"), this.controller.recent_data[46] == 0);
        }

        /// <summary>
        /// The two branches differ only in the lower limit. For the one ProtocolKey tested here the
        /// minimum is 10 raw (1.0℃), otherwise it is 0. Both cap at 100 raw (10.0℃) with scale 10.
        /// </summary>
        private void btnSetupFanStopTemper_Click(object sender, RoutedEventArgs e)
        {
            if (this.controller.ProtocolKey == "UCSS3301LEVRETROPIGSTYV100001")
                this.ParameterSetupControllerValue(sender, "℃", 244, 10, string.Format("{0}{1}", this.Res2Str("range"), ":1.0~10.0℃"), 10, 100);
            else
                this.ParameterSetupControllerValue(sender, "℃", 244, 10, string.Format("{0}{1}", this.Res2Str("range"), ":0.0~10.0℃"), 0, 100);
        }

        private void btnSetupAutoRun_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems list_items = new SetupWindows.ListValueItems();

            list_items.Add(0, this.Res2Str("unused"));
            list_items.Add(1, this.Res2Str("used"));

            this.SetupControllerListValue(sender, this.controller.recent_data[47], 247, true, list_items);
        }

        /// <summary>
        /// Start and stop hours are written unscaled to addresses 248 and 249, each limited to 0
        /// through 23.
        /// </summary>
        private void btnSetupAutoRunStart_Click(object sender, RoutedEventArgs e)
        {
            string s = string.Format("{0} : 0~23{1}", this.Res2Str("range"), this.Res2Str("hour"));
            this.ParameterSetupControllerValue(sender, this.Res2Str("hours"), 248, 1, s, 0, 23);
        }

        private void btnSetupAutoRunStop_Click(object sender, RoutedEventArgs e)
        {
            string s = string.Format("{0} : 0~23{1}", this.Res2Str("range"), this.Res2Str("hour"));
            this.ParameterSetupControllerValue(sender, this.Res2Str("hours"), 249, 1, s, 0, 23);
        }

        private void btnSetupUseIndoorFanAccum_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems list_items = new SetupWindows.ListValueItems();

            list_items.Add(0, this.Res2Str("unused"));
            list_items.Add(1, this.Res2Str("used"));

            this.SetupControllerListValue(sender, this.controller.recent_data[50], 250, true, list_items);
        }
    }
}
