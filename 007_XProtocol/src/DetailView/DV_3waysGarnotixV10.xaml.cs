using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Collections.ObjectModel;
using System.Windows.Threading;

using Common;
using XControls;
using Util;
using Microsoft.Research.DynamicDataDisplay;
using Microsoft.Research.DynamicDataDisplay.Charts;
using Microsoft.Research.DynamicDataDisplay.DataSources;
using Microsoft.Research.DynamicDataDisplay.Common.Auxiliary;
using Microsoft.Research.DynamicDataDisplay.PointMarkers;

namespace XProtocol.DetailView
{
    /// <summary>
    /// DV_3waysGarnotixV10.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class DV_3waysGarnotixV10 : BaseDetailView
    {
        // Delegate method for update Graph
        private delegate void UpdateRealtimGraphDelegate(double value1, double value2, double value3);

        /// <summary>
        /// Line colours by series: index 0 is tank 1, index 1 the heat exchanger, index 2 tank 2,
        /// matching the order the graphs are added in Init.
        /// </summary>
        Color[] rt_colors = null;
        /// <summary>
        /// The three series always get a point together with the same timestamp, so they stay the
        /// same length and in step.
        /// </summary>
        ObservableCollection<RealtimeGraphItem> rtgraph_col1; // temper_1
        ObservableCollection<RealtimeGraphItem> rtgraph_col2; // temper_2
        ObservableCollection<RealtimeGraphItem> rtgraph_col3; // temper_3

        // Remote Stop  display
        bool bRemoteStop = false;
        /// <summary>
        /// Drives the REMOTE STOP blink. It runs while the view is loaded whether or not a remote
        /// stop is active.
        /// </summary>
        DispatcherTimer tFlicker;

        /// <summary>
        /// The parameterless constructor leaves the title empty and sets no controller, so the
        /// power button only shows the invalid-controller message.
        /// </summary>
        public DV_3waysGarnotixV10()
        {
            InitializeComponent();

            Init();
        }

        /// <summary>
        /// The name is shown in the header before Init runs; the controller must be set before any
        /// button handler reads controller.recent_data.
        /// </summary>
        public DV_3waysGarnotixV10(Controller ctrl, string controllerName)
        {
            InitializeComponent();

            UpdateTextBlock(txtDetailController, controllerName);

            controller = ctrl;

            Init();
        }

        // initialize instance variable
        private void Init()
        {
            // Remote Stop flicker timer
            tFlicker = new DispatcherTimer();
            // A one-second tick toggles the label, so an active remote stop shows for one second
            // and hides for one second.
            tFlicker.Interval = new TimeSpan(0, 0, 1);
            tFlicker.Tick += new EventHandler(tFlicker_Tick);
            tFlicker.Start();
            Loaded += (s, e) => tFlicker.Start();
            Unloaded += (s, e) => tFlicker.Stop();

            rt_colors = new Color[3];

            //// rt_colors[0] : TankTemper
            //// rt_colors[1] : HeatExchangeTemper
            //// rt_colors[2] : TankMonitoringTemper

            rt_colors[0] = Color.FromRgb(255, 0, 0);
            rt_colors[1] = Color.FromRgb(245, 158, 47);
            rt_colors[2] = Color.FromRgb(42, 0, 255);

            rtgraph_col1 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col2 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col3 = new ObservableCollection<RealtimeGraphItem>();

            // Each line graph is bound to its ObservableCollection, so adding or removing items
            // redraws the plot. Only modify these collections on the plotter's dispatcher thread.
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col1), rt_colors[0], 2, Res2Str("tank1_rapidly_boiled_only"));
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col2), rt_colors[1], 2, Res2Str("heat_exchange_temper"));
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col3), rt_colors[2], 2, Res2Str("tank2_pool_only"));

            realtimePlotter.NewLegend.HorizontalAlignment = System.Windows.HorizontalAlignment.Right;
        }

        // Remote Stop  display
        void tFlicker_Tick(object sender, EventArgs e)
        {

            // When bRemoteStop is set, each tick flips the visibility. When it is cleared, the
            // label is forced hidden on the next tick, so it can stay visible for up to one more
            // second.
            if (bRemoteStop)
            {
                if (txtRemoteStop.Visibility == Visibility.Visible)
                    ShowControl(txtRemoteStop, false);
                else
                    ShowControl(txtRemoteStop, true);
            }
            else
                ShowControl(txtRemoteStop, false);

        }


        /// <summary>
        /// X is the item's Date converted through the date axis and Y is Rate, so items must carry
        /// both fields before they are added.
        /// </summary>
        protected EnumerableDataSource<RealtimeGraphItem> CreateRealtimeGraphDataSource(ObservableCollection<RealtimeGraphItem> rates)
        {
            var ds = new EnumerableDataSource<RealtimeGraphItem>(rates);
            ds.SetXMapping(ci => dateAxis.ConvertToDouble(ci.Date));
            ds.SetYMapping(ci => ci.Rate);

            return ds;
        }


        /////////////////////////////////////////
        /// <summary>
        ///  Update Controller Output UI using recent data
        /// </summary>
        /// <param name="data"></param>
        public override void UpdateUI(byte[] data)
        {
            // A null or empty frame leaves every field showing its previous value. Any other frame
            // is read at fixed offsets up to index 100.
            if (data == null) return;
            if(data.Length == 0) return;
            //////////////////////////////////////////////
            byte[] cData = new byte[2];
            // Words arrive high byte first, at the lower index. The bytes are swapped because
            // BitConverter reads in host order, which is little-endian on Windows. For example,
            // data[3]=0x01 and data[4]=0x2C give 0x012C = 300, shown as 30.0℃.
            cData[0] = data[4];
            cData[1] = data[3];
            short sData = BitConverter.ToInt16(cData, 0);
            ushort usData;
            // Temperatures are signed tenths of a degree. For example, 0xFF38 is -200, shown as
            // -20.0℃.
            string str = string.Format("{0:F1}℃", (double)sData*0.1);
            UpdateTextBlock(txtSetupTemper1, str);

            cData[0] = data[6];
            cData[1] = data[5];
            sData = BitConverter.ToInt16(cData, 0);
            str = string.Format("{0:F1}℃", (double)sData * 0.1);
            UpdateTextBlock(txtSetupTemper2, str);

            cData[0] = data[8];
            cData[1] = data[7];
            sData = BitConverter.ToInt16(cData, 0);
            str = string.Format("{0:F1}℃", (double)sData * 0.1);
            UpdateTextBlock(txtSetupTemperDeviation1, str);

            cData[0] = data[10];
            cData[1] = data[9];
            sData = BitConverter.ToInt16(cData, 0);
            str = string.Format("{0:F1}℃", (double)sData * 0.1);
            UpdateTextBlock(txtSetupTemperDeviation2, str);

            // The second-based settings use only the low byte of their word. A zero shows the
            // "unused" text instead of "0 sec".
            if (data[12] == 0)
                UpdateTextBlock(txtSetupOutageRecovery, Res2Str("unused"));
            else
            {
                str = string.Format("{0}{1}", data[12], Res2Str("sec"));
                UpdateTextBlock(txtSetupOutageRecovery, str);
            }
            if (data[14] == 0)
                UpdateTextBlock(txtSetupStopDelay, Res2Str("unused"));
            else
            {
                str = string.Format("{0}{1}", data[14], Res2Str("sec"));
                UpdateTextBlock(txtSetupStopDelay,str);
            }
            if (data[16] == 0)
                UpdateTextBlock(txtSetupPumpDelay, Res2Str("unused"));
            else
            {
                str = string.Format("{0}{1}", data[16], Res2Str("sec"));
                UpdateTextBlock(txtSetupPumpDelay, str);
            }

            // The display order here is 3-way valve 1, hot water pump, 3-way valve 2, heat
            // exchange pump, following the byte offsets rather than the screen layout.
            if (data[22] == 0)
                UpdateTextBlock(txtSetupInputSensingTime3ways1, Res2Str("unused"));
            else
            {
                str = string.Format("{0}{1}", data[22], Res2Str("sec"));
                UpdateTextBlock(txtSetupInputSensingTime3ways1, str);
            }
            if (data[24] == 0)
                UpdateTextBlock(txtSetupInputSensingTimeHotWaterPump, Res2Str("unused"));
            else
            {
                str = string.Format("{0}{1}", data[24], Res2Str("sec"));
                UpdateTextBlock(txtSetupInputSensingTimeHotWaterPump, str);
            }
            if (data[26] == 0)
                UpdateTextBlock(txtSetupInputSensingTime3ways2, Res2Str("unused"));
            else
            {
                str = string.Format("{0}{1}", data[26], Res2Str("sec"));
                UpdateTextBlock(txtSetupInputSensingTime3ways2, str);
            }
            if (data[28] == 0)
                UpdateTextBlock(txtSetupInputSensingTimeHeatExchangePump, Res2Str("unused"));
            else
            {
                str = string.Format("{0}{1}", data[28], Res2Str("sec"));
                UpdateTextBlock(txtSetupInputSensingTimeHeatExchangePump, str);
            }

            if (data[36] == 0)
                UpdateTextBlock(txtSetupInputSensingTimeRemoteStop, Res2Str("unused"));
            else
            {
                str = string.Format("{0}{1}", data[36], Res2Str("sec"));
                UpdateTextBlock(txtSetupInputSensingTimeRemoteStop, str);
            }

            // Calibrations are one signed byte in tenths. For example, 0xF6 is -10, shown as
            // -1.0℃; the range is -12.8 to 12.7℃.
            sbyte sbdata = (sbyte)data[38];
            str = string.Format("{0:F1}℃", (double)sbdata * 0.1);
            UpdateTextBlock(txtSetupCalTankTemper, str);

            sbdata = (sbyte)data[40];
            str = string.Format("{0:F1}℃", (double)sbdata * 0.1);
            UpdateTextBlock(txtSetupCalHeatExchangeTemper, str);

            sbdata = (sbyte)data[42];
            str = string.Format("{0:F1}℃", (double)sbdata * 0.1);
            UpdateTextBlock(txtSetupCalTankMonitoringTemper, str);

            cData[0] = data[44];
            cData[1] = data[43];
            // Run hours are unsigned, so 0xFFFF shows as 65535 hours, not -1.
            usData = BitConverter.ToUInt16(cData, 0);
            str = string.Format("{0}{1}", usData, Res2Str("hours"));
            UpdateTextBlock(txtAccumTimeHotWaterPump, str);

            cData[0] = data[46];
            cData[1] = data[45];
            usData = BitConverter.ToUInt16(cData, 0);
            str = string.Format("{0}{1}", usData, Res2Str("hours"));
            UpdateTextBlock(txtAccumTimeHeatExchangePump, str);

          
            /////////
            // Power

            SetImagePowerButton(imgPower, data[70], 1);

            //////
            // status
            SetLEDForWarning(data[72], 1, imgWarn3ways1);
            // Each warning lamp tests one bit of data[72]: bit 0 is valve 1, bit 1 the hot water
            // pump, bit 2 valve 2, bit 3 the heat exchange pump, and bits 4 to 6 the three
            // sensors. Bit 7 is not shown.
            SetLEDForWarning(data[72], 2, imgWarnHotWaterPump);
            SetLEDForWarning(data[72], 4, imgWarn3ways2);
            SetLEDForWarning(data[72], 8, imgWarnHeatExchangePump);
            SetLEDForWarning(data[72], 16, imgWarnTankTemperSensor);
            SetLEDForWarning(data[72], 32, imgWarnHeatExchangeSensor);
            SetLEDForWarning(data[72], 64, imgWarnTankMonitoringSensor);

            // status
            SetLEDForSystem(data[88], 1, imgOutput3ways1);
            // Output bits use the same order as the first four warning bits: valve 1, hot water
            // pump, valve 2, heat exchange pump.
            SetLEDForSystem(data[88], 2, imgOutputHotWaterPump);
            SetLEDForSystem(data[88], 4, imgOutput3ways2);
            SetLEDForSystem(data[88], 8, imgOutputHeatExchangePump);
          
            /// Tank1 temper
            cData[0] = data[92];
            // These live readings use the same big-endian, tenths encoding as the setpoints. Their
            // values also feed the graph.
            cData[1] = data[91];
            sData = BitConverter.ToInt16(cData, 0);
            double temper1 = (double)sData * 0.1;
            str = string.Format("{0:F1}℃", temper1);
            UpdateTextBlock(txtKeyValue1, str);

            /// HeatExchange
            cData[0] = data[94];
            cData[1] = data[93];
            sData = BitConverter.ToInt16(cData, 0);
            double temper2 = (double)sData * 0.1;
            str = string.Format("{0:F1}℃", temper2);
            UpdateTextBlock(txtKeyValue2, str);

            /// Tank2 temper
            cData[0] = data[96];
            cData[1] = data[95];
            sData = BitConverter.ToInt16(cData, 0);
            double temper3 = (double)sData * 0.1;
            str = string.Format("{0:F1}℃", temper3);
            UpdateTextBlock(txtKeyValue3, str);

            /// Remote Stop
            if (data[100] > 0)
                bRemoteStop = true;
            else
                bRemoteStop = false;


            // The graph gets the same three decoded values that are shown in the text blocks, so
            // the two cannot disagree.
            UpdateRealtimeGraph( temper1 , temper2 , temper3 );
        }

              
        private void UpdateRealtimeGraph(double value1, double value2, double value3)
        {
            // BeginInvoke queues the point on the plotter's dispatcher, so the collections are
            // only changed on the UI thread. The point is added after this call returns, not
            // during it.
            realtimePlotter.Dispatcher.BeginInvoke(new UpdateRealtimGraphDelegate(UpdateRealtimeGraphCall), value1 , value2 , value3);
        }

        private void UpdateRealtimeGraphCall(double value1, double value2, double value3)
        {
            // The timestamp is taken when the queued call runs, not when the frame was decoded.
            DateTime added_date = DateTime.Now;

            // Any exception while trimming or adding drops this sample silently; the graph keeps
            // its earlier points.
            try
            {
                RealtimeGraphItem rt;
                while (true)
                {
                    if (rtgraph_col1.Count > 0)
                    {
                        rt = rtgraph_col1[0];
                        // A point is dropped once it is older than RealtimeGraphWidth minutes. For
                        // example, a width of 10 removes points more than 600 seconds old.
                        // Trimming stops at the first newer point, which relies on points being in
                        // time order.
                        if ((DateTime.Now - rt.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                            rtgraph_col1.RemoveAt(0);
                        else
                            break;
                    }
                    else
                        break;
                }

                while (true)
                {
                    if (rtgraph_col2.Count > 0)
                    {
                        rt = rtgraph_col2[0];
                        if ((DateTime.Now - rt.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                            rtgraph_col2.RemoveAt(0);
                        else
                            break;
                    }
                    else
                        break;
                }

                while (true)
                {
                    if (rtgraph_col3.Count > 0)
                    {
                        rt = rtgraph_col3[0];
                        if ((DateTime.Now - rt.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                            rtgraph_col3.RemoveAt(0);
                        else
                            break;
                    }
                    else
                        break;
                }



                // Only col1 is checked, because all three series are appended together and share
                // their last timestamp.
                if (rtgraph_col1.Count > 0) // when sync col1 col2
                {
                    rt = rtgraph_col1[rtgraph_col1.Count - 1];
                    // A sample whose time is not later than the last point is skipped. This keeps
                    // X strictly increasing when two samples land on the same clock tick.
                    if (added_date <= rt.Date)
                        return;
                }


                rtgraph_col1.Add(new RealtimeGraphItem() { Date = added_date, Rate = value1 });
                rtgraph_col2.Add(new RealtimeGraphItem() { Date = added_date, Rate = value2 });
                rtgraph_col3.Add(new RealtimeGraphItem() { Date = added_date, Rate = value3 });

            }
            catch (Exception)
            {
                // Do nothing.
            }
        }

        /// <summary>
        /// button click event handler : set up setting temperature 1
        /// 
        /// <para>
        /// send XP_Write_Work command to microcontroller [64] for setting temperature 1 
        /// </para>
        /// 
        /// <para>
        ///  microcontroller command offset[text_line offset] 200
        /// </para>
        /// 
        /// <para>-50.0~150.0℃, MPS = 10 pps(peroid per sec)</para> 
        /// </summary>
        /// 
        /// <param name="sender">origin event sender </param>
        /// <param name="e">event paramegter</param>
        private void btnSetupTemper1_Click(object sender, RoutedEventArgs e)
        {
            // SetupControllerValue gets the label, current text, unit, write offset 200, scale 10
            // and the limits. With scale 10, an entry of 25.3 maps to 253, matching the tenths
            // encoding read in UpdateUI.
            String message = string.Format("{0}:-50.0~150.0℃", Res2Str("range"));

            // -50.0~150.0℃, MPS = 10 pps(peroid per sec)
            SetupControllerValue(Res2Str("set_temp1"), txtSetupTemper1.Text, "℃", 200, 10.0, message, -50.0, 150.0);
        }


        /// <summary>
        /// button click event handler : set up setting temperature 2
        /// 
        /// <para>
        /// send XP_Write_Work command to microcontroller [64] for setting temperature 2 
        /// </para>
        /// 
        /// <para>
        ///  microcontroller command offset[text_line offset] 201
        /// </para>
        /// 
        /// <para>-50.0~150.0℃, MPS = 10 pps(peroid per sec)</para> 
        /// </summary>
        /// 
        /// <param name="sender">origin event sender </param>
        /// <param name="e">event paramegter</param>
        private void btnSetupTemper2_Click(object sender, RoutedEventArgs e)
        {
            String message = string.Format("{0}:-50.0~150.0℃", Res2Str("range"));

            // -50.0~150.0℃, MPS = 10 pps(peroid per sec)
            SetupControllerValue(Res2Str("set_temp2"), txtSetupTemper2.Text, "℃", 201, 10.0, message, -50.0, 150.0);
        }

        /// <summary>
        /// button click event handler : set up temperature deviation 1
        /// 
        /// <para>
        /// send XP_Write_Work command to microcontroller [64] for temperature deviation 1 
        /// </para>
        /// 
        /// <para>
        ///  microcontroller command offset[text_line offset] 202
        /// </para>
        /// 
        /// <para>0.1~9.9℃, MPS = 10 pps(peroid per sec)</para> 
        /// </summary>
        /// 
        /// <param name="sender">origin event sender </param>
        /// <param name="e">event paramegter</param>
        private void btnSetupTemperDeviation1_Click(object sender, RoutedEventArgs e)
        {
            // The deviation has a lower limit of 0.1, so zero cannot be entered through this
            // dialog.
            String message = string.Format("{0}:0.1~9.9℃", Res2Str("range"));

            // 0.1~9.9℃, MPS = 10 pps(peroid per sec)
            SetupControllerValue(Res2Str("temper_dev_1"), txtSetupTemperDeviation1.Text, "℃", 202, 10.0, message, 0.1, 9.9);
        }

        /// <summary>
        /// button click event handler : set up temperature deviation 2
        /// 
        /// <para>
        /// send XP_Write_Work command to microcontroller [64] for  temperature deviation 2
        /// </para>
        /// 
        /// <para>
        ///  microcontroller command offset[text_line offset] 203
        /// </para>
        /// 
        /// <para>0.1~9.9℃, MPS = 10 pps(peroid per sec)</para> 
        /// </summary>
        /// 
        /// <param name="sender">origin event sender </param>
        /// <param name="e">event paramegter</param>
        private void btnSetupTemperDeviation2_Click(object sender, RoutedEventArgs e)
        {
            String message = string.Format("{0}:0.1~9.9℃", Res2Str("range"));

            // 0.1~9.9℃, MPS = 10 pps(peroid per sec)
            SetupControllerValue(Res2Str("temper_dev_2"), txtSetupTemperDeviation2.Text, "℃", 203, 10.0, message, 0.1, 9.9);
        }

        /// <summary>
        /// button click event handler : set up outage recovery
        /// 
        /// <para>
        /// send XP_Write_Work command to microcontroller [64] for  outage recovery
        /// </para>
        /// 
        /// <para>
        ///  microcontroller command offset[text_line offset] 204
        /// </para>
        /// 
        /// <para>1~250sec, MPS = 1pps(peroid per sec)</para> 
        /// </summary>
        /// 
        /// <param name="sender">origin event sender </param>
        /// <param name="e">event paramegter</param>
        private void btnSetupOutageRecovery_Click(object sender, RoutedEventArgs e)
        {
            // The second-based settings use scale 1. The flag passes 0 as the value matched to the
            // "unused" text, and the last argument tells the dialog whether the current value is
            // 0. The recent_data index equals the write offset minus 200.
            String message = string.Format("{0}:1~250{1}", Res2Str("range"), Res2Str("sec"));

            // 1~250sec, MPS = 1pps(peroid per sec), 0 = unused if controller.recent_data[4] else used
            SetupControllerValue_SingleMatchedValue(Res2Str("outage_recovery"), txtSetupOutageRecovery.Text, Res2Str("sec"), 204, 1, message, 1, 250, true, 0.0,  Res2Str("unused"), controller.recent_data[4] == 0);
        }

        /// <summary>
        /// button click event handler : set up stop delay
        /// 
        /// <para>
        /// send XP_Write_Work command to microcontroller [64] for  stop delay
        /// </para>
        /// 
        /// <para>
        ///  microcontroller command offset[text_line offset] 205
        /// </para>
        /// 
        /// <para>1~250sec, MPS = 1pps(peroid per sec)</para> 
        /// </summary>
        /// 
        /// <param name="sender">origin event sender </param>
        /// <param name="e">event paramegter</param>
        private void btnSetupStopDelay_Click(object sender, RoutedEventArgs e)
        {
            String message = string.Format("{0}:1~250{1}", Res2Str("range"), Res2Str("sec"));

            // 1~250sec, MPS = 1pps(peroid per sec), 0 = unused if controller.recent_data[5] else used
            SetupControllerValue_SingleMatchedValue(Res2Str("stop_delay"), txtSetupStopDelay.Text, Res2Str("sec"), 205, 1, message, 1, 250, true, 0.0, Res2Str("unused"), controller.recent_data[5] == 0);
        }

        /// <summary>
        /// button click event handler : set up pump delay
        /// 
        /// <para>
        /// send XP_Write_Work command to microcontroller [64] for  pump delay
        /// </para>
        /// 
        /// <para>
        ///  microcontroller command offset[text_line offset] 206
        /// </para>
        /// 
        /// <para>1~250sec, MPS = 1pps(peroid per sec)</para> 
        /// </summary>
        /// 
        /// <param name="sender">origin event sender </param>
        /// <param name="e">event paramegter</param>
        private void btnSetupPumpDelay_Click(object sender, RoutedEventArgs e)
        {
            String message = string.Format("{0}:1~250{1}", Res2Str("range"), Res2Str("sec"));

            // 1~250sec, MPS = 1pps(peroid per sec), 0 = unused if controller.recent_data[6] else used
            SetupControllerValue_SingleMatchedValue(Res2Str("pump_delay"), txtSetupPumpDelay.Text, Res2Str("sec"), 206, 1, message, 1, 250, true, 0.0, Res2Str("unused"), controller.recent_data[6] == 0);
        }


        /// <summary>
        /// button click event handler : set up input sensing time 3ways 1
        /// 
        /// <para>
        /// send XP_Write_Work command to microcontroller [64] for  three_ways_1 input sensing time
        /// </para>
        /// 
        /// <para>
        ///  microcontroller command offset[text_line offset] 209
        /// </para>
        /// 
        /// <para>1~250sec, MPS = 1pps(peroid per sec)</para> 
        /// </summary>
        /// 
        /// <param name="sender">origin event sender </param>
        /// <param name="e">event paramegter</param>
        private void btnSetupInputSensingTime3ways1_Click(object sender, RoutedEventArgs e)
        {
            // Offsets 209 to 212 are not in screen order: 209 is valve 1, 210 the hot water pump,
            // 211 valve 2 and 212 the heat exchange pump. Each one reads recent_data at the offset
            // minus 200.
            String message = string.Format("{0}:1~250{1}", Res2Str("range"), Res2Str("sec") );

            // 1~250sec, MPS = 1pps(peroid per sec), 0 = unused if controller.recent_data[9] else used
            SetupControllerValue_SingleMatchedValue(Res2Str("three_ways_1") + " " + Res2Str("input_sensing_time"), txtSetupInputSensingTime3ways1.Text, Res2Str("sec"), 209, 1, message, 1, 250, true, 0.0, Res2Str("unused"), controller.recent_data[9] == 0);
        }

        /// <summary>
        /// button click event handler : set up input sensing time 3ways 2
        /// 
        /// <para>
        /// send XP_Write_Work command to microcontroller [64] for  three_ways_2 input sensing time
        /// </para>
        /// 
        /// <para>
        ///  microcontroller command offset[text_line offset] 211
        /// </para>
        /// 
        /// <para>1~250sec, MPS = 1pps(peroid per sec)</para> 
        /// </summary>
        /// 
        /// <param name="sender">origin event sender </param>
        /// <param name="e">event paramegter</param>
        private void btnSetupInputSensingTime3ways2_Click(object sender, RoutedEventArgs e)
        {
            String message = string.Format("{0}:1~250{1}", Res2Str("range"), Res2Str("sec"));

            // 1~250sec, MPS = 1pps(peroid per sec), 0 = unused if controller.recent_data[11] else used
            SetupControllerValue_SingleMatchedValue(Res2Str("three_ways_2") + " " + Res2Str("input_sensing_time"), txtSetupInputSensingTime3ways2.Text, Res2Str("sec"), 211, 1, message, 1, 250, true, 0.0, Res2Str("unused"), controller.recent_data[11] == 0);
        }

        /// <summary>
        /// button click event handler : set up input sensing time hot water pump
        /// 
        /// <para>
        /// send XP_Write_Work command to microcontroller [64] for  hot_water_pump input sensing time
        /// </para>
        /// 
        /// <para>
        ///  microcontroller command offset[text_line offset] 210
        /// </para>
        /// 
        /// <para>1~250sec, MPS = 1pps(peroid per sec)</para> 
        /// </summary>
        /// 
        /// <param name="sender">origin event sender </param>
        /// <param name="e">event paramegter</param>
        private void btnSetupInputSensingTimeHotWaterPump_Click(object sender, RoutedEventArgs e)
        {
            String message = string.Format("{0}:1~250{1}", Res2Str("range"), Res2Str("sec"));

            // 1~250sec, MPS = 1pps(peroid per sec), 0 = unused if controller.recent_data[10] else used
            SetupControllerValue_SingleMatchedValue(Res2Str("hot_water_pump") + " " + Res2Str("input_sensing_time"), txtSetupInputSensingTimeHotWaterPump.Text, Res2Str("sec"), 210, 1, message, 1, 250, true, 0.0, Res2Str("unused"), controller.recent_data[10] == 0);
        }

        /// <summary>
        /// button click event handler : set up input sensing time heat exchange pump
        /// 
        /// <para>
        /// send XP_Write_Work command to microcontroller [64] for  heat_exchange_pump input sensing time
        /// </para>
        /// 
        /// <para>
        ///  microcontroller command offset[text_line offset] 212
        /// </para>
        /// 
        /// <para>1~250sec, MPS = 1pps(peroid per sec)</para> 
        /// </summary>
        /// 
        /// <param name="sender">origin event sender </param>
        /// <param name="e">event paramegter</param>
        private void btnSetupInputSensingTimeHeatExchangePump_Click(object sender, RoutedEventArgs e)
        {
            String message = string.Format("{0}:1~250{1}", Res2Str("range"), Res2Str("sec"));

            // 1~250sec, MPS = 1pps(peroid per sec), 0 = unused if controller.recent_data[12] else used
            SetupControllerValue_SingleMatchedValue(Res2Str("heat_exchange_pump") + " " + Res2Str("input_sensing_time"), txtSetupInputSensingTimeHeatExchangePump.Text, Res2Str("sec"), 212, 1, message, 1, 250, true, 0.0, Res2Str("unused"), controller.recent_data[12] == 0);
        }

        /// <summary>
        /// button click event handler : set up input sensing time remote stop
        /// 
        /// <para>
        /// send XP_Write_Work command to microcontroller [64] for remote_stop input sensing time
        /// </para>
        /// 
        /// <para>
        ///  microcontroller command offset[text_line offset] 216
        /// </para>
        /// 
        /// <para>1~250sec, MPS = 1pps(peroid per sec)</para> 
        /// </summary>
        /// 
        /// <param name="sender">origin event sender </param>
        /// <param name="e">event paramegter</param>
        private void btnSetupInputSensingTimeRemoteStop_Click(object sender, RoutedEventArgs e)
        {
            // Remote stop uses offset 216 and recent_data[16], so it is read from data[36] in
            // UpdateUI.
            String message = string.Format("{0}:1~250{1}", Res2Str("range"), Res2Str("sec"));

            // 1~250sec, MPS = 1pps(peroid per sec), 0 = unused if controller.recent_data[16] else used
            SetupControllerValue_SingleMatchedValue(Res2Str("remote_stop") + " " + Res2Str("input_sensing_time"), txtSetupInputSensingTimeRemoteStop.Text, Res2Str("sec"), 216, 1, message, 1, 250, true, 0.0, Res2Str("unused"), controller.recent_data[16] == 0);
        }

        /// <summary>
        /// button click event handler : set up calibration tank temper
        /// 
        /// <para>
        /// send XP_Write_Work command to microcontroller [64] for setting calibration  tank temperature
        /// </para>
        /// 
        /// <para>
        ///  microcontroller command offset[text_line offset] 217
        /// </para>
        /// 
        /// <para>-9.9~9.9℃, MPS = 10 pps(peroid per sec)</para> 
        /// </summary>
        /// 
        /// <param name="sender">origin event sender </param>
        /// <param name="e">event paramegter</param>
        private void btnSetupCalTankTemper_Click(object sender, RoutedEventArgs e)
        {
            // Calibrations go through ParameterSetupControllerValue, not SetupControllerValue,
            // with scale 10. For example, -1.5 maps to -15, which fits the signed byte UpdateUI
            // decodes.
            String message = string.Format("{0}:-9.9~9.9℃", Res2Str("range"));

            // -9.9~9.9℃, MPS = 10 pps(peroid per sec)
            ParameterSetupControllerValue(Res2Str("tank1_temper_cal"), txtSetupCalTankTemper.Text, "℃", 217, 10.0, message, -9.9, 9.9);
        }

        /// <summary>
        /// button click event handler : set up calibration heat exchanger temper
        /// 
        /// <para>
        /// send XP_Write_Work command to microcontroller [64] for setting calibration  heat exchanger temperature
        /// </para>
        /// 
        /// <para>
        ///  microcontroller command offset[text_line offset] 218
        /// </para>
        /// 
        /// <para>-9.9~9.9 ℃, MPS = 10 pps(peroid per sec)</para> 
        /// </summary>
        /// 
        /// <param name="sender">origin event sender </param>
        /// <param name="e">event paramegter</param>
        private void btnSetupCalHeatExchangeTemper_Click(object sender, RoutedEventArgs e)
        {
            String message = string.Format("{0}:-9.9~9.9℃", Res2Str("range"));

            // -9.9~9.9 ℃, MPS = 10 pps(peroid per sec)
            ParameterSetupControllerValue(Res2Str("heat_exchange_temper_cal"), txtSetupCalHeatExchangeTemper.Text, "℃", 218, 10.0, message, -9.9, 9.9);


        }

        /// <summary>
        /// button click event handler : set up calibration tank monitoring temper
        /// 
        /// <para>
        /// send XP_Write_Work command to microcontroller [64] for setting calibration  tank monitoring temperature
        /// </para>
        /// 
        /// <para>
        ///  microcontroller command offset[text_line offset] 219
        /// </para>
        /// 
        /// <para>-9.9~9.9℃, MPS = 10 pps(peroid per sec)</para> 
        /// </summary>
        /// 
        /// <param name="sender">origin event sender </param>
        /// <param name="e">event paramegter</param>
        private void btnSetupCalTankMonitoringTemper_Click(object sender, RoutedEventArgs e)
        {
            String message = string.Format("{0}:-9.9~9.9℃", Res2Str("range"));

            // -9.9~9.9℃, MPS = 10 pps(peroid per sec)
            ParameterSetupControllerValue(Res2Str("tank2_temper_cal"), txtSetupCalTankMonitoringTemper.Text, "℃", 219, 10.0, message, -9.9, 9.9);
        }

        #region **Power** Control area

        /// <summary>
        ///  Image Button - Power ON/OFF
        /// 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void imgPower_MouseUp(object sender, MouseButtonEventArgs e)
        {
            // Without a controller there is no recent_data to read, so the user sees an error and
            // nothing is sent.
            if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }

            // The current power word is recent_data[33], written back through offset 233. This
            // matches the offset minus 200 rule used by the setup buttons.
            SetupChangePowerValue(233, (UInt16)controller.recent_data[33], 1);


        }
        #endregion


        /// <summary>
        /// Resets the lamps to their zero state and clears every value, for use when no data is
        /// available. The graph points and the remote stop flag are left as they are.
        /// </summary>
        public override void InitializeUI()
        {
            SetImagePowerButton(imgPower, 0, 0);
            SetLEDForSystem(0, 0, imgOutput3ways1);
            SetLEDForSystem(0, 0, imgOutput3ways2);
            SetLEDForSystem(0, 0, imgOutputHotWaterPump);
            SetLEDForSystem(0, 0, imgOutputHeatExchangePump);

            SetLEDForSystem(0, 0, imgWarn3ways1);
            SetLEDForSystem(0, 0, imgWarn3ways2);
            SetLEDForSystem(0, 0, imgWarnHotWaterPump);
            SetLEDForSystem(0, 0, imgWarnHeatExchangePump);
            SetLEDForSystem(0, 0, imgWarnTankTemperSensor);
            SetLEDForSystem(0, 0, imgWarnHeatExchangeSensor);
            SetLEDForSystem(0, 0, imgWarnTankMonitoringSensor);


            UpdateTextBlock(txtKeyValue1, "");
            UpdateTextBlock(txtKeyValue2, "");
            UpdateTextBlock(txtKeyValue3, "");
            UpdateTextBlock(txtAccumTimeHotWaterPump, "");
            UpdateTextBlock(txtAccumTimeHeatExchangePump, "");
 
            UpdateTextBlock(txtSetupTemper1, "");
            UpdateTextBlock(txtSetupTemper2, "");
            UpdateTextBlock(txtSetupTemperDeviation1, "");
            UpdateTextBlock(txtSetupTemperDeviation2, "");
            UpdateTextBlock(txtSetupOutageRecovery, "");
            UpdateTextBlock(txtSetupStopDelay, "");
            UpdateTextBlock(txtSetupPumpDelay, "");
            UpdateTextBlock(txtSetupInputSensingTime3ways1, "");
            UpdateTextBlock(txtSetupInputSensingTime3ways2, "");
            UpdateTextBlock(txtSetupInputSensingTimeHotWaterPump, "");
            UpdateTextBlock(txtSetupInputSensingTimeHeatExchangePump, "");
            UpdateTextBlock(txtSetupInputSensingTimeRemoteStop, "");
            UpdateTextBlock(txtSetupCalTankTemper, "");
            UpdateTextBlock(txtSetupCalHeatExchangeTemper, "");
            UpdateTextBlock(txtSetupCalTankMonitoringTemper, "");
        }

    }
}
