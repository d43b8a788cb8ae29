/*
 * Drives the detail page for one dehumidifier controller in both directions. UpdateUI takes one
 * raw register frame and decodes it: bit flags become output, mode and warning LEDs, and 16-bit
 * fields are scaled into temperature, humidity, percent, second and hour texts. Sensor-enable
 * registers show or hide rows, and at the end ten measured values plus an enable mask go to
 * UpdateRealtimeGraph. That method moves onto the plotter's dispatcher to trim and extend the ten
 * collections Init bound to line graphs. The click handlers write single settings to controller
 * registers, using controller.recent_data as current state or limits, so a handler's write address
 * and UpdateUI's read offset for the same setting must stay in step.
 */
using System;
using Microsoft.Research.DynamicDataDisplay;

namespace XProtocol.DetailView {
    
    public partial class DV_DryDehumi_DDC470_V115 : XProtocol.DetailView.BaseDetailView {
        
        /// <summary>
        /// Ten line colours, index-aligned with the ten point collections. Init gives the series in
        /// rtgraph_col(n) the colour rt_colors[n - 1], so adding a series means growing this array,
        /// adding a collection field, and adding a value to the UpdateRealtimeGraph chain.
        /// </summary>
        private System.Windows.Media.Color[] rt_colors = null;
        /// <summary>
        /// Point lists for the ten realtime series, in the order Init registers them: col1 and col2
        /// are control temperature and humidity, col3 and col4 outlet temperature and humidity,
        /// col5 to col8 the four extra temperature sensors, and col9 and col10 inlet temperature
        /// and humidity. They stay null until Init runs; UpdateRealtimeGraphCall both trims and
        /// appends to them, on the plotter's thread only.
        /// </summary>
        private System.Collections.ObjectModel.ObservableCollection<XProtocol.DetailView.RealtimeGraphItem> rtgraph_col1 = null;
        private System.Collections.ObjectModel.ObservableCollection<XProtocol.DetailView.RealtimeGraphItem> rtgraph_col2 = null;
        private System.Collections.ObjectModel.ObservableCollection<XProtocol.DetailView.RealtimeGraphItem> rtgraph_col3 = null;
        private System.Collections.ObjectModel.ObservableCollection<XProtocol.DetailView.RealtimeGraphItem> rtgraph_col4 = null;
        /// <summary>
        /// Series 5 to 8 receive points only while their sensor-enable bit is set in the mask
        /// UpdateUI builds. When a sensor is disabled its series stops growing, and its existing
        /// points age out of the time window.
        /// </summary>
        private System.Collections.ObjectModel.ObservableCollection<XProtocol.DetailView.RealtimeGraphItem> rtgraph_col5 = null;
        private System.Collections.ObjectModel.ObservableCollection<XProtocol.DetailView.RealtimeGraphItem> rtgraph_col6 = null;
        private System.Collections.ObjectModel.ObservableCollection<XProtocol.DetailView.RealtimeGraphItem> rtgraph_col7 = null;
        private System.Collections.ObjectModel.ObservableCollection<XProtocol.DetailView.RealtimeGraphItem> rtgraph_col8 = null;
        private System.Collections.ObjectModel.ObservableCollection<XProtocol.DetailView.RealtimeGraphItem> rtgraph_col9 = null;
        private System.Collections.ObjectModel.ObservableCollection<XProtocol.DetailView.RealtimeGraphItem> rtgraph_col10 = null;

        /// <summary>
        /// The parameterless constructor leaves controller unset. imgPower_MouseUp checks for that
        /// case and shows an error; the graph is still built by Init, so the page can display with
        /// no device attached.
        /// </summary>
        public DV_DryDehumi_DDC470_V115() {
            this.InitializeComponent();
            this.Init();
        }
        
        /// <summary>
        /// Binds the page to a controller. The name is written into the header text block, and
        /// controller is stored before Init because every setup handler later reads
        /// controller.recent_data for the current value or for a limit.
        /// </summary>
        public DV_DryDehumi_DDC470_V115(Common.Controller ctrl, string controllerName) {
            this.InitializeComponent();
            this.UpdateTextBlock(this.txtDetailController, controllerName);
            controller = ctrl;
            Init();
        }

        /// <summary>
        /// Builds the realtime chart. It creates the ten empty collections, wraps each in a data
        /// source through CreateRealtimeGraphDataSource, and adds one line graph per series with
        /// thickness 2.0, a colour and a legend name looked up by key. It needs realtimePlotter and
        /// dateAxis from InitializeComponent, so it must run after that call, and it must run
        /// before the first UpdateUI because UpdateRealtimeGraphCall reads these collections
        /// without null checks.
        /// </summary>
        private void Init()
        {
            // Exactly ten colours are defined, one per series. The index used in each AddLineGraph
            // call below is the series number minus one.
            rt_colors = new System.Windows.Media.Color[10];
            rt_colors[0] = System.Windows.Media.Color.FromRgb(255, 0, 0);
            rt_colors[1] = System.Windows.Media.Color.FromRgb(0, 255, 54);
            rt_colors[2] = System.Windows.Media.Color.FromRgb(42, 0, 255);
            rt_colors[3] = System.Windows.Media.Color.FromRgb(167, 150, 255);
            rt_colors[4] = System.Windows.Media.Color.FromRgb(251, 95, 255);
            rt_colors[5] = System.Windows.Media.Color.FromRgb(90, 170, 107);
            rt_colors[6] = System.Windows.Media.Color.FromRgb(255, 186, 0);
            rt_colors[7] = System.Windows.Media.Color.FromRgb(120, 88, 0);
            rt_colors[8] = System.Windows.Media.Color.FromRgb(255, 255, 170);
            rt_colors[9] = System.Windows.Media.Color.FromRgb(34, 119, 119);
            
            // The collections are created once here and never reassigned. The data sources are
            // built from these exact instances, so replacing a field later would leave its line
            // graph attached to the old instance.
            rtgraph_col1 = new System.Collections.ObjectModel.ObservableCollection<XProtocol.DetailView.RealtimeGraphItem>();
            rtgraph_col2 = new System.Collections.ObjectModel.ObservableCollection<XProtocol.DetailView.RealtimeGraphItem>();
            rtgraph_col3 = new System.Collections.ObjectModel.ObservableCollection<XProtocol.DetailView.RealtimeGraphItem>();
            rtgraph_col4 = new System.Collections.ObjectModel.ObservableCollection<XProtocol.DetailView.RealtimeGraphItem>();
            rtgraph_col5 = new System.Collections.ObjectModel.ObservableCollection<XProtocol.DetailView.RealtimeGraphItem>();
            rtgraph_col6 = new System.Collections.ObjectModel.ObservableCollection<XProtocol.DetailView.RealtimeGraphItem>();
            rtgraph_col7 = new System.Collections.ObjectModel.ObservableCollection<XProtocol.DetailView.RealtimeGraphItem>();
            rtgraph_col8 = new System.Collections.ObjectModel.ObservableCollection<XProtocol.DetailView.RealtimeGraphItem>();
            rtgraph_col9 = new System.Collections.ObjectModel.ObservableCollection<XProtocol.DetailView.RealtimeGraphItem>();
            rtgraph_col10 = new System.Collections.ObjectModel.ObservableCollection<XProtocol.DetailView.RealtimeGraphItem>();

            // Series order here fixes the legend order and must match the parameter order of
            // UpdateRealtimeGraph. For example, value1 lands in rtgraph_col1 under the "temper"
            // legend, and value10 lands in rtgraph_col10 under "inlet_humi".
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col1), rt_colors[0], 2.0, Res2Str("temper"));
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col2), rt_colors[1], 2.0, Res2Str("humi"));
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col3), rt_colors[2], 2.0, Res2Str("outlet_temper"));
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col4), rt_colors[3], 2.0, Res2Str("outlet_humi"));
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col5), rt_colors[4], 2.0, Res2Str("pre_temper"));
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col6), rt_colors[5], 2.0, Res2Str("rotor_temper"));
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col7), rt_colors[6], 2.0, Res2Str("reserved_temper"));
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col8), rt_colors[7], 2.0, Res2Str("react_temper"));
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col9), rt_colors[8], 2.0, Res2Str("inlet_temper"));
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col10), rt_colors[9], 2.0, Res2Str("inlet_humi"));
            realtimePlotter.NewLegend.HorizontalAlignment = System.Windows.HorizontalAlignment.Right;
        }
        
        /// <summary>
        /// Delegate used to re-post ShowGrid onto the row's own dispatcher when the call arrives
        /// from another thread.
        /// </summary>
        delegate void ShowGridDelegate(System.Windows.Controls.RowDefinition control, bool b);
        /// <summary>
        /// Shows or collapses one grid row, making it 45 units high when b is true and 0 when
        /// false. UpdateUI calls it for every sensor-enable register on each frame, so the row
        /// heights follow the controller's settings from frame to frame.
        /// </summary>
        private void ShowGrid(System.Windows.Controls.RowDefinition control, bool b)
        {
            // CheckAccess is true only on the thread that owns the row, and WPF allows Height to
            // be set only from that thread. That is why there are two branches.
            if (control.CheckAccess() == true)
            {
                if (b == true)
                    control.Height = new System.Windows.GridLength(45);
                else
                    control.Height = new System.Windows.GridLength(0);
            }
            else
            {
                // Queues the same call on the owning thread and returns at once. The height
                // therefore changes later, after UpdateUI has moved on; on that second pass
                // CheckAccess is true and the height branch runs.
                control.Dispatcher.BeginInvoke(new ShowGridDelegate(ShowGrid), new object[] { control, b });
            }
        }

        
        /// <summary>
        /// Adapts a point collection for the plotter. X is the point's Date converted through
        /// dateAxis so that it lines up with the time axis, and Y is the point's Rate. Init calls
        /// this once per series, using the collections that UpdateRealtimeGraphCall later edits.
        /// </summary>
        protected Microsoft.Research.DynamicDataDisplay.DataSources.EnumerableDataSource<RealtimeGraphItem> CreateRealtimeGraphDataSource(System.Collections.ObjectModel.ObservableCollection<RealtimeGraphItem> rates)
        {
            var ds = new Microsoft.Research.DynamicDataDisplay.DataSources.EnumerableDataSource<RealtimeGraphItem>(rates);
            ds.SetXMapping(ci => dateAxis.ConvertToDouble(ci.Date));
            ds.SetYMapping(ci => ci.Rate);
            return ds;
        }

        /// <summary>
        /// Decodes one raw frame into the page using hard-coded byte offsets. The setup handlers
        /// show the layout: the field at offset pos is controller.recent_data index (pos - 4) / 2,
        /// and it is written at address 200 plus that index. For example, offset 114 pairs with
        /// recent_data[55] and write address 0x00FF (255). No length check follows the empty test,
        /// so the frame must reach past the highest offset used, which is 402 for the damper block.
        /// The last step queues a graph update.
        /// </summary>
        public override void UpdateUI(byte[] data)
        {
            // A null or empty frame leaves every control unchanged and adds no graph point for
            // this cycle.
            if (data == null)
                return;
            if (data.Length == 0)
                return;

            // Two-byte scratch buffer that every Util.CalAddress converter call in this method
            // reuses.
            byte[] ConverterAddress = new byte[2];

            short tmpShort;
            ushort tmpUShort;
            double tmpDouble;
            string str;

            // Holders for the ten sensor readings sent to the graph at the end. All ten are read
            // unconditionally below, including sensors whose enable register is off; the mask
            // alone decides which of them get plotted.
            double temper = 0.0;
            double humi = 0.0;

            double outletTemper = 0.0;
            double outletHumi = 0.0;

            double inletTemper = 0.0;
            double inletHumi = 0.0;

            double freeTemper = 0.0;
            double rotorTemper = 0.0;
            double backupTemper = 0.0;
            double regenTemper = 0.0;

            // Bit mask built from the sensor-enable registers further down and passed to
            // UpdateRealtimeGraphCall: 0x01 outlet, 0x02 free, 0x04 rotor, 0x08 backup, 0x10
            // regen, 0x20 inlet. Control temperature and humidity have no bit and are added on
            // every accepted cycle.
            byte rtgraph_item = 0;

            // Byte index into data. Each block either sets it to an absolute offset or advances it
            // by 2, one 16-bit register per step.
            int pos = 0;

            //register set running
            pos = 18;
            // Offset 18 holds one output bit per LED: 0x01 main fan, 0x02 processing fan, 0x04
            // regen fan, 0x08 gear motor, 0x10 SV1, 0x20 comp1, 0x40 SV2, 0x80 comp2. Each
            // SetLEDForSystem call gets the whole byte and one mask. For example, a byte of 0x21
            // sets only the masks passed for imgOutputMainFan and imgOutputComp1.
            SetLEDForSystem(data[pos], 1, imgOutputMainFan);
            SetLEDForSystem(data[pos], 2, imgOutputProcessingFan);
            SetLEDForSystem(data[pos], 4, imgOutputRegenFan);
            SetLEDForSystem(data[pos], 8, imgOutputGearMotor);
            SetLEDForSystem(data[pos], 16, imgOutputSV1);
            SetLEDForSystem(data[pos], 32, imgOutputComp1);
            SetLEDForSystem(data[pos], 64, imgOutputSV2);
            SetLEDForSystem(data[pos], 128, imgOutputComp2);

            // The same byte also drives the schematic animation. Bit 0x01 drives the "SAFan"
            // element, 0x02 "ProcessingFan", and 0x08, which also feeds the gear motor LED, drives
            // "RotorFan". Bit 0x04 has an LED but no animation.
            if ((data[pos] & 0x01) > 0)
                this.UpdateAnimation(ani, "SAFan", true);
            else
                this.UpdateAnimation(ani, "SAFan", false);

            if ((data[pos] & 0x02) > 0)
                this.UpdateAnimation(ani, "ProcessingFan", true);
            else
                this.UpdateAnimation(ani, "ProcessingFan", false);

            if ((data[pos] & 0x08) > 0)
                this.UpdateAnimation(ani, "RotorFan", true);
            else
                this.UpdateAnimation(ani, "RotorFan", false);

            // Either compressor bit, 0x20 or 0x80, turns the compressor animation on. It turns off
            // only when both are clear: 0xA0 and 0x20 both give on, while 0x40 gives off.
            if ((data[pos] & 0x20) > 0 || (data[pos] & 0x80) > 0)
                ani.CompON(true);
            else
                ani.CompON(false);

            // Offset 20 is the next register. It carries the free-compressor, heater 1 to 4 and
            // regen heater 1 and 2 outputs.
            pos += 2;
            SetLEDForSystem(data[pos], 1, imgOutputFreeComp1);
            SetLEDForSystem(data[pos], 2, imgOutputFreeComp2);
            SetLEDForSystem(data[pos], 4, imgOutputHeater1);
            SetLEDForSystem(data[pos], 8, imgOutputHeater2);
            SetLEDForSystem(data[pos], 16, imgOutputHeater3);
            SetLEDForSystem(data[pos], 32, imgOutputHeater4);
            SetLEDForSystem(data[pos], 64, imgOutputRegenHeater1);
            SetLEDForSystem(data[pos], 128, imgOutputRegenHeater2);
            // Either free-compressor bit, 0x01 or 0x02, runs the pre-compressor animation.
            if ((data[pos] & 0x1) > 0 || (data[pos] & 0x2) > 0)
                ani.PreCompON(true);
            else
                ani.PreCompON(false);
            // Any of heaters 1 to 4 (bits 0x04, 0x08, 0x10 and 0x20) runs the heater animation.
            // Regen heater bits are kept out of this test.
            if ((data[pos] & 0x4) > 0 || (data[pos] & 0x8) > 0 || (data[pos] & 0x10) > 0 || (data[pos] & 0x20) > 0)
                ani.HeaterON(true);
            else
                ani.HeaterON(false);
            // The regen heaters span two registers. Heaters 1 and 2 are bits 0x40 and 0x80 of this
            // byte, and heaters 3 and 4 are bits 0x01 and 0x02 of data[pos + 2], the byte read
            // next for their LEDs. Looking ahead before pos moves lets one animation reflect all
            // four heaters.
            if ((data[pos] & 0x40) > 0 || (data[pos] & 0x80) > 0 || (data[pos + 2] & 0x1) > 0 || (data[pos + 2] & 0x2) > 0)
                ani.RegenHeaterON(true);
            else
                ani.RegenHeaterON(false);

            // Offset 22 holds regen heaters 3 and 4 at bits 0x01 and 0x02 and the dehumidify
            // output at 0x04. No other bits of this byte are shown.
            pos += 2;
            SetLEDForSystem(data[pos], 1, imgOutputRegenHeater3);
            SetLEDForSystem(data[pos], 2, imgOutputRegenHeater4);
            SetLEDForSystem(data[pos], 4, imgOutputDehumi);

            //register input sensor : control temper & humi
            pos = 30;
            // Control temperature is a signed 16-bit value in tenths: raw 235 shows "23.5℃" and
            // raw -52 shows "-5.2℃". Temperatures use signed reads so that values below zero
            // display correctly.
            tmpShort = Util.CalAddress.mGetConverterByteToInt16(data, ConverterAddress, pos - 1);
            temper = tmpShort * 0.1;
            str = string.Format("{0:F1}℃", temper);
            this.UpdateTextBlock(curTemper, str);

            // Control humidity uses the same tenths scaling, so raw 455 shows "45.5%".
            pos += 2;
            tmpShort = Util.CalAddress.mGetConverterByteToInt16(data, ConverterAddress, pos - 1);
            humi = tmpShort * 0.1;
            str = string.Format("{0:F1}%", humi);
            this.UpdateTextBlock(curHumid, str);

            // The four analog output levels at offsets 34, 36, 38 and 40 are unsigned whole
            // percentages with no scaling, so raw 75 shows "75%".
            pos += 2;
            tmpUShort = Util.CalAddress.mGetConverterByteToUInt16(data, ConverterAddress, pos - 1);
            str = tmpUShort.ToString() + "%";
            this.UpdateTextBlock(txtAO1, str);
            pos += 2;
            tmpUShort = Util.CalAddress.mGetConverterByteToUInt16(data, ConverterAddress, pos - 1);
            str = tmpUShort.ToString() + "%";
            this.UpdateTextBlock(txtAO2, str);
            pos += 2;
            tmpUShort = Util.CalAddress.mGetConverterByteToUInt16(data, ConverterAddress, pos - 1);
            str = tmpUShort.ToString() + "%";
            this.UpdateTextBlock(txtAO3, str);
            pos += 2;
            tmpUShort = Util.CalAddress.mGetConverterByteToUInt16(data, ConverterAddress, pos - 1);
            str = tmpUShort.ToString() + "%";
            this.UpdateTextBlock(txtAO4, str);

            //register input sensor: free/rotor/backup/regen
            pos = 44;
            // Offsets 44 to 50 hold the free, rotor, backup and regen temperatures, each in signed
            // tenths. They are read whether or not the matching sensor is enabled; the enable
            // registers affect only row visibility and plotting.
            tmpShort = Util.CalAddress.mGetConverterByteToInt16(data, ConverterAddress, pos - 1);
            freeTemper = tmpShort * 0.1;
            str = string.Format("{0:F1}℃", freeTemper);
            this.UpdateTextBlock(curFreeSensor, str);

            pos += 2;
            tmpShort = Util.CalAddress.mGetConverterByteToInt16(data, ConverterAddress, pos - 1);
            rotorTemper = tmpShort * 0.1;
            str = string.Format("{0:F1}℃", rotorTemper);
            this.UpdateTextBlock(curRotorSensor, str);

            pos += 2;
            tmpShort = Util.CalAddress.mGetConverterByteToInt16(data, ConverterAddress, pos - 1);
            backupTemper = tmpShort * 0.1;
            str = string.Format("{0:F1}℃", backupTemper);
            this.UpdateTextBlock(curBackupSensor, str);

            pos += 2;
            tmpShort = Util.CalAddress.mGetConverterByteToInt16(data, ConverterAddress, pos - 1);
            regenTemper = tmpShort * 0.1;
            str = string.Format("{0:F1}℃", regenTemper);
            this.UpdateTextBlock(curRegenSensor, str);

            //register input sensor: outlet or mix temper & humi
            pos = 64;
            // Offsets 64 to 70 hold outlet (or mix) temperature and humidity, then inlet
            // temperature and humidity, all in signed tenths. The caption for the outlet pair is
            // switched later from the change-sensor register, but the values are read the same way
            // in both modes.
            tmpShort = Util.CalAddress.mGetConverterByteToInt16(data, ConverterAddress, pos - 1);
            outletTemper = tmpShort * 0.1;
            str = string.Format("{0:F1}℃", outletTemper);
            this.UpdateTextBlock(curOutletTemper, str);

            pos += 2;
            tmpShort = Util.CalAddress.mGetConverterByteToInt16(data, ConverterAddress, pos - 1);
            outletHumi = tmpShort * 0.1;
            str = string.Format("{0:F1}%", outletHumi);
            this.UpdateTextBlock(curOutletHumid, str);

            pos += 2;
            tmpShort = Util.CalAddress.mGetConverterByteToInt16(data, ConverterAddress, pos - 1);
            inletTemper = tmpShort * 0.1;
            str = string.Format("{0:F1}℃", inletTemper);
            this.UpdateTextBlock(curInletTemper, str);

            pos += 2;
            tmpShort = Util.CalAddress.mGetConverterByteToInt16(data, ConverterAddress, pos - 1);
            inletHumi = tmpShort * 0.1;
            str = string.Format("{0:F1}%", inletHumi);
            this.UpdateTextBlock(curInletHumid, str);

            // Offsets 106 and 105 form the run and mode word that imgPower_MouseUp reads as
            // recent_data[51]. Bit 0x01 of data[106] is the running flag that the power image
            // toggles. Bits 0x02 to 0x20 light the cooling, heating, free cooling, dehumidify and
            // schedule mode LEDs.
            pos = 106;
            SetImagePowerButton(imgPower, data[pos], 0x01);
            SetLEDForSystem(data[pos], 2, imgSystemCooling);
            SetLEDForSystem(data[pos], 4, imgSystemHeating);
            SetLEDForSystem(data[pos], 8, imgSystemFreeCooling);
            SetLEDForSystem(data[pos], 16, imgSystemDehumi);
            SetLEDForSystem(data[pos], 32, imgSystemSchedule);

            // Regen heating status sits in the other byte of the same word, as bit 0x02 of
            // data[105].
            SetLEDForSystem(data[pos - 1], 2, imgSystemRegenHeating);

            //warning
            pos += 2;
            // Offsets 108 and 107 form the first alarm word. data[108] covers the fans, gear motor
            // and compressors; data[107] covers the heaters, water leak, filter and the high and
            // low temperature and humidity limits. As with the outputs, each call gets the byte
            // and one mask.
            SetLEDForWarning(data[pos], 1, imgWarnMainFan);
            SetLEDForWarning(data[pos], 2, imgWarnProcessingFan);
            SetLEDForWarning(data[pos], 4, imgWarnRegenFan);
            SetLEDForWarning(data[pos], 8, imgWarnGearMotor);
            SetLEDForWarning(data[pos], 16, imgWarnComp1);
            SetLEDForWarning(data[pos], 32, imgWarnComp2);
            SetLEDForWarning(data[pos], 64, imgWarnFreeComp1);
            SetLEDForWarning(data[pos], 128, imgWarnFreeComp2);

            // The second byte of the alarm word is read at pos - 1 before pos advances, so both
            // bytes of a register are handled in one block.
            SetLEDForWarning(data[pos - 1], 1, imgWarnReheatHeater);
            SetLEDForWarning(data[pos - 1], 2, imgWarnRegenHeater);
            SetLEDForWarning(data[pos - 1], 4, imgWarnWaterLeak);
            SetLEDForWarning(data[pos - 1], 8, imgWarnFilter);
            SetLEDForWarning(data[pos - 1], 16, imgWarnLowTemper);
            SetLEDForWarning(data[pos - 1], 32, imgWarnHIghTemper);
            SetLEDForWarning(data[pos - 1], 64, imgWarnLowHumid);
            SetLEDForWarning(data[pos - 1], 128, imgWarnHighHumid);
            pos += 2;
            // Offset 110 is the sensor-fault byte, with one bit per sensor from control
            // temperature (0x01) to regen (0x80). data[109] contributes only the regen overheat
            // bit 0x01.
            SetLEDForWarning(data[pos], 1, imgWarnControlTemperSensor);
            SetLEDForWarning(data[pos], 2, imgWarnControlHumidSensor);
            SetLEDForWarning(data[pos], 4, imgWarnOutletTemperSensor);
            SetLEDForWarning(data[pos], 8, imgWarnOutletHumidSensor);
            SetLEDForWarning(data[pos], 16, imgWarnFreeSensor);
            SetLEDForWarning(data[pos], 32, imgWarnRotorSensor);
            SetLEDForWarning(data[pos], 64, imgWarnBackupSensor);
            SetLEDForWarning(data[pos], 128, imgWarnRegenSensor);

            SetLEDForWarning(data[pos - 1], 1, imgWarnRegenOverHeat);

            //setup
            pos = 114;//bc_setup_outage_time
            // Setup timers from offset 114 are unsigned seconds, and 0 means the function is off.
            // Raw 0 shows the "unused" text, and raw 30 shows "30" followed by the "sec" text. The
            // matching button writes the same register at 0x00FF, with recent_data[55] as its
            // current value.
            tmpUShort = Util.CalAddress.mGetConverterByteToUInt16(data, ConverterAddress, pos - 1);
            if (tmpUShort == 0)
                str = Res2Str("unused");
            else
                str = tmpUShort.ToString() + Res2Str("sec");
            this.UpdateTextBlock(txtSetupPowerReturn, str);

            // Stop delay is at offset 116, which is recent_data[56] and write address 0x0100.
            pos += 2; //bc_setup_stop_delay_time
            tmpUShort = Util.CalAddress.mGetConverterByteToUInt16(data, ConverterAddress, pos - 1);
            if (tmpUShort == 0)
                str = Res2Str("unused");
            else
                str = tmpUShort.ToString() + Res2Str("sec");
            this.UpdateTextBlock(txtSetupStopDelay, str);

            // Offsets 118, 120 and 122 hold the SV, compressor and heating delays (recent_data[57]
            // to [59]), with the same formatting where 0 shows as unused.
            pos += 2; //sv delay
            tmpUShort = Util.CalAddress.mGetConverterByteToUInt16(data, ConverterAddress, pos - 1);
            if (tmpUShort == 0)
                str = Res2Str("unused");
            else
                str = tmpUShort.ToString() + Res2Str("sec");
            this.UpdateTextBlock(txtSetupSVDelay, str);

            pos += 2;//comp delay
            tmpUShort = Util.CalAddress.mGetConverterByteToUInt16(data, ConverterAddress, pos - 1);
            if (tmpUShort == 0)
                str = Res2Str("unused");
            else
                str = tmpUShort.ToString() + Res2Str("sec");
            this.UpdateTextBlock(txtSetupCompDelay, str);

            pos += 2; //heat delay
            tmpUShort = Util.CalAddress.mGetConverterByteToUInt16(data, ConverterAddress, pos - 1);
            if (tmpUShort == 0)
                str = Res2Str("unused");
            else
                str = tmpUShort.ToString() + Res2Str("sec");
            this.UpdateTextBlock(txtSetupHeatingDelay, str);

            // Pump-down time is at offset 124, recent_data[60], written at 0x0104.
            pos += 2;
            tmpUShort = Util.CalAddress.mGetConverterByteToUInt16(data, ConverterAddress, pos - 1);
            if (tmpUShort == 0)
                str = Res2Str("unused");
            else
                str = tmpUShort.ToString() + Res2Str("sec");
            this.UpdateTextBlock(txtSetupPumpDownTime, str);

            // Offset 126 (recent_data[61]) is stepped over without display. The processing fan
            // delay follows at 128, matching recent_data[62] and write address 0x0106.
            pos += 2;
            pos += 2; //bd_setup_processing_fan_delay_time
            tmpUShort = Util.CalAddress.mGetConverterByteToUInt16(data, ConverterAddress, pos - 1);
            if (tmpUShort == 0)
                str = Res2Str("unused");
            else
                str = tmpUShort.ToString() + Res2Str("sec");
            this.UpdateTextBlock(txtSetupProcessingFanDelay, str);

            // Offset 134 starts the stage settings at recent_data[65]. For the two compressor
            // fields, 0 is unused, 1 and 2 are step counts, 3 is direct proportional and 4 inverse
            // proportional; raw 2 shows "2" followed by the "step" text. The codes match the list
            // built in btnSetupCompStep_Click.
            pos = 134;//ra_setup_compressor_step

            tmpUShort = Util.CalAddress.mGetConverterByteToUInt16(data, ConverterAddress, pos - 1);
            if (tmpUShort == 0)
                str = Res2Str("unused");
            else if (tmpUShort < 3)
                str = tmpUShort.ToString() + Res2Str("step");
            else if (tmpUShort == 3)
                str = Res2Str("direct_prop");
            else if (tmpUShort == 4)
                str = Res2Str("inverse_prop");
            this.UpdateTextBlock(txtSetupCompStep, str);

            // The pre-compressor step at offset 136 (recent_data[66], write address 0x010A) uses
            // the same five codes as the compressor step.
            pos += 2; //ra_setup_compressor_pre_step
            tmpUShort = Util.CalAddress.mGetConverterByteToUInt16(data, ConverterAddress, pos - 1);
            if (tmpUShort == 0)
                str = Res2Str("unused");
            else if (tmpUShort < 3)
                str = tmpUShort.ToString() + Res2Str("step");
            else if (tmpUShort == 3)
                str = Res2Str("direct_prop");
            else if (tmpUShort == 4)
                str = Res2Str("inverse_prop");
            this.UpdateTextBlock(txtSetupPreCompStep, str);

            // Heater stages allow four steps, so the proportional codes move up: 1 to 4 are steps,
            // 5 is direct and 6 is inverse proportional. This matches the seven entries of
            // btnSetupReheatHeaterStep_Click; the regen heater field below uses the same codes.
            pos += 2; //ra_setup_reheater_step
            tmpUShort = Util.CalAddress.mGetConverterByteToUInt16(data, ConverterAddress, pos - 1);
            if (tmpUShort == 0)
                str = Res2Str("unused");
            else if (tmpUShort < 5)
                str = tmpUShort.ToString() + Res2Str("step");
            else if (tmpUShort == 5)
                str = Res2Str("direct_prop");
            else if (tmpUShort == 6)
                str = Res2Str("inverse_prop");
            this.UpdateTextBlock(txtSetupReheatHeaterStep, str);

            pos += 2; //ra_setup_regenerative_step
            tmpUShort = Util.CalAddress.mGetConverterByteToUInt16(data, ConverterAddress, pos - 1);
            if (tmpUShort == 0)
                str = Res2Str("unused");
            else if (tmpUShort < 5)
                str = tmpUShort.ToString() + Res2Str("step");
            else if (tmpUShort == 5)
                str = Res2Str("direct_prop");
            else if (tmpUShort == 6)
                str = Res2Str("inverse_prop");
            this.UpdateTextBlock(txtSetupRegenHeaterStep, str);

            // Offsets 142 to 148 hold the four alternation fields. Code 0 shows the "sequencial"
            // text and code 1 the "runtime" text, the same two entries the alternation buttons
            // offer.
            pos += 2; //ra_setup_comp_alternative
            tmpUShort = Util.CalAddress.mGetConverterByteToUInt16(data, ConverterAddress, pos - 1);
            if (tmpUShort == 0)
                str = Res2Str("sequencial");
            else if (tmpUShort == 1)
                str = Res2Str("runtime");
            this.UpdateTextBlock(txtSetupCompAlternation, str);

            pos += 2; //ra_setup_comp_pre_alternative
            tmpUShort = Util.CalAddress.mGetConverterByteToUInt16(data, ConverterAddress, pos - 1);
            if (tmpUShort == 0)
                str = Res2Str("sequencial");
            else if (tmpUShort == 1)
                str = Res2Str("runtime");
            this.UpdateTextBlock(txtSetupPreCompAlternation, str);

            pos += 2; //ra_setup_reheater_alternative
            tmpUShort = Util.CalAddress.mGetConverterByteToUInt16(data, ConverterAddress, pos - 1);
            if (tmpUShort == 0)
                str = Res2Str("sequencial");
            else if (tmpUShort == 1)
                str = Res2Str("runtime");
            this.UpdateTextBlock(txtSetupReheatAlternation, str);

            pos += 2; //ra_setup_regenerative_alternative
            tmpUShort = Util.CalAddress.mGetConverterByteToUInt16(data, ConverterAddress, pos - 1);
            if (tmpUShort == 0)
                str = Res2Str("sequencial");
            else if (tmpUShort == 1)
                str = Res2Str("runtime");
            this.UpdateTextBlock(txtSetupRegenHeaterAlternation, str);

            // Dehumidify type is at offset 150 with codes 0 to 3, matching the four entries in
            // btnSetupDehumiType_Click and written back at 0x0111.
            pos += 2; //ra_setup_dehumi_type
            tmpUShort = Util.CalAddress.mGetConverterByteToUInt16(data, ConverterAddress, pos - 1);
            if (tmpUShort == 0)
                str = Res2Str("unused");
            else if (tmpUShort == 1)
                str = Res2Str("cooling_defrost");
            else if (tmpUShort == 2)
                str = Res2Str("heating_defrost");
            else if (tmpUShort == 3)
                str = Res2Str("rotor_dehumi");
            this.UpdateTextBlock(txtSetupDehumiType, str);

            // The DO14 function is at offset 152: 0 shows the heater text and 1 the humidify text.
            // It is written back at 0x0112, which is recent_data[74].
            pos += 2; //ra_setup_DO14
            tmpUShort = Util.CalAddress.mGetConverterByteToUInt16(data, ConverterAddress, pos - 1);
            if (tmpUShort == 0)
                str = Res2Str("heater");
            else if (tmpUShort == 1)
                str = Res2Str("humidify");
            this.UpdateTextBlock(txtSetupDO14, str);


            // The alarm delay block runs from offset 214 to 242 (recent_data[105] to [119]). All
            // fields are unsigned seconds, and 0 shows as unused. The order here matches the alarm
            // buttons, whose write addresses run from 0x0131 to 0x013F in the same sequence.
            pos = 214;//bh_setup_remote_alarm_time
            tmpUShort = Util.CalAddress.mGetConverterByteToUInt16(data, ConverterAddress, pos - 1);
            if (tmpUShort == 0)
                str = Res2Str("unused");
            else
                str = tmpUShort.ToString() + Res2Str("sec");
            this.UpdateTextBlock(txtSetupRemoteAlarm, str);

            pos += 2; //bh_setup_filter_alarm_time
            tmpUShort = Util.CalAddress.mGetConverterByteToUInt16(data, ConverterAddress, pos - 1);
            if (tmpUShort == 0)
                str = Res2Str("unused");
            else
                str = tmpUShort.ToString() + Res2Str("sec");
            this.UpdateTextBlock(txtSetupFilterAlarm, str);

            // Main fan alarm is at offset 218, recent_data[107], write address 0x0133. Each field
            // after it moves up by one index and one address.
            pos += 2; //bh_setup_main_fan_alarm_time
            tmpUShort = Util.CalAddress.mGetConverterByteToUInt16(data, ConverterAddress, pos - 1);
            if (tmpUShort == 0)
                str = Res2Str("unused");
            else
                str = tmpUShort.ToString() + Res2Str("sec");
            this.UpdateTextBlock(txtSetupMainFanAlarm, str);

            pos += 2; //bh_setup_process_alarm_time
            tmpUShort = Util.CalAddress.mGetConverterByteToUInt16(data, ConverterAddress, pos - 1);
            if (tmpUShort == 0)
                str = Res2Str("unused");
            else
                str = tmpUShort.ToString() + Res2Str("sec");
            this.UpdateTextBlock(txtSetupProcessingFanAlarm, str);

            pos += 2; //bh_setup_react_fan_alarm_time
            tmpUShort = Util.CalAddress.mGetConverterByteToUInt16(data, ConverterAddress, pos - 1);
            if (tmpUShort == 0)
                str = Res2Str("unused");
            else
                str = tmpUShort.ToString() + Res2Str("sec");
            this.UpdateTextBlock(txtSetupRegenFanAlarm, str);


            // Gear motor alarm is at offset 224, recent_data[110], write address 0x0136.
            pos += 2; //bh_setup_motor_alarm_time
            tmpUShort = Util.CalAddress.mGetConverterByteToUInt16(data, ConverterAddress, pos - 1);
            if (tmpUShort == 0)
                str = Res2Str("unused");
            else
                str = tmpUShort.ToString() + Res2Str("sec");
            this.UpdateTextBlock(txtSetupGearMotorAlarm, str);

            pos += 2; //bh_setup_comp1_alarm_time
            tmpUShort = Util.CalAddress.mGetConverterByteToUInt16(data, ConverterAddress, pos - 1);
            if (tmpUShort == 0)
                str = Res2Str("unused");
            else
                str = tmpUShort.ToString() + Res2Str("sec");
            this.UpdateTextBlock(txtSetupComp1Alarm, str);

            pos += 2; //bh_setup_comp2_alarm_time
            tmpUShort = Util.CalAddress.mGetConverterByteToUInt16(data, ConverterAddress, pos - 1);
            if (tmpUShort == 0)
                str = Res2Str("unused");
            else
                str = tmpUShort.ToString() + Res2Str("sec");
            this.UpdateTextBlock(txtSetupComp2Alarm, str);

            pos += 2; //bh_setup_pre_comp1_alarm_time
            tmpUShort = Util.CalAddress.mGetConverterByteToUInt16(data, ConverterAddress, pos - 1);
            if (tmpUShort == 0)
                str = Res2Str("unused");
            else
                str = tmpUShort.ToString() + Res2Str("sec");
            this.UpdateTextBlock(txtSetupPreComp1Alarm, str);

            pos += 2; //bh_setup_pre_comp2_alarm_time
            tmpUShort = Util.CalAddress.mGetConverterByteToUInt16(data, ConverterAddress, pos - 1);
            if (tmpUShort == 0)
                str = Res2Str("unused");
            else
                str = tmpUShort.ToString() + Res2Str("sec");
            this.UpdateTextBlock(txtSetupPreComp2Alarm, str);


            // Reheat heater alarm is at offset 234, recent_data[115], write address 0x013B.
            pos += 2; //bh_setup_reheater_alarm_time
            tmpUShort = Util.CalAddress.mGetConverterByteToUInt16(data, ConverterAddress, pos - 1);
            if (tmpUShort == 0)
                str = Res2Str("unused");
            else
                str = tmpUShort.ToString() + Res2Str("sec");
            this.UpdateTextBlock(txtSetupReheatHeaterAlarm, str);

            pos += 2; //bh_setup_react_alarm_time
            tmpUShort = Util.CalAddress.mGetConverterByteToUInt16(data, ConverterAddress, pos - 1);
            if (tmpUShort == 0)
                str = Res2Str("unused");
            else
                str = tmpUShort.ToString() + Res2Str("sec");
            this.UpdateTextBlock(txtSetupRegenHeaterAlarm, str);


            // Water leak alarm is at offset 238, recent_data[117], write address 0x013D.
            pos += 2; //bh_setup_water_leak_alarm_time
            tmpUShort = Util.CalAddress.mGetConverterByteToUInt16(data, ConverterAddress, pos - 1);
            if (tmpUShort == 0)
                str = Res2Str("unused");
            else
                str = tmpUShort.ToString() + Res2Str("sec");
            this.UpdateTextBlock(txtSetupWaterLeakAlarm, str);


            pos += 2; //bh_setup_halon_detect_alarm_time
            tmpUShort = Util.CalAddress.mGetConverterByteToUInt16(data, ConverterAddress, pos - 1);
            if (tmpUShort == 0)
                str = Res2Str("unused");
            else
                str = tmpUShort.ToString() + Res2Str("sec");
            this.UpdateTextBlock(txtSetupHalonAlarm, str);

            // The humidify alarm at offset 242, recent_data[119], is the last entry of the block.
            // Indices 120 to 122 between here and the limits are not read.
            pos += 2; //bh_setup_humidfy_alarm_time
            tmpUShort = Util.CalAddress.mGetConverterByteToUInt16(data, ConverterAddress, pos - 1);
            if (tmpUShort == 0)
                str = Res2Str("unused");
            else
                str = tmpUShort.ToString() + Res2Str("sec");
            this.UpdateTextBlock(txtSetupHumiAlarm, str);

            // Alarm limits at offsets 250 to 256 (recent_data[123] to [126]) are signed tenths,
            // and 0 shows as "unused" rather than 0.0. The buttons write high temperature at
            // 0x0143 and low at 0x0144, so the register order is high temperature, low
            // temperature, high humidity, low humidity.
            pos = 250; //bm_setup_highlimit_temper
            tmpShort = Util.CalAddress.mGetConverterByteToInt16(data, ConverterAddress, pos - 1);
            if (tmpShort == 0)
                str = Res2Str("unused");
            else
            {
                // Raw 355 becomes 35.5 and shows "35.5℃".
                tmpDouble = tmpShort * 0.1;
                str = string.Format("{0:F1}℃", tmpDouble);
            }
            this.UpdateTextBlock(txtSetupHighTempAlarm, str);

            pos += 2; //bm_setup_lowlimt_temper
            tmpShort = Util.CalAddress.mGetConverterByteToInt16(data, ConverterAddress, pos - 1);
            if (tmpShort == 0)
                str = Res2Str("unused");
            else
            {
                tmpDouble = tmpShort * 0.1;
                str = string.Format("{0:F1}℃", tmpDouble);
            }
            this.UpdateTextBlock(txtSetupLowTempAlarm, str);

            // High humidity limit is at offset 254, recent_data[125], write address 0x0145. The
            // low limit follows at 256 and 0x0146.
            pos += 2; //bm_setup_highlimit_humidfy
            tmpShort = Util.CalAddress.mGetConverterByteToInt16(data, ConverterAddress, pos - 1);
            if (tmpShort == 0)
                str = Res2Str("unused");
            else
            {
                tmpDouble = tmpShort * 0.1;
                str = string.Format("{0:F1}%", tmpDouble);
            }
            this.UpdateTextBlock(txtSetupHighHumidAlarm, str);

            pos += 2; //bm_setup_lowtimit_humidfy
            tmpShort = Util.CalAddress.mGetConverterByteToInt16(data, ConverterAddress, pos - 1);
            if (tmpShort == 0)
                str = Res2Str("unused");
            else
            {
                tmpDouble = tmpShort * 0.1;
                str = string.Format("{0:F1}%", tmpDouble);
            }
            this.UpdateTextBlock(txtSetuplowHumidAlarm, str);


            // Sensor-enable registers start at offset 268 (recent_data[132]). Value 1 shows the
            // sensor's row and sets its graph bit. Value 0 collapses the row and leaves the bit
            // clear, so that series gets no new points and its old points age out of the window.
            pos = 268; //bm_setup_digital_enable
            tmpUShort = Util.CalAddress.mGetConverterByteToUInt16(data, ConverterAddress, pos - 1);
            if (tmpUShort == 0)
            {
                str = Res2Str("unused");
                ShowGrid(rdefOutlet, false);
            }
            else if (tmpUShort == 1)
            {
                str = Res2Str("used");
                ShowGrid(rdefOutlet, true);
                // The outlet bit 0x01 makes UpdateRealtimeGraphCall add points to both outlet
                // series, col3 and col4.
                rtgraph_item |= 0x01;
            }
            this.UpdateTextBlock(txtSetupOutletSensor, str);

            // Free sensor enable is at offset 270, recent_data[133], write address 0x014D. It
            // controls graph bit 0x02.
            pos += 2;
            tmpUShort = Util.CalAddress.mGetConverterByteToUInt16(data, ConverterAddress, pos - 1);
            if (tmpUShort == 0)
            {
                str = Res2Str("unused");
                ShowGrid(rdefFree, false);
            }
            else if (tmpUShort == 1)
            {
                str = Res2Str("used");
                ShowGrid(rdefFree, true);
                rtgraph_item |= 0x02;
            }
            this.UpdateTextBlock(txtSetupFreeSensor, str);

            // Rotor sensor enable is at offset 272, recent_data[134], write address 0x014E. It
            // controls graph bit 0x04.
            pos += 2;
            tmpUShort = Util.CalAddress.mGetConverterByteToUInt16(data, ConverterAddress, pos - 1);
            if (tmpUShort == 0)
            {
                str = Res2Str("unused");
                ShowGrid(rdefRotor, false);
            }
            else if (tmpUShort == 1)
            {
                str = Res2Str("used");
                ShowGrid(rdefRotor, true);
                rtgraph_item |= 0x04;
            }
            this.UpdateTextBlock(txtSetupRotorSensor, str);

            // Backup sensor enable is at offset 274, recent_data[135]. It controls graph bit 0x08
            // and series col7.
            pos += 2; //bm_setup_backup_enable 
            tmpUShort = Util.CalAddress.mGetConverterByteToUInt16(data, ConverterAddress, pos - 1);
            if (tmpUShort == 0)
            {
                str = Res2Str("unused");
                ShowGrid(rdefBackup, false);
            }
            else if (tmpUShort == 1)
            {
                str = Res2Str("used");
                ShowGrid(rdefBackup, true);
                rtgraph_item |= 0x08;
            }
            this.UpdateTextBlock(txtSetupBackupSensor, str);

            // Regen sensor enable is at offset 276, recent_data[136]. It controls graph bit 0x10
            // and series col8.
            pos += 2; //bm_setup_regenerative_enable
            tmpUShort = Util.CalAddress.mGetConverterByteToUInt16(data, ConverterAddress, pos - 1);
            if (tmpUShort == 0)
            {
                str = Res2Str("unused");
                ShowGrid(rdefRegen, false);
            }
            else if (tmpUShort == 1)
            {
                str = Res2Str("used");
                ShowGrid(rdefRegen, true);
                rtgraph_item |= 0x10;
            }
            this.UpdateTextBlock(txtSetupRegenSensor, str);

            // Offset 278 (recent_data[137]) chooses the name the outlet readings carry. Value 0
            // labels them as outlet temperature and humidity, and value 1 as the mix sensor. Only
            // captions change; the readings still come from offsets 64 and 66.
            pos += 2; //bm_change_sensor
            tmpUShort = Util.CalAddress.mGetConverterByteToUInt16(data, ConverterAddress, pos - 1);
            if (tmpUShort == 0)
            {
                str = Res2Str("outlet_temper_sensor");
                this.UpdateTextBlock(this.txtCurOutletCaption, Res2Str("outlet_temper_humi"));
            }
            else if (tmpUShort == 1)
            {
                str = Res2Str("mix_sensor");
                this.UpdateTextBlock(this.txtCurOutletCaption, Res2Str("mix_th"));
            }
            this.UpdateTextBlock(txtSetupChangeSensorName, str);

            // Inlet sensor enable is at offset 280 (recent_data[138]). Its bit 0x20 feeds both
            // inlet series, col9 and col10.
            pos += 2; //bm_inlet_temper_sensor_enable
            tmpUShort = Util.CalAddress.mGetConverterByteToUInt16(data, ConverterAddress, pos - 1);
            if (tmpUShort == 0)
            {
                str = Res2Str("unused");
                ShowGrid(rdefInlet, false);
            }
            else if (tmpUShort == 1)
            {
                str = Res2Str("used");
                ShowGrid(rdefInlet, true);
                rtgraph_item |= 0x20;
            }
            this.UpdateTextBlock(txtSetupInletSensor, str);

            // Geared motor mode is at offset 282 (recent_data[139]): 0 shows manual and 1 shows
            // auto. It is written back at 0x0153.
            pos += 2; //bm_setup_geared_motor
            tmpUShort = Util.CalAddress.mGetConverterByteToUInt16(data, ConverterAddress, pos - 1);
            if (tmpUShort == 0)
            {
                str = Res2Str("manual");
            }
            else if (tmpUShort == 1)
            {
                str = Res2Str("auto");
            }
            this.UpdateTextBlock(txtSetupGearedMotor, str);


            // Analog output function codes 0 to 11 are at offsets 292 to 298 (recent_data[144] to
            // [147]). The text for each code matches the list built in the AO output buttons, so
            // adding a code means extending all four chains here and all four lists there.
            pos = 292; //output1
            tmpUShort = Util.CalAddress.mGetConverterByteToUInt16(data, ConverterAddress, pos - 1);
            if (tmpUShort == 0)
                str = Res2Str("cooling");
            else if (tmpUShort == 1)
                str = Res2Str("heating");
            else if (tmpUShort == 2)
                str = Res2Str("pre_cooling");
            else if (tmpUShort == 3)
                str = Res2Str("pre_heating");
            else if (tmpUShort == 4)
                str = Res2Str("react_heating");
            else if (tmpUShort == 5)
                str = Res2Str("damper1");
            else if (tmpUShort == 6)
                str = Res2Str("damper2");
            else if (tmpUShort == 7)
                str = Res2Str("damper3");
            else if (tmpUShort == 8)
                str = Res2Str("damper4");
            else if (tmpUShort == 9)
                str = Res2Str("temper");
            else if (tmpUShort == 10)
                str = Res2Str("humi");
            else if (tmpUShort == 11)
                str = Res2Str("humidify");
            this.UpdateTextBlock(txtSetupAO1Output, str);

            // AO2 function is at offset 294, recent_data[145], write address 0x0159.
            pos += 2; //output2
            tmpUShort = Util.CalAddress.mGetConverterByteToUInt16(data, ConverterAddress, pos - 1);
            if (tmpUShort == 0)
                str = Res2Str("cooling");
            else if (tmpUShort == 1)
                str = Res2Str("heating");
            else if (tmpUShort == 2)
                str = Res2Str("pre_cooling");
            else if (tmpUShort == 3)
                str = Res2Str("pre_heating");
            else if (tmpUShort == 4)
                str = Res2Str("react_heating");
            else if (tmpUShort == 5)
                str = Res2Str("damper1");
            else if (tmpUShort == 6)
                str = Res2Str("damper2");
            else if (tmpUShort == 7)
                str = Res2Str("damper3");
            else if (tmpUShort == 8)
                str = Res2Str("damper4");
            else if (tmpUShort == 9)
                str = Res2Str("temper");
            else if (tmpUShort == 10)
                str = Res2Str("humi");
            else if (tmpUShort == 11)
                str = Res2Str("humidify");
            this.UpdateTextBlock(txtSetupAO2Output, str);

            pos += 2; //output3
            tmpUShort = Util.CalAddress.mGetConverterByteToUInt16(data, ConverterAddress, pos - 1);
            if (tmpUShort == 0)
                str = Res2Str("cooling");
            else if (tmpUShort == 1)
                str = Res2Str("heating");
            else if (tmpUShort == 2)
                str = Res2Str("pre_cooling");
            else if (tmpUShort == 3)
                str = Res2Str("pre_heating");
            else if (tmpUShort == 4)
                str = Res2Str("react_heating");
            else if (tmpUShort == 5)
                str = Res2Str("damper1");
            else if (tmpUShort == 6)
                str = Res2Str("damper2");
            else if (tmpUShort == 7)
                str = Res2Str("damper3");
            else if (tmpUShort == 8)
                str = Res2Str("damper4");
            else if (tmpUShort == 9)
                str = Res2Str("temper");
            else if (tmpUShort == 10)
                str = Res2Str("humi");
            else if (tmpUShort == 11)
                str = Res2Str("humidify");
            this.UpdateTextBlock(txtSetupAO3Output, str);

            pos += 2; //output4
            tmpUShort = Util.CalAddress.mGetConverterByteToUInt16(data, ConverterAddress, pos - 1);
            if (tmpUShort == 0)
                str = Res2Str("cooling");
            else if (tmpUShort == 1)
                str = Res2Str("heating");
            else if (tmpUShort == 2)
                str = Res2Str("pre_cooling");
            else if (tmpUShort == 3)
                str = Res2Str("pre_heating");
            else if (tmpUShort == 4)
                str = Res2Str("react_heating");
            else if (tmpUShort == 5)
                str = Res2Str("damper1");
            else if (tmpUShort == 6)
                str = Res2Str("damper2");
            else if (tmpUShort == 7)
                str = Res2Str("damper3");
            else if (tmpUShort == 8)
                str = Res2Str("damper4");
            else if (tmpUShort == 9)
                str = Res2Str("temper");
            else if (tmpUShort == 10)
                str = Res2Str("humi");
            else if (tmpUShort == 11)
                str = Res2Str("humidify");
            this.UpdateTextBlock(txtSetupAO4Output, str);

            // AO corrections at offsets 300 to 306 are signed whole percentages with no scaling,
            // so raw -5 shows "-5%". The buttons write them at 0x015C to 0x015F within -50 to 50.
            pos += 2; //corrction_1
            tmpShort = Util.CalAddress.mGetConverterByteToInt16(data, ConverterAddress, pos - 1);
            str = tmpShort.ToString() + "%";
            this.UpdateTextBlock(txtSetupAO1Correction, str);

            pos += 2; //corrction_2
            tmpShort = Util.CalAddress.mGetConverterByteToInt16(data, ConverterAddress, pos - 1);
            str = tmpShort.ToString() + "%";
            this.UpdateTextBlock(txtSetupAO2Correction, str);

            pos += 2; //corrction_3
            tmpShort = Util.CalAddress.mGetConverterByteToInt16(data, ConverterAddress, pos - 1);
            str = tmpShort.ToString() + "%";
            this.UpdateTextBlock(txtSetupAO3Correction, str);

            pos += 2; //correction_4
            tmpShort = Util.CalAddress.mGetConverterByteToInt16(data, ConverterAddress, pos - 1);
            str = tmpShort.ToString() + "%";
            this.UpdateTextBlock(txtSetupAO4Correction, str);

            // Seventeen run-hour counters follow, from offset 308 to 340: fans, gear motor,
            // compressors, pre-compressors, heaters, regen heaters and dehumidify. Each is read as
            // a signed 16-bit whole number and shown with the "hours" text.
            pos += 2;
            tmpShort = Util.CalAddress.mGetConverterByteToInt16(data, ConverterAddress, pos - 1);
            str = tmpShort.ToString() + Res2Str("hours");
            this.UpdateTextBlock(txtMainFanAccumTime, str);

            pos += 2;
            tmpShort = Util.CalAddress.mGetConverterByteToInt16(data, ConverterAddress, pos - 1);
            str = tmpShort.ToString() + Res2Str("hours");
            this.UpdateTextBlock(txtProcessingFanAccumTime, str);

            pos += 2;
            tmpShort = Util.CalAddress.mGetConverterByteToInt16(data, ConverterAddress, pos - 1);
            str = tmpShort.ToString() + Res2Str("hours");
            this.UpdateTextBlock(txtRegenFanAccumTime, str);

            pos += 2;
            tmpShort = Util.CalAddress.mGetConverterByteToInt16(data, ConverterAddress, pos - 1);
            str = tmpShort.ToString() + Res2Str("hours");
            this.UpdateTextBlock(txtGearMotorAccumTime, str);

            pos += 2;
            tmpShort = Util.CalAddress.mGetConverterByteToInt16(data, ConverterAddress, pos - 1);
            str = tmpShort.ToString() + Res2Str("hours");
            this.UpdateTextBlock(txtComp1AccumTime, str);

            pos += 2;
            tmpShort = Util.CalAddress.mGetConverterByteToInt16(data, ConverterAddress, pos - 1);
            str = tmpShort.ToString() + Res2Str("hours");
            this.UpdateTextBlock(txtComp2AccumTime, str);

            pos += 2;
            tmpShort = Util.CalAddress.mGetConverterByteToInt16(data, ConverterAddress, pos - 1);
            str = tmpShort.ToString() + Res2Str("hours");
            this.UpdateTextBlock(txtPreComp1AccumTime, str);

            pos += 2;
            tmpShort = Util.CalAddress.mGetConverterByteToInt16(data, ConverterAddress, pos - 1);
            str = tmpShort.ToString() + Res2Str("hours");
            this.UpdateTextBlock(txtPreComp2AccumTime, str);

            pos += 2;
            tmpShort = Util.CalAddress.mGetConverterByteToInt16(data, ConverterAddress, pos - 1);
            str = tmpShort.ToString() + Res2Str("hours");
            this.UpdateTextBlock(txtHeater1AccumTime, str);

            pos += 2;
            tmpShort = Util.CalAddress.mGetConverterByteToInt16(data, ConverterAddress, pos - 1);
            str = tmpShort.ToString() + Res2Str("hours");
            this.UpdateTextBlock(txtHeater2AccumTime, str);

            pos += 2;
            tmpShort = Util.CalAddress.mGetConverterByteToInt16(data, ConverterAddress, pos - 1);
            str = tmpShort.ToString() + Res2Str("hours");
            this.UpdateTextBlock(txtHeater3AccumTime, str);

            pos += 2;
            tmpShort = Util.CalAddress.mGetConverterByteToInt16(data, ConverterAddress, pos - 1);
            str = tmpShort.ToString() + Res2Str("hours");
            this.UpdateTextBlock(txtHeater4AccumTime, str);

            pos += 2;
            tmpShort = Util.CalAddress.mGetConverterByteToInt16(data, ConverterAddress, pos - 1);
            str = tmpShort.ToString() + Res2Str("hours");
            this.UpdateTextBlock(txtRegenHeater1AccumTime, str);

            pos += 2;
            tmpShort = Util.CalAddress.mGetConverterByteToInt16(data, ConverterAddress, pos - 1);
            str = tmpShort.ToString() + Res2Str("hours");
            this.UpdateTextBlock(txtRegenHeater2AccumTime, str);

            pos += 2;
            tmpShort = Util.CalAddress.mGetConverterByteToInt16(data, ConverterAddress, pos - 1);
            str = tmpShort.ToString() + Res2Str("hours");
            this.UpdateTextBlock(txtRegenHeater3AccumTime, str);

            pos += 2;
            tmpShort = Util.CalAddress.mGetConverterByteToInt16(data, ConverterAddress, pos - 1);
            str = tmpShort.ToString() + Res2Str("hours");
            this.UpdateTextBlock(txtRegenHeater4AccumTime, str);

            pos += 2;
            tmpShort = Util.CalAddress.mGetConverterByteToInt16(data, ConverterAddress, pos - 1);
            str = tmpShort.ToString() + Res2Str("hours");
            this.UpdateTextBlock(txtDehumiAccumTime, str);

            // Sensor calibration offsets start at offset 348 (recent_data[172]) and are signed
            // tenths, so raw -15 shows "-1.5℃". The correction buttons write them at 0x0174 to
            // 0x017D in this same order, ending with inlet temperature and inlet humidity.
            pos = 348; //temper_correction
            tmpShort = Util.CalAddress.mGetConverterByteToInt16(data, ConverterAddress, pos - 1);
            tmpDouble = tmpShort * 0.1;
            str = string.Format("{0:F1}℃", tmpDouble);
            this.UpdateTextBlock(txtSetupControlTempCorrection, str);

            pos += 2; //humi_correction
            tmpShort = Util.CalAddress.mGetConverterByteToInt16(data, ConverterAddress, pos - 1);
            tmpDouble = tmpShort * 0.1;
            str = string.Format("{0:F1}%", tmpDouble);
            this.UpdateTextBlock(txtSetupControlHumidCorrection, str);

            pos += 2; //outlet_temper_correction
            tmpShort = Util.CalAddress.mGetConverterByteToInt16(data, ConverterAddress, pos - 1);
            tmpDouble = tmpShort * 0.1;
            str = string.Format("{0:F1}℃", tmpDouble);
            this.UpdateTextBlock(txtSetupOutletTempCorrection, str);

            pos += 2; //outlet_humi_correction
            tmpShort = Util.CalAddress.mGetConverterByteToInt16(data, ConverterAddress, pos - 1);
            tmpDouble = tmpShort * 0.1;
            str = string.Format("{0:F1}%", tmpDouble);
            this.UpdateTextBlock(txtSetupOutletHumidCorrection, str);

            pos += 2; //free_temper_correction
            tmpShort = Util.CalAddress.mGetConverterByteToInt16(data, ConverterAddress, pos - 1);
            tmpDouble = tmpShort * 0.1;
            str = string.Format("{0:F1}℃", tmpDouble);
            this.UpdateTextBlock(txtSetupFreeTempCorrection, str);

            pos += 2; //rotor_temper_correction
            tmpShort = Util.CalAddress.mGetConverterByteToInt16(data, ConverterAddress, pos - 1);
            tmpDouble = tmpShort * 0.1;
            str = string.Format("{0:F1}℃", tmpDouble);
            this.UpdateTextBlock(txtSetupRotorTempeCorrection, str);

            pos += 2; //backup_temper_correction
            tmpShort = Util.CalAddress.mGetConverterByteToInt16(data, ConverterAddress, pos - 1);
            tmpDouble = tmpShort * 0.1;
            str = string.Format("{0:F1}℃", tmpDouble);
            this.UpdateTextBlock(txtSetupBackupTempCorrection, str);

            pos += 2;
            tmpShort = Util.CalAddress.mGetConverterByteToInt16(data, ConverterAddress, pos - 1);
            tmpDouble = tmpShort * 0.1;
            str = string.Format("{0:F1}℃", tmpDouble);
            this.UpdateTextBlock(txtSetupRegenTempCorrection, str);

            pos += 2; //inlet_temper_correction
            tmpShort = Util.CalAddress.mGetConverterByteToInt16(data, ConverterAddress, pos - 1);
            tmpDouble = tmpShort * 0.1;
            str = string.Format("{0:F1}℃", tmpDouble);
            this.UpdateTextBlock(txtSetupInletTempCorrection, str);

            pos += 2; //inlet_humi_correction
            tmpShort = Util.CalAddress.mGetConverterByteToInt16(data, ConverterAddress, pos - 1);
            tmpDouble = tmpShort * 0.1;
            str = string.Format("{0:F1}%", tmpDouble);
            this.UpdateTextBlock(txtSetupInletHumidCorrection, str);

            // Control setpoints and deviations start at offset 372 (recent_data[184]), all in
            // signed tenths. Write addresses run from 0x0180 in the same order, for example the
            // temperature setpoint at 0x0180 and the humidity setpoint at 0x0181.
            pos = 372; //bc_setup_temper_control_value
            tmpShort = Util.CalAddress.mGetConverterByteToInt16(data, ConverterAddress, pos - 1);
            tmpDouble = tmpShort * 0.1; //소수점 반영
            str = string.Format("{0:F1}℃", tmpDouble);
            this.UpdateTextBlock(txtSetupTemper, str);

            pos += 2; //bc_setup_humidfy_control_value
            tmpShort = Util.CalAddress.mGetConverterByteToInt16(data, ConverterAddress, pos - 1);
            tmpDouble = tmpShort * 0.1; //소수점 반영
            str = string.Format("{0:F1}%", tmpDouble);
            this.UpdateTextBlock(txtSetupHumid, str);

            pos += 2; //bc_setup_cooling_tmp_deviation
            tmpShort = Util.CalAddress.mGetConverterByteToInt16(data, ConverterAddress, pos - 1);

            tmpDouble = tmpShort * 0.1; //소수점 반영
            str = string.Format("{0:F1}℃", tmpDouble);
            this.UpdateTextBlock(txtSetupCoolingDeviation, str);

            pos += 2; //bc_setup_heating_tmp_deviation
            tmpShort = Util.CalAddress.mGetConverterByteToInt16(data, ConverterAddress, pos - 1);
            tmpDouble = tmpShort * 0.1; //소수점 반영
            str = string.Format("{0:F1}℃", tmpDouble);
            this.UpdateTextBlock(txtSetupHeatingDeviation, str);

            pos += 2; //bc_setup_dehumidfy_humi_deviation
            tmpShort = Util.CalAddress.mGetConverterByteToInt16(data, ConverterAddress, pos - 1);
            tmpDouble = tmpShort * 0.1; //소수점 반영
            str = string.Format("{0:F1}%", tmpDouble);
            this.UpdateTextBlock(txtSetupDehumidifyDeviation, str);

            // The regen temperature setpoint is at offset 382, written at 0x0185 within 20.0 below
            // zero to 80.0℃. Its deviation follows at 384 and 0x0186.
            pos += 2; //bc_setup_reacititon_tmp_setpoint
            tmpShort = Util.CalAddress.mGetConverterByteToInt16(data, ConverterAddress, pos - 1);
            tmpDouble = tmpShort * 0.1; //소수점 반영
            str = string.Format("{0:F1}℃", tmpDouble);
            this.UpdateTextBlock(txtSetupRegenTemper, str);

            pos += 2; //bc_setup_reacititon_tmp_deviation
            tmpShort = Util.CalAddress.mGetConverterByteToInt16(data, ConverterAddress, pos - 1);
            tmpDouble = tmpShort * 0.1; //소수점 반영
            str = string.Format("{0:F1}℃", tmpDouble);
            this.UpdateTextBlock(txtSetupRegenDev, str);

            // The free cooling setpoint is at offset 386, written at 0x0187. Its deviation follows
            // at 388 and 0x0188.
            pos += 2; //bc_setup_free_cooling_tmp_setpoint
            tmpShort = Util.CalAddress.mGetConverterByteToInt16(data, ConverterAddress, pos - 1);
            tmpDouble = tmpShort * 0.1; //소수점 반영
            str = string.Format("{0:F1}℃", tmpDouble);
            this.UpdateTextBlock(txtSetupFreeCoolerTemper, str);

            pos += 2; //bc_setup_free_cooling_tmp_deviation
            tmpShort = Util.CalAddress.mGetConverterByteToInt16(data, ConverterAddress, pos - 1);
            tmpDouble = tmpShort * 0.1; //소수점 반영
            str = string.Format("{0:F1}℃", tmpDouble);
            this.UpdateTextBlock(txtSetupFreeCoolingDev, str);

            // The regen purge setpoint and deviation are at offsets 390 and 392, written at 0x0189
            // and 0x018A.
            pos += 2; //bc_setup_reacititon_Purge_tmp_setpoint
            tmpShort = Util.CalAddress.mGetConverterByteToInt16(data, ConverterAddress, pos - 1);
            tmpDouble = tmpShort * 0.1; //소수점 반영
            str = string.Format("{0:F1}℃", tmpDouble);
            this.UpdateTextBlock(txtSetupRegenPurgeTemper, str);

            pos += 2; //bc_setup_reacititon_Purge_tmp_deviation
            tmpShort = Util.CalAddress.mGetConverterByteToInt16(data, ConverterAddress, pos - 1);
            tmpDouble = tmpShort * 0.1; //소수점 반영
            str = string.Format("{0:F1}℃", tmpDouble);
            this.UpdateTextBlock(txtSetupRegenPurgeDev, str);

            // The regen overheat setpoint is at offset 394, written at 0x018B; its button allows
            // 60.0 to 220.0℃, which is raw 600 to 2200.
            pos += 2; //bc_setup_reacititon_overheat_tmp_setpoint
            tmpShort = Util.CalAddress.mGetConverterByteToInt16(data, ConverterAddress, pos - 1);
            tmpDouble = tmpShort * 0.1; //소수점 반영
            str = string.Format("{0:F1}℃", tmpDouble);
            this.UpdateTextBlock(txtSetupRegenOverHeatTemper, str);

            // Offset 396 holds the free heating deviation, written by btnSetupFreeHeatingDev_Click
            // at 0x018C.
            pos += 2;
            tmpShort = Util.CalAddress.mGetConverterByteToInt16(data, ConverterAddress, pos - 1);
            tmpDouble = tmpShort * 0.1; //소수점 반영
            str = string.Format("{0:F1}℃", tmpDouble);
            this.UpdateTextBlock(txtSetupFreeHeatingDev, str);

            // Offset 398 holds the humidify dead band, written by btnSetupHumidifyDeviation_Click
            // at 0x018D.
            pos += 2; //bm_setup_humidfy_dead_band
            tmpShort = Util.CalAddress.mGetConverterByteToInt16(data, ConverterAddress, pos - 1);
            tmpDouble = tmpShort * 0.1; //소수점 반영
            str = string.Format("{0:F1}%", tmpDouble);
            this.UpdateTextBlock(txtSetupHumidifyDeviation, str);

            // Offset 400 (recent_data[198]) is the sleep-mode enable, which is read further down
            // through its register number 398. The sequential walk skips it here and lands on
            // damper 1 at offset 402, address 0x018F.
            pos += 2;
            pos += 2; //fc_Damper1_appeture_setpoint
            // Damper apertures are unsigned whole percentages with no scaling. The four dampers
            // sit at offsets 402 to 408 and write addresses 0x018F to 0x0192.
            tmpUShort = Util.CalAddress.mGetConverterByteToUInt16(data, ConverterAddress, pos - 1);
            str = tmpUShort.ToString() + "%";
            this.UpdateTextBlock(txtSetupDamper1, str);

            pos += 2; //fc_Damper2_appeture_setpoint
            tmpUShort = Util.CalAddress.mGetConverterByteToUInt16(data, ConverterAddress, pos - 1);
            str = tmpUShort.ToString() + "%";
            this.UpdateTextBlock(txtSetupDamper2, str);

            pos += 2; //fc_Damper3_appeture_setpoint
            tmpUShort = Util.CalAddress.mGetConverterByteToUInt16(data, ConverterAddress, pos - 1);
            str = tmpUShort.ToString() + "%";
            this.UpdateTextBlock(txtSetupDamper3, str);

            pos += 2; //fc_Damper4_appeture_setpoint
            tmpUShort = Util.CalAddress.mGetConverterByteToUInt16(data, ConverterAddress, pos - 1);
            str = tmpUShort.ToString() + "%";
            this.UpdateTextBlock(txtSetupDamper4, str);

            // From here on, positions come from Util.CalAddress.mGetConverterAddressPos given a
            // register number, instead of hard-coded offsets. The result is passed to the
            // converter without the - 1 used above. Register 301 is the lower temperature limit,
            // which btnSetupTemperLower_Click writes at 0x012D (301).
            pos = Util.CalAddress.mGetConverterAddressPos(301); //bc_setup_low_temp
            tmpShort = Util.CalAddress.mGetConverterByteToInt16(data, ConverterAddress, pos);
            tmpDouble = tmpShort * 0.1; //소수점 반영
            str = string.Format("{0:F1}℃", tmpDouble);
            this.UpdateTextBlock(this.txtSetupTemperLower, str);

            // Register 302 is the upper temperature limit. btnSetupTemperUpper_Click writes 302
            // and takes recent_data[101], this field's lower partner, as its minimum.
            pos = Util.CalAddress.mGetConverterAddressPos(302); //bc_setup_high_temp
            tmpShort = Util.CalAddress.mGetConverterByteToInt16(data, ConverterAddress, pos);
            tmpDouble = tmpShort * 0.1; //소수점 반영
            str = string.Format("{0:F1}℃", tmpDouble);
            this.UpdateTextBlock(this.txtSetupTemperUpper, str);

            // Registers 328 and 329 are the lower and upper humidity limits, written at 0x0148 and
            // 0x0149.
            pos = Util.CalAddress.mGetConverterAddressPos(328);
            tmpShort = Util.CalAddress.mGetConverterByteToInt16(data, ConverterAddress, pos);
            tmpDouble = tmpShort * 0.1; //소수점 반영
            str = string.Format("{0:F1}%", tmpDouble);
            this.UpdateTextBlock(this.txtSetupHumiLower, str);

            pos = Util.CalAddress.mGetConverterAddressPos(329);
            tmpShort = Util.CalAddress.mGetConverterByteToInt16(data, ConverterAddress, pos);
            tmpDouble = tmpShort * 0.1; //소수점 반영
            str = string.Format("{0:F1}%", tmpDouble);
            this.UpdateTextBlock(this.txtSetupHumiUpper, str);

            // Sleep-mode status is bit 0x40 at the position of register 251, the same register
            // number that imgPower_MouseUp writes for run and stop.
            pos = Util.CalAddress.mGetConverterAddressPos(251);
            SetLEDForSystem(data[pos], 0x40, imgSystemSleepMode);

            // Sleep-mode humidity and deviation (registers 275 and 276) are read unsigned and
            // scaled by 0.1. Their buttons write 0x0113 and 0x0114.
            pos = Util.CalAddress.mGetConverterAddressPos(275);
            tmpUShort = Util.CalAddress.mGetConverterByteToUInt16(data, ConverterAddress, pos);
            tmpDouble = tmpUShort * 0.1;
            str = string.Format("{0:F1}%", tmpDouble);
            this.UpdateTextBlock(txtSetupSleepModeHumi, str);

            pos = Util.CalAddress.mGetConverterAddressPos(276);
            tmpUShort = Util.CalAddress.mGetConverterByteToUInt16(data, ConverterAddress, pos);
            tmpDouble = tmpUShort * 0.1;
            str = string.Format("{0:F1}%", tmpDouble);
            this.UpdateTextBlock(txtSetupSleepModeDev, str);

            // Any nonzero value in register 398 shows "used"; only 0 shows "unused".
            pos = Util.CalAddress.mGetConverterAddressPos(398);
            tmpUShort = Util.CalAddress.mGetConverterByteToUInt16(data, ConverterAddress, pos);
            if (tmpUShort == 0)
                str = Res2Str("unused");
            else
                str = Res2Str("used");
            this.UpdateTextBlock(txtSetupSleepMode, str);

            // Queues the graph update with the decoded values in Init's series order. The mask
            // decides which optional series receive a point.
            this.UpdateRealtimeGraph(temper, humi, outletTemper, outletHumi, freeTemper, rotorTemper, backupTemper, regenTemper, inletTemper, inletHumi, rtgraph_item);
        }

        /// <summary>
        /// Delegate used to queue ShowTHCurrentInCurValuesPanelCall onto the row's dispatcher.
        /// </summary>
        delegate void ShowTHCurrentInCurValuesPanelDelegate(System.Windows.Controls.RowDefinition rdef, bool bShow);
        /// <summary>
        /// Same show-or-collapse as ShowGrid, split into a thread check and a worker. On the owning
        /// thread the worker runs directly; from any other thread it is queued with BeginInvoke and
        /// runs later.
        /// </summary>
        private void ShowTHCurrentInCurValuesPanel(System.Windows.Controls.RowDefinition rdef, bool bShow)
        {
            if (rdef.CheckAccess() == true)
                ShowTHCurrentInCurValuesPanelCall(rdef, bShow);
            else
            {
                rdef.Dispatcher.BeginInvoke(new ShowTHCurrentInCurValuesPanelDelegate(ShowTHCurrentInCurValuesPanelCall), new object[] { rdef, bShow });
            }
        }

        /// <summary>
        /// Sets 45 units when shown and 0 when collapsed. It must run on the row's dispatcher
        /// thread, which the caller above ensures.
        /// </summary>
        private void ShowTHCurrentInCurValuesPanelCall(System.Windows.Controls.RowDefinition rdef, bool bShow)
        {
            if (bShow == true)
                rdef.Height = new System.Windows.GridLength(45);
            else
                rdef.Height = new System.Windows.GridLength(0);
        }


        /// <summary>
        /// Delegate matching UpdateRealtimeGraphCall, so the call can be queued with its eleven
        /// arguments packed into an object array.
        /// </summary>
        delegate void UpdateRealtimGraphDelegate(double value1, double value2, double value3, double value4, double value5, double value6, double value7, double value8, double value9, double value10, byte userItem);
        /// <summary>
        /// Always queues UpdateRealtimeGraphCall on the plotter's dispatcher with BeginInvoke, even
        /// when already on that thread. Every change to the ten collections therefore happens on
        /// one thread and in call order. The method returns before any point is added.
        /// </summary>
        private void UpdateRealtimeGraph(double value1, double value2, double value3, double value4, double value5, double value6, double value7, double value8, double value9, double value10, byte userItem)
        {
            this.realtimePlotter.Dispatcher.BeginInvoke(new UpdateRealtimGraphDelegate(UpdateRealtimeGraphCall), new object[] { value1, value2, value3, value4, value5, value6, value7, value8, value9, value10, userItem });

        }

        /// <summary>
        /// Maintains a sliding time window. It first drops points older than RealtimeGraphWidth
        /// minutes from the front of every series, then appends one point stamped with the current
        /// time. For example, with a width of 10, any point dated more than 600 seconds before now
        /// is removed. An exception ends this cycle's update and is logged.
        /// </summary>
        private void UpdateRealtimeGraphCall(double value1, double value2, double value3, double value4, double value5, double value6, double value7, double value8, double value9, double value10, byte userItem)
        {
            // One timestamp is taken for the whole cycle, so every series appended below shares
            // the same X value.
            DateTime dt = System.DateTime.Now;

            // Trimming and appending both run inside the try, so an exception in any series stops
            // the remaining steps of this cycle.
            try
            {
                RealtimeGraphItem node;
                // Points are appended only with a time later than the newest point in col1, so
                // each list is in time order and its oldest point is at index 0. The loop removes
                // from the front until it meets a point inside the window or the list is empty.
                while (true)
                {
                    if (rtgraph_col1.Count > 0)
                    {
                        node = rtgraph_col1[0];
                        // The width is read from XProtocolManager on every comparison, so a
                        // changed setting applies from the next update. The setting is in minutes
                        // and is converted to seconds with * 60.
                        if ((System.DateTime.Now - node.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                            rtgraph_col1.RemoveAt(0);
                        else
                            break;
                    }
                    else
                        break;
                }
                // The same trim runs for series 2. Each of the ten series is trimmed separately
                // because a disabled series stops growing while its old points still need to
                // expire.
                while (true)
                {
                    if (rtgraph_col2.Count > 0)
                    {
                        node = rtgraph_col2[0];
                        if ((System.DateTime.Now - node.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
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
                        node = rtgraph_col3[0];
                        if ((System.DateTime.Now - node.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                            rtgraph_col3.RemoveAt(0);
                        else
                            break;
                    }
                    else
                        break;
                }
                while (true)
                {
                    if (rtgraph_col4.Count > 0)
                    {
                        node = rtgraph_col4[0];
                        if ((System.DateTime.Now - node.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                            rtgraph_col4.RemoveAt(0);
                        else
                            break;
                    }
                    else
                        break;
                }
                while (true)
                {
                    if (rtgraph_col5.Count > 0)
                    {
                        node = rtgraph_col5[0];
                        if ((System.DateTime.Now - node.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                            rtgraph_col5.RemoveAt(0);
                        else
                            break;
                    }
                    else
                        break;
                }
                while (true)
                {
                    if (rtgraph_col6.Count > 0)
                    {
                        node = rtgraph_col6[0];
                        if ((System.DateTime.Now - node.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                            rtgraph_col6.RemoveAt(0);
                        else
                            break;
                    }
                    else
                        break;
                }
                while (true)
                {
                    if (rtgraph_col7.Count > 0)
                    {
                        node = rtgraph_col7[0];
                        if ((System.DateTime.Now - node.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                            rtgraph_col7.RemoveAt(0);
                        else
                            break;
                    }
                    else
                        break;
                }
                while (true)
                {
                    if (rtgraph_col8.Count > 0)
                    {
                        node = rtgraph_col8[0];
                        if ((System.DateTime.Now - node.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                            rtgraph_col8.RemoveAt(0);
                        else
                            break;
                    }
                    else
                        break;
                }
                 while (true)
                {
                    if (rtgraph_col9.Count > 0)
                    {
                        node = rtgraph_col9[0];
                        if ((System.DateTime.Now - node.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                            rtgraph_col9.RemoveAt(0);
                        else
                            break;
                    }
                    else
                        break;
                }
                 while (true)
                 {
                     if (rtgraph_col10.Count > 0)
                     {
                         node = rtgraph_col10[0];
                         if ((System.DateTime.Now - node.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                             rtgraph_col10.RemoveAt(0);
                         else
                             break;
                     }
                     else
                         break;
                 }
                // Duplicate guard: if the clock has not moved past the newest point in col1, the
                // whole cycle is skipped. This covers two updates within one clock tick or a
                // system time set back, so no series gets a point with the same or an earlier
                // Date. Only col1 is checked because it receives a point on every accepted cycle.
                if (rtgraph_col1.Count > 0)
                {
                    node = rtgraph_col1[rtgraph_col1.Count - 1];
                    if (dt <= node.Date)
                        return;
                }

                // Control temperature and humidity are added on every accepted cycle, without an
                // enable bit.
                rtgraph_col1.Add(new RealtimeGraphItem() { Date = dt, Rate = value1 });
                rtgraph_col2.Add(new RealtimeGraphItem() { Date = dt, Rate = value2 });

                //아래의 항목들은 사용 설정에 따라 출력
                if ((userItem & 0x01) > 0)
                {
                    // The outlet bit 0x01 feeds both outlet series together, so they always have
                    // matching point counts.
                    rtgraph_col3.Add(new RealtimeGraphItem() { Date = dt, Rate = value3 });
                    rtgraph_col4.Add(new RealtimeGraphItem() { Date = dt, Rate = value4 });
                }
                // Bits 0x02 to 0x10 each feed one sensor series: free in col5, rotor in col6,
                // backup in col7 and regen in col8.
                if ((userItem & 0x02) > 0)
                    rtgraph_col5.Add(new RealtimeGraphItem() { Date = dt, Rate = value5 });
                if ((userItem & 0x04) > 0)
                    rtgraph_col6.Add(new RealtimeGraphItem() { Date = dt, Rate = value6 });
                if ((userItem & 0x08) > 0)
                    rtgraph_col7.Add(new RealtimeGraphItem() { Date = dt, Rate = value7 });
                if ((userItem & 0x10) > 0)
                    rtgraph_col8.Add(new RealtimeGraphItem() { Date = dt, Rate = value8 });
                if ((userItem & 0x20) > 0)
                {
                    // The inlet bit 0x20 feeds both inlet series together.
                    rtgraph_col9.Add(new RealtimeGraphItem() { Date = dt, Rate = value9 });
                    rtgraph_col10.Add(new RealtimeGraphItem() { Date = dt, Rate = value10 });
                }
            }
            catch (Exception ex)
            {
                // The log line combines the exception text and stack trace and is written through
                // Util.Logging; nothing is shown to the user.
                Util.Logging.PrintLog("DV_DryDehumi_DDC470_V102::UpdateRealtimeGraphCall() : " + ex.Message + "\n" + ex.StackTrace);
            }
        }

        /// <summary>
        /// Hands the control temperature setpoint to SetupControllerValue: title, current text,
        /// unit ℃, register 0x0180 (384, recent_data[184], shown from offset 372), and the range
        /// -20.0 to 80.0 given both as text and as bounds. The 10.0 factor is the inverse of the
        /// 0.1 that UpdateUI applies to this register, so an entered 23.5 corresponds to raw 235.
        /// </summary>
        private void btnSetupTemper_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            double dMin = -20;
            double dMax = 80;
            string strRange = string.Format("{0} : -20.0~80.0℃", Res2Str("range"));
            SetupControllerValue(Res2Str("set_temp"), txtSetupTemper.Text, "℃", 0x0180, 10.0, strRange, dMin, dMax);
        }

        /// <summary>
        /// Humidity setpoint at 0x0181 (offset 374), range 0 to 100% with factor 10.0, so 45.5%
        /// corresponds to raw 455.
        /// </summary>
        private void btnSetupHumid_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            double dMin = 0;
            double dMax = 100;

            string strRange = string.Format("{0} : 0.0~100.0%", Res2Str("range"));
            SetupControllerValue(Res2Str("set_humi"), txtSetupHumid.Text, "%", 0x0181, 10.0, strRange, dMin, dMax);
        }

        /// <summary>
        /// Cooling deviation at 0x0182 (offset 376), range 0.1 to 9.9℃ in tenths.
        /// </summary>
        private void btnSetupCoolingDeviation_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            double dMin = 0.1;
            double dMax = 9.9;

            string strRange = string.Format("{0} : 0.1~9.9℃", Res2Str("range"));
            SetupControllerValue(Res2Str("cooling_dev"), txtSetupCoolingDeviation.Text, "℃", 0x0182, 10.0, strRange, dMin, dMax);
        }

        /// <summary>
        /// Heating deviation at 0x0183 (offset 378), range 0.1 to 9.9℃ in tenths.
        /// </summary>
        private void btnSetupHeatingDeviation_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            double dMin = 0.1;
            double dMax = 9.9;

            string strRange = string.Format("{0} : 0.1~9.9℃", Res2Str("range"));
            SetupControllerValue(Res2Str("heating_dev"), txtSetupHeatingDeviation.Text, "℃", 0x0183, 10.0, strRange, dMin, dMax);
        }

        /// <summary>
        /// Humidify deviation at 0x018D, the field UpdateUI shows from offset 398 as the dead band.
        /// The range is 0.1 to 9.9%.
        /// </summary>
        private void btnSetupHumidifyDeviation_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            double dMin = 0.1;
            double dMax = 9.9;

            string strRange = string.Format("{0} : 0.1~9.9%", Res2Str("range"));
            SetupControllerValue(Res2Str("humidifi_dev"), txtSetupHumidifyDeviation.Text, "%", 0x018D, 10.0, strRange, dMin, dMax);
        }

        /// <summary>
        /// Dehumidify deviation at 0x0184 (offset 380), range 0.1 to 9.9%.
        /// </summary>
        private void btnSetupDehumidifyDeviation_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            double dMin = 0.1;
            double dMax = 9.9;

            string strRange = string.Format("{0} : 0.1~9.9%", Res2Str("range"));
            SetupControllerValue(Res2Str("dehumidifi_dev"), txtSetupDehumidifyDeviation.Text, "%", 0x0184, 10.0, strRange, dMin, dMax);
        }

        /// <summary>
        /// Uses the single-matched-value variant. Numbers must be 1 to 250 seconds, and the special
        /// value 0 is paired with the "unused" text, matching how UpdateUI displays 0 for this
        /// register. The last argument tells whether the current raw value recent_data[55] is 0,
        /// that is, whether the field currently reads as unused. Register 0x00FF is 255, which is
        /// 200 + 55.
        /// </summary>
        private void btnSetupPowerReturn_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            double dMin = 1;
            double dMax = 250;

            string strRange = string.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("outage_recovery"), txtSetupPowerReturn.Text, Res2Str("sec"), 0x00FF, 1.0, strRange, dMin, dMax, true, 0, Res2Str("unused"), controller.recent_data[55] == 0);
        }

        /// <summary>
        /// Stop delay at 0x0100, which is 200 + 56, with recent_data[56] deciding whether it
        /// currently reads as unused.
        /// </summary>
        private void btnSetupStopDelay_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            double dMin = 1;
            double dMax = 250;

            string strRange = string.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("stop_delay"), txtSetupStopDelay.Text, Res2Str("sec"), 0x0100, 1.0, strRange, dMin, dMax, true, 0, Res2Str("unused"), controller.recent_data[56] == 0);
        }

        /// <summary>
        /// Offers the twelve function codes 0 to 11 that UpdateUI decodes for AO1. The current code
        /// comes from recent_data[144], and the choice is written at 0x0158 (344 = 200 + 144). The
        /// four AO handlers differ only in title, index and address, which advance together.
        /// </summary>
        private void btnSetupAO1Output_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems list = new XProtocol.SetupWindows.ListValueItems();
            list.Add(0, Res2Str("cooling"));
            list.Add(1, Res2Str("heating"));
            list.Add(2, Res2Str("pre_cooling"));
            list.Add(3, Res2Str("pre_heating"));
            list.Add(4, Res2Str("react_heating"));
            list.Add(5, Res2Str("damper1"));
            list.Add(6, Res2Str("damper2"));
            list.Add(7, Res2Str("damper3"));
            list.Add(8, Res2Str("damper4"));
            list.Add(9, Res2Str("temper"));
            list.Add(10, Res2Str("humi"));
            list.Add(11, Res2Str("humidify"));

            SetupControllerListValue("AO1", controller.recent_data[144], 0x0158, true, list);
        }

        /// <summary>
        /// AO2 uses recent_data[145] and 0x0159 with the same twelve codes.
        /// </summary>
        private void btnSetupAO2Output_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems list = new XProtocol.SetupWindows.ListValueItems();
            list.Add(0, Res2Str("cooling"));
            list.Add(1, Res2Str("heating"));
            list.Add(2, Res2Str("pre_cooling"));
            list.Add(3, Res2Str("pre_heating"));
            list.Add(4, Res2Str("react_heating"));
            list.Add(5, Res2Str("damper1"));
            list.Add(6, Res2Str("damper2"));
            list.Add(7, Res2Str("damper3"));
            list.Add(8, Res2Str("damper4"));
            list.Add(9, Res2Str("temper"));
            list.Add(10, Res2Str("humi"));
            list.Add(11, Res2Str("humidify"));

            SetupControllerListValue("AO2", controller.recent_data[145], 0x0159, true, list);
        }

        /// <summary>
        /// AO3 uses recent_data[146] and 0x015A with the same twelve codes.
        /// </summary>
        private void btnSetupAO3Output_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems list = new XProtocol.SetupWindows.ListValueItems();
            list.Add(0, Res2Str("cooling"));
            list.Add(1, Res2Str("heating"));
            list.Add(2, Res2Str("pre_cooling"));
            list.Add(3, Res2Str("pre_heating"));
            list.Add(4, Res2Str("react_heating"));
            list.Add(5, Res2Str("damper1"));
            list.Add(6, Res2Str("damper2"));
            list.Add(7, Res2Str("damper3"));
            list.Add(8, Res2Str("damper4"));
            list.Add(9, Res2Str("temper"));
            list.Add(10, Res2Str("humi"));
            list.Add(11, Res2Str("humidify"));

            SetupControllerListValue("AO3", controller.recent_data[146], 0x015A, true, list);
        }

        /// <summary>
        /// AO4 uses recent_data[147] and 0x015B with the same twelve codes.
        /// </summary>
        private void btnSetupAO4Output_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems list = new XProtocol.SetupWindows.ListValueItems();
            list.Add(0, Res2Str("cooling"));
            list.Add(1, Res2Str("heating"));
            list.Add(2, Res2Str("pre_cooling"));
            list.Add(3, Res2Str("pre_heating"));
            list.Add(4, Res2Str("react_heating"));
            list.Add(5, Res2Str("damper1"));
            list.Add(6, Res2Str("damper2"));
            list.Add(7, Res2Str("damper3"));
            list.Add(8, Res2Str("damper4"));
            list.Add(9, Res2Str("temper"));
            list.Add(10, Res2Str("humi"));
            list.Add(11, Res2Str("humidify"));

            SetupControllerListValue("AO4", controller.recent_data[147], 0x015B, true, list);
        }

        /// <summary>
        /// Uses the parameter variant with factor 1, because UpdateUI shows AO corrections as whole
        /// percentages without scaling. The range is -50 to 50. Address 0x015C is 348 = 200 + 148,
        /// the field UpdateUI reads at offset 300.
        /// </summary>
        private void btnSetupAO1Correction_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            double dMin = -50;
            double dMax = 50;
            string strRange = string.Format("{0} : -50~50%", Res2Str("range"));
            ParameterSetupControllerValue(Res2Str("ao1_cal"), txtSetupAO1Correction.Text, "%", 0x015C, 1, strRange, dMin, dMax);
        }

        /// <summary>
        /// AO2 correction at 0x015D, offset 302, same range and factor.
        /// </summary>
        private void btnSetupAO2Correction_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            double dMin = -50;
            double dMax = 50;
            string strRange = string.Format("{0} : -50~50%", Res2Str("range"));
            ParameterSetupControllerValue(Res2Str("ao2_cal"), txtSetupAO2Correction.Text, "%", 0x015D, 1, strRange, dMin, dMax);
        }

        /// <summary>
        /// AO3 correction at 0x015E, offset 304, same range and factor.
        /// </summary>
        private void btnSetupAO3Correction_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            double dMin = -50;
            double dMax = 50;
            string strRange = string.Format("{0} : -50~50%", Res2Str("range"));
            ParameterSetupControllerValue(Res2Str("ao3_cal"), txtSetupAO3Correction.Text, "%", 0x015E, 1, strRange, dMin, dMax);
        }

        /// <summary>
        /// AO4 correction at 0x015F, offset 306, same range and factor.
        /// </summary>
        private void btnSetupAO4Correction_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            double dMin = -50;
            double dMax = 50;
            string strRange = string.Format("{0} : -50~50%", Res2Str("range"));
            ParameterSetupControllerValue(Res2Str("ao4_cal"), txtSetupAO4Correction.Text, "%", 0x015F, 1, strRange, dMin, dMax);
        }

        /// <summary>
        /// Regen temperature setpoint at 0x0185 (offset 382), from 20.0 below zero to 80.0℃ in
        /// tenths.
        /// </summary>
        private void btnSetupRegenTemper_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            double dMin = -20;
            double dMax = 80;
            string strRange = string.Format("{0} : -20.0~80.0℃", Res2Str("range"));
            SetupControllerValue(Res2Str("react_temper"), txtSetupRegenTemper.Text, "℃", 0x0185, 10.0, strRange, dMin, dMax);
        }

        /// <summary>
        /// Regen deviation at 0x0186 (offset 384). Its upper bound is 10.0, not the 9.9 of the
        /// cooling and heating deviations.
        /// </summary>
        private void btnSetupRegenDev_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            double dMin = 0.1;
            double dMax = 10.0;
            string strRange = string.Format("{0} : 0.1~10.0℃", Res2Str("range"));
            SetupControllerValue(Res2Str("react_temper_dev"), txtSetupRegenDev.Text, "℃", 0x0186, 10.0, strRange, dMin, dMax);
        }

        /// <summary>
        /// Free cooler setpoint at 0x0187 (offset 386), range 0.1 to 99.9℃.
        /// </summary>
        private void btnSetupFreeCoolerTemper_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            double dMin = 0.1;
            double dMax = 99.9;
            string strRange = string.Format("{0} : 0.1~99.9℃", Res2Str("range"));
            SetupControllerValue(Res2Str("pre_cooler_temper"), txtSetupFreeCoolerTemper.Text, "℃", 0x0187, 10.0, strRange, dMin, dMax);
        }

        /// <summary>
        /// Free cooling deviation at 0x0188 (offset 388), range 0.1 to 10.0℃.
        /// </summary>
        private void btnSetupFreeCoolingDev_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            double dMin = 0.1;
            double dMax = 10.0;
            string strRange = string.Format("{0} : 0.1~10.0℃", Res2Str("range"));
            SetupControllerValue(Res2Str("pre_cooler_temper_dev"), txtSetupFreeCoolingDev.Text, "℃", 0x0188, 10.0, strRange, dMin, dMax);
        }

        /// <summary>
        /// Free heating deviation at 0x018C (offset 396), range 0.1 to 10.0℃.
        /// </summary>
        private void btnSetupFreeHeatingDev_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            double dMin = 0.1;
            double dMax = 10.0;
            string strRange = string.Format("{0} : 0.1~10.0℃", Res2Str("range"));
            SetupControllerValue(Res2Str("pre_heating_temper_dev"), txtSetupFreeHeatingDev.Text, "℃", 0x018C, 10.0, strRange, dMin, dMax);
        }

        /// <summary>
        /// Regen purge setpoint at 0x0189 (offset 390), range 10.0 to 70.0℃, which is raw 100 to
        /// 700.
        /// </summary>
        private void btnSetupRegenPurgeTemper_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            double dMin = 10.0;
            double dMax = 70.0;
            string strRange = string.Format("{0} : 10.0~70.0℃", Res2Str("range"));
            SetupControllerValue(Res2Str("react_purge_temper"), txtSetupRegenPurgeTemper.Text, "℃", 0x0189, 10.0, strRange, dMin, dMax);
        }

        /// <summary>
        /// Regen purge deviation at 0x018A (offset 392), range 0.1 to 10.0℃.
        /// </summary>
        private void btnSetupRegenPurgeDev_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            double dMin = 0.1;
            double dMax = 10.0;
            string strRange = string.Format("{0} : 0.1~10.0℃", Res2Str("range"));
            SetupControllerValue(Res2Str("react_purge_temper_dev"), txtSetupRegenPurgeDev.Text, "℃", 0x018A, 10.0, strRange, dMin, dMax);
        }

        /// <summary>
        /// Regen overheat setpoint at 0x018B (offset 394). Its 60.0 to 220.0℃ range is raw 600 to
        /// 2200, which still fits the signed 16-bit read UpdateUI uses.
        /// </summary>
        private void btnSetupRegenOverHeatTemper_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            double dMin = 60.0;
            double dMax = 220;
            string strRange = string.Format("{0} : 60.0~220.0℃", Res2Str("range"));
            SetupControllerValue(Res2Str("react_overheat_temper"), txtSetupRegenOverHeatTemper.Text, "℃", 0x018B, 10.0, strRange, dMin, dMax);
        }

        /// <summary>
        /// Damper apertures use factor 1.0 because UpdateUI shows them unscaled. Damper 1 is 0x018F
        /// (offset 402), range 0 to 100%.
        /// </summary>
        private void btnSetupDamper1_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            double dMin = 0;
            double dMax = 100.0;
            string strRange = string.Format("{0} : 0~100%", Res2Str("range"));
            SetupControllerValue(Res2Str("damper1"), txtSetupDamper1.Text, "%", 0x018F, 1.0, strRange, dMin, dMax);
        }

        /// <summary>
        /// Damper 2 at 0x0190, offset 404.
        /// </summary>
        private void btnSetupDamper2_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            double dMin = 0;
            double dMax = 100.0;
            string strRange = string.Format("{0} : 0~100%", Res2Str("range"));
            SetupControllerValue(Res2Str("damper2"), txtSetupDamper2.Text, "%", 0x0190, 1.0, strRange, dMin, dMax);
        }

        /// <summary>
        /// Damper 3 at 0x0191, offset 406.
        /// </summary>
        private void btnSetupDamper3_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            double dMin = 0;
            double dMax = 100.0;
            string strRange = string.Format("{0} : 0~100%", Res2Str("range"));
            SetupControllerValue(Res2Str("damper3"), txtSetupDamper3.Text, "%", 0x0191, 1.0, strRange, dMin, dMax);
        }

        /// <summary>
        /// Damper 4 at 0x0192, offset 408.
        /// </summary>
        private void btnSetupDampe4r_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            double dMin = 0;
            double dMax = 100.0;
            string strRange = string.Format("{0} : 0~100%", Res2Str("range"));
            SetupControllerValue(Res2Str("damper4"), txtSetupDamper4.Text, "%", 0x0192, 1.0, strRange, dMin, dMax);
        }

        /// <summary>
        /// Processing fan delay at 0x0106 (262 = 200 + 62), offset 128. The 0 case reads as unused
        /// when recent_data[62] is 0.
        /// </summary>
        private void btnSetupProcessingFanDelay_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            double dMin = 1;
            double dMax = 250;
            string strRange = string.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("process_fan_delay"), txtSetupProcessingFanDelay.Text, Res2Str("sec"), 0x0106, 1, strRange, dMin, dMax,
                        true, 0, Res2Str("unused"), controller.recent_data[62] == 0);
        }

        /// <summary>
        /// SV delay at 0x0101 with recent_data[57], offset 118.
        /// </summary>
        private void btnSetupSVDelay_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            double dMin = 1;
            double dMax = 250;
            string strRange = string.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("sv_delay"), txtSetupSVDelay.Text, Res2Str("sec"), 0x0101, 1, strRange, dMin, dMax,
                true, 0, Res2Str("unused"), controller.recent_data[57] == 0);
        }

        /// <summary>
        /// Compressor delay at 0x0102 with recent_data[58], offset 120.
        /// </summary>
        private void btnSetupCompDelay_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            double dMin = 1;
            double dMax = 250;
            string strRange = string.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("comp_delay"), txtSetupCompDelay.Text, Res2Str("sec"), 0x0102, 1, strRange, dMin, dMax,
                true, 0, Res2Str("unused"), controller.recent_data[58] == 0);
        }

        /// <summary>
        /// Heating delay at 0x0103 with recent_data[59], offset 122.
        /// </summary>
        private void btnSetupHeatingDelay_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            double dMin = 1;
            double dMax = 250;
            string strRange = string.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("heating_delay"), txtSetupHeatingDelay.Text, Res2Str("sec"), 0x0103, 1, strRange, dMin, dMax,
                true, 0, Res2Str("unused"), controller.recent_data[59] == 0);
        }

        /// <summary>
        /// Pump-down time at 0x0104 with recent_data[60], offset 124.
        /// </summary>
        private void btnSetupPumpDownTime_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            double dMin = 1;
            double dMax = 250;
            string strRange = string.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("pump_down"), txtSetupPumpDownTime.Text, Res2Str("sec"), 0x0104, 1, strRange, dMin, dMax,
                    true, 0, Res2Str("unused"), controller.recent_data[60] == 0);
        }

        /// <summary>
        /// List values 0 to 4 mirror how UpdateUI decodes offset 134. The current code is
        /// recent_data[65], and the choice is written to 0x0109 (265).
        /// </summary>
        private void btnSetupCompStep_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems list = new XProtocol.SetupWindows.ListValueItems();
            list.Add(0, Res2Str("unused"));
            list.Add(1, Res2Str("step1"));
            list.Add(2, Res2Str("step2"));
            list.Add(3, Res2Str("direct_prop"));
            list.Add(4, Res2Str("inverse_prop"));
            SetupControllerListValue(Res2Str("comp_step"), controller.recent_data[65], 0x0109, true, list);
        }

        /// <summary>
        /// Pre-compressor step uses the same five codes, with recent_data[66] and address 0x010A.
        /// </summary>
        private void btnSetupPreCompStep_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems list = new XProtocol.SetupWindows.ListValueItems();
            list.Add(0, Res2Str("unused"));
            list.Add(1, Res2Str("step1"));
            list.Add(2, Res2Str("step2"));
            list.Add(3, Res2Str("direct_prop"));
            list.Add(4, Res2Str("inverse_prop"));

            SetupControllerListValue(Res2Str("pre_comp_step"), controller.recent_data[66], 0x010A, true, list);
        }

        /// <summary>
        /// Reheat heater step offers seven codes, where 5 and 6 are the proportional modes, with
        /// recent_data[67] and address 0x010B.
        /// </summary>
        private void btnSetupReheatHeaterStep_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems list = new XProtocol.SetupWindows.ListValueItems();
            list.Add(0, Res2Str("unused"));
            list.Add(1, Res2Str("step1"));
            list.Add(2, Res2Str("step2"));
            list.Add(3, Res2Str("step3"));
            list.Add(4, Res2Str("step4"));
            list.Add(5, Res2Str("direct_prop"));
            list.Add(6, Res2Str("inverse_prop"));

            SetupControllerListValue(Res2Str("reheater_step"), controller.recent_data[67], 0x010B, true, list);
        }

        /// <summary>
        /// Regen heater step uses the same seven codes as the reheat heater, with recent_data[68]
        /// and address 0x010C.
        /// </summary>
        private void btnSetupRegenHeaterStep_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems list = new XProtocol.SetupWindows.ListValueItems();
            list.Add(0, Res2Str("unused"));
            list.Add(1, Res2Str("step1"));
            list.Add(2, Res2Str("step2"));
            list.Add(3, Res2Str("step3"));
            list.Add(4, Res2Str("step4"));
            list.Add(5, Res2Str("direct_prop"));
            list.Add(6, Res2Str("inverse_prop"));

            SetupControllerListValue(Res2Str("react_heater_step"), controller.recent_data[68], 0x010C, true, list);
        }

        /// <summary>
        /// Compressor alternation: code 0 is "sequencial" and code 1 is "runtime", using
        /// recent_data[69] and address 0x010D.
        /// </summary>
        private void btnSetupCompAlternation_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems list = new XProtocol.SetupWindows.ListValueItems();
            list.Add(0, Res2Str("sequencial"));
            list.Add(1, Res2Str("runtime"));

            SetupControllerListValue(Res2Str("comp_switching"), controller.recent_data[69], 0x010D, true, list);
        }

        /// <summary>
        /// Pre-compressor alternation at recent_data[70] and 0x010E.
        /// </summary>
        private void btnSetupPreCompAlternation_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems list = new XProtocol.SetupWindows.ListValueItems();
            list.Add(0, Res2Str("sequencial"));
            list.Add(1, Res2Str("runtime"));

            SetupControllerListValue(Res2Str("pre_comp_alternate"), controller.recent_data[70], 0x010E, true, list);
        }

        /// <summary>
        /// Reheat alternation at recent_data[71] and 0x010F.
        /// </summary>
        private void btnSetupReheatAlternation_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems list = new XProtocol.SetupWindows.ListValueItems();
            list.Add(0, Res2Str("sequencial"));
            list.Add(1, Res2Str("runtime"));

            SetupControllerListValue(Res2Str("heating_shift"), controller.recent_data[71], 0x010F, true, list);
        }

        /// <summary>
        /// Regen heater alternation at recent_data[72] and 0x0110.
        /// </summary>
        private void btnSetupRegenHeaterAlternation_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems list = new XProtocol.SetupWindows.ListValueItems();
            list.Add(0, Res2Str("sequencial"));
            list.Add(1, Res2Str("runtime"));

            SetupControllerListValue(Res2Str("react_heater_alternate"), controller.recent_data[72], 0x0110, true, list);
        }

        /// <summary>
        /// Dehumidify type codes 0 to 3, using recent_data[73] and 0x0111, the field UpdateUI reads
        /// at offset 150.
        /// </summary>
        private void btnSetupDehumiType_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems list = new XProtocol.SetupWindows.ListValueItems();
            list.Add(0, Res2Str("unused"));
            list.Add(1, Res2Str("cooling_defrost"));
            list.Add(2, Res2Str("heating_defrost"));
            list.Add(3, Res2Str("rotor_dehumi"));

            SetupControllerListValue(Res2Str("dehumi_type"), controller.recent_data[73], 0x0111, true, list);
        }

        /// <summary>
        /// DO14 function, 0 heater and 1 humidify, at recent_data[74] and 0x0112.
        /// </summary>
        private void btnSetupDO14_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems list = new XProtocol.SetupWindows.ListValueItems();
            list.Add(0, Res2Str("heater"));
            list.Add(1, Res2Str("humidify"));

            SetupControllerListValue("DO14", controller.recent_data[74], 0x0112, true, list);
        }

        /// <summary>
        /// Remote alarm delay at 0x0131 (305 = 200 + 105), range 1 to 250 seconds, with 0 paired
        /// with the unused text.
        /// </summary>
        private void btnSetupRemoteAlarm_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            double dMin = 1;
            double dMax = 250;

            string strRange = string.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("remote_alarm"), txtSetupRemoteAlarm.Text, Res2Str("sec"), 0x0131, 1.0, strRange, dMin, dMax, true, 0, Res2Str("unused"), controller.recent_data[105] == 0);
        }

        /// <summary>
        /// Filter alarm at 0x0132 with recent_data[106].
        /// </summary>
        private void btnSetupFilterAlarm_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            double dMin = 1;
            double dMax = 250;

            string strRange = string.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("filter_alarm"), txtSetupFilterAlarm.Text, Res2Str("sec"), 0x0132, 1.0, strRange, dMin, dMax, true, 0, Res2Str("unused"), controller.recent_data[106] == 0);
        }

        /// <summary>
        /// Main fan alarm at 0x0133 with recent_data[107].
        /// </summary>
        private void btnSetupMainFanAlarm_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            double dMin = 1;
            double dMax = 250;

            string strRange = string.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("main_fan_alarm"), txtSetupMainFanAlarm.Text, Res2Str("sec"), 0x0133, 1.0, strRange, dMin, dMax, true, 0, Res2Str("unused"), controller.recent_data[107] == 0);
        }

        /// <summary>
        /// Processing fan alarm at 0x0134 with recent_data[108].
        /// </summary>
        private void btnSetupProcessingFanAlarm_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            double dMin = 1;
            double dMax = 250;

            string strRange = string.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("process_fan_alarm"), txtSetupProcessingFanAlarm.Text, Res2Str("sec"), 0x0134, 1.0, strRange, dMin, dMax, true, 0, Res2Str("unused"), controller.recent_data[108] == 0);
        }

        /// <summary>
        /// Regen fan alarm at 0x0135 with recent_data[109].
        /// </summary>
        private void btnSetupRegenFanAlarm_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            double dMin = 1;
            double dMax = 250;

            string strRange = string.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("react_fan_alarm"), txtSetupRegenFanAlarm.Text, Res2Str("sec"), 0x0135, 1.0, strRange, dMin, dMax, true, 0, Res2Str("unused"), controller.recent_data[109] == 0);
        }

        /// <summary>
        /// Gear motor alarm at 0x0136 with recent_data[110].
        /// </summary>
        private void btnSetupGearMotorAlarm_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            double dMin = 1;
            double dMax = 250;

            string strRange = string.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("geared_motor_alarm"), txtSetupGearMotorAlarm.Text, Res2Str("sec"), 0x0136, 1.0, strRange, dMin, dMax, true, 0, Res2Str("unused"), controller.recent_data[110] == 0);
        }

        /// <summary>
        /// Compressor 1 alarm at 0x0137 with recent_data[111].
        /// </summary>
        private void btnSetupComp1Alarm_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            double dMin = 1;
            double dMax = 250;

            string strRange = string.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("comp1_alarm_time"), txtSetupComp1Alarm.Text, Res2Str("sec"), 0x0137, 1.0, strRange, dMin, dMax, true, 0, Res2Str("unused"), controller.recent_data[111] == 0);
        }

        /// <summary>
        /// Compressor 2 alarm at 0x0138 with recent_data[112].
        /// </summary>
        private void btnSetupComp2Alarm_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            double dMin = 1;
            double dMax = 250;

            string strRange = string.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("comp2_alarm_time"), txtSetupComp2Alarm.Text, Res2Str("sec"), 0x0138, 1.0, strRange, dMin, dMax, true, 0, Res2Str("unused"), controller.recent_data[112] == 0);
        }

        /// <summary>
        /// Pre-compressor 1 alarm at 0x0139 with recent_data[113].
        /// </summary>
        private void btnSetupPreComp1Alarm_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            double dMin = 1;
            double dMax = 250;

            string strRange = string.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("pre_comp1_alarm"), txtSetupPreComp1Alarm.Text, Res2Str("sec"), 0x0139, 1.0, strRange, dMin, dMax, true, 0, Res2Str("unused"), controller.recent_data[113] == 0);
        }

        /// <summary>
        /// Pre-compressor 2 alarm at 0x013A with recent_data[114].
        /// </summary>
        private void btnSetupPreCOMP2Alarm_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            double dMin = 1;
            double dMax = 250;

            string strRange = string.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("pre_comp2_alarm"), txtSetupPreComp2Alarm.Text, Res2Str("sec"), 0x013A, 1.0, strRange, dMin, dMax, true, 0, Res2Str("unused"), controller.recent_data[114] == 0);
        }

        /// <summary>
        /// Reheat heater alarm at 0x013B with recent_data[115].
        /// </summary>
        private void btnSetupReheatHeaterAlarm_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            double dMin = 1;
            double dMax = 250;

            string strRange = string.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("reheater_alarm"), txtSetupReheatHeaterAlarm.Text, Res2Str("sec"), 0x013B, 1.0, strRange, dMin, dMax, true, 0, Res2Str("unused"), controller.recent_data[115] == 0);
        }

        /// <summary>
        /// Regen heater alarm at 0x013C with recent_data[116].
        /// </summary>
        private void btnSetupRegenHeaterAlarm_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            double dMin = 1;
            double dMax = 250;

            string strRange = string.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("react_heater_alarm"), txtSetupRegenHeaterAlarm.Text, Res2Str("sec"), 0x013C, 1.0, strRange, dMin, dMax, true, 0, Res2Str("unused"), controller.recent_data[116] == 0);
        }

        /// <summary>
        /// Water leak alarm at 0x013D with recent_data[117].
        /// </summary>
        private void btnSetupWaterLeakAlarm_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            double dMin = 1;
            double dMax = 250;

            string strRange = string.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_time_wl"), txtSetupWaterLeakAlarm.Text, Res2Str("sec"), 0x013D, 1.0, strRange, dMin, dMax, true, 0, Res2Str("unused"), controller.recent_data[117] == 0);
        }

        /// <summary>
        /// Halon alarm at 0x013E with recent_data[118].
        /// </summary>
        private void btnSetupHalonAlarm_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            double dMin = 1;
            double dMax = 250;

            string strRange = string.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("halon_alarm"), txtSetupHalonAlarm.Text, Res2Str("sec"), 0x013E, 1.0, strRange, dMin, dMax, true, 0, Res2Str("unused"), controller.recent_data[118] == 0);
        }

        /// <summary>
        /// Humidify alarm at 0x013F with recent_data[119], the last of the alarm delay block.
        /// </summary>
        private void btnSetupHumiAlarm_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            double dMin = 1;
            double dMax = 250;

            string strRange = string.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("humidify_alarm_time"), txtSetupHumiAlarm.Text, Res2Str("sec"), 0x013F, 1.0, strRange, dMin, dMax, true, 0, Res2Str("unused"), controller.recent_data[119] == 0);
        }

        /// <summary>
        /// Alarm limits use factor 10.0 and the same pairing of 0 with unused. The numeric range of
        /// 0.1 to 99.9 keeps entered values away from 0. Low temperature is 0x0144 with
        /// recent_data[124], one above the high limit at 0x0143.
        /// </summary>
        private void btnSetupLowTempAlarm_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            double dMin = 0.1;
            double dMax = 99.9;

            string strRange = string.Format("{0} : 0.1~99.9℃", Res2Str("range"));
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_low_temper"), txtSetupLowTempAlarm.Text, "℃", 0x0144, 10.0, strRange, dMin, dMax, true, 0, Res2Str("unused"), controller.recent_data[124] == 0);
        }

        /// <summary>
        /// High temperature limit at 0x0143 with recent_data[123], the field UpdateUI reads at
        /// offset 250.
        /// </summary>
        private void btnSetupHighTempAlarm_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            double dMin = 0.1;
            double dMax = 99.9;

            string strRange = string.Format("{0} : 0.1~99.9℃", Res2Str("range"));
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_high_temper"), txtSetupHighTempAlarm.Text, "℃", 0x0143, 10.0, strRange, dMin, dMax, true, 0, Res2Str("unused"), controller.recent_data[123] == 0);
        }

        /// <summary>
        /// Low humidity limit at 0x0146 with recent_data[126], offset 256.
        /// </summary>
        private void btnSetuplowHumidAlarm_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            double dMin = 0.1;
            double dMax = 99.9;

            string strRange = string.Format("{0} : 0.1~99.9%", Res2Str("range"));
            SetupControllerValue_SingleMatchedValue(Res2Str("low_humi_alarm"), txtSetuplowHumidAlarm.Text, "%", 0x0146, 10.0, strRange, dMin, dMax, true, 0, Res2Str("unused"), controller.recent_data[126] == 0);
        }

        /// <summary>
        /// High humidity limit at 0x0145 with recent_data[125], offset 254.
        /// </summary>
        private void btnSetupHighHumidAlarm_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            double dMin = 0.1;
            double dMax = 99.9;

            string strRange = string.Format("{0} : 0.1~99.9%", Res2Str("range"));
            SetupControllerValue_SingleMatchedValue(Res2Str("high_humi_alarm"), txtSetupHighHumidAlarm.Text, "%", 0x0145, 10.0, strRange, dMin, dMax, true, 0, Res2Str("unused"), controller.recent_data[125] == 0);
        }

        /// <summary>
        /// Chooses which name the outlet readings carry, at recent_data[137] and 0x0151. UpdateUI
        /// switches the outlet caption from this register on the next frame.
        /// </summary>
        private void btnSetupChangeSensorName_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems list = new XProtocol.SetupWindows.ListValueItems();
            list.Add(0, Res2Str("outlet_temper_sensor"));
            list.Add(1, Res2Str("mix_sensor"));

            SetupControllerListValue(Res2Str("set_sensor_name"), controller.recent_data[137], 0x0151, true, list);
        }

        /// <summary>
        /// Outlet sensor enable at recent_data[132] and 0x014C. Turning it on also starts plotting
        /// of both outlet series.
        /// </summary>
        private void btnSetupOutletSensor_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems list = new XProtocol.SetupWindows.ListValueItems();
            list.Add(0, Res2Str("unused"));
            list.Add(1, Res2Str("used"));

            SetupControllerListValue(Res2Str("outlet_sensor_enable"), controller.recent_data[132], 0x014C, true, list);
        }

        /// <summary>
        /// Inlet sensor enable at recent_data[138] and 0x0152. It drives graph bit 0x20 and the
        /// inlet row.
        /// </summary>
        private void btnSetupInletSensor_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems list = new XProtocol.SetupWindows.ListValueItems();
            list.Add(0, Res2Str("unused"));
            list.Add(1, Res2Str("used"));

            SetupControllerListValue(Res2Str("inlet_temper_sensor_enable"), controller.recent_data[138], 0x0152, true, list);
        }

        /// <summary>
        /// Passes the button itself in place of a title string, using the SetupControllerListValue
        /// overload that takes the sender. It writes recent_data[139] at 0x0153.
        /// </summary>
        private void btnSetupGearedMotor_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems list = new XProtocol.SetupWindows.ListValueItems();
            list.Add(0, Res2Str("manual"));
            list.Add(1, Res2Str("auto"));

            SetupControllerListValue(sender, controller.recent_data[139], 0x0153, true, list);
        }

        /// <summary>
        /// Free sensor enable at recent_data[133] and 0x014D.
        /// </summary>
        private void btnSetupFreeSensor_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems list = new XProtocol.SetupWindows.ListValueItems();
            list.Add(0, Res2Str("unused"));
            list.Add(1, Res2Str("used"));

            SetupControllerListValue(Res2Str("pre_sensor_enable"), controller.recent_data[133], 0x014D, true, list);
        }

        /// <summary>
        /// Rotor sensor enable at recent_data[134] and 0x014E.
        /// </summary>
        private void btnSetupRotorSensor_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems list = new XProtocol.SetupWindows.ListValueItems();
            list.Add(0, Res2Str("unused"));
            list.Add(1, Res2Str("used"));

            SetupControllerListValue(Res2Str("rotor_sensor_enable"), controller.recent_data[134], 0x014E, true, list);
        }

        /// <summary>
        /// Backup sensor enable at recent_data[135] and 0x014F.
        /// </summary>
        private void btnSetupBackupSensor_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems list = new XProtocol.SetupWindows.ListValueItems();
            list.Add(0, Res2Str("unused"));
            list.Add(1, Res2Str("used"));

            SetupControllerListValue(Res2Str("reserved_sensor_enable"), controller.recent_data[135], 0x014F, true, list);
        }

        /// <summary>
        /// Regen sensor enable at recent_data[136] and 0x0150.
        /// </summary>
        private void btnSetupRegenSensor_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems list = new XProtocol.SetupWindows.ListValueItems();
            list.Add(0, Res2Str("unused"));
            list.Add(1, Res2Str("used"));

            SetupControllerListValue(Res2Str("react_sensor_enable"), controller.recent_data[136], 0x0150, true, list);
        }

        /// <summary>
        /// Calibration offsets use the parameter variant with factor 10.0 and a range of 20.0
        /// either side of zero. Control temperature goes to 0x0174, the field UpdateUI shows from
        /// offset 348.
        /// </summary>
        private void btnSetupControlTempCorrection_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            double dMin = -20;
            double dMax = 20;

            string strRange = string.Format("{0} : -20.0~20.0℃", Res2Str("range"));
            ParameterSetupControllerValue(Res2Str("control_temper_cal"), txtSetupControlTempCorrection.Text, "℃", 0x0174, 10.0, strRange, dMin, dMax);
        }

        /// <summary>
        /// Control humidity calibration at 0x0175, offset 350.
        /// </summary>
        private void btnSetupControlHumidCorrection_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            double dMin = -20;
            double dMax = 20;

            string strRange = string.Format("{0} : -20.0~20.0%", Res2Str("range"));
            ParameterSetupControllerValue(Res2Str("control_humi_cal"), txtSetupControlHumidCorrection.Text, "%", 0x0175, 10.0, strRange, dMin, dMax);
        }

        /// <summary>
        /// Outlet temperature calibration at 0x0176, offset 352.
        /// </summary>
        private void btnSetupOutletTempCorrection_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            double dMin = -20;
            double dMax = 20;

            string strRange = string.Format("{0} : -20.0~20.0℃", Res2Str("range"));
            ParameterSetupControllerValue(Res2Str("outlet_temper_cal"), txtSetupOutletTempCorrection.Text, "℃", 0x0176, 10.0, strRange, dMin, dMax);
        }

        /// <summary>
        /// Outlet humidity calibration at 0x0177, offset 354.
        /// </summary>
        private void btnSetupOutletHumidCorrection_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            double dMin = -20;
            double dMax = 20;

            string strRange = string.Format("{0} : -20.0~20.0%", Res2Str("range"));
            ParameterSetupControllerValue(Res2Str("outlet_humi_cal"), txtSetupOutletHumidCorrection.Text, "%", 0x0177, 10.0, strRange, dMin, dMax);
        }

        /// <summary>
        /// Inlet temperature calibration at 0x017C, offset 364.
        /// </summary>
        private void btnSetupInletTempCorrection_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            double dMin = -20;
            double dMax = 20;

            string strRange = string.Format("{0} : -20.0~20.0℃", Res2Str("range"));
            ParameterSetupControllerValue(Res2Str("inlet_temper_cal"), txtSetupInletTempCorrection.Text, "℃", 0x017C, 10.0, strRange, dMin, dMax);
        }

        /// <summary>
        /// Inlet humidity calibration at 0x017D, offset 366.
        /// </summary>
        private void btnSetupInletHumidCorrection_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            double dMin = -20;
            double dMax = 20;

            string strRange = string.Format("{0} : -20.0~20.0%", Res2Str("range"));
            ParameterSetupControllerValue(Res2Str("inlet_humi_cal"), txtSetupInletHumidCorrection.Text, "%", 0x017D, 10.0, strRange, dMin, dMax);
        }

        /// <summary>
        /// Free temperature calibration at 0x0178, offset 356.
        /// </summary>
        private void btnSetupFreeTempCorrection_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            double dMin = -20;
            double dMax = 20;

            string strRange = string.Format("{0} : -20.0~20.0℃", Res2Str("range"));
            ParameterSetupControllerValue(Res2Str("pre_temper_cal"), txtSetupFreeTempCorrection.Text, "℃", 0x0178, 10.0, strRange, dMin, dMax);
        }

        /// <summary>
        /// Rotor temperature calibration at 0x0179, offset 358.
        /// </summary>
        private void btnSetupRotorTempCorrection_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            double dMin = -20;
            double dMax = 20;

            string strRange = string.Format("{0} : -20.0~20.0℃", Res2Str("range"));
            ParameterSetupControllerValue(Res2Str("rotor_temper_cal"), txtSetupRotorTempeCorrection.Text, "℃", 0x0179, 10.0, strRange, dMin, dMax);
        }

        /// <summary>
        /// Backup temperature calibration at 0x017A, offset 360.
        /// </summary>
        private void btnSetupBackupTempCorrection_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            double dMin = -20;
            double dMax = 20;

            string strRange = string.Format("{0} : -20.0~20.0℃", Res2Str("range"));
            ParameterSetupControllerValue(Res2Str("reserved_temper_cal"), txtSetupBackupTempCorrection.Text, "℃", 0x017A, 10.0, strRange, dMin, dMax);
        }

        /// <summary>
        /// Regen temperature calibration at 0x017B, offset 362.
        /// </summary>
        private void btnSetupRegenTempCorrection_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            double dMin = -20;
            double dMax = 20;

            string strRange = string.Format("{0} : -20.0~20.0℃", Res2Str("range"));
            ParameterSetupControllerValue(Res2Str("react_temper_cal"), txtSetupRegenTempCorrection.Text, "℃", 0x017B, 10.0, strRange, dMin, dMax);
        }

        /// <summary>
        /// The upper temperature limit's minimum is the current lower limit, recent_data[101]
        /// scaled by 0.1. With a stored lower limit of raw 150, the allowed range is 15.0 to 80.0℃.
        /// The write goes to register 302, which UpdateUI reads back through
        /// mGetConverterAddressPos(302). Because each limit bounds the other, moving both limits
        /// past each other takes two steps in the right order.
        /// </summary>
        private void btnSetupTemperUpper_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            double dMin_Temper = controller.recent_data[101] * 0.1;
            double dMax = 80;

            string strRange = string.Format("{0:F1}~80.0℃", dMin_Temper);

            ushort preValue = 302;

            SetupControllerValue(sender, "℃", preValue, 10.0, strRange, dMin_Temper, dMax);
        }

        /// <summary>
        /// Mirror of the upper-limit handler. The minimum is fixed at -45.0 and the maximum is the
        /// current upper limit, recent_data[102] × 0.1, so raw 300 gives -45.0 to 30.0℃. It writes
        /// 0x012D (301), the register UpdateUI shows as the lower limit.
        /// </summary>
        private void btnSetupTemperLower_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            double min = -45;
            double dMax_Temper = controller.recent_data[102] * 0.1;

            string strRange = string.Format("-45.0~{0:F1}℃", dMax_Temper);
            SetupControllerValue(sender, "℃", 0x012D, 10.0, strRange, min, dMax_Temper);
        }

        /// <summary>
        /// Upper humidity limit at 0x0149 (329), fixed range 0 to 100% in tenths. Unlike
        /// temperature, it is not checked against the lower humidity limit.
        /// </summary>
        private void btnSetupHumiUpper_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            double dMin_Humi = 0;
            double dMax_Humi = 100;

            string strRange = string.Format("0~100.0%");
            SetupControllerValue(sender, "%", 0x0149, 10.0, strRange, dMin_Humi, dMax_Humi);
        }

        /// <summary>
        /// Lower humidity limit at 0x0148 (328), fixed range 0 to 100% in tenths.
        /// </summary>
        private void btnSetupHumiLower_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            double dMin_Humi = 0;
            double dMax_Humi = 100;

            string strRange = string.Format("0~100.0%");
            SetupControllerValue(sender, "%", 0x0148, 10.0, strRange, dMin_Humi, dMax_Humi);
        }

        /// <summary>
        /// Sleep-mode enable with current value recent_data[198], written at 0x018E (398). It
        /// passes false as the fourth argument, where every other list setup in this class passes
        /// true.
        /// </summary>
        private void btnSetupSleepMode_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems list = new XProtocol.SetupWindows.ListValueItems();
            list.Add(0, Res2Str("unused"));
            list.Add(1, Res2Str("used"));

            SetupControllerListValue(sender, controller.recent_data[198], 0x018E, false, list);
        }

        /// <summary>
        /// Sleep-mode humidity target at 0x0113 (275), range 5.0 to 80.0% in tenths.
        /// </summary>
        private void btnSetupSleepModeHumi_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            double dMin = 5.0;
            double dMax = 80.0;

            string strRange = string.Format("{0} : 5.0~80.0%", Res2Str("range"));
            SetupControllerValue(sender, "%", 0x0113, 10.0, strRange, dMin, dMax);
        }

        /// <summary>
        /// Sleep-mode deviation at 0x0114 (276), range 0.1 to 30.0% in tenths.
        /// </summary>
        private void btnSetupSleepModeDev_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            double dMin = 0.1;
            double dMax = 30.0;
            string strRange = string.Format("{0} : 0.1~30.0%", Res2Str("range"));
            SetupControllerValue(sender, "%", 0x0114, 10.0, strRange, dMin, dMax);
        }


        /// <summary>
        /// Toggles run and stop through confirmation dialogs. It refuses when no controller is
        /// bound or the user's authority is NORMAL. Otherwise it reads the running flag from bit 0
        /// of recent_data[51] (the word UpdateUI shows from offset 106), asks a yes/no question
        /// worded for the current state, and writes register 251. The outcome is reported with
        /// either the "applied" text or XProtocolManager's DisplayErrMsg.
        /// </summary>
        private void imgPower_MouseUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            if (controller == null)
            {
                System.Windows.MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Error);
                return;
            }
            else if (OwnerAuthority == Common.UserAuthority.NORMAL)
            {
                System.Windows.MessageBox.Show(Res2Str("cant_set_value_unauth_user"), Res2Str("notify"), System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Hand);
                return;
            }

            // Register 251 is 200 + 51, so it addresses the same word as recent_data[51] read on
            // the next line.
            UInt16 pos = 251;
            UInt16 temp = (UInt16)controller.recent_data[51];


            bool bValue = (temp & 0x01) > 0 ? true : false;
            System.Windows.MessageBoxResult mr;
            if (bValue == true)
                mr = System.Windows.MessageBox.Show(Res2Str("stop_run"), Res2Str("operation"), System.Windows.MessageBoxButton.YesNo, System.Windows.MessageBoxImage.Question);
            else
                mr = System.Windows.MessageBox.Show(Res2Str("start_run"), Res2Str("operation"), System.Windows.MessageBoxButton.YesNo, System.Windows.MessageBoxImage.Question);

            if (mr == System.Windows.MessageBoxResult.No)
                return;

            // From here on, bValue holds the requested state rather than the current one.
            bValue = !bValue;
            // Starting sends the current word with bit 0 set, so 0x0002 becomes 0x0003. Stopping
            // replaces the whole word with 0.
            UInt16 result = (UInt16)(temp | (1 << 0));
            if (bValue == false)
                result = 0;

            // Message text naming the new state, passed along with the write.
            string strValue = string.Format("{0} : {1}", Res2Str("operation"), bValue == true ? Res2Str("run") : Res2Str("stop"));

            if (SetValueForController((ushort)(pos), result, strValue, 1, bValue == true ? 1 : 0) == true)
                System.Windows.MessageBox.Show(Res2Str("applied"), Res2Str("notify"), System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Information);
            else
                System.Windows.MessageBox.Show(XProtocolManager.Instance().DisplayErrMsg, Res2Str("error"), System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Error);
        }

        /// <summary>
        /// Loads the weekly schedule from recent_data into the dialog, keeps a copy of what was
        /// loaded, and after OK writes only the registers whose value changed. By recent_data
        /// index, 99 is the enable, 92 to 98 are the per-day use flags Sunday to Saturday, 78 to 84
        /// are start times and 85 to 91 end times. Write addresses are those indices plus 200, so
        /// Sunday start is 278, Sunday end 285, Sunday use 292 and the enable 299.
        /// </summary>
        private void  btnSchedule_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ScheduleWndForHVAC wnd = new XProtocol.SetupWindows.ScheduleWndForHVAC();


            // Becomes true once the first write is sent. Before that, each write passes strMsg as
            // its message; afterwards the two-argument overload is used, so the message text goes
            // only with the first changed register.
            bool bChanged = false;


            // Snapshot of the loaded state. chkprevValue[0] is the schedule enable and [1] to [7]
            // are the Sunday to Saturday use flags; startTime and endTime hold the combo indices
            // per day, Sunday first. Comparing against these after the dialog closes decides which
            // registers to write.
            bool[] chkprevValue = new bool[8];
            int[] startTime = new int[7];
            int[] endTime = new int[7];

            ushort reg = 0;


            // The checkbox is only ever set to checked here. An unchecked state relies on the
            // dialog's own initial value, while chkprevValue[0] stays false.
            if (controller.recent_data[99] > 0)
            {
                wnd.chkUseSchedule.IsChecked = true;
                chkprevValue[0] = true;
            }

            // Each day's registers are read relative to its use flag: reg - 14 is the start time
            // and reg - 7 the end time. For Sunday that is use 92, start 78 and end 85.
            reg = 92;
            if (controller.recent_data[reg] > 0)
            {
                wnd.chkSundayUse.IsChecked = true;
                chkprevValue[1] = true;
            }
            // The stored value is used directly as the combo box index, so list entry n stands for
            // stored value n.
            wnd.cmbSundayStartTime.SelectedIndex = controller.recent_data[reg - 14];
            wnd.cmbSundayEndTime.SelectedIndex = controller.recent_data[reg - 7];
            startTime[0] = wnd.cmbSundayStartTime.SelectedIndex;
            endTime[0] = wnd.cmbSundayEndTime.SelectedIndex;

            // reg++ moves to Monday. The same offsets apply to each following day up to Saturday
            // at 98.
            reg++;
            if (controller.recent_data[reg] > 0)
            {
                wnd.chkMondayUse.IsChecked = true;
                chkprevValue[2] = true;
            }
            wnd.cmbMondayStartTime.SelectedIndex = controller.recent_data[reg - 14];
            wnd.cmbMondayEndTime.SelectedIndex = controller.recent_data[reg - 7];
            startTime[1] = wnd.cmbMondayStartTime.SelectedIndex;
            endTime[1] = wnd.cmbMondayEndTime.SelectedIndex;

            reg++;
            if (controller.recent_data[reg] > 0)
            {
                wnd.chkTuesdayUse.IsChecked = true;
                chkprevValue[3] = true;
            }
            wnd.cmbTuesdayStartTime.SelectedIndex = controller.recent_data[reg - 14];
            wnd.cmbTuesdayEndTime.SelectedIndex = controller.recent_data[reg - 7];
            startTime[2] = wnd.cmbTuesdayStartTime.SelectedIndex;
            endTime[2] = wnd.cmbTuesdayEndTime.SelectedIndex;

            reg++;
            if (controller.recent_data[reg] > 0)
            {
                wnd.chkWednsdayUse.IsChecked = true;
                chkprevValue[4] = true;
            }
            wnd.cmbWednsdayStartTime.SelectedIndex = controller.recent_data[reg - 14];
            wnd.cmbWednsdayEndTime.SelectedIndex = controller.recent_data[reg - 7];
            startTime[3] = wnd.cmbWednsdayStartTime.SelectedIndex;
            endTime[3] = wnd.cmbWednsdayEndTime.SelectedIndex;

            reg++;
            if (controller.recent_data[reg] > 0)
            {
                wnd.chkThursdayUse.IsChecked = true;
                chkprevValue[5] = true;
            }
            wnd.cmbThursdayStartTime.SelectedIndex = controller.recent_data[reg - 14];
            wnd.cmbThursdayEndTime.SelectedIndex = controller.recent_data[reg - 7];
            startTime[4] = wnd.cmbThursdayStartTime.SelectedIndex;
            endTime[4] = wnd.cmbThursdayEndTime.SelectedIndex;

            reg++;
            if (controller.recent_data[reg] > 0)
            {
                wnd.chkFridayUse.IsChecked = true;
                chkprevValue[6] = true;
            }
            wnd.cmbFridayStartTime.SelectedIndex = controller.recent_data[reg - 14];
            wnd.cmbFridayEndTime.SelectedIndex = controller.recent_data[reg - 7];
            startTime[5] = wnd.cmbFridayStartTime.SelectedIndex;
            endTime[5] = wnd.cmbFridayEndTime.SelectedIndex;

            reg++;
            if (controller.recent_data[reg] > 0)
            {
                wnd.chkSaturdayUse.IsChecked = true;
                chkprevValue[7] = true;
            }
            wnd.cmbSaturdayStartTime.SelectedIndex = controller.recent_data[reg - 14];
            wnd.cmbSaturdayEndTime.SelectedIndex = controller.recent_data[reg - 7];
            startTime[6] = wnd.cmbSaturdayStartTime.SelectedIndex;
            endTime[6] = wnd.cmbSaturdayEndTime.SelectedIndex;


            // Nothing is written unless the dialog returns true.
            if (wnd.ShowDialog().Value == true)
            {
                // The running check comes after the user has edited. If bit 0 of recent_data[51]
                // is set, the edits are discarded with a message and nothing is sent.
                int regVal = controller.recent_data[51];
                bool bRunning = (regVal & (1 << 0)) > 0 ? true : false;

                if (bRunning == true)
                {
                    System.Windows.MessageBox.Show(Res2Str("cant_change_on_running"));
                    return;
                }


                // reg now holds write addresses. The enable at 299 is sent first, then start
                // times, end times and use flags in ascending register order from 278 to 298.
                reg = 0;

                UInt16 sendVal = 0;
                string strMsg = Res2Str("changed_schedule");

                // The value sent is 1 for checked and 0 for unchecked.
                if (chkprevValue[0] != wnd.chkUseSchedule.IsChecked.Value)
                {
                    SetValueForController((UInt16)299, (ushort)(wnd.chkUseSchedule.IsChecked.Value == true ? 1 : 0), strMsg);
                    bChanged = true;
                }

                // Sunday start time is register 278, which is 200 + 78; each later day adds one,
                // up to Saturday at 284.
                reg = 278;
                if (startTime[0] != wnd.cmbSundayStartTime.SelectedIndex)
                {
                    sendVal = (UInt16)(wnd.cmbSundayStartTime.SelectedIndex);
                    if (bChanged == false)
                        SetValueForController(reg, sendVal, strMsg);
                    else
                        SetValueForController(reg, sendVal);
                    bChanged = true;
                }
                reg = (UInt16)(reg + 1);
                if (startTime[1] != wnd.cmbMondayStartTime.SelectedIndex)
                {
                    sendVal = (UInt16)(wnd.cmbMondayStartTime.SelectedIndex);
                    if (bChanged == false)
                        SetValueForController(reg, sendVal, strMsg);
                    else
                        SetValueForController(reg, sendVal);
                    bChanged = true;
                }
                reg = (UInt16)(reg + 1);
                if (startTime[2] != wnd.cmbTuesdayStartTime.SelectedIndex)
                {
                    sendVal = (UInt16)(wnd.cmbTuesdayStartTime.SelectedIndex);
                    if (bChanged == false)
                        SetValueForController(reg, sendVal, strMsg);
                    else
                        SetValueForController(reg, sendVal);
                    bChanged = true;
                }
                reg = (UInt16)(reg + 1);
                if (startTime[3] != wnd.cmbWednsdayStartTime.SelectedIndex)
                {
                    sendVal = (UInt16)(wnd.cmbWednsdayStartTime.SelectedIndex);
                    if (bChanged == false)
                        SetValueForController(reg, sendVal, strMsg);
                    else
                        SetValueForController(reg, sendVal);
                    bChanged = true;
                }
                reg = (UInt16)(reg + 1);
                if (startTime[4] != wnd.cmbThursdayStartTime.SelectedIndex)
                {
                    sendVal = (UInt16)(wnd.cmbThursdayStartTime.SelectedIndex);
                    if (bChanged == false)
                        SetValueForController(reg, sendVal, strMsg);
                    else
                        SetValueForController(reg, sendVal);
                    bChanged = true;
                }
                reg = (UInt16)(reg + 1);
                if (startTime[5] != wnd.cmbFridayStartTime.SelectedIndex)
                {
                    sendVal = (UInt16)(wnd.cmbFridayStartTime.SelectedIndex);
                    if (bChanged == false)
                        SetValueForController(reg, sendVal, strMsg);
                    else
                        SetValueForController(reg, sendVal);
                    bChanged = true;
                }
                reg = (UInt16)(reg + 1);
                if (startTime[6] != wnd.cmbSaturdayStartTime.SelectedIndex)
                {
                    sendVal = (UInt16)(wnd.cmbSaturdayStartTime.SelectedIndex);
                    if (bChanged == false)
                        SetValueForController(reg, sendVal, strMsg);
                    else
                        SetValueForController(reg, sendVal);
                    bChanged = true;
                }

                // End times continue at 285, directly after Saturday's start time at 284.
                reg = (UInt16)(reg + 1);
                if (endTime[0] != wnd.cmbSundayEndTime.SelectedIndex)
                {
                    sendVal = (UInt16)(wnd.cmbSundayEndTime.SelectedIndex);
                    if (bChanged == false)
                        SetValueForController(reg, sendVal, strMsg);
                    else
                        SetValueForController(reg, sendVal);
                    bChanged = true;
                }
                reg = (UInt16)(reg + 1);
                if (endTime[1] != wnd.cmbMondayEndTime.SelectedIndex)
                {
                    sendVal = (UInt16)(wnd.cmbMondayEndTime.SelectedIndex);
                    if (bChanged == false)
                        SetValueForController(reg, sendVal, strMsg);
                    else
                        SetValueForController(reg, sendVal);
                    bChanged = true;
                }
                reg = (UInt16)(reg + 1);
                if (endTime[2] != wnd.cmbTuesdayEndTime.SelectedIndex)
                {
                    sendVal = (UInt16)(wnd.cmbTuesdayEndTime.SelectedIndex);
                    if (bChanged == false)
                        SetValueForController(reg, sendVal, strMsg);
                    else
                        SetValueForController(reg, sendVal);
                    bChanged = true;
                }
                reg = (UInt16)(reg + 1);
                if (endTime[3] != wnd.cmbWednsdayEndTime.SelectedIndex)
                {
                    sendVal = (UInt16)(wnd.cmbWednsdayEndTime.SelectedIndex);
                    if (bChanged == false)
                        SetValueForController(reg, sendVal, strMsg);
                    else
                        SetValueForController(reg, sendVal);
                    bChanged = true;
                }
                reg = (UInt16)(reg + 1);
                if (endTime[4] != wnd.cmbThursdayEndTime.SelectedIndex)
                {
                    sendVal = (UInt16)(wnd.cmbThursdayEndTime.SelectedIndex);
                    if (bChanged == false)
                        SetValueForController(reg, sendVal, strMsg);
                    else
                        SetValueForController(reg, sendVal);
                    bChanged = true;
                }
                reg = (UInt16)(reg + 1);
                if (endTime[5] != wnd.cmbFridayEndTime.SelectedIndex)
                {
                    sendVal = (UInt16)(wnd.cmbFridayEndTime.SelectedIndex);
                    if (bChanged == false)
                        SetValueForController(reg, sendVal, strMsg);
                    else
                        SetValueForController(reg, sendVal);
                    bChanged = true;
                }
                reg = (UInt16)(reg + 1);
                if (endTime[6] != wnd.cmbSaturdayEndTime.SelectedIndex)
                {
                    sendVal = (UInt16)(wnd.cmbSaturdayEndTime.SelectedIndex);
                    if (bChanged == false)
                        SetValueForController(reg, sendVal, strMsg);
                    else
                        SetValueForController(reg, sendVal);
                    bChanged = true;
                }


                // Use flags continue at 292 for Sunday through 298 for Saturday, each sent as 1 or
                // 0.
                reg = (UInt16)(reg + 1);
                if (chkprevValue[1] != wnd.chkSundayUse.IsChecked.Value)
                {
                    sendVal = (UInt16)((wnd.chkSundayUse.IsChecked.Value == true ? 1 : 0));
                    if (bChanged == false)
                        SetValueForController(reg, sendVal, strMsg);
                    else
                        SetValueForController(reg, sendVal);
                    bChanged = true;
                }

                reg = (UInt16)(reg + 1);
                if (chkprevValue[2] != wnd.chkMondayUse.IsChecked.Value)
                {
                    sendVal = (UInt16)((wnd.chkMondayUse.IsChecked.Value == true ? 1 : 0));
                    if (bChanged == false)
                        SetValueForController(reg, sendVal, strMsg);
                    else
                        SetValueForController(reg, sendVal);
                    bChanged = true;
                }

                reg = (UInt16)(reg + 1);
                if (chkprevValue[3] != wnd.chkTuesdayUse.IsChecked.Value)
                {
                    sendVal = (UInt16)((wnd.chkTuesdayUse.IsChecked.Value == true ? 1 : 0));
                    if (bChanged == false)
                        SetValueForController(reg, sendVal, strMsg);
                    else
                        SetValueForController(reg, sendVal);
                    bChanged = true;
                }

                reg = (UInt16)(reg + 1);
                if (chkprevValue[4] != wnd.chkWednsdayUse.IsChecked.Value)
                {
                    sendVal = (UInt16)((wnd.chkWednsdayUse.IsChecked.Value == true ? 1 : 0));
                    if (bChanged == false)
                        SetValueForController(reg, sendVal, strMsg);
                    else
                        SetValueForController(reg, sendVal);
                    bChanged = true;
                }

                reg = (UInt16)(reg + 1);
                if (chkprevValue[5] != wnd.chkThursdayUse.IsChecked.Value)
                {
                    sendVal = (UInt16)((wnd.chkThursdayUse.IsChecked.Value == true ? 1 : 0));
                    if (bChanged == false)
                        SetValueForController(reg, sendVal, strMsg);
                    else
                        SetValueForController(reg, sendVal);
                    bChanged = true;
                }

                reg = (UInt16)(reg + 1);
                if (chkprevValue[6] != wnd.chkFridayUse.IsChecked.Value)
                {
                    sendVal = (UInt16)((wnd.chkFridayUse.IsChecked.Value == true ? 1 : 0));
                    if (bChanged == false)
                        SetValueForController(reg, sendVal, strMsg);
                    else
                        SetValueForController(reg, sendVal);
                    bChanged = true;
                }

                reg = (UInt16)(reg + 1);
                if (chkprevValue[7] != wnd.chkSaturdayUse.IsChecked.Value)
                {
                    sendVal = (UInt16)((wnd.chkSaturdayUse.IsChecked.Value == true ? 1 : 0));
                    if (bChanged == false)
                        SetValueForController(reg, sendVal, strMsg);
                    else
                        SetValueForController(reg, sendVal);
                }
            }
        }

        /// <summary>
        /// Returns the page to a blank state. The power image gets value and mask 0, every setup,
        /// current-value, analog-output and run-hour text is emptied, and every output, mode and
        /// warning LED gets the value 0. Graph points and row heights are left as they are;
        /// UpdateUI sets the rows again on the next frame.
        /// </summary>
        public override void InitializeUI()
        {
            this.SetImagePowerButton(this.imgPower, 0, 0);

            // Empties the setup texts that UpdateUI fills, so stale settings from a previous
            // controller are not shown before the first frame.
            this.UpdateTextBlock(this.txtSetupAO1Correction, "");
            this.UpdateTextBlock(this.txtSetupAO1Output, "");
            this.UpdateTextBlock(this.txtSetupAO2Correction, "");
            this.UpdateTextBlock(this.txtSetupAO2Output, "");
            this.UpdateTextBlock(this.txtSetupAO3Correction, "");
            this.UpdateTextBlock(this.txtSetupAO3Output, "");
            this.UpdateTextBlock(this.txtSetupAO4Correction, "");
            this.UpdateTextBlock(this.txtSetupAO4Output, "");
            this.UpdateTextBlock(this.txtSetupBackupSensor, "");
            this.UpdateTextBlock(this.txtSetupBackupTempCorrection, "");
            this.UpdateTextBlock(this.txtSetupChangeSensorName, "");
            this.UpdateTextBlock(this.txtSetupComp1Alarm, "");
            this.UpdateTextBlock(this.txtSetupComp2Alarm, "");
            this.UpdateTextBlock(this.txtSetupCompAlternation, "");
            this.UpdateTextBlock(this.txtSetupCompDelay, "");
            this.UpdateTextBlock(this.txtSetupCompStep, "");
            this.UpdateTextBlock(this.txtSetupControlHumidCorrection, "");
            this.UpdateTextBlock(this.txtSetupControlTempCorrection, "");
            this.UpdateTextBlock(this.txtSetupCoolingDeviation, "");
            this.UpdateTextBlock(this.txtSetupDamper1, "");
            this.UpdateTextBlock(this.txtSetupDamper2, "");
            this.UpdateTextBlock(this.txtSetupDamper3, "");
            this.UpdateTextBlock(this.txtSetupDamper4, "");
            this.UpdateTextBlock(this.txtSetupDehumiType, "");
            this.UpdateTextBlock(this.txtSetupDehumidifyDeviation, "");
            this.UpdateTextBlock(this.txtSetupProcessingFanAlarm, "");
            this.UpdateTextBlock(this.txtSetupProcessingFanDelay, "");
            this.UpdateTextBlock(this.txtSetupDO14, "");
            this.UpdateTextBlock(this.txtSetupFilterAlarm, "");
            this.UpdateTextBlock(this.txtSetupFreeCoolerTemper, "");
            this.UpdateTextBlock(this.txtSetupFreeCoolingDev, "");
            this.UpdateTextBlock(this.txtSetupFreeHeatingDev, "");
            this.UpdateTextBlock(this.txtSetupFreeSensor, "");
            this.UpdateTextBlock(this.txtSetupFreeTempCorrection, "");
            this.UpdateTextBlock(this.txtSetupHalonAlarm, "");
            this.UpdateTextBlock(this.txtSetupHeatingDelay, "");
            this.UpdateTextBlock(this.txtSetupHeatingDeviation, "");
            this.UpdateTextBlock(this.txtSetupHighHumidAlarm, "");
            this.UpdateTextBlock(this.txtSetupHighTempAlarm, "");
            this.UpdateTextBlock(this.txtSetupHumiAlarm, "");
            this.UpdateTextBlock(this.txtSetupHumid, "");
            this.UpdateTextBlock(this.txtSetupHumidifyDeviation, "");
            this.UpdateTextBlock(this.txtSetupInletHumidCorrection, "");
            this.UpdateTextBlock(this.txtSetupInletSensor, "");
            this.UpdateTextBlock(this.txtSetupInletTempCorrection, "");
            this.UpdateTextBlock(this.txtSetuplowHumidAlarm, "");
            this.UpdateTextBlock(this.txtSetupLowTempAlarm, "");
            this.UpdateTextBlock(this.txtSetupMainFanAlarm, "");
            this.UpdateTextBlock(this.txtSetupOutletHumidCorrection, "");
            this.UpdateTextBlock(this.txtSetupOutletSensor, "");
            this.UpdateTextBlock(this.txtSetupOutletTempCorrection, "");
            this.UpdateTextBlock(this.txtSetupPowerReturn, "");
            this.UpdateTextBlock(this.txtSetupPreComp1Alarm, "");
            this.UpdateTextBlock(this.txtSetupPreComp2Alarm, "");
            this.UpdateTextBlock(this.txtSetupPreCompAlternation, "");
            this.UpdateTextBlock(this.txtSetupPreCompStep, "");
            this.UpdateTextBlock(this.txtSetupPumpDownTime, "");
            this.UpdateTextBlock(this.txtSetupRegenDev, "");
            this.UpdateTextBlock(this.txtSetupRegenFanAlarm, "");
            this.UpdateTextBlock(this.txtSetupRegenHeaterAlarm, "");
            this.UpdateTextBlock(this.txtSetupRegenHeaterAlternation, "");
            this.UpdateTextBlock(this.txtSetupRegenHeaterStep, "");
            this.UpdateTextBlock(this.txtSetupRegenOverHeatTemper, "");
            this.UpdateTextBlock(this.txtSetupRegenPurgeDev, "");
            this.UpdateTextBlock(this.txtSetupRegenPurgeTemper, "");
            this.UpdateTextBlock(this.txtSetupRegenSensor, "");
            this.UpdateTextBlock(this.txtSetupRegenTempCorrection, "");
            this.UpdateTextBlock(this.txtSetupRegenTemper, "");
            this.UpdateTextBlock(this.txtSetupReheatAlternation, "");
            this.UpdateTextBlock(this.txtSetupReheatHeaterAlarm, "");
            this.UpdateTextBlock(this.txtSetupReheatHeaterStep, "");
            this.UpdateTextBlock(this.txtSetupRemoteAlarm, "");
            this.UpdateTextBlock(this.txtSetupRotorSensor, "");
            this.UpdateTextBlock(this.txtSetupRotorTempeCorrection, "");
            this.UpdateTextBlock(this.txtSetupStopDelay, "");
            this.UpdateTextBlock(this.txtSetupSVDelay, "");
            this.UpdateTextBlock(this.txtSetupTemper, "");
            this.UpdateTextBlock(this.txtSetupWaterLeakAlarm, "");

            this.UpdateTextBlock(this.txtSetupTemperUpper, "");
            this.UpdateTextBlock(this.txtSetupTemperLower, "");
            this.UpdateTextBlock(this.txtSetupHumiUpper, "");
            this.UpdateTextBlock(this.txtSetupHumiLower, "");

            // Current sensor readings are emptied as well, leaving the panel blank until the next
            // decode.
            this.UpdateTextBlock(this.curTemper, "");
            this.UpdateTextBlock(this.curHumid, "");
            UpdateTextBlock(this.curBackupSensor, "");
            this.UpdateTextBlock(this.curFreeSensor, "");
            this.UpdateTextBlock(this.curInletHumid, "");
            this.UpdateTextBlock(this.curInletTemper, "");
            this.UpdateTextBlock(this.curOutletHumid, "");
            this.UpdateTextBlock(this.curOutletTemper, "");
            this.UpdateTextBlock(this.curRegenSensor, "");
            this.UpdateTextBlock(this.curRotorSensor, "");

            this.UpdateTextBlock(this.txtAO1, "");
            this.UpdateTextBlock(this.txtAO2, "");
            this.UpdateTextBlock(this.txtAO3, "");
            this.UpdateTextBlock(this.txtAO4, "");
            this.UpdateTextBlock(this.txtMainFanAccumTime, "");
            this.UpdateTextBlock(this.txtProcessingFanAccumTime, "");
            this.UpdateTextBlock(this.txtRegenFanAccumTime, "");
            this.UpdateTextBlock(this.txtGearMotorAccumTime, "");
            this.UpdateTextBlock(this.txtComp1AccumTime, "");
            this.UpdateTextBlock(this.txtComp2AccumTime, "");
            this.UpdateTextBlock(this.txtPreComp1AccumTime, "");
            this.UpdateTextBlock(this.txtPreComp2AccumTime, "");
            this.UpdateTextBlock(this.txtHeater1AccumTime, "");
            this.UpdateTextBlock(this.txtHeater2AccumTime, "");
            this.UpdateTextBlock(this.txtHeater3AccumTime, "");
            this.UpdateTextBlock(this.txtHeater4AccumTime, "");
            this.UpdateTextBlock(this.txtRegenHeater1AccumTime, "");
            this.UpdateTextBlock(this.txtRegenHeater2AccumTime, "");
            this.UpdateTextBlock(this.txtRegenHeater3AccumTime, "");
            this.UpdateTextBlock(this.txtRegenHeater4AccumTime, "");
            this.UpdateTextBlock(this.txtDehumiAccumTime, "");

            // Output LEDs are cleared in the same order, with the same masks, that UpdateUI uses
            // for offsets 18, 20 and 22.
            SetLEDForSystem(0, 1, imgOutputMainFan);
            SetLEDForSystem(0, 2, imgOutputProcessingFan);
            SetLEDForSystem(0, 4, imgOutputRegenFan);
            SetLEDForSystem(0, 8, imgOutputGearMotor);
            SetLEDForSystem(0, 16, imgOutputSV1);
            SetLEDForSystem(0, 32, imgOutputComp1);
            SetLEDForSystem(0, 64, imgOutputSV2);
            SetLEDForSystem(0, 128, imgOutputComp2);

            SetLEDForSystem(0, 1, imgOutputFreeComp1);
            SetLEDForSystem(0, 2, imgOutputFreeComp2);
            SetLEDForSystem(0, 4, imgOutputHeater1);
            SetLEDForSystem(0, 8, imgOutputHeater2);
            SetLEDForSystem(0, 16, imgOutputHeater3);
            SetLEDForSystem(0, 32, imgOutputHeater4);
            SetLEDForSystem(0, 64, imgOutputRegenHeater1);
            SetLEDForSystem(0, 128, imgOutputRegenHeater2);
            SetLEDForSystem(0, 1, imgOutputRegenHeater3);
            SetLEDForSystem(0, 2, imgOutputRegenHeater4);
            SetLEDForSystem(0, 4, imgOutputDehumi);

            // The mode LEDs all get mask 4 here; with a value of 0 no mask bit can be set, so the
            // mask does not change the result.
            SetLEDForSystem(0, 4, imgSystemCooling);
            SetLEDForSystem(0, 4, imgSystemDehumi);
            SetLEDForSystem(0, 4, imgSystemFreeCooling);
            SetLEDForSystem(0, 4, imgSystemHeating);
            SetLEDForSystem(0, 4, imgSystemRegenHeating);
            SetLEDForSystem(0, 4, imgSystemSchedule);

            // Warning LEDs are cleared in the order of offsets 108, 107, 110 and 109 from
            // UpdateUI.
            SetLEDForSystem(0, 4, imgWarnBackupSensor);
            SetLEDForWarning(0, 1, imgWarnMainFan);
            SetLEDForWarning(0, 2, imgWarnProcessingFan);
            SetLEDForWarning(0, 4, imgWarnRegenFan);
            SetLEDForWarning(0, 8, imgWarnGearMotor);
            SetLEDForWarning(0, 16, imgWarnComp1);
            SetLEDForWarning(0, 32, imgWarnComp2);
            SetLEDForWarning(0, 64, imgWarnFreeComp1);
            SetLEDForWarning(0, 128, imgWarnFreeComp2);
            SetLEDForWarning(0, 1, imgWarnReheatHeater);
            SetLEDForWarning(0, 2, imgWarnRegenHeater);
            SetLEDForWarning(0, 4, imgWarnWaterLeak);
            SetLEDForWarning(0, 8, imgWarnFilter);
            SetLEDForWarning(0, 16, imgWarnLowTemper);
            SetLEDForWarning(0, 32, imgWarnHIghTemper);
            SetLEDForWarning(0, 64, imgWarnLowHumid);
            SetLEDForWarning(0, 128, imgWarnHighHumid);
            SetLEDForWarning(0, 1, imgWarnControlTemperSensor);
            SetLEDForWarning(0, 2, imgWarnControlHumidSensor);
            SetLEDForWarning(0, 4, imgWarnOutletTemperSensor);
            SetLEDForWarning(0, 8, imgWarnOutletHumidSensor);
            SetLEDForWarning(0, 16, imgWarnFreeSensor);
            SetLEDForWarning(0, 32, imgWarnRotorSensor);
            SetLEDForWarning(0, 128, imgWarnRegenSensor);
            SetLEDForWarning(0, 1, imgWarnRegenOverHeat);
            // The sleep-mode LED is cleared with the same 0x40 mask that UpdateUI tests.
            SetLEDForSystem(0, 64, imgSystemSleepMode);
        }

	}
}
