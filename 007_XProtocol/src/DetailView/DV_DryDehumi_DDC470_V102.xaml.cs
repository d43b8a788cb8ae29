/*
 * Builds a controller's detail screen: each status frame from the controller is decoded into LEDs,
 * fan and heater animations, text fields and a rolling ten-series line chart, and button clicks
 * become parameter writes back to the controller. UpdateUI is the inbound path. It reads fixed
 * byte offsets from the frame, where an address A written by the click handlers sits at byte 4 + 2
 * × (A − 200); for example address 323 is at byte 250. It also collects measured values and a
 * bitmask of enabled optional sensors, and hands them to UpdateRealtimeGraph, which posts to the
 * plotter's dispatcher to trim old samples and append new ones. The handlers read the cached word
 * for address A from controller.recent_data[A − 200] and pass the address, scale and limits to
 * base-class setup dialogs. The controller field must be set before frames or clicks arrive.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Xml.Serialization;
using System.Collections.ObjectModel;

using System.Diagnostics;
using System.Windows.Threading;


using Util;
using Common;

using Microsoft.Win32;

using Microsoft.Research.DynamicDataDisplay;
using Microsoft.Research.DynamicDataDisplay.DataSources;
using Microsoft.Research.DynamicDataDisplay.Charts;

using XControls;

using XProtocol;
using XLanguage;

namespace XProtocol.DetailView
{
	public partial class DV_DryDehumi_DDC470_V102 : BaseDetailView
	{
		#region varialbes for real graph
		/// <summary>
		/// Series 1 and 2 receive a sample on every graph update. Series 3 to 10 receive one only
		/// when the matching bit of the user-item mask from UpdateUI is set. Outside Init they are
		/// changed only inside UpdateRealtimeGraphCall, which always runs through the plotter's
		/// dispatcher, so the frame-decoding thread never touches these bound collections directly.
		/// </summary>
		ObservableCollection<RealtimeGraphItem> rtgraph_col1, rtgraph_col2, rtgraph_col3, rtgraph_col4, rtgraph_col5; // 실시간 온습도(목표, 현재), 입구, 출구, 재생, 로터, 예열온,습도, 예비온습도
		ObservableCollection<RealtimeGraphItem> rtgraph_col6, rtgraph_col7, rtgraph_col8, rtgraph_col9, rtgraph_col10;
		#endregion

		/// <summary>
		/// One line colour per series; entry i is used for rtgraph_col(i+1) in Init. The table only
		/// affects how the chart looks; data and legend order come from the AddLineGraph calls.
		/// </summary>
		Color[] rt_colors = null;
		
		#region define for standard window

		/// <summary>
		/// With this constructor no controller is bound. Init therefore skips its protocol check,
		/// and the sleep-mode controls keep the visibility set in markup. UpdateUI and the click
		/// handlers dereference controller without a null check (imgPower_MouseUp excepted), so an
		/// instance built this way must get a controller before it receives frames or clicks.
		/// </summary>
		public DV_DryDehumi_DDC470_V102()
		{
			InitializeComponent();

			Init();
		}

		/// <summary>
		/// Binds the view to one controller and shows its name in the header text block. The order
		/// matters: controller is assigned before Init, because Init reads controller.ProtocolKey
		/// to decide whether the record panel stays visible. After Init, the three sleep-mode
		/// buttons, the sleep status image and its caption are hidden unless the key equals the one
		/// string tested here. Visibility.Hidden keeps their layout space reserved, so the
		/// surrounding grid does not reflow between protocols.
		/// </summary>
		public DV_DryDehumi_DDC470_V102(Common.Controller ctrl, string controllerName)
		{
			InitializeComponent();

			UpdateTextBlock(txtDetailController, controllerName);
			// Must precede Init; otherwise Init's null check would see no controller and leave the
			// record panel visible for every protocol.
			controller = ctrl;
			
			Init();

			// The same key is tested again in UpdateUI before the sleep-mode fields are decoded,
			// so hidden controls are never filled with data they cannot show.
			if (controller.ProtocolKey != "DDDDC470V112001")
			{
				btnSetupSleepMode.Visibility = Visibility.Hidden;
				btnSetupSleepModeDev.Visibility = Visibility.Hidden;
				btnSetupSleepModeHumi.Visibility = Visibility.Hidden;

				imgSystemSleepMode.Visibility = Visibility.Hidden;
				txtSystemSleepModeTitle.Visibility = Visibility.Hidden;
			}
		}
		#endregion

		/// <summary>
		/// Prepares the real-time chart and the protocol-dependent layout. It fills the colour
		/// table, creates ten empty sample collections and registers one line graph per collection
		/// with line width 2 and a localized legend name. The order of the AddLineGraph calls fixes
		/// which colour and legend each collection gets. UpdateRealtimeGraphCall writes value1 to
		/// value10 into rtgraph_col1 to rtgraph_col10 in the same order, so reordering either side
		/// mislabels a series. The record panel is hidden unless a bound controller reports the one
		/// protocol key that keeps it.
		/// </summary>
		private void Init()
		{
            #region real-time graph display

            // Ten entries, one per series; index 0 colours rtgraph_col1 and index 9 colours
            // rtgraph_col10.
            rt_colors = new Color[10];
            rt_colors[0] = Color.FromRgb(255, 0, 0);            // red
            rt_colors[1] = Color.FromRgb(0, 255, 54);           // green
            rt_colors[2] = Color.FromRgb(42, 0, 255);           // blue
            rt_colors[3] = Color.FromRgb(167, 150, 255);        // violet
            rt_colors[4] = Color.FromRgb(251, 95, 255);         // magenta
            rt_colors[5] = Color.FromRgb(90, 170, 107);		    // olive
            rt_colors[6] = Color.FromRgb(255, 186, 0);          // orange
            rt_colors[7] = Color.FromRgb(120, 88, 0);           // sienna(기존 sakura 에서 변경됨 : 피치가 새분홍이면 구분이 잘 안되어서)
            rt_colors[8] = Color.FromRgb(255, 255, 170);        // cream
            rt_colors[9] = Color.FromRgb(34, 119, 119);         // teal

            // The collections are created before AddLineGraph wraps them in data sources. From
            // then on the chart draws whatever is added to or removed from these same instances.
            // Assigning a new collection to one of these fields later would leave the chart bound
            // to the old one.
            rtgraph_col1 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col2 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col3 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col4 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col5 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col6 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col7 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col8 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col9 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col10 = new ObservableCollection<RealtimeGraphItem>();

            // Legend keys are resource names resolved through Res2Str, so legend text follows the
            // active language. Series 3/4 are the outlet pair, 5 to 8 the four single sensors, and
            // 9/10 the inlet pair, matching the argument order UpdateUI passes to
            // UpdateRealtimeGraph.
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col1), rt_colors[0], 2, Res2Str("temper"));
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col2), rt_colors[1], 2, Res2Str("humi"));
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col3), rt_colors[2], 2, Res2Str("outlet_temper"));
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col4), rt_colors[3], 2, Res2Str("outlet_humi"));
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col5), rt_colors[4], 2, Res2Str("pre_temper"));
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col6), rt_colors[5], 2, Res2Str("rotor_temper"));
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col7), rt_colors[6], 2, Res2Str("reserved_temper"));
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col8), rt_colors[7], 2, Res2Str("react_temper"));
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col9), rt_colors[8], 2, Res2Str("inlet_temper"));
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col10), rt_colors[9], 2, Res2Str("inlet_humi"));

            // Moves the legend to the right edge of the plot area; it has no effect on data.
            realtimePlotter.NewLegend.HorizontalAlignment = HorizontalAlignment.Right;
			#endregion

			// Only the parameterized constructor can reach this with a controller set, because it
			// assigns controller before calling Init.
			if (controller != null)
			{
				if (controller.ProtocolKey != "DDDDC470V111001")
					ShowControl(bdRecord, false);
			}
		}

        #region shows Values

        /// <summary>
        /// Shows or hides one row of the current-values grid by setting its height to 45 or to 0.
        /// UpdateUI calls it once for each optional sensor on every frame, so a row follows the
        /// latest sensor-selection word.
        /// </summary>
        private void ShowGrid(System.Windows.Controls.RowDefinition control, bool b)
        {
            // CheckAccess tells whether the caller is on the row's dispatcher thread. Setting
            // Height from another thread would throw, so that case is re-posted.
            if (control.CheckAccess())
            { 
                if (b)
                    control.Height = new GridLength(45);
                else
                    control.Height = new GridLength(0);
            }
            else
            {
                // BeginInvoke queues the same method with the same arguments and returns at once.
                // The height changes later on the UI thread, and UpdateUI does not wait for it.
                control.Dispatcher.BeginInvoke(new ShowGridDelegate(ShowGrid), control, b);
            }
        }
        #endregion

        #region realtime graph functions    

        // convert date/time

        protected EnumerableDataSource<RealtimeGraphItem> CreateRealtimeGraphDataSource(ObservableCollection<RealtimeGraphItem> rates)
        {
            // Adapts a sample collection to the plotter. The X value of each sample is its
            // timestamp converted by dateAxis, so points line up with the time axis. The Y value
            // is its Rate. The source wraps the collection instance itself rather than a snapshot,
            // which is why appending and trimming in UpdateRealtimeGraphCall shows up on the
            // chart.
            EnumerableDataSource<RealtimeGraphItem> ds1 = new EnumerableDataSource<RealtimeGraphItem>(rates);
            // Converting through dateAxis keeps X in the same numeric space as the axis labels; a
            // raw tick count would not match the axis scale.
            ds1.SetXMapping(ci => dateAxis.ConvertToDouble(ci.Date));
            ds1.SetYMapping(ci => ci.Rate);

            return ds1;
        }
        #endregion

        #region update functions
        /// <summary>
        /// Signature used to re-post ShowGrid onto a row's dispatcher; it must keep the same
        /// parameter list as ShowGrid for the delegate to bind.
        /// </summary>
        private delegate void ShowGridDelegate(System.Windows.Controls.RowDefinition control, bool b);
       
        /// <summary>
        /// Decodes one status frame. Each field is a 16-bit word converted by CalAddress from the
        /// bytes at index − 1 and index. An address A used by the click handlers sits at index 4 +
        /// 2 × (A − 200), so address 384 is read at index 372. Bit flags are tested directly on
        /// single bytes; data[index − 1] is the other byte of the same word. A null or empty frame
        /// returns at once. A shorter non-empty frame throws at its first out-of-range read.
        /// controller must be non-null, because ProtocolKey is read near the end without a check.
        /// </summary>
        public override void UpdateUI(byte[] data)
        {
            if (data == null)
                return;

            if (data.Length == 0)
                return;

            // Two-byte scratch buffer handed to every CalAddress converter call in this method.
            byte[] ConvertData = new byte[2];

            Int16 int16Value;
            UInt16 uint16Value;
            double floatValue;
            string strvalue;

            // Measured values collected for the chart. Each keeps 0 until its field is decoded
            // below, and the optional ones are plotted only when user_items enables them.
            double curTemperValue = 0;
            double curHumidValue = 0;
            double curOuterTemperValue = 0;
            double curOuterHumidValue = 0;
            double curInnerTemperValue = 0;
            double curInnerHumidValue = 0;
            double curPreValue = 0;
            double curRotorValue = 0;
            double curReservedValue = 0;
            double curReactValue = 0;

			// Bitmask of enabled optional sensors, filled from the sensor-selection words: 0x01
			// outlet, 0x02 free, 0x04 rotor, 0x08 backup, 0x10 regen, 0x20 inlet. It starts at 0
			// on every frame, so a sensor switched off stops receiving chart points from the next
			// frame on. For example, outlet and rotor enabled gives 0x05.
			byte user_items = 0;
            
            int index;

            #region Operation status

            // operation high
            index = 18;
            // Byte 18 carries eight output flags, one per LED. Bits 0x01, 0x02 and 0x08 also drive
            // the three fan animations below, and bits 0x20 or 0x80 drive the compressor
            // animation.
            SetLEDForSystem(data[index], 0x01, imgOutputMainFan);
            SetLEDForSystem(data[index], 0x02, imgOutputProcessingFan);
            SetLEDForSystem(data[index], 0x04, imgOutputRegenFan);
            SetLEDForSystem(data[index], 0x08, imgOutputGearMotor);
            SetLEDForSystem(data[index], 0x10, imgOutputSV1);
            SetLEDForSystem(data[index], 0x20, imgOutputComp1);
            SetLEDForSystem(data[index], 0x40, imgOutputSV2);
            SetLEDForSystem(data[index], 0x80, imgOutputComp2);

			// Each animation call follows its bit in both directions. A set bit starts the
			// animation and a clear bit stops it, so every frame restates the full animation state
			// and a missed frame is corrected by the next one.
			if ((data[index] & 0x01) > 0)
				UpdateAnimation(ani, "SAFan", true);
			else
				UpdateAnimation(ani, "SAFan", false);
			
			// Bit 0x02 is the same flag that lit imgOutputProcessingFan above, so LED and
			// animation always agree for a given frame.
			if ((data[index] & 0x02) > 0)
				UpdateAnimation(ani, "ProcessingFan", true);
			else
				UpdateAnimation(ani, "ProcessingFan", false);

			// The RotorFan animation follows bit 0x08, the flag shown on the gear motor LED, not
			// the regen fan bit 0x04.
			if ((data[index] & 0x08) > 0)
				UpdateAnimation(ani, "RotorFan", true);
			else
				UpdateAnimation(ani, "RotorFan", false);

			// Either compressor flag turns on the single compressor animation, and both clear turn
			// it off. For example, byte 0xA0 has both 0x20 and 0x80 set and still produces one
			// CompON(true).
			if ((data[index] & 0x20) > 0 || (data[index] & 0x80) > 0)
				ani.CompON(true);
			else
				ani.CompON(false);

			// operation low
			index += 2;

            // index is now 20. Bits 0x01 and 0x02 feed the pre-compressor LEDs and animation, bits
            // 0x04 to 0x20 the four heater stages, and bits 0x40 and 0x80 the first two regen
            // heaters.
            SetLEDForSystem(data[index], 0x01, imgOutputFreeComp1);
            SetLEDForSystem(data[index], 0x02, imgOutputFreeComp2);
            SetLEDForSystem(data[index], 0x04, imgOutputHeater1);
            SetLEDForSystem(data[index], 0x08, imgOutputHeater2);
            SetLEDForSystem(data[index], 0x10, imgOutputHeater3);
            SetLEDForSystem(data[index], 0x20, imgOutputHeater4);
            SetLEDForSystem(data[index], 0x40, imgOutputRegenHeater1);
            SetLEDForSystem(data[index], 0x80, imgOutputRegenHeater2);

			// Either pre-compressor flag switches the single pre-compressor animation, mirroring
			// the main compressor rule above.
			if ((data[index] & 0x01) > 0 || (data[index] & 0x02) > 0)
				ani.PreCompON(true);
			else
				ani.PreCompON(false);

			// Any of the four heater stage flags starts the heater animation. For example, byte
			// 0x10 has only heater 3 set and still gives HeaterON(true).
			if ((data[index] & 0x04) > 0 || (data[index] & 0x08) > 0 || (data[index] & 0x10) > 0 || (data[index] & 0x20) > 0)
				ani.HeaterON(true);
			else
				ani.HeaterON(false);

			// The four regen heaters are split across two bytes: heaters 1 and 2 are bits 0x40 and
			// 0x80 of byte 20, and heaters 3 and 4 are bits 0x01 and 0x02 of byte 22 (index + 2),
			// the same bits lit on the LEDs just below. Any of the four starts the animation. For
			// example, byte 20 = 0x00 with byte 22 = 0x02 still gives RegenHeaterON(true). The
			// read happens before index advances.
			if ((data[index] & 0x40) > 0 || (data[index] & 0x80) > 0 || (data[index+2]&0x01) > 0 || (data[index+2]&0x02) > 0)
				ani.RegenHeaterON(true);
			else
				ani.RegenHeaterON(false);

			// operation mid
			index += 2;

            // Byte 22 holds the last two regen heater outputs and the dehumidify output. Its other
            // bits are not shown.
            SetLEDForSystem(data[index], 0x01, imgOutputRegenHeater3);
            SetLEDForSystem(data[index], 0x02, imgOutputRegenHeater4);
            SetLEDForSystem(data[index], 0x04, imgOutputDehumi);
            #endregion

            #region cur values
            // Measured values start at byte 30. Each is a signed word in tenths, so raw 253 is
            // shown as 25.3℃ and raw −50 as −5.0℃. Every index += 2 moves to the next word.
            index = 30;

            // 현재온도
            int16Value = CalAddress.mGetConverterByteToInt16(data, ConvertData, index - 1);
            // The scaled value is kept in curTemperValue for chart series 1 as well as shown as
            // text. Control humidity below goes to series 2 the same way.
            curTemperValue = int16Value * 0.1;
            strvalue = string.Format(@"{0:F1}℃", curTemperValue);
            // F1 formats with exactly one decimal, matching the 0.1 resolution of the raw word.
            UpdateTextBlock(curTemper, strvalue);

            // 현재습도
            index += 2;
            int16Value = CalAddress.mGetConverterByteToInt16(data, ConvertData, index - 1);
            curHumidValue = int16Value * 0.1;
            strvalue = string.Format(@"{0:F1}%", curHumidValue);
            UpdateTextBlock(curHumid, strvalue);

            // ao1 
            index += 2;
            // The four analog output levels are unsigned words shown as whole percent with no
            // scaling, unlike the tenth-scaled sensor readings around them.
            uint16Value = CalAddress.mGetConverterByteToUInt16(data, ConvertData, index - 1);
            strvalue = uint16Value.ToString() + "%";
            UpdateTextBlock(txtAO1, strvalue);

            // ao2 
            index += 2;
            uint16Value = CalAddress.mGetConverterByteToUInt16(data, ConvertData, index - 1);
            strvalue = uint16Value.ToString() + "%";
            UpdateTextBlock(txtAO2, strvalue);

            // ao3
            index += 2;
            uint16Value = CalAddress.mGetConverterByteToUInt16(data, ConvertData, index - 1);
            strvalue = uint16Value.ToString() + "%";
            UpdateTextBlock(txtAO3, strvalue);

            // ao4
            index += 2;
            uint16Value = CalAddress.mGetConverterByteToUInt16(data, ConvertData, index - 1);
            strvalue = uint16Value.ToString() + "%";
            UpdateTextBlock(txtAO4, strvalue);
           
            // free sensor
            index = 44;

            // The optional single sensors start at byte 44: free, rotor, backup and regen
            // temperatures. They are kept in curPreValue, curRotorValue, curReservedValue and
            // curReactValue for chart series 5 to 8. They are always decoded and shown, even when
            // their sensor is disabled; disabling only hides the grid row and stops chart points.
            int16Value = CalAddress.mGetConverterByteToInt16(data, ConvertData, index - 1);
            curPreValue = int16Value * 0.1;
            strvalue = string.Format(@"{0:F1}℃", curPreValue);
            UpdateTextBlock(curFreeSensor, strvalue);

            // rotor Sensor
            index += 2;
            int16Value = CalAddress.mGetConverterByteToInt16(data, ConvertData, index - 1);
            curRotorValue = int16Value * 0.1;
            strvalue = string.Format(@"{0:F1}℃", curRotorValue);
            UpdateTextBlock(curRotorSensor, strvalue);

            // reserved sensor
            index += 2;
            int16Value = CalAddress.mGetConverterByteToInt16(data, ConvertData, index - 1);
            curReservedValue = int16Value * 0.1;
            strvalue = string.Format(@"{0:F1}℃", curReservedValue);
            UpdateTextBlock(curBackupSensor, strvalue);

            // react sensor
            index += 2;
            int16Value = CalAddress.mGetConverterByteToInt16(data, ConvertData, index - 1);
            curReactValue = int16Value * 0.1;
            strvalue = string.Format(@"{0:F1}℃", curReactValue);
            UpdateTextBlock(curRegenSensor, strvalue);

            // outer temper sensor
            index = 64;
            // Outlet and inlet temperature/humidity pairs sit at bytes 64 to 70 and feed chart
            // series 3/4 and 9/10. Humidity uses the same tenths scaling with a % suffix.
            int16Value = CalAddress.mGetConverterByteToInt16(data, ConvertData, index - 1);
            curOuterTemperValue = int16Value * 0.1;
            strvalue = string.Format(@"{0:F1}℃", curOuterTemperValue);
            UpdateTextBlock(curOutletTemper, strvalue);
            
            // outer humid sensor
            index += 2;
            int16Value = CalAddress.mGetConverterByteToInt16(data, ConvertData, index - 1);
            curOuterHumidValue = int16Value * 0.1;
            strvalue = string.Format(@"{0:F1}%", curOuterHumidValue);
            UpdateTextBlock(curOutletHumid, strvalue);
           
            // inner temper sensor
            index += 2;
            int16Value = CalAddress.mGetConverterByteToInt16(data, ConvertData, index - 1);
            curInnerTemperValue = int16Value * 0.1;
            strvalue = string.Format(@"{0:F1}℃", curInnerTemperValue);
            UpdateTextBlock(curInletTemper, strvalue);
            
            // inner humid sensor
            index += 2;
            int16Value = CalAddress.mGetConverterByteToInt16(data, ConvertData, index - 1);
            curInnerHumidValue = int16Value * 0.1;
            strvalue = string.Format(@"{0:F1}%", curInnerHumidValue);
            UpdateTextBlock(curInletHumid, strvalue);
            #endregion

            #region system status and warning table
            // 시스템상태
            index = 106;
            // Byte 106 carries the run flag in bit 0x01 and the mode flags in bits 0x02 to 0x20.
            // This is address 251, the word imgPower_MouseUp reads from recent_data[51], so the
            // power image and the toggle logic test the same bit.
            SetImagePowerButton(imgPower, (byte)data[index], 0x01);
            SetLEDForSystem(data[index], 0x02, imgSystemCooling);
            SetLEDForSystem(data[index], 0x04, imgSystemHeating);
            SetLEDForSystem(data[index], 0x08, imgSystemFreeCooling);
            SetLEDForSystem(data[index], 0x10, imgSystemDehumi);
            SetLEDForSystem(data[index], 0x20, imgSystemSchedule);
            // Regen heating is flagged in the other byte of the status word, data[105], bit 0x02.
            SetLEDForSystem(data[index - 1], 0x02, imgSystemRegenHeating);

            // 음성주의
            index += 2;

            // The warning word spans bytes 107 and 108. Byte 108 holds the eight equipment faults.
            // Byte 107 holds the reheater, regen heater, water leak, filter and the four
            // temperature/humidity limit warnings.
            SetLEDForWarning(data[index], 0x01, imgWarnMainFan);
            SetLEDForWarning(data[index], 0x02, imgWarnProcessingFan);
            SetLEDForWarning(data[index], 0x04, imgWarnRegenFan);
            SetLEDForWarning(data[index], 0x08, imgWarnGearMotor);
            SetLEDForWarning(data[index], 0x10, imgWarnComp1);
            SetLEDForWarning(data[index], 0x20, imgWarnComp2);
            SetLEDForWarning(data[index], 0x40, imgWarnFreeComp1);
            SetLEDForWarning(data[index], 0x80, imgWarnFreeComp2);
            SetLEDForWarning(data[index - 1], 0x01, imgWarnReheatHeater);
            SetLEDForWarning(data[index - 1], 0x02, imgWarnRegenHeater);
            SetLEDForWarning(data[index - 1], 0x04, imgWarnWaterLeak);
            SetLEDForWarning(data[index - 1], 0x08, imgWarnFilter);
            SetLEDForWarning(data[index - 1], 0x10, imgWarnLowTemper);
            SetLEDForWarning(data[index - 1], 0x20, imgWarnHIghTemper);
            SetLEDForWarning(data[index - 1], 0x40, imgWarnLowHumid);
            SetLEDForWarning(data[index - 1], 0x80, imgWarnHighHumid);

            // 음성센서
            index += 2;
            // The sensor-fault word spans bytes 109 and 110. Byte 110 has one bit per sensor, in
            // the same order as the sensor-selection words read later.
            SetLEDForWarning(data[index], 0x01, imgWarnControlTemperSensor);
            SetLEDForWarning(data[index], 0x02, imgWarnControlHumidSensor);
            SetLEDForWarning(data[index], 0x04, imgWarnOutletTemperSensor);
            SetLEDForWarning(data[index], 0x08, imgWarnOutletHumidSensor);
            SetLEDForWarning(data[index], 0x10, imgWarnFreeSensor);
            SetLEDForWarning(data[index], 0x20, imgWarnRotorSensor);
            SetLEDForWarning(data[index], 0x40, imgWarnBackupSensor);
            SetLEDForWarning(data[index], 0x80, imgWarnRegenSensor);
            // Regen overheat is bit 0x01 of the word's other byte, 109, rather than a separate
            // word.
            SetLEDForWarning(data[index - 1], 0x01, imgWarnRegenOverHeat);
            #endregion
            
            #region const values
            // The delay settings start at byte 114 (address 255). A raw 0 is shown as the
            // localized "unused" text, and any other value as whole seconds; for example, 30
            // becomes "30" followed by the seconds text. The click handlers treat 0 the same way
            // when they offer "unused".
            index = 114;

            // 순간정전복귀시간값
            uint16Value = CalAddress.mGetConverterByteToUInt16(data, ConvertData, index - 1);
            // The check is on the raw unsigned word, so only an exact 0 means unused. Every
            // non-zero value, including ones above the 250 s input limit, is printed as a number.
            if (uint16Value == 0)
                strvalue = Res2Str("unused");
            else
                strvalue = uint16Value.ToString() + Res2Str("sec");
            // UpdateTextBlock is the base-class setter used for every field; the same text block
            // is refreshed on every frame, not only when the value changes.
            UpdateTextBlock(txtSetupPowerReturn, strvalue);

            // 정지지연
            index += 2;
            uint16Value = CalAddress.mGetConverterByteToUInt16(data, ConvertData, index - 1);
            if (uint16Value == 0)
                strvalue = Res2Str("unused");
            else
                strvalue = uint16Value.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupStopDelay, strvalue);

            // SV지연시간값
            index += 2;
            uint16Value = CalAddress.mGetConverterByteToUInt16(data, ConvertData, index - 1);
            if (uint16Value == 0)
                strvalue = Res2Str("unused");
            else
                strvalue = uint16Value.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupSVDelay, strvalue);

            // 압축기지연시간값
            index += 2;
            uint16Value = CalAddress.mGetConverterByteToUInt16(data, ConvertData, index - 1);
            if (uint16Value == 0)
                strvalue = Res2Str("unused");
            else
                strvalue = uint16Value.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupCompDelay, strvalue);


            // 가열기지연시간값
            index += 2;
            uint16Value = CalAddress.mGetConverterByteToUInt16(data, ConvertData, index - 1);
            if (uint16Value == 0)
                strvalue = Res2Str("unused");
            else
                strvalue = uint16Value.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupHeatingDelay, strvalue);
            
			// Pump Down
            index += 2;
            uint16Value = CalAddress.mGetConverterByteToUInt16(data, ConvertData, index - 1);
            if (uint16Value == 0)
                strvalue = Res2Str("unused");
            else
                strvalue = uint16Value.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupPumpDownTime, strvalue);

			// 사용안함
			index += 2;

			// 시스템 풍량 ON Delay
			index += 2;
			// Byte 126 (address 261) is skipped. This field is byte 128, address 262, the word
			// btnSetupProcessingFanDelay_Click writes and checks through recent_data[62].
			uint16Value = CalAddress.mGetConverterByteToUInt16(data, ConvertData, index - 1);
			if (uint16Value == 0)
				strvalue = Res2Str("unused");
			else
				strvalue = uint16Value.ToString() + Res2Str("sec");
			UpdateTextBlock(txtSetupProcessingFanDelay, strvalue);

            // Mode selections start at byte 134 (address 265). Compressor step codes: 0 unused, 1
            // and 2 shown as the number plus the step text, 3 direct proportional, 4 inverse
            // proportional. The same codes fill the list in btnSetupCompStep_Click.
            index = 134;

            // 압축기스텝
            uint16Value = CalAddress.mGetConverterByteToUInt16(data, ConvertData, index - 1);
            // The branches run in order, so "< 3" only sees 1 and 2 because 0 was handled first.
            if (uint16Value == 0)
                strvalue = Res2Str("unused");
            else if (uint16Value < 3)
                strvalue = uint16Value.ToString() + Res2Str("step");
            else if (uint16Value == 3)
                strvalue = Res2Str("direct_prop");
            else if (uint16Value == 4)
                strvalue = Res2Str("inverse_prop");
            UpdateTextBlock(txtSetupCompStep, strvalue);

            // 예비압축기스텝
            index += 2;
            uint16Value = CalAddress.mGetConverterByteToUInt16(data, ConvertData, index - 1);
            if (uint16Value == 0)
                strvalue = Res2Str("unused");
            else if (uint16Value < 3)
                strvalue = uint16Value.ToString() + Res2Str("step");
            else if (uint16Value == 3)
                strvalue = Res2Str("direct_prop");
            else if (uint16Value == 4)
                strvalue = Res2Str("inverse_prop");
            UpdateTextBlock(txtSetupPreCompStep, strvalue);

            // 재열기스텝
            index += 2;
            // Heater stages go up to 4 instead of 2, so the proportional modes move to codes 5 and
            // 6. For example, raw 5 shows the direct proportional text and raw 3 shows "3" plus
            // the step text.
            uint16Value = CalAddress.mGetConverterByteToUInt16(data, ConvertData, index - 1);
            if (uint16Value == 0)
                strvalue = Res2Str("unused");
            else if (uint16Value < 5)
                strvalue = uint16Value.ToString() + Res2Str("step");
            else if (uint16Value == 5)
                strvalue = Res2Str("direct_prop");
            else if (uint16Value == 6)
                strvalue = Res2Str("inverse_prop");
            UpdateTextBlock(txtSetupReheatHeaterStep, strvalue);

            // 재생기스텝
            index += 2;
            uint16Value = CalAddress.mGetConverterByteToUInt16(data, ConvertData, index - 1);
            // The regen heater step uses the same seven codes as the reheater step and the same
            // list layout in btnSetupRegenHeaterStep_Click.
            if (uint16Value == 0)
                strvalue = Res2Str("unused");
            else if (uint16Value < 5)
                strvalue = uint16Value.ToString() + Res2Str("step");
            else if (uint16Value == 5)
                strvalue = Res2Str("direct_prop");
            else if (uint16Value == 6)
                strvalue = Res2Str("inverse_prop");
            UpdateTextBlock(txtSetupRegenHeaterStep, strvalue);

            // 압축기순서
            index += 2;
            // Alternation words: 0 selects sequential order and 1 runtime-based order. The four
            // alternation buttons offer exactly these two codes.
            uint16Value = CalAddress.mGetConverterByteToUInt16(data, ConvertData, index - 1);
            if (uint16Value == 0)
                strvalue = Res2Str("sequencial");
            else if (uint16Value == 1)
                strvalue = Res2Str("runtime");
            UpdateTextBlock(txtSetupCompAlternation, strvalue);

            // 예비압축기순서
            index += 2;
            uint16Value = CalAddress.mGetConverterByteToUInt16(data, ConvertData, index - 1);
            if (uint16Value == 0)
                strvalue = Res2Str("sequencial");
            else if (uint16Value == 1)
                strvalue = Res2Str("runtime");
            UpdateTextBlock(txtSetupPreCompAlternation, strvalue);

            // 재열기순서
            index += 2;
            uint16Value = CalAddress.mGetConverterByteToUInt16(data, ConvertData, index - 1);
            if (uint16Value == 0)
                strvalue = Res2Str("sequencial");
            else if (uint16Value == 1)
                strvalue = Res2Str("runtime");
            UpdateTextBlock(txtSetupReheatAlternation, strvalue);

            // 재생기순서
            index += 2;
            uint16Value = CalAddress.mGetConverterByteToUInt16(data, ConvertData, index - 1);
            if (uint16Value == 0)
                strvalue = Res2Str("sequencial");
            else if (uint16Value == 1)
                strvalue = Res2Str("runtime");
            UpdateTextBlock(txtSetupRegenHeaterAlternation, strvalue);

            // 제습방식
            index += 2;
            // Dehumidify type code: 0 unused, 1 and 2 the two defrost modes, matching the list in
            // btnSetupDehumiType_Click.
            uint16Value = CalAddress.mGetConverterByteToUInt16(data, ConvertData, index - 1);
            if (uint16Value == 0)
                strvalue = Res2Str("unused");
            else if (uint16Value == 1)
                strvalue = Res2Str("cooling_defrost");
            else if (uint16Value == 2)
                strvalue = Res2Str("heating_defrost");
            UpdateTextBlock(txtSetupDehumiType, strvalue);

            // do14 옵션
            index += 2;
            // The DO14 option selects between the heater and humidify labels, codes 0 and 1. It is
            // the last word of the mode block, at byte 152 (address 274).
            uint16Value = CalAddress.mGetConverterByteToUInt16(data, ConvertData, index - 1);
            if (uint16Value == 0)
                strvalue = Res2Str("heater");
            else if (uint16Value == 1)
                strvalue = Res2Str("humidify");
            UpdateTextBlock(txtSetupDO14, strvalue);

            // Alarm delays run from byte 214 to byte 242, addresses 305 to 319, with one field
            // every two bytes. All are unsigned seconds with 0 shown as unused, and each address
            // matches one of the alarm-time buttons.
            index = 214;

            // 알림접점복귀시간
            uint16Value = CalAddress.mGetConverterByteToUInt16(data, ConvertData, index - 1);
            if (uint16Value == 0)
                strvalue = Res2Str("unused");
            else
                strvalue = uint16Value.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupRemoteAlarm, strvalue);

            // 필터교환알림시간
            index += 2;
            uint16Value = CalAddress.mGetConverterByteToUInt16(data, ConvertData, index - 1);
            if (uint16Value == 0)
                strvalue = Res2Str("unused");
            else
                strvalue = uint16Value.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupFilterAlarm, strvalue);

            // 송풍모터고장알림시간
            index += 2;
            uint16Value = CalAddress.mGetConverterByteToUInt16(data, ConvertData, index - 1);
            if (uint16Value == 0)
                strvalue = Res2Str("unused");
            else
                strvalue = uint16Value.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupMainFanAlarm, strvalue);

            // 풍량모터고장알림시간
            index += 2;
            uint16Value = CalAddress.mGetConverterByteToUInt16(data, ConvertData, index - 1);
            if (uint16Value == 0)
                strvalue = Res2Str("unused");
            else
                strvalue = uint16Value.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupProcessingFanAlarm, strvalue);

            // 재생풍량모터고장알림시간
            index += 2;
            uint16Value = CalAddress.mGetConverterByteToUInt16(data, ConvertData, index - 1);
            if (uint16Value == 0)
                strvalue = Res2Str("unused");
            else
                strvalue = uint16Value.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupRegenFanAlarm, strvalue);

            // 감속모터고장시간
            index += 2;
            uint16Value = CalAddress.mGetConverterByteToUInt16(data, ConvertData, index - 1);
            if (uint16Value == 0)
                strvalue = Res2Str("unused");
            else
                strvalue = uint16Value.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupGearMotorAlarm, strvalue);

            // 압축기A고장시간
            index += 2;
            uint16Value = CalAddress.mGetConverterByteToUInt16(data, ConvertData, index - 1);
            if (uint16Value == 0)
                strvalue = Res2Str("unused");
            else
                strvalue = uint16Value.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupComp1Alarm, strvalue);

            // 압축기B고장시간
            index += 2;
            uint16Value = CalAddress.mGetConverterByteToUInt16(data, ConvertData, index - 1);
            if (uint16Value == 0)
                strvalue = Res2Str("unused");
            else
                strvalue = uint16Value.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupComp2Alarm, strvalue);

            // 예비압축기A고장시간
            index += 2;
            uint16Value = CalAddress.mGetConverterByteToUInt16(data, ConvertData, index - 1);
            if (uint16Value == 0)
                strvalue = Res2Str("unused");
            else
                strvalue = uint16Value.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupPreComp1Alarm, strvalue);

            // 예비압축기B고장시간
            index += 2;
            uint16Value = CalAddress.mGetConverterByteToUInt16(data, ConvertData, index - 1);
            if (uint16Value == 0)
                strvalue = Res2Str("unused");
            else
                strvalue = uint16Value.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupPreComp2Alarm, strvalue);

            // 재열기고장시간
            index += 2;
            uint16Value = CalAddress.mGetConverterByteToUInt16(data, ConvertData, index - 1);
            if (uint16Value == 0)
                strvalue = Res2Str("unused");
            else
                strvalue = uint16Value.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupReheatHeaterAlarm, strvalue);

            // 재생가열기고장시간
            index += 2;
            uint16Value = CalAddress.mGetConverterByteToUInt16(data, ConvertData, index - 1);
            if (uint16Value == 0)
                strvalue = Res2Str("unused");
            else
                strvalue = uint16Value.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupRegenHeaterAlarm, strvalue);

            // 누수검출감지시간
            index += 2;
            uint16Value = CalAddress.mGetConverterByteToUInt16(data, ConvertData, index - 1);
            if (uint16Value == 0)
                strvalue = Res2Str("unused");
            else
                strvalue = uint16Value.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupWaterLeakAlarm, strvalue);

            // 할론감지시간
            index += 2;
            uint16Value = CalAddress.mGetConverterByteToUInt16(data, ConvertData, index - 1);
            if (uint16Value == 0)
                strvalue = Res2Str("unused");
            else
                strvalue = uint16Value.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupHalonAlarm, strvalue);

            // 가습기이상감지시간
            index += 2;
            uint16Value = CalAddress.mGetConverterByteToUInt16(data, ConvertData, index - 1);
            if (uint16Value == 0)
                strvalue = Res2Str("unused");
            else
                strvalue = uint16Value.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupHumiAlarm, strvalue);


            // Limit alarms start at byte 250 (address 323) and are signed tenths. A raw 0 means
            // the alarm is off, and any other value is scaled; for example, raw 350 shows 35.0℃
            // and raw 655 on a humidity alarm shows 65.5%.
            index = 250;

            // 고온경보
            int16Value = CalAddress.mGetConverterByteToInt16(data, ConvertData, index - 1);
            // The zero test is done on the raw Int16 before scaling, so no floating-point
            // comparison is involved and only a stored 0 shows unused.
            if (int16Value == 0)
                strvalue = Res2Str("unused");
            else
            {
                floatValue = int16Value * 0.1;
                strvalue = string.Format(@"{0:F1}℃", floatValue);
            }
            UpdateTextBlock(txtSetupHighTempAlarm, strvalue);

            // 저온경보
            index += 2;
            int16Value = CalAddress.mGetConverterByteToInt16(data, ConvertData, index - 1);
            if (int16Value == 0)
                strvalue = Res2Str("unused");
            else
            {
                floatValue = int16Value * 0.1;
                strvalue = string.Format(@"{0:F1}℃", floatValue);
            }
            UpdateTextBlock(txtSetupLowTempAlarm, strvalue);

            // 고습경보
            index += 2;
            int16Value = CalAddress.mGetConverterByteToInt16(data, ConvertData, index - 1);
            if (int16Value == 0)
                strvalue = Res2Str("unused");
            else
            {
                floatValue = int16Value * 0.1;
                strvalue = string.Format(@"{0:F1}%", floatValue);
            }
            UpdateTextBlock(txtSetupHighHumidAlarm, strvalue);

            // 저습경보
            index += 2;
            int16Value = CalAddress.mGetConverterByteToInt16(data, ConvertData, index - 1);
            if (int16Value == 0)
                strvalue = Res2Str("unused");
            else
            {
                floatValue = int16Value * 0.1;
                strvalue = string.Format(@"{0:F1}%", floatValue);
            }
            UpdateTextBlock(txtSetuplowHumidAlarm, strvalue);

            // Sensor selections start at byte 268 (address 332). An enabled sensor shows its row
            // in the current-values grid and sets its bit in user_items. A 0 hides the row. This
            // keeps the grid and the chart in step about which sensors are present.
            index = 268;
            
			// 배출온습도 Sensor 선택
            uint16Value = CalAddress.mGetConverterByteToUInt16(data, ConvertData, index - 1);
            // Values other than 0 and 1 neither show nor hide the row and leave the mask bit
            // clear.
            if (uint16Value == 0)
            {
                strvalue = Res2Str("unused");
                ShowGrid(rdefOutlet, false);
            }
            else if (uint16Value == 1)
            {
                strvalue = Res2Str("used");
                ShowGrid(rdefOutlet, true);
                // Bit 0x01 later adds both outlet series, 3 and 4, because one selection covers
                // the temperature and humidity pair.
                user_items |= 0x01;
            }
            
            UpdateTextBlock(txtSetupOutletSensor, strvalue);


            // 프리센서
            index += 2;
            uint16Value = CalAddress.mGetConverterByteToUInt16(data, ConvertData, index - 1);
            if (uint16Value == 0)
            {
                strvalue = Res2Str("unused");
                ShowGrid(rdefFree, false);
            }
            else if (uint16Value == 1)
            {
                strvalue = Res2Str("used");
                ShowGrid(rdefFree, true);
                user_items |= 0x02;
            }
            
            UpdateTextBlock(txtSetupFreeSensor, strvalue);

            // 로터센서
            index += 2;
            uint16Value = CalAddress.mGetConverterByteToUInt16(data, ConvertData, index - 1);
            if (uint16Value == 0)
            {
                strvalue = Res2Str("unused");
                ShowGrid(rdefRotor, false);
            }
            else if (uint16Value == 1)
            {
                strvalue = Res2Str("used");
                ShowGrid(rdefRotor, true);
                user_items |= 0x04;
            }
            UpdateTextBlock(txtSetupRotorSensor, strvalue);

            // 예비센서 
            index += 2;
            uint16Value = CalAddress.mGetConverterByteToUInt16(data, ConvertData, index - 1);
            if (uint16Value == 0)
            {
                strvalue = Res2Str("unused");
                ShowGrid(rdefBackup, false);
            }
            else if (uint16Value == 1)
            {
                strvalue = Res2Str("used");
                ShowGrid(rdefBackup, true);
                user_items |= 0x08;
            }
            UpdateTextBlock(txtSetupBackupSensor, strvalue);

            // 재생센서
            index += 2;
            uint16Value = CalAddress.mGetConverterByteToUInt16(data, ConvertData, index - 1);
            if (uint16Value == 0)
            {
                strvalue = Res2Str("unused");
                ShowGrid(rdefRegen, false);
            }
            else if (uint16Value == 1)
            {
                strvalue = Res2Str("used");
                ShowGrid(rdefRegen, true);
                user_items |= 0x10;
            }
            UpdateTextBlock(txtSetupRegenSensor, strvalue);
            
            // 배출온습도변경
            index += 2;
            // Byte 278 (address 337) changes captions only. Code 0 labels the outlet pair as a
            // temperature/humidity sensor and code 1 as a mixed sensor. No data path or chart
            // series depends on it.
            uint16Value = CalAddress.mGetConverterByteToUInt16(data, ConvertData, index - 1);
            if (uint16Value == 0)
            {
                strvalue = Res2Str("outlet_temper_sensor");
                UpdateTextBlock(txtCurOutletCaption, Res2Str("outlet_temper_humi"));
            }
            else if (uint16Value == 1)
            {
                strvalue = Res2Str("mix_sensor");
                UpdateTextBlock(txtCurOutletCaption, Res2Str("mix_th"));
            }
            UpdateTextBlock(txtSetupChangeSensorName, strvalue);

            // 입구온도센서 사용옵션
            index += 2;
            // The inlet option at byte 280 (address 338) sets bit 0x20, which later adds both
            // inlet series, 9 and 10.
            uint16Value = CalAddress.mGetConverterByteToUInt16(data, ConvertData, index - 1);
            if (uint16Value == 0)
            {
                strvalue = Res2Str("unused");
                ShowGrid(rdefInlet, false);
            }
            else if (uint16Value == 1)
            {
                strvalue = Res2Str("used");
                ShowGrid(rdefInlet, true);
                user_items |= 0x20;
            }
            UpdateTextBlock(txtSetupInletSensor, strvalue);

            // Analog output assignments sit at bytes 292 to 298, addresses 344 to 347. Codes 0 to
            // 8 map to the same nine labels listed by btnSetupAO1Output_Click and its three
            // siblings, so the display and the edit list stay aligned.
            index = 292;

            // AO1 출력 옵션
            uint16Value = CalAddress.mGetConverterByteToUInt16(data, ConvertData, index - 1);
            if (uint16Value == 0)
                strvalue = Res2Str("cooling");
            else if (uint16Value == 1)
                strvalue = Res2Str("heating");
            else if (uint16Value == 2)
                strvalue = Res2Str("pre_cooling");
            else if (uint16Value == 3)
                strvalue = Res2Str("pre_heating");
            else if (uint16Value == 4)
                strvalue = Res2Str("react_heating");
            else if (uint16Value == 5)
                strvalue = Res2Str("damper1");
            else if (uint16Value == 6)
                strvalue = Res2Str("damper2");
            else if (uint16Value == 7)
                strvalue = Res2Str("damper3");
            else if (uint16Value == 8)
                strvalue = Res2Str("damper4");
            UpdateTextBlock(txtSetupAO1Output, strvalue);

            // AO2 출력 옵션
            index += 2;
            uint16Value = CalAddress.mGetConverterByteToUInt16(data, ConvertData, index - 1);
            if (uint16Value == 0)
                strvalue = Res2Str("cooling");
            else if (uint16Value == 1)
                strvalue = Res2Str("heating");
            else if (uint16Value == 2)
                strvalue = Res2Str("pre_cooling");
            else if (uint16Value == 3)
                strvalue = Res2Str("pre_heating");
            else if (uint16Value == 4)
                strvalue = Res2Str("react_heating");
            else if (uint16Value == 5)
                strvalue = Res2Str("damper1");
            else if (uint16Value == 6)
                strvalue = Res2Str("damper2");
            else if (uint16Value == 7)
                strvalue = Res2Str("damper3");
            else if (uint16Value == 8)
                strvalue = Res2Str("damper4");
            UpdateTextBlock(txtSetupAO2Output, strvalue);

            // AO3 출력 옵션
            index += 2;
            uint16Value = CalAddress.mGetConverterByteToUInt16(data, ConvertData, index - 1);
            if (uint16Value == 0)
                strvalue = Res2Str("cooling");
            else if (uint16Value == 1)
                strvalue = Res2Str("heating");
            else if (uint16Value == 2)
                strvalue = Res2Str("pre_cooling");
            else if (uint16Value == 3)
                strvalue = Res2Str("pre_heating");
            else if (uint16Value == 4)
                strvalue = Res2Str("react_heating");
            else if (uint16Value == 5)
                strvalue = Res2Str("damper1");
            else if (uint16Value == 6)
                strvalue = Res2Str("damper2");
            else if (uint16Value == 7)
                strvalue = Res2Str("damper3");
            else if (uint16Value == 8)
                strvalue = Res2Str("damper4");
            UpdateTextBlock(txtSetupAO3Output, strvalue);

            // AO4 출력 옵션
            index += 2;
            uint16Value = CalAddress.mGetConverterByteToUInt16(data, ConvertData, index - 1);
            if (uint16Value == 0)
                strvalue = Res2Str("cooling");
            else if (uint16Value == 1)
                strvalue = Res2Str("heating");
            else if (uint16Value == 2)
                strvalue = Res2Str("pre_cooling");
            else if (uint16Value == 3)
                strvalue = Res2Str("pre_heating");
            else if (uint16Value == 4)
                strvalue = Res2Str("react_heating");
            else if (uint16Value == 5)
                strvalue = Res2Str("damper1");
            else if (uint16Value == 6)
                strvalue = Res2Str("damper2");
            else if (uint16Value == 7)
                strvalue = Res2Str("damper3");
            else if (uint16Value == 8)
                strvalue = Res2Str("damper4");
            UpdateTextBlock(txtSetupAO4Output, strvalue);
           
            // AO1보정값
            index += 2;
            // The AO corrections (addresses 348 to 351) are signed whole percents with no scaling,
            // so raw −5 shows "-5%". The matching buttons limit input to −50..50 with scale 1.
            int16Value = CalAddress.mGetConverterByteToInt16(data, ConvertData, index - 1);
            strvalue = int16Value.ToString() + "%";
            UpdateTextBlock(txtSetupAO1Correction, strvalue);

            // AO2보정값
            index += 2;
            int16Value = CalAddress.mGetConverterByteToInt16(data, ConvertData, index - 1);
            strvalue = int16Value.ToString() + "%";
            UpdateTextBlock(txtSetupAO2Correction, strvalue);

            // AO3보정값
            index += 2;
            int16Value = CalAddress.mGetConverterByteToInt16(data, ConvertData, index - 1);
            strvalue = int16Value.ToString() + "%";
            UpdateTextBlock(txtSetupAO3Correction, strvalue);

            // AO4보정값
            index += 2;
            int16Value = CalAddress.mGetConverterByteToInt16(data, ConvertData, index - 1);
            strvalue = int16Value.ToString() + "%";
            UpdateTextBlock(txtSetupAO4Correction, strvalue);

            // 송풍모터누적가동시간
            index += 2;
            // Accumulated running hours follow at bytes 308 to 340 (addresses 352 to 368), one
            // field per output. They are read as signed words and printed without scaling,
            // followed by the localized hours text.
            int16Value = CalAddress.mGetConverterByteToInt16(data, ConvertData, index - 1);
            strvalue = int16Value.ToString() + Res2Str("hours");
            UpdateTextBlock(txtMainFanAccumTime, strvalue);

            // 풍량모터누적가독시간
            index += 2;
            int16Value = CalAddress.mGetConverterByteToInt16(data, ConvertData, index - 1);
            strvalue = int16Value.ToString() + Res2Str("hours");
            UpdateTextBlock(txtProcessingFanAccumTime, strvalue);

            // 재생풍량모터누적가독시간
            index += 2;
            int16Value = CalAddress.mGetConverterByteToInt16(data, ConvertData, index - 1);
            strvalue = int16Value.ToString() + Res2Str("hours");
            UpdateTextBlock(txtRegenFanAccumTime, strvalue);

            // 감속모터누적가독시간
            index += 2;
            int16Value = CalAddress.mGetConverterByteToInt16(data, ConvertData, index - 1);
            strvalue = int16Value.ToString() + Res2Str("hours");
            UpdateTextBlock(txtGearMotorAccumTime, strvalue);

            // 압축기A누적가독시간
            index += 2;
            int16Value = CalAddress.mGetConverterByteToInt16(data, ConvertData, index - 1);
            strvalue = int16Value.ToString() + Res2Str("hours");
            UpdateTextBlock(txtComp1AccumTime, strvalue);

            // 압축기B누적가독시간
            index += 2;
            int16Value = CalAddress.mGetConverterByteToInt16(data, ConvertData, index - 1);
            strvalue = int16Value.ToString() + Res2Str("hours");
            UpdateTextBlock(txtComp2AccumTime, strvalue);

            // 예비압축기A누적가독시간
            index += 2;
            int16Value = CalAddress.mGetConverterByteToInt16(data, ConvertData, index - 1);
            strvalue = int16Value.ToString() + Res2Str("hours");
            UpdateTextBlock(txtPreComp1AccumTime, strvalue);

            // 예비압축기B누적가독시간
            index += 2;
            int16Value = CalAddress.mGetConverterByteToInt16(data, ConvertData, index - 1);
            strvalue = int16Value.ToString() + Res2Str("hours");
            UpdateTextBlock(txtPreComp2AccumTime, strvalue);

            // 재열기1접점선택누적가독시간
            index += 2;
            int16Value = CalAddress.mGetConverterByteToInt16(data, ConvertData, index - 1);
            strvalue = int16Value.ToString() + Res2Str("hours");
            UpdateTextBlock(txtHeater1AccumTime, strvalue);

            // 재열기2접점선택누적가독시간
            index += 2;
            int16Value = CalAddress.mGetConverterByteToInt16(data, ConvertData, index - 1);
            strvalue = int16Value.ToString() + Res2Str("hours");
            UpdateTextBlock(txtHeater2AccumTime, strvalue);

            // 재열기3접점선택누적가독시간
            index += 2;
            int16Value = CalAddress.mGetConverterByteToInt16(data, ConvertData, index - 1);
            strvalue = int16Value.ToString() + Res2Str("hours");
            UpdateTextBlock(txtHeater3AccumTime, strvalue);

            // 재열기4접점선택누적가독시간
            index += 2;
            int16Value = CalAddress.mGetConverterByteToInt16(data, ConvertData, index - 1);
            strvalue = int16Value.ToString() + Res2Str("hours");
            UpdateTextBlock(txtHeater4AccumTime, strvalue);

            // 재생1접점선택누적가독시간
            index += 2;
            int16Value = CalAddress.mGetConverterByteToInt16(data, ConvertData, index - 1);
            strvalue = int16Value.ToString() + Res2Str("hours");
            UpdateTextBlock(txtRegenHeater1AccumTime, strvalue);

            // 재생2접점선택누적가독시간
            index += 2;
            int16Value = CalAddress.mGetConverterByteToInt16(data, ConvertData, index - 1);
            strvalue = int16Value.ToString() + Res2Str("hours");
            UpdateTextBlock(txtRegenHeater2AccumTime, strvalue);

            // 재생3접점선택누적가독시간
            index += 2;
            int16Value = CalAddress.mGetConverterByteToInt16(data, ConvertData, index - 1);
            strvalue = int16Value.ToString() + Res2Str("hours");
            UpdateTextBlock(txtRegenHeater3AccumTime, strvalue);

            // 재생4접점선택누적가독시간
            index += 2;
            int16Value = CalAddress.mGetConverterByteToInt16(data, ConvertData, index - 1);
            strvalue = int16Value.ToString() + Res2Str("hours");
            UpdateTextBlock(txtRegenHeater4AccumTime, strvalue);

            // 제습기제습기누적가독시간
            index += 2;
            int16Value = CalAddress.mGetConverterByteToInt16(data, ConvertData, index - 1);
            strvalue = int16Value.ToString() + Res2Str("hours");
            UpdateTextBlock(txtDehumiAccumTime, strvalue);

            // Sensor calibration offsets start at byte 348 (address 372) and are signed tenths;
            // for example, raw −15 shows −1.5℃. Their addresses 372 to 381 are the ones the
            // correction buttons write, with scale 10 and limits −20..20.
            index = 348;

            // 온도보정값
            int16Value = CalAddress.mGetConverterByteToInt16(data, ConvertData, index - 1);
            floatValue = int16Value * 0.1;
            strvalue = string.Format(@"{0:F1}℃", floatValue);
            UpdateTextBlock(txtSetupControlTempCorrection, strvalue);

            // 습도보정값
            index += 2;
            int16Value = CalAddress.mGetConverterByteToInt16(data, ConvertData, index - 1);
            floatValue = int16Value * 0.1;
            strvalue = string.Format(@"{0:F1}%", floatValue);
            UpdateTextBlock(txtSetupControlHumidCorrection, strvalue);

            // 출구온도보정값
            index += 2;
            int16Value = CalAddress.mGetConverterByteToInt16(data, ConvertData, index - 1);
            floatValue = int16Value * 0.1;
            strvalue = string.Format(@"{0:F1}℃", floatValue);
            UpdateTextBlock(txtSetupOutletTempCorrection, strvalue);

            // 출구습도보정값
            index += 2;
            int16Value = CalAddress.mGetConverterByteToInt16(data, ConvertData, index - 1);
            floatValue = int16Value * 0.1;
            strvalue = string.Format(@"{0:F1}%", floatValue);
            UpdateTextBlock(txtSetupOutletHumidCorrection, strvalue);

            // 프리온도보정값
            index += 2;
            int16Value = CalAddress.mGetConverterByteToInt16(data, ConvertData, index - 1);
            floatValue = int16Value * 0.1;
            strvalue = string.Format(@"{0:F1}℃", floatValue);
            UpdateTextBlock(txtSetupFreeTempCorrection, strvalue);

            // 로터온도보정값
            index += 2;
            int16Value = CalAddress.mGetConverterByteToInt16(data, ConvertData, index - 1);
            floatValue = int16Value * 0.1;
            strvalue = string.Format(@"{0:F1}℃", floatValue);
            UpdateTextBlock(txtSetupRotorTempeCorrection, strvalue);

            // 예비온도보정값
            index += 2;
            int16Value = CalAddress.mGetConverterByteToInt16(data, ConvertData, index - 1);
            floatValue = int16Value * 0.1;
            strvalue = string.Format(@"{0:F1}℃", floatValue);
            UpdateTextBlock(txtSetupBackupTempCorrection, strvalue);

            // 재생온도보정값
            index += 2;
            int16Value = CalAddress.mGetConverterByteToInt16(data, ConvertData, index - 1);
            floatValue = int16Value * 0.1;
            strvalue = string.Format(@"{0:F1}℃", floatValue);
            UpdateTextBlock(txtSetupRegenTempCorrection, strvalue);

            // 내부온도보정값
            index += 2;
            int16Value = CalAddress.mGetConverterByteToInt16(data, ConvertData, index - 1);
            floatValue = int16Value * 0.1;
            strvalue = string.Format(@"{0:F1}℃", floatValue);
            UpdateTextBlock(txtSetupInletTempCorrection, strvalue);

            // 내부습도보정값
            index += 2;
            int16Value = CalAddress.mGetConverterByteToInt16(data, ConvertData, index - 1);
            floatValue = int16Value * 0.1;
            strvalue = string.Format(@"{0:F1}%", floatValue);
            UpdateTextBlock(txtSetupInletHumidCorrection, strvalue);

            // Setpoints and deviations start at byte 372 (address 384), all signed tenths. Each
            // field's address is 384 plus its position in this block. Regen temperature, the sixth
            // field, is therefore address 389, the address btnSetupRegenTemper_Click writes.
            index = 372;

            // 온도목표
            int16Value = CalAddress.mGetConverterByteToInt16(data, ConvertData, index - 1);
            floatValue = int16Value * 0.1;
            strvalue = string.Format(@"{0:F1}℃", floatValue);
            UpdateTextBlock(txtSetupTemper, strvalue);

            // 습도목표
            index += 2;
            int16Value = CalAddress.mGetConverterByteToInt16(data, ConvertData, index - 1);
            floatValue = int16Value * 0.1;
            strvalue = string.Format(@"{0:F1}%", floatValue);
            UpdateTextBlock(txtSetupHumid, strvalue);

            // 온도냉각편차
            index += 2;
            int16Value = CalAddress.mGetConverterByteToInt16(data, ConvertData, index - 1);
            floatValue = int16Value * 0.1;
            strvalue = string.Format(@"{0:F1}℃", floatValue);
            UpdateTextBlock(txtSetupCoolingDeviation, strvalue);

            // 온도가열편차
            index += 2;
            int16Value = CalAddress.mGetConverterByteToInt16(data, ConvertData, index - 1);
            floatValue = int16Value * 0.1;
            strvalue = string.Format(@"{0:F1}℃", floatValue);
            UpdateTextBlock(txtSetupHeatingDeviation, strvalue);

            // 외기제습편차
            index += 2;
            int16Value = CalAddress.mGetConverterByteToInt16(data, ConvertData, index - 1);
            floatValue = int16Value * 0.1;
            strvalue = string.Format(@"{0:F1}%", floatValue);
            UpdateTextBlock(txtSetupDehumidifyDeviation, strvalue);

            // 재생온도
            index += 2;
            // Regen temperature is the field the chart's react series is compared against on
            // screen, but it is only text here; setpoints are never plotted.
            int16Value = CalAddress.mGetConverterByteToInt16(data, ConvertData, index - 1);
            floatValue = int16Value * 0.1;
            strvalue = string.Format(@"{0:F1}℃", floatValue);
            UpdateTextBlock(txtSetupRegenTemper, strvalue);

            // 재생온도편차
            index += 2;
            int16Value = CalAddress.mGetConverterByteToInt16(data, ConvertData, index - 1);
            floatValue = int16Value * 0.1;
            strvalue = string.Format(@"{0:F1}℃", floatValue);
            UpdateTextBlock(txtSetupRegenDev, strvalue);

            // 프리온도
            index += 2;
            int16Value = CalAddress.mGetConverterByteToInt16(data, ConvertData, index - 1);
            floatValue = int16Value * 0.1;
            strvalue = string.Format(@"{0:F1}℃", floatValue);
            UpdateTextBlock(txtSetupFreeCoolerTemper, strvalue);

            // 프리온도편차
            index += 2;
            int16Value = CalAddress.mGetConverterByteToInt16(data, ConvertData, index - 1);
            floatValue = int16Value * 0.1;
            strvalue = string.Format(@"{0:F1}℃", floatValue);
            UpdateTextBlock(txtSetupFreeCoolingDev, strvalue);

            // 재생퍼지운전온도
            index += 2;
            int16Value = CalAddress.mGetConverterByteToInt16(data, ConvertData, index - 1);
            floatValue = int16Value * 0.1;
            strvalue = string.Format(@"{0:F1}℃", floatValue);
            UpdateTextBlock(txtSetupRegenPurgeTemper, strvalue);

            // 재생퍼지오온도편차
            index += 2;
            int16Value = CalAddress.mGetConverterByteToInt16(data, ConvertData, index - 1);
            floatValue = int16Value * 0.1;
            strvalue = string.Format(@"{0:F1}℃", floatValue);
            UpdateTextBlock(txtSetupRegenPurgeDev, strvalue);

            // 재생초과열온도
            index += 2;
            int16Value = CalAddress.mGetConverterByteToInt16(data, ConvertData, index - 1);
            floatValue = int16Value * 0.1;
            strvalue = string.Format(@"{0:F1}℃", floatValue);
            UpdateTextBlock(txtSetupRegenOverHeatTemper, strvalue);

            // 프리온도편차
            index += 2;
            int16Value = CalAddress.mGetConverterByteToInt16(data, ConvertData, index - 1);
            floatValue = int16Value * 0.1;
            strvalue = string.Format(@"{0:F1}℃", floatValue);
            UpdateTextBlock(txtSetupFreeHeatingDev, strvalue);

            // 습도가습편차
            index += 2;
            int16Value = CalAddress.mGetConverterByteToInt16(data, ConvertData, index - 1);
            floatValue = int16Value * 0.1;
            strvalue = string.Format(@"{0:F1}%", floatValue);
            UpdateTextBlock(txtSetupHumidifyDeviation, strvalue);

            // 사용안함
            index += 2;

            // 댐퍼설정값1
            index += 2;
            // Byte 400 (address 398) is skipped above. For one protocol it holds the sleep-mode
            // flag decoded further down. The four damper positions follow at addresses 399 to 402
            // as unsigned whole percents.
            uint16Value = CalAddress.mGetConverterByteToUInt16(data, ConvertData, index - 1);
            strvalue = uint16Value.ToString() + "%";
            UpdateTextBlock(txtSetupDamper1, strvalue);

            // 댐퍼설정값2
            index += 2;
            uint16Value = CalAddress.mGetConverterByteToUInt16(data, ConvertData, index - 1);
            strvalue = uint16Value.ToString() + "%";
            UpdateTextBlock(txtSetupDamper2, strvalue);

            // 댐퍼설정값3
            index += 2;
            uint16Value = CalAddress.mGetConverterByteToUInt16(data, ConvertData, index - 1);
            strvalue = uint16Value.ToString() + "%";
            UpdateTextBlock(txtSetupDamper3, strvalue);

            // 댐퍼설정값4
            index += 2;
            uint16Value = CalAddress.mGetConverterByteToUInt16(data, ConvertData, index - 1);
            strvalue = uint16Value.ToString() + "%";
            UpdateTextBlock(txtSetupDamper4, strvalue);

            // Temperature and humidity limits are decoded only for the two keys tested here. Their
            // positions come from CalAddress.mGetConverterAddressPos with the address itself (301,
            // 302, 328, 329). The returned position is passed to the converter as is, while the
            // hard-coded offsets above are passed as index − 1.
            if (controller.ProtocolKey == "DDDDC470V111001" || controller.ProtocolKey == "DDDDC470V112001")
            {
                // 220V 전용
                index = CalAddress.mGetConverterAddressPos(301);
                // Signed tenths, so raw 150 shows 15.0℃. btnSetupTemperUpper_Click uses the lower
                // limit word (recent_data[101]) as its own minimum.
                int16Value = CalAddress.mGetConverterByteToInt16(data, ConvertData, index);
                strvalue = String.Format("{0:F1}℃", int16Value * 0.1);
                UpdateTextBlock(txtSetupTemperLower, strvalue);

                index = CalAddress.mGetConverterAddressPos(302);
                int16Value = CalAddress.mGetConverterByteToInt16(data, ConvertData, index);
                strvalue = String.Format("{0:F1}℃", int16Value * 0.1);
                UpdateTextBlock(txtSetupTemperUpper, strvalue);

                index = CalAddress.mGetConverterAddressPos(328);
                int16Value = CalAddress.mGetConverterByteToInt16(data, ConvertData, index);
                strvalue = String.Format("{0:F1}%", int16Value * 0.1);
                UpdateTextBlock(txtSetupHumiLower, strvalue);

                index = CalAddress.mGetConverterAddressPos(329);
                int16Value = CalAddress.mGetConverterByteToInt16(data, ConvertData, index);
                strvalue = String.Format("{0:F1}%", int16Value * 0.1);
                UpdateTextBlock(txtSetupHumiUpper, strvalue);

                // Only the key that shows the sleep controls in the constructor reaches this
                // block, so for other protocols these text blocks keep whatever InitializeUI left.
                if (controller.ProtocolKey == "DDDDC470V112001")
                {
                    // 수면모드

                    index = CalAddress.mGetConverterAddressPos(251);

					// The sleep flag is bit 0x40 of the byte at the position
					// mGetConverterAddressPos returns for the status address 251, the same word
					// whose bit 0x01 is the run state.
					SetLEDForSystem(data[index], 0x40, imgSystemSleepMode);

                    index = CalAddress.mGetConverterAddressPos(275);
                    // Sleep humidity and deviation are unsigned tenths; for example, raw 450 shows
                    // 45.0%. Their buttons write addresses 275 and 276 with scale 10.
                    uint16Value = CalAddress.mGetConverterByteToUInt16(data, ConvertData, index);
                    strvalue = String.Format("{0:F1}%", uint16Value * 0.1);
                    UpdateTextBlock(txtSetupSleepModeHumi, strvalue);

                    index = CalAddress.mGetConverterAddressPos(276);
                    uint16Value = CalAddress.mGetConverterByteToUInt16(data, ConvertData, index);
                    strvalue = String.Format("{0:F1}%", uint16Value * 0.1);
                    UpdateTextBlock(txtSetupSleepModeDev, strvalue);

                    // Address 398 is the word skipped above between the humidify deviation and
                    // damper 1. Here only 0 versus non-zero matters: any non-zero value shows
                    // "used".
                    index = CalAddress.mGetConverterAddressPos(398);
                    uint16Value = CalAddress.mGetConverterByteToUInt16(data, ConvertData, index);
                    if (uint16Value == 0)
                        strvalue = Res2Str("unused");
                    else
                        strvalue = Res2Str("used");
                    UpdateTextBlock(txtSetupSleepMode, strvalue);
                }
            }
            #endregion

            #region write data to realtime grpah
            // Posted only after every field is decoded, so the chart receives this frame's values
            // together with the final user_items mask.
            UpdateRealtimeGraph(curTemperValue, curHumidValue, //
                curOuterTemperValue, curOuterHumidValue, //
                curPreValue, curRotorValue, //
                curReservedValue, curReactValue,
                curInnerTemperValue, curInnerHumidValue, user_items);
            #endregion
        }

        private delegate void ShowTHCurrentInCurValuesPanelDelegate(System.Windows.Controls.RowDefinition rdef, bool bShow);

        /// <summary>
        /// Performs the same row show/hide as ShowGrid, split into a marshalling wrapper and a
        /// worker. The posted delegate targets the worker directly, so the queued call does not
        /// repeat the thread check.
        /// </summary>
        private void ShowTHCurrentInCurValuesPanel(System.Windows.Controls.RowDefinition rdef, bool bShow)
        {
            if (rdef.CheckAccess())
                ShowTHCurrentInCurValuesPanelCall(rdef, bShow);
            else
                rdef.Dispatcher.BeginInvoke(new ShowTHCurrentInCurValuesPanelDelegate(ShowTHCurrentInCurValuesPanelCall), rdef, bShow);
        }

        /// <summary>
        /// Runs on the row's own thread. The heights 45 and 0 match those ShowGrid uses, so either
        /// path leaves a row in the same state.
        /// </summary>
        private void ShowTHCurrentInCurValuesPanelCall(System.Windows.Controls.RowDefinition rdef, bool bShow)
        {
            if (bShow)
                rdef.Height = new GridLength(45);
            else
                rdef.Height = new GridLength(0);
        }

        private delegate void UpdateRealtimGraphDelegate(double value1, double value2, double value3, double value4, double value5, //
            double value6, double value7, double value8, double value9, double value10, byte userItem);

        /// <summary>
        /// Always posts through BeginInvoke, even when already on the UI thread. The chart update
        /// therefore runs after the dispatcher's current work and UpdateUI never waits for it.
        /// Arguments are passed as boxed objects in the order value1 to value10 and then userItem,
        /// and must match UpdateRealtimGraphDelegate.
        /// </summary>
        private void UpdateRealtimeGraph(double value1, double value2, double value3, double value4, double value5, //
            double value6, double value7, double value8, double value9, double value10, byte userItem)
        {
            // realtimePlotter's dispatcher owns the bound collections, so all mutation of
            // rtgraph_col1 to rtgraph_col10 is funnelled through this call.
            realtimePlotter.Dispatcher.BeginInvoke(new UpdateRealtimGraphDelegate(UpdateRealtimeGraphCall), //
                value1, value2, value3, value4, value5, //
                value6, value7, value8, value9, value10, userItem);
        }

        /// <summary>
        /// Runs on the plotter's dispatcher. It first drops from each series the leading samples
        /// older than RealtimeGraphWidth minutes, then appends one sample per enabled series, all
        /// with the same timestamp. Samples are appended in time order, so the oldest is at index 0
        /// and trimming can stop at the first recent one. Any exception is logged with its stack
        /// trace and then swallowed, so one failed update loses only that sample and later frames
        /// still plot.
        /// </summary>
        private void UpdateRealtimeGraphCall(double value1, double value2, double value3, double value4, double value5, //
            double value6, double value7, double value8, double value9, double value10, byte userItem)
        {
            DateTime currentTime = DateTime.Now;

            try
            {
                // remove data older than the graph width
                while (true)
                {
                    // Window check: RealtimeGraphWidth is multiplied by 60, so with a width of 10
                    // the limit is 600 s and a sample 601 s old is removed. DateTime.Now is read
                    // afresh on each pass rather than reusing currentTime.
                    if (rtgraph_col1.Count > 0)
                    {
                        RealtimeGraphItem data = rtgraph_col1[0];
                        if ((DateTime.Now - data.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                            rtgraph_col1.RemoveAt(0);
                        else
                            break;
                    }
                    else
                        break;
                }

                // Each series is trimmed in its own loop because the optional series hold fewer
                // samples than series 1 and 2, and their first items can have different ages.
                while (true)
                {
                    if (rtgraph_col2.Count > 0)
                    {
                        RealtimeGraphItem data = rtgraph_col2[0];
                        if ((DateTime.Now - data.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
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
                        RealtimeGraphItem data = rtgraph_col3[0];
                        if ((DateTime.Now - data.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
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
                        RealtimeGraphItem data = rtgraph_col4[0];
                        if ((DateTime.Now - data.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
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
                        RealtimeGraphItem data = rtgraph_col5[0];
                        if ((DateTime.Now - data.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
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
                        RealtimeGraphItem data = rtgraph_col6[0];
                        if ((DateTime.Now - data.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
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
                        RealtimeGraphItem data = rtgraph_col7[0];
                        if ((DateTime.Now - data.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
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
                        RealtimeGraphItem data = rtgraph_col8[0];
                        if ((DateTime.Now - data.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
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
                        RealtimeGraphItem data = rtgraph_col9[0];
                        if ((DateTime.Now - data.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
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
                        RealtimeGraphItem data = rtgraph_col10[0];
                        if ((DateTime.Now - data.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                            rtgraph_col10.RemoveAt(0);
                        else
                            break;
                    }
                    else
                        break;
                }

                // 마지막 시간 보다 최신 데이터 일 때만 추가
                if (rtgraph_col1.Count > 0)
                {
                    // Duplicate guard: series 1 receives a sample every time this method gets past
                    // this check, so its last timestamp is the newest anywhere. If a call's clock
                    // reading is not later, for example when two queued posts read the same
                    // DateTime.Now, the method returns and adds nothing to any series.
                    RealtimeGraphItem data = rtgraph_col1[rtgraph_col1.Count - 1];
                    if (currentTime <= data.Date)
                        return;
                }

                // add last datas 
                rtgraph_col1.Add(new RealtimeGraphItem() { Date = currentTime, Rate = value1 });
                // Control temperature and humidity are plotted on every accepted call. Series 3 to
                // 10 below depend on the user_items bits decoded from the sensor-selection words.
                rtgraph_col2.Add(new RealtimeGraphItem() { Date = currentTime, Rate = value2 });

                // Bit 0x01 adds both outlet values, because one outlet selection enables the pair.
                if ((userItem & 0x01) > 0)
                {
                    rtgraph_col3.Add(new RealtimeGraphItem() { Date = currentTime, Rate = value3 });
                    rtgraph_col4.Add(new RealtimeGraphItem() { Date = currentTime, Rate = value4 });
                }

                // The single-sensor bits 0x02, 0x04, 0x08 and 0x10 map one-to-one to series 5, 6,
                // 7 and 8.
                if ((userItem & 0x02) > 0)
                    rtgraph_col5.Add(new RealtimeGraphItem() { Date = currentTime, Rate = value5 });

                if ((userItem & 0x04) > 0)
                    rtgraph_col6.Add(new RealtimeGraphItem() { Date = currentTime, Rate = value6 });

                if ((userItem & 0x08) > 0)
                    rtgraph_col7.Add(new RealtimeGraphItem() { Date = currentTime, Rate = value7 });

                if ((userItem & 0x10) > 0)
                    rtgraph_col8.Add(new RealtimeGraphItem() { Date = currentTime, Rate = value8 });

                // Bit 0x20 adds both inlet series, 9 and 10, mirroring the outlet pair.
                if ((userItem & 0x20) > 0)
                {
                    rtgraph_col9.Add(new RealtimeGraphItem() { Date = currentTime, Rate = value9 });
                    rtgraph_col10.Add(new RealtimeGraphItem() { Date = currentTime, Rate = value10 });
                }
            }
            catch (Exception e)
            {
                // The class and method name prefix identifies the source of the entry in the
                // shared log.
                Logging.PrintLog("DV_DryDehumi_DDC470_V102::UpdateRealtimeGraphCall() : " + e.Message + "\n" + e.StackTrace);
            }
        }
        #endregion

        /// <summary>
        /// Temperature setpoint edit: passes address 384, scale 10 and limits −20..80 to the base
        /// setup dialog, with the displayed text as the starting value. Scale 10 matches the tenths
        /// UpdateUI applies when it shows this address from byte 372.
        /// </summary>
        void btnSetupTemper_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format(@"{0} : -20.0~80.0℃", Res2Str("range"));
            SetupControllerValue(Res2Str("set_temp"), txtSetupTemper.Text, "℃", 384, 10, strRange, -20, 80);
        }

        /// <summary>
        /// The humidity setpoint at address 385 uses the same tenths scale with limits 0..100.
        /// </summary>
        void btnSetupHumid_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format(@"{0} : 0.0~100.0%", Res2Str("range"));
            SetupControllerValue(Res2Str("set_humi"), txtSetupHumid.Text, "%", 385, 10, strRange, 0, 100);
        }

        /// <summary>
        /// The cooling and heating deviations are addresses 386 and 387, both tenths with limits
        /// 0.1..9.9, so a deviation of 0 cannot be entered.
        /// </summary>
        void btnSetupCoolingDeviation_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format(@"{0} : 0.1~9.9℃", Res2Str("range"));
            SetupControllerValue(Res2Str("cooling_dev"), txtSetupCoolingDeviation.Text, "℃", 386, 10, strRange, 0.1, 9.9);
        }

        void btnSetupHeatingDeviation_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format(@"{0} : 0.1~9.9℃", Res2Str("range"));
            SetupControllerValue(Res2Str("heating_dev"), txtSetupHeatingDeviation.Text, "℃", 387, 10, strRange, 0.1, 9.9);
        }

        /// <summary>
        /// The humidify deviation is address 397, the last deviation field in UpdateUI's setpoint
        /// block, even though the button sits beside the dehumidify one at 388.
        /// </summary>
        void btnSetupHumidifyDeviation_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format(@"{0} : 0.1~9.9%", Res2Str("range"));
            SetupControllerValue(Res2Str("humidifi_dev"), txtSetupHumidifyDeviation.Text, "%", 397, 10, strRange, 0.1, 9.9);
        }

        /// <summary>
        /// The dehumidify deviation is address 388, tenths, 0.1..9.9%.
        /// </summary>
        void btnSetupDehumidifyDeviation_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format(@"{0} : 0.1~9.9%", Res2Str("range"));
            SetupControllerValue(Res2Str("dehumidifi_dev"), txtSetupDehumidifyDeviation.Text, "%", 388, 10, strRange, 0.1, 9.9);
        }

        /// <summary>
        /// Delay edits pass the range 1..250 seconds with scale 1, plus 0 labelled "unused" as a
        /// separate choice. The last argument checks the cached word at address − 200, here
        /// recent_data[55] for address 255, to report whether the current setting is that 0.
        /// </summary>
        void btnSetupPowerReturn_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format(@"{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));
            // The same address-minus-200 pairing is used by every SingleMatchedValue call in this
            // class; for example, stop delay writes 256 and reads recent_data[56].
            SetupControllerValue_SingleMatchedValue(Res2Str("outage_recovery"), txtSetupPowerReturn.Text, Res2Str("sec"), 255, 1, strRange, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[55] == 0);
        }

        void btnSetupStopDelay_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format(@"{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("stop_delay"), txtSetupStopDelay.Text, Res2Str("sec"), 256, 1, strRange, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[56] == 0);
        }

        /// <summary>
        /// Lists the nine output functions with the same 0 to 8 codes UpdateUI decodes for the AO
        /// assignment words. The cached word recent_data[144] for address 344 is passed as the
        /// current value.
        /// </summary>
        void btnSetupAO1Output_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems listValues = new XProtocol.SetupWindows.ListValueItems();
            listValues.Add(0, Res2Str("cooling"));
            listValues.Add(1, Res2Str("heating"));
            listValues.Add(2, Res2Str("pre_cooling"));
            listValues.Add(3, Res2Str("pre_heating"));
            listValues.Add(4, Res2Str("react_heating"));
            listValues.Add(5, Res2Str("damper1"));
            listValues.Add(6, Res2Str("damper2"));
            listValues.Add(7, Res2Str("damper3"));
            listValues.Add(8, Res2Str("damper4"));

            // The AO1 to AO4 handlers differ only in their label and in the address pair (344/144
            // up to 347/147).
            SetupControllerListValue("AO1", controller.recent_data[144], 344, true, listValues);
        }

        void btnSetupAO2Output_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems listValues = new XProtocol.SetupWindows.ListValueItems();
            listValues.Add(0, Res2Str("cooling"));
            listValues.Add(1, Res2Str("heating"));
            listValues.Add(2, Res2Str("pre_cooling"));
            listValues.Add(3, Res2Str("pre_heating"));
            listValues.Add(4, Res2Str("react_heating"));
            listValues.Add(5, Res2Str("damper1"));
            listValues.Add(6, Res2Str("damper2"));
            listValues.Add(7, Res2Str("damper3"));
            listValues.Add(8, Res2Str("damper4"));

            SetupControllerListValue("AO2", controller.recent_data[145], 345, true, listValues);
        }

        void btnSetupAO3Output_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems listValues = new XProtocol.SetupWindows.ListValueItems();
            listValues.Add(0, Res2Str("cooling"));
            listValues.Add(1, Res2Str("heating"));
            listValues.Add(2, Res2Str("pre_cooling"));
            listValues.Add(3, Res2Str("pre_heating"));
            listValues.Add(4, Res2Str("react_heating"));
            listValues.Add(5, Res2Str("damper1"));
            listValues.Add(6, Res2Str("damper2"));
            listValues.Add(7, Res2Str("damper3"));
            listValues.Add(8, Res2Str("damper4"));

            SetupControllerListValue("AO3", controller.recent_data[146], 346, true, listValues);
        }

        void btnSetupAO4Output_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems listValues = new XProtocol.SetupWindows.ListValueItems();
            listValues.Add(0, Res2Str("cooling"));
            listValues.Add(1, Res2Str("heating"));
            listValues.Add(2, Res2Str("pre_cooling"));
            listValues.Add(3, Res2Str("pre_heating"));
            listValues.Add(4, Res2Str("react_heating"));
            listValues.Add(5, Res2Str("damper1"));
            listValues.Add(6, Res2Str("damper2"));
            listValues.Add(7, Res2Str("damper3"));
            listValues.Add(8, Res2Str("damper4"));

            SetupControllerListValue("AO4", controller.recent_data[147], 347, true, listValues);
        }

        /// <summary>
        /// AO corrections use ParameterSetupControllerValue with scale 1, so the entered number is
        /// whole percent, −50..50, matching UpdateUI's unscaled display of addresses 348 to 351.
        /// </summary>
        void btnSetupAO1Correction_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format(@"{0} : -50~50%", Res2Str("range"));
            ParameterSetupControllerValue(Res2Str("ao1_cal"), txtSetupAO1Correction.Text, "%", 348, 1, strRange, -50, 50);
        }

        void btnSetupAO2Correction_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format(@"{0} : -50~50%", Res2Str("range"));
            ParameterSetupControllerValue(Res2Str("ao2_cal"), txtSetupAO2Correction.Text, "%", 349, 1, strRange, -50, 50);
        }

        void btnSetupAO3Correction_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format(@"{0} : -50~50%", Res2Str("range"));
            ParameterSetupControllerValue(Res2Str("ao3_cal"), txtSetupAO3Correction.Text, "%", 350, 1, strRange, -50, 50);
        }

        void btnSetupAO4Correction_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format(@"{0} : -50~50%", Res2Str("range"));
            ParameterSetupControllerValue(Res2Str("ao4_cal"), txtSetupAO4Correction.Text, "%", 351, 1, strRange, -50, 50);
        }

        /// <summary>
        /// Regen temperature, address 389, tenths, −20..80℃, the same range as the main temperature
        /// setpoint.
        /// </summary>
        void btnSetupRegenTemper_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format(@"{0} : -20.0~80.0℃", Res2Str("range"));
            SetupControllerValue(Res2Str("react_temper"), txtSetupRegenTemper.Text, "℃", 389, 10, strRange, -20, 80);
        }

        /// <summary>
        /// Regen deviation at 390, tenths, 0.1..10.0℃. The upper limit here is 10.0 rather than the
        /// 9.9 used by the control deviations.
        /// </summary>
        void btnSetupRegenDev_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format(@"{0} : 0.1~10.0℃", Res2Str("range"));
            SetupControllerValue(Res2Str("react_temper_dev"), txtSetupRegenDev.Text, "℃", 390, 10, strRange, 0.1, 10.0);
        }

        /// <summary>
        /// Free-cooler temperature at 391 and its deviation at 392 are both tenths. The temperature
        /// cannot be set below 0.1℃.
        /// </summary>
        void btnSetupFreeCoolerTemper_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format(@"{0} : 0.1~99.9℃", Res2Str("range"));
            SetupControllerValue(Res2Str("pre_cooler_temper"), txtSetupFreeCoolerTemper.Text, "℃", 391, 10, strRange, 0.1, 99.9);
        }

        void btnSetupFreeCoolingDev_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format(@"{0} : 0.1~10.0℃", Res2Str("range"));
            SetupControllerValue(Res2Str("pre_cooler_temper_dev"), txtSetupFreeCoolingDev.Text, "℃", 392, 10, strRange, 0.1, 10.0);
        }

        /// <summary>
        /// The free heating deviation is address 396, which UpdateUI shows in the setpoint block
        /// just before the humidify deviation.
        /// </summary>
        void btnSetupFreeHeatingDev_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format(@"{0} : 0.1~10.0℃", Res2Str("range"));
            SetupControllerValue(Res2Str("pre_heating_temper_dev"), txtSetupFreeHeatingDev.Text, "℃", 396, 10, strRange, 0.1, 10.0);
        }

        /// <summary>
        /// The regen purge temperature at 393 allows 10..70℃. Its deviation at 394 follows with
        /// 0.1..10.0℃.
        /// </summary>
        void btnSetupRegenPurgeTemper_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format(@"{0} : 10.0~70.0℃", Res2Str("range"));
            SetupControllerValue(Res2Str("react_purge_temper"), txtSetupRegenPurgeTemper.Text, "℃", 393, 10, strRange, 10, 70);
        }

        void btnSetupRegenPurgeDev_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format(@"{0} : 0.1~10.0℃", Res2Str("range"));
            SetupControllerValue(Res2Str("react_purge_temper_dev"), txtSetupRegenPurgeDev.Text, "℃", 394, 10, strRange, 0.1, 10.0);
        }

        /// <summary>
        /// The regen overheat temperature at 395 allows 60..220℃, the widest temperature range in
        /// this view. Entered in tenths, so 220℃ corresponds to a raw 2200.
        /// </summary>
        void btnSetupRegenOverHeatTemper_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format(@"{0} : 60.0~220.0℃", Res2Str("range"));
            SetupControllerValue(Res2Str("react_overheat_temper"), txtSetupRegenOverHeatTemper.Text, "℃", 395, 10, strRange, 60, 220);

        }

        /// <summary>
        /// Dampers 1 to 4 are addresses 399 to 402 with scale 1 and 0..100%, matching UpdateUI's
        /// unscaled display of those words.
        /// </summary>
        void btnSetupDamper1_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format(@"{0} : 0~100%", Res2Str("range"));
            SetupControllerValue(Res2Str("damper1"), txtSetupDamper1.Text, "%", 399, 1, strRange, 0, 100);
        }

        void btnSetupDamper2_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format(@"{0} : 0~100%", Res2Str("range"));
            SetupControllerValue(Res2Str("damper2"), txtSetupDamper2.Text, "%", 400, 1, strRange, 0, 100);
        }

        void btnSetupDamper3_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format(@"{0} : 0~100%", Res2Str("range"));
            SetupControllerValue(Res2Str("damper3"), txtSetupDamper3.Text, "%", 401, 1, strRange, 0, 100);
        }

        /// <summary>
        /// Writes damper 4, address 402, the last word UpdateUI decodes in the setpoint block.
        /// </summary>
        void btnSetupDampe4r_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format(@"{0} : 0~100%", Res2Str("range"));
            SetupControllerValue(Res2Str("damper4"), txtSetupDamper4.Text, "%", 402, 1, strRange, 0, 100);
        }

		/// <summary>
		/// The processing fan delay is address 262, the field UpdateUI reads at byte 128 after the
		/// skipped word at 261. Its "unused" state comes from recent_data[62].
		/// </summary>
		void btnSetupProcessingFanDelay_Click(object sender, RoutedEventArgs e)
		{
			string strRange = string.Format(@"{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));
			SetupControllerValue_SingleMatchedValue(Res2Str("process_fan_delay"), txtSetupProcessingFanDelay.Text, Res2Str("sec"), 262, 1, strRange, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[62] == 0);
		}
        #region setup common value

        /// <summary>
        /// SV, compressor, heating and pump-down delays are addresses 257 to 260, each paired with
        /// recent_data[57] to [60]. All use the same 1..250 s range with 0 as unused.
        /// </summary>
        void btnSetupSVDelay_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format(@"{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("sv_delay"), txtSetupSVDelay.Text, Res2Str("sec"), 257, 1, strRange, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[57] == 0);
        }

        void btnSetupCompDelay_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format(@"{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("comp_delay"), txtSetupCompDelay.Text, Res2Str("sec"), 258, 1, strRange, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[58] == 0);
        }

        void btnSetupHeatingDelay_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format(@"{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("heating_delay"), txtSetupHeatingDelay.Text, Res2Str("sec"), 259, 1, strRange, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[59] == 0);
        }
        void btnSetupPumpDownTime_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format(@"{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("pump_down"), txtSetupPumpDownTime.Text, Res2Str("sec"), 260, 1, strRange, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[60] == 0);
        }
        #endregion

        #region setup common list item

        /// <summary>
        /// Lists the five compressor step codes exactly as UpdateUI decodes them: 0 unused, 1 and 2
        /// steps, 3 direct and 4 inverse proportional. The value is written to address 265, with
        /// recent_data[65] as the current value.
        /// </summary>
        void btnSetupCompStep_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems listValues = new XProtocol.SetupWindows.ListValueItems();
            listValues.Add(0, Res2Str("unused"));
            listValues.Add(1, Res2Str("step1"));
            listValues.Add(2, Res2Str("step2"));
            listValues.Add(3, Res2Str("direct_prop"));
            listValues.Add(4, Res2Str("inverse_prop"));

            SetupControllerListValue(Res2Str("comp_step"), controller.recent_data[65], 265, true, listValues);
        }

        void btnSetupPreCompStep_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems listValues = new XProtocol.SetupWindows.ListValueItems();
            listValues.Add(0, Res2Str("unused"));
            listValues.Add(1, Res2Str("step1"));
            listValues.Add(2, Res2Str("step2"));
            listValues.Add(3, Res2Str("direct_prop"));
            listValues.Add(4, Res2Str("inverse_prop"));

            SetupControllerListValue(Res2Str("pre_comp_step"), controller.recent_data[66], 266, true, listValues);
        }

        /// <summary>
        /// Reheater and regen heater steps allow four stages, so their lists have seven entries
        /// with the proportional modes at 5 and 6. They write addresses 267 and 268.
        /// </summary>
        void btnSetupReheatHeaterStep_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems listValues = new XProtocol.SetupWindows.ListValueItems();
            listValues.Add(0, Res2Str("unused"));
            listValues.Add(1, Res2Str("step1"));
            listValues.Add(2, Res2Str("step2"));
            listValues.Add(3, Res2Str("step3"));
            listValues.Add(4, Res2Str("step4"));
            listValues.Add(5, Res2Str("direct_prop"));
            listValues.Add(6, Res2Str("inverse_prop"));

            SetupControllerListValue(Res2Str("reheater_step"), controller.recent_data[67], 267, true, listValues);
        }

        void btnSetupRegenHeaterStep_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems listValues = new XProtocol.SetupWindows.ListValueItems();
            listValues.Add(0, Res2Str("unused"));
            listValues.Add(1, Res2Str("step1"));
            listValues.Add(2, Res2Str("step2"));
            listValues.Add(3, Res2Str("step3"));
            listValues.Add(4, Res2Str("step4"));
            listValues.Add(5, Res2Str("direct_prop"));
            listValues.Add(6, Res2Str("inverse_prop"));

            SetupControllerListValue(Res2Str("react_heater_step"), controller.recent_data[68], 268, true, listValues);
        }

        /// <summary>
        /// Alternation lists use code 0 for sequential and 1 for runtime order. Compressor,
        /// pre-compressor, reheater and regen heater write addresses 269 to 272 respectively.
        /// </summary>
        void btnSetupCompAlternation_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems listValues = new XProtocol.SetupWindows.ListValueItems();
            listValues.Add(0, Res2Str("sequencial"));
            listValues.Add(1, Res2Str("runtime"));

            SetupControllerListValue(Res2Str("comp_switching"), controller.recent_data[69], 269, true, listValues);
        }

        void btnSetupPreCompAlternation_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems listValues = new XProtocol.SetupWindows.ListValueItems();
            listValues.Add(0, Res2Str("sequencial"));
            listValues.Add(1, Res2Str("runtime"));

            SetupControllerListValue(Res2Str("pre_comp_alternate"), controller.recent_data[70], 270, true, listValues);
        }

        void btnSetupReheatAlternation_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems listValues = new XProtocol.SetupWindows.ListValueItems();
            listValues.Add(0, Res2Str("sequencial"));
            listValues.Add(1, Res2Str("runtime"));

            SetupControllerListValue(Res2Str("heating_shift"), controller.recent_data[71], 271, true, listValues);
        }

        void btnSetupRegenHeaterAlternation_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems listValues = new XProtocol.SetupWindows.ListValueItems();
            listValues.Add(0, Res2Str("sequencial"));
            listValues.Add(1, Res2Str("runtime"));

            SetupControllerListValue(Res2Str("react_heater_alternate"), controller.recent_data[72], 272, true, listValues);

        }

        /// <summary>
        /// The dehumidify type at address 273 offers unused and the two defrost modes, the three
        /// codes UpdateUI recognises.
        /// </summary>
        void btnSetupDehumiType_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems listValues = new XProtocol.SetupWindows.ListValueItems();
            listValues.Add(0, Res2Str("unused"));
            listValues.Add(1, Res2Str("cooling_defrost"));
            listValues.Add(2, Res2Str("heating_defrost"));

            SetupControllerListValue(Res2Str("dehumi_type"), controller.recent_data[73], 273, true, listValues);
        }

        /// <summary>
        /// The DO14 option at address 274 chooses between heater (0) and humidify (1).
        /// </summary>
        void btnSetupDO14_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems listValues = new XProtocol.SetupWindows.ListValueItems();
            listValues.Add(0, Res2Str("heater"));
            listValues.Add(1, Res2Str("humidify"));

            SetupControllerListValue("DO14", controller.recent_data[74], 274, true, listValues);
        }
        #endregion

        #region setup common const values

        /// <summary>
        /// Alarm delay edits for addresses 305 to 319. Each reads recent_data at address − 200 to
        /// flag the 0 "unused" state and allows 1..250 seconds otherwise.
        /// </summary>
        void btnSetupRemoteAlarm_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format(@"{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("remote_alarm"), txtSetupRemoteAlarm.Text, Res2Str("sec"), 305, 1, strRange, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[105] == 0);
        }

        void btnSetupFilterAlarm_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format(@"{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("filter_alarm"), txtSetupFilterAlarm.Text, Res2Str("sec"), 306, 1, strRange, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[106] == 0);
        }

        void btnSetupMainFanAlarm_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format(@"{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("main_fan_alarm"), txtSetupMainFanAlarm.Text, Res2Str("sec"), 307, 1, strRange, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[107] == 0);
        }

        void btnSetupProcessingFanAlarm_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format(@"{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("process_fan_alarm"), txtSetupProcessingFanAlarm.Text, Res2Str("sec"), 308, 1, strRange, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[108] == 0);
        }

        void btnSetupRegenFanAlarm_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format(@"{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("react_fan_alarm"), txtSetupRegenFanAlarm.Text, Res2Str("sec"), 309, 1, strRange, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[109] == 0);
        }

        void btnSetupGearMotorAlarm_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format(@"{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("geared_motor_alarm"), txtSetupGearMotorAlarm.Text, Res2Str("sec"), 310, 1, strRange, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[110] == 0);
        }

        void btnSetupComp1Alarm_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format(@"{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("comp1_alarm_time"), txtSetupComp1Alarm.Text, Res2Str("sec"), 311, 1, strRange, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[111] == 0);
        }

        void btnSetupComp2Alarm_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format(@"{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("comp2_alarm_time"), txtSetupComp2Alarm.Text, Res2Str("sec"), 312, 1, strRange, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[112] == 0);
        }

        void btnSetupPreComp1Alarm_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format(@"{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("pre_comp1_alarm"), txtSetupPreComp1Alarm.Text, Res2Str("sec"), 313, 1, strRange, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[113] == 0);
        }

        void btnSetupPreCOMP2Alarm_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format(@"{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("pre_comp2_alarm"), txtSetupPreComp2Alarm.Text, Res2Str("sec"), 314, 1, strRange, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[114] == 0);
        }

        void btnSetupReheatHeaterAlarm_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format(@"{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("reheater_alarm"), txtSetupReheatHeaterAlarm.Text, Res2Str("sec"), 315, 1, strRange, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[115] == 0);
        }

        void btnSetupRegenHeaterAlarm_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format(@"{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("react_heater_alarm"), txtSetupRegenHeaterAlarm.Text, Res2Str("sec"), 316, 1, strRange, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[116] == 0);
        }

        void btnSetupWaterLeakAlarm_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format(@"{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_time_wl"), txtSetupWaterLeakAlarm.Text, Res2Str("sec"), 317, 1, strRange, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[117] == 0);
        }

        void btnSetupHalonAlarm_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format(@"{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("halon_alarm"), txtSetupHalonAlarm.Text, Res2Str("sec"), 318, 1, strRange, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[118] == 0);
        }

        void btnSetupHumiAlarm_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format(@"{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("humidify_alarm_time"), txtSetupHumiAlarm.Text, Res2Str("sec"), 319, 1, strRange, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[119] == 0);
        }

        /// <summary>
        /// Limit alarms use scale 10 and 0.1..99.9, with 0 offered as "unused", matching UpdateUI,
        /// which shows a raw 0 as unused and anything else in tenths. The low temperature alarm is
        /// address 324 and the high one 323, paired with recent_data[124] and [123].
        /// </summary>
        void btnSetupLowTempAlarm_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format(@"{0} : 0.1~99.9℃", Res2Str("range"));
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_low_temper"), txtSetupLowTempAlarm.Text, "℃", 324, 10, strRange, 0.1, 99.9, true, 0, Res2Str("unused"), controller.recent_data[124] == 0);
        }

        /// <summary>
        /// High temperature alarm at 323; the humidity alarms follow at 325 (high) and 326 (low),
        /// read from recent_data[125] and [126].
        /// </summary>
        void btnSetupHighTempAlarm_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format(@"{0} : 0.1~99.9℃", Res2Str("range"));
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_high_temper"), txtSetupHighTempAlarm.Text, "℃", 323, 10, strRange, 0.1, 99.9, true, 0, Res2Str("unused"), controller.recent_data[123] == 0);
        }

        void btnSetuplowHumidAlarm_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format(@"{0} : 0.1~99.9%", Res2Str("range"));
            SetupControllerValue_SingleMatchedValue(Res2Str("low_humi_alarm"), txtSetuplowHumidAlarm.Text, "%", 326, 10, strRange, 0.1, 99.9, true, 0, Res2Str("unused"), controller.recent_data[126] == 0);
        }

        void btnSetupHighHumidAlarm_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format(@"{0} : 0.1~99.9%", Res2Str("range"));
            SetupControllerValue_SingleMatchedValue(Res2Str("high_humi_alarm"), txtSetupHighHumidAlarm.Text, "%", 325, 10, strRange, 0.1, 99.9, true, 0, Res2Str("unused"), controller.recent_data[125] == 0);
        }

        /// <summary>
        /// The sensor-name choice at address 337 changes only the captions UpdateUI writes for the
        /// outlet pair.
        /// </summary>
        void btnSetupChangeSensorName_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems listValues = new XProtocol.SetupWindows.ListValueItems();
            listValues.Add(0, Res2Str("outlet_temper_sensor"));
            listValues.Add(1, Res2Str("mix_sensor"));

            SetupControllerListValue(Res2Str("set_sensor_name"), controller.recent_data[137], 337, true, listValues);
        }

        /// <summary>
        /// Sensor enable lists write 0 or 1. A 1 makes UpdateUI show the row and add the sensor to
        /// the chart mask on the next frame. Outlet is 332, and free, rotor, backup and regen
        /// follow at 333 to 336.
        /// </summary>
        void btnSetupOutletSensor_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems listValues = new XProtocol.SetupWindows.ListValueItems();
            listValues.Add(0, Res2Str("unused"));
            listValues.Add(1, Res2Str("used"));

            SetupControllerListValue(Res2Str("outlet_sensor_enable"), controller.recent_data[132], 332, true, listValues);
        }

        /// <summary>
        /// The inlet enable is address 338, one past the sensor-name word 337. It controls both
        /// inlet series of the chart.
        /// </summary>
        void btnSetupInletSensor_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems listValues = new XProtocol.SetupWindows.ListValueItems();
            listValues.Add(0, Res2Str("unused"));
            listValues.Add(1, Res2Str("used"));

            SetupControllerListValue(Res2Str("inlet_temper_sensor_enable"), controller.recent_data[138], 338, true, listValues);
        }

        void btnSetupFreeSensor_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems listValues = new XProtocol.SetupWindows.ListValueItems();
            listValues.Add(0, Res2Str("unused"));
            listValues.Add(1, Res2Str("used"));

            SetupControllerListValue(Res2Str("pre_sensor_enable"), controller.recent_data[133], 333, true, listValues);
        }

        void btnSetupRotorSensor_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems listValues = new XProtocol.SetupWindows.ListValueItems();
            listValues.Add(0, Res2Str("unused"));
            listValues.Add(1, Res2Str("used"));

            SetupControllerListValue(Res2Str("rotor_sensor_enable"), controller.recent_data[134], 334, true, listValues);
        }

        void btnSetupBackupSensor_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems listValues = new XProtocol.SetupWindows.ListValueItems();
            listValues.Add(0, Res2Str("unused"));
            listValues.Add(1, Res2Str("used"));

            SetupControllerListValue(Res2Str("reserved_sensor_enable"), controller.recent_data[135], 335, true, listValues);

        }

        void btnSetupRegenSensor_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems listValues = new XProtocol.SetupWindows.ListValueItems();
            listValues.Add(0, Res2Str("unused"));
            listValues.Add(1, Res2Str("used"));

            SetupControllerListValue(Res2Str("react_sensor_enable"), controller.recent_data[136], 336, true, listValues);
        }
        #endregion

        #region setup common values

        /// <summary>
        /// Calibration edits use scale 10 and −20..20. Control temperature and humidity are 372 and
        /// 373, outlet temperature and humidity 374 and 375.
        /// </summary>
        void btnSetupControlTempCorrection_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format(@"{0} : -20.0~20.0℃", Res2Str("range"));
            ParameterSetupControllerValue(Res2Str("control_temper_cal"), txtSetupControlTempCorrection.Text, "℃", 372, 10, strRange, -20, 20);
        }

        void btnSetupControlHumidCorrection_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format(@"{0} : -20.0~20.0%", Res2Str("range"));
            ParameterSetupControllerValue(Res2Str("control_humi_cal"), txtSetupControlHumidCorrection.Text, "%", 373, 10, strRange, -20, 20);
        }

        void btnSetupOutletTempCorrection_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format(@"{0} : -20.0~20.0℃", Res2Str("range"));
            ParameterSetupControllerValue(Res2Str("outlet_temper_cal"), txtSetupOutletTempCorrection.Text, "℃", 374, 10, strRange, -20, 20);
        }

        void btnSetupOutletHumidCorrection_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format(@"{0} : -20.0~20.0%", Res2Str("range"));
            ParameterSetupControllerValue(Res2Str("outlet_humi_cal"), txtSetupOutletHumidCorrection.Text, "%", 375, 10, strRange, -20, 20);
        }

        /// <summary>
        /// Sends address 376 with the text from txtSetupFreeTempCorrection. UpdateUI displays
        /// address 376 in that same text block, so the starting value and the target field
        /// correspond.
        /// </summary>
        void btnSetupInletTempCorrection_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format(@"{0} : -20.0~20.0℃", Res2Str("range"));
            ParameterSetupControllerValue(Res2Str("pre_temper_cal"), txtSetupFreeTempCorrection.Text, "℃", 376, 10, strRange, -20, 20);
        }

        void btnSetupInletHumidCorrection_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format(@"{0} : -20.0~20.0%", Res2Str("range"));
            ParameterSetupControllerValue(Res2Str("inlet_humi_cal"), txtSetupInletHumidCorrection.Text, "%", 381, 10, strRange, -20, 20);
        }

        /// <summary>
        /// Sends address 380 with the text from txtSetupInletTempCorrection, the block UpdateUI
        /// fills from address 380.
        /// </summary>
        void btnSetupFreeTempCorrection_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format(@"{0} : -20.0~20.0℃", Res2Str("range"));
            ParameterSetupControllerValue(Res2Str("inlet_temper_cal"), txtSetupInletTempCorrection.Text, "℃", 380, 10, strRange, -20, 20);
        }

        void btnSetupRotorTempCorrection_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format(@"{0} : -20.0~20.0℃", Res2Str("range"));
            ParameterSetupControllerValue(Res2Str("rotor_temper_cal"), txtSetupRotorTempeCorrection.Text, "℃", 377, 10, strRange, -20, 20);
        }

        void btnSetupBackupTempCorrection_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format(@"{0} : -20.0~20.0℃", Res2Str("range"));
            ParameterSetupControllerValue(Res2Str("reserved_temper_cal"), txtSetupBackupTempCorrection.Text, "℃", 378, 10, strRange, -20, 20);
        }

        void btnSetupRegenTempCorrection_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format(@"{0} : -20.0~20.0℃", Res2Str("range"));
            ParameterSetupControllerValue(Res2Str("react_temper_cal"), txtSetupRegenTempCorrection.Text, "℃", 379, 10, strRange, -20, 20);
        }
        #endregion

        // 서서히 내리거나 올릴 때
        void btnSetupTemperUpper_Click(object sender, RoutedEventArgs e)
        {
            // The upper limit's minimum is the current lower limit. recent_data[101] is address
            // 301 scaled by 0.1, so a raw 150 gives the range 15.0~80.0℃. The pair therefore
            // cannot be set so that the upper limit falls below the lower.
            double dValue = (double)controller.recent_data[101] * 0.1;

            SetupControllerValue(sender, "℃", 302, 10, $"{dValue:F1}~80.0℃", dValue, 80.0);
        }

        void btnSetupTemperLower_Click(object sender, RoutedEventArgs e)
        {
            // This mirrors the upper-limit handler: the lower limit may range from −45.0 up to the
            // current upper limit, recent_data[102] (address 302) in tenths.
            double dValue = (double)controller.recent_data[102] * 0.1;

            SetupControllerValue(sender, "℃", 301, 10, $"-45.0~{dValue:F1}℃", -45.0, dValue);
        }

        void btnSetupHumiUpper_Click(object sender, RoutedEventArgs e)
        {
            // Unlike the temperature pair, the humidity limits at 329 and 328 use fixed 0..100.0%
            // ranges and do not bound each other.
            SetupControllerValue(sender, "%", 329, 10, "0~100.0%", 0, 100.0);
        }

        void btnSetupHumiLower_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender, "%", 328, 10, "0~100.0%", 0, 100.0);
        }

        #region 수면모드 추가
        /// <summary>
        /// Sleep mode on/off is address 398, the word UpdateUI reads for txtSetupSleepMode.
        /// recent_data[198] is passed as the current value.
        /// </summary>
        void btnSetupSleepMode_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems listValues = new XProtocol.SetupWindows.ListValueItems();
            listValues.Add(0, Res2Str("unused"));
            listValues.Add(1, Res2Str("used"));

            SetupControllerListValue(sender, controller.recent_data[198], 398, false, listValues);
        }

        /// <summary>
        /// Sleep humidity, address 275, tenths, 5..80%.
        /// </summary>
        void btnSetupSleepModeHumi_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format(@"{0} : 5.0~80.0%", Res2Str("range"));
            SetupControllerValue(sender, "%", 275, 10, strRange, 5, 80);
        }

        /// <summary>
        /// Sleep deviation, address 276, tenths, 0.1..30%.
        /// </summary>
        void btnSetupSleepModeDev_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format(@"{0} : 0.1~30.0%", Res2Str("range"));
            SetupControllerValue(sender, "%", 276, 10, strRange, 0.1, 30);
        }
        #endregion

		#region Control Methods
		/// <summary>
		/// Toggles the run/stop state. It refuses when no controller is bound or the user has
		/// NORMAL authority. Otherwise it reads the cached status word recent_data[51] (address
		/// 251), whose bit 0x01 is the run state shown by imgPower, and asks for confirmation.
		/// Starting writes the word with bit 0x01 set and its other bits kept; stopping writes 0,
		/// which clears every bit of the word. The outcome of SetValueForController decides between
		/// the applied message and the manager's DisplayErrMsg.
		/// </summary>
		private void imgPower_MouseUp(object sender, MouseButtonEventArgs e)
        {
			if (controller == null)
			{
				MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
				return;
			}

			// The authority check comes after the controller check, so an unbound view reports the
			// controller error even to unauthorised users.
			if (OwnerAuthority == UserAuthority.NORMAL)
			{
				MessageBox.Show(Res2Str("cant_set_value_unauth_user"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Error);
				return;
			}

			// 주소 설정
			ushort index = 251;

			// 읽어온 값 가져오기
			ushort value = (ushort)controller.recent_data[51];

			// 설정하려는 값
			bool isStart = ((value & 0x01) > 0) ? true : false;

			// 토글하려는 결과
			System.Windows.MessageBoxResult result;
			// The prompt asks the opposite of the current state: stop when running, start when
			// stopped.
			if (isStart)
				result = System.Windows.MessageBox.Show(Res2Str("stop_run"), Res2Str("operation"), MessageBoxButton.YesNo, MessageBoxImage.Question);
			else
				result = System.Windows.MessageBox.Show(Res2Str("start_run"), Res2Str("operation"), MessageBoxButton.YesNo, MessageBoxImage.Question);

			// Answering No leaves the controller untouched.
			if (result == MessageBoxResult.No)
				return;

			// 토글
			isStart = !isStart;

			// For example, a cached 0x20 becomes 0x21 when starting. When stopping, setValue is
			// replaced by 0 regardless of the other bits.
			ushort setValue = (ushort)(value | 0x01);
			if (!isStart)
				setValue = 0;

			// 설정
			string strMessage = String.Format("{0} : {1}", Res2Str("operation"), (isStart) ? Res2Str("run") : Res2Str("stop"));

			// The address, value and message are passed on together with the new run state as 1 or
			// 0. Success is judged only by this call's return value.
			if (SetValueForController(index, setValue, strMessage, 1, (isStart) ? 1 : 0))
			{
				MessageBox.Show(Res2Str("applied"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Information);
			}
			else
			{
				MessageBox.Show(XProtocolManager.Instance().DisplayErrMsg, Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
			}
		}
		#endregion

		#region 스케줄

		/// <summary>
		/// Edits the weekly schedule. The dialog is filled from cached words: recent_data[99] is
		/// the master enable and recent_data[92..98] the Sunday-to-Saturday enables. Each day's
		/// start and end indexes sit 14 and 7 words below its enable, so Sunday uses 78 and 85. The
		/// original values are kept so that, after the dialog is accepted, only changed fields are
		/// written: 299, starts 278–284, ends 285–291 and enables 292–298, each the cached index
		/// plus 200.
		/// </summary>
		void btnSchedule_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ScheduleWndForHVAC dlgSchedule = new XProtocol.SetupWindows.ScheduleWndForHVAC();

            // 기존에 설정된 값
            bool isChangeValue = false;
            // valueStates[0] is the master flag and [1] to [7] Sunday to Saturday. valueStarts and
            // valueEnds are indexed 0 to 6 starting with Sunday, one lower than valueStates.
            bool[] valueStates = new bool[8];
            int[] valueStarts = new int[7];
            int[] valueEnds = new int[7];

            ushort address;

            // 스케줄 사용여부
            if (controller.recent_data[99] > 0)
            {
                dlgSchedule.chkUseSchedule.IsChecked = true;
                valueStates[0] = true;
            }

            // 일요일
            address = 92;
            if (controller.recent_data[address] > 0)
            {
                dlgSchedule.chkSundayUse.IsChecked = true;
                valueStates[1] = true;
            }
            // Cached start and end words are used directly as combo indexes, so combo item i must
            // stand for controller time code i. The arrays then record the index the combo
            // actually accepted.
            dlgSchedule.cmbSundayStartTime.SelectedIndex = controller.recent_data[address - 14];
            dlgSchedule.cmbSundayEndTime.SelectedIndex = controller.recent_data[address - 7];
            valueStarts[0] = dlgSchedule.cmbSundayStartTime.SelectedIndex;
            valueEnds[0] = dlgSchedule.cmbSundayEndTime.SelectedIndex;

            // 월요일
            address++;
            if (controller.recent_data[address] > 0)
            {
                dlgSchedule.chkMondayUse.IsChecked = true;
                valueStates[2] = true;
            }
            dlgSchedule.cmbMondayStartTime.SelectedIndex = controller.recent_data[address - 14];
            dlgSchedule.cmbMondayEndTime.SelectedIndex = controller.recent_data[address - 7];
            valueStarts[1] = dlgSchedule.cmbMondayStartTime.SelectedIndex;
            valueEnds[1] = dlgSchedule.cmbMondayEndTime.SelectedIndex;

            // 화요일
            address++;
            if (controller.recent_data[address] > 0)
            {
                dlgSchedule.chkTuesdayUse.IsChecked = true;
                valueStates[3] = true;
            }
            dlgSchedule.cmbTuesdayStartTime.SelectedIndex = controller.recent_data[address - 14];
            dlgSchedule.cmbTuesdayEndTime.SelectedIndex = controller.recent_data[address - 7];
            valueStarts[2] = dlgSchedule.cmbTuesdayStartTime.SelectedIndex;
            valueEnds[2] = dlgSchedule.cmbTuesdayEndTime.SelectedIndex;

            // 수요일
            address++;
            if (controller.recent_data[address] > 0)
            {
                dlgSchedule.chkWednsdayUse.IsChecked = true;
                valueStates[4] = true;
            }
            dlgSchedule.cmbWednsdayStartTime.SelectedIndex = controller.recent_data[address - 14];
            dlgSchedule.cmbWednsdayEndTime.SelectedIndex = controller.recent_data[address - 7];
            valueStarts[3] = dlgSchedule.cmbWednsdayStartTime.SelectedIndex;
            valueEnds[3] = dlgSchedule.cmbWednsdayEndTime.SelectedIndex;

            // 목요일
            address++;
            if (controller.recent_data[address] > 0)
            {
                dlgSchedule.chkThursdayUse.IsChecked = true;
                valueStates[5] = true;
            }
            dlgSchedule.cmbThursdayStartTime.SelectedIndex = controller.recent_data[address - 14];
            dlgSchedule.cmbThursdayEndTime.SelectedIndex = controller.recent_data[address - 7];
            valueStarts[4] = dlgSchedule.cmbThursdayStartTime.SelectedIndex;
            valueEnds[4] = dlgSchedule.cmbThursdayEndTime.SelectedIndex;

            // 금요일
            address++;
            if (controller.recent_data[address] > 0)
            {
                dlgSchedule.chkFridayUse.IsChecked = true;
                valueStates[6] = true;
            }
            dlgSchedule.cmbFridayStartTime.SelectedIndex = controller.recent_data[address - 14];
            dlgSchedule.cmbFridayEndTime.SelectedIndex = controller.recent_data[address - 7];
            valueStarts[5] = dlgSchedule.cmbFridayStartTime.SelectedIndex;
            valueEnds[5] = dlgSchedule.cmbFridayEndTime.SelectedIndex;

            // 토요일
            address++;
            if (controller.recent_data[address] > 0)
            {
                dlgSchedule.chkSaturdayUse.IsChecked = true;
                valueStates[7] = true;
            }
            dlgSchedule.cmbSaturdayStartTime.SelectedIndex = controller.recent_data[address - 14];
            dlgSchedule.cmbSaturdayEndTime.SelectedIndex = controller.recent_data[address - 7];
            valueStarts[6] = dlgSchedule.cmbSaturdayStartTime.SelectedIndex;
            valueEnds[6] = dlgSchedule.cmbSaturdayEndTime.SelectedIndex;

            // Only an accepted dialog writes anything. Cancelling discards every edit without
            // contacting the controller.
            if (dlgSchedule.ShowDialog().Value)
            {
                // 스케줄은 운전 중지에서만 설정할 수 있음
                int value = controller.recent_data[51];
                // If the cached run bit 0x01 is set, a message is shown and all edits are dropped,
                // so nothing is written while the unit runs.
                bool isStart = ((value & 0x01) > 0) ? true : false;

                if (isStart)
                {
                    System.Windows.MessageBox.Show(Res2Str("cant_change_on_running"));
                    return;
                }

                address = 0;
                ushort setValue = 0;
                string strMessage = Res2Str("changed_schedule");

                // Writes happen only for fields that differ from their originals. The first write
                // passes strMessage, and isChangeValue switches later writes to the overload
                // without it, so the message text goes with only one write per save.
                if (valueStates[0] != dlgSchedule.chkUseSchedule.IsChecked.Value)
                {
                    SetValueForController(299, (dlgSchedule.chkUseSchedule.IsChecked.Value) ? 1 : 0, strMessage);
                    isChangeValue = true;
                }


                // 일요일
                address = 278;
                // Start times go to 278 plus the day index, Sunday 0 to Saturday 6; for example,
                // Wednesday writes 281. address is stepped with ++, so the blocks must stay in day
                // order.
                if (valueStarts[0] != dlgSchedule.cmbSundayStartTime.SelectedIndex)
                {
                    setValue = (ushort)dlgSchedule.cmbSundayStartTime.SelectedIndex;

                    if (isChangeValue)
                        SetValueForController(address, setValue);
                    else
                        SetValueForController(address, setValue, strMessage);

                    isChangeValue = true;
                }
                // 월요일
                address++;
                if (valueStarts[1] != dlgSchedule.cmbMondayStartTime.SelectedIndex)
                {
                    setValue = (ushort)dlgSchedule.cmbMondayStartTime.SelectedIndex;

                    if (isChangeValue)
                        SetValueForController(address, setValue);
                    else
                        SetValueForController(address, setValue, strMessage);

                    isChangeValue = true;
                }
                // 화요일
                address++;
                if (valueStarts[2] != dlgSchedule.cmbTuesdayStartTime.SelectedIndex)
                {
                    setValue = (ushort)dlgSchedule.cmbTuesdayStartTime.SelectedIndex;

                    if (isChangeValue)
                        SetValueForController(address, setValue);
                    else
                        SetValueForController(address, setValue, strMessage);

                    isChangeValue = true;
                }
                // 수요일
                address++;
                if (valueStarts[3] != dlgSchedule.cmbWednsdayStartTime.SelectedIndex)
                {
                    setValue = (ushort)dlgSchedule.cmbWednsdayStartTime.SelectedIndex;

                    if (isChangeValue)
                        SetValueForController(address, setValue);
                    else
                        SetValueForController(address, setValue, strMessage);

                    isChangeValue = true;
                }
                // 목요일
                address++;
                if (valueStarts[4] != dlgSchedule.cmbThursdayStartTime.SelectedIndex)
                {
                    setValue = (ushort)dlgSchedule.cmbThursdayStartTime.SelectedIndex;

                    if (isChangeValue)
                        SetValueForController(address, setValue);
                    else
                        SetValueForController(address, setValue, strMessage);

                    isChangeValue = true;
                }
                // 금요일
                address++;
                if (valueStarts[5] != dlgSchedule.cmbFridayStartTime.SelectedIndex)
                {
                    setValue = (ushort)dlgSchedule.cmbFridayStartTime.SelectedIndex;

                    if (isChangeValue)
                        SetValueForController(address, setValue);
                    else
                        SetValueForController(address, setValue, strMessage);

                    isChangeValue = true;
                }
                // 토요일
                address++;
                if (valueStarts[6] != dlgSchedule.cmbSaturdayStartTime.SelectedIndex)
                {
                    setValue = (ushort)dlgSchedule.cmbSaturdayStartTime.SelectedIndex;

                    if (isChangeValue)
                        SetValueForController(address, setValue);
                    else
                        SetValueForController(address, setValue, strMessage);

                    isChangeValue = true;
                }

                // 종료 시간 설정

                // 일요일
                address++;
                // address continues from 284 to 285 without a reset, so end times occupy 285 to
                // 291. Inserting another write between the blocks would shift every later address.
                if (valueEnds[0] != dlgSchedule.cmbSundayEndTime.SelectedIndex)
                {
                    setValue = (ushort)dlgSchedule.cmbSundayEndTime.SelectedIndex;

                    if (isChangeValue)
                        SetValueForController(address, setValue);
                    else
                        SetValueForController(address, setValue, strMessage);

                    isChangeValue = true;
                }
                // 월요일
                address++;
                if (valueEnds[1] != dlgSchedule.cmbMondayEndTime.SelectedIndex)
                {
                    setValue = (ushort)dlgSchedule.cmbMondayEndTime.SelectedIndex;

                    if (isChangeValue)
                        SetValueForController(address, setValue);
                    else
                        SetValueForController(address, setValue, strMessage);

                    isChangeValue = true;
                }
                // 화요일
                address++;
                if (valueEnds[2] != dlgSchedule.cmbTuesdayEndTime.SelectedIndex)
                {
                    setValue = (ushort)dlgSchedule.cmbTuesdayEndTime.SelectedIndex;

                    if (isChangeValue)
                        SetValueForController(address, setValue);
                    else
                        SetValueForController(address, setValue, strMessage);

                    isChangeValue = true;
                }
                // 수요일
                address++;
                if (valueEnds[3] != dlgSchedule.cmbWednsdayEndTime.SelectedIndex)
                {
                    setValue = (ushort)dlgSchedule.cmbWednsdayEndTime.SelectedIndex;

                    if (isChangeValue)
                        SetValueForController(address, setValue);
                    else
                        SetValueForController(address, setValue, strMessage);

                    isChangeValue = true;
                }
                // 목요일
                address++;
                if (valueEnds[4] != dlgSchedule.cmbThursdayEndTime.SelectedIndex)
                {
                    setValue = (ushort)dlgSchedule.cmbThursdayEndTime.SelectedIndex;

                    if (isChangeValue)
                        SetValueForController(address, setValue);
                    else
                        SetValueForController(address, setValue, strMessage);

                    isChangeValue = true;
                }
                // 금요일
                address++;
                if (valueEnds[5] != dlgSchedule.cmbFridayEndTime.SelectedIndex)
                {
                    setValue = (ushort)dlgSchedule.cmbFridayEndTime.SelectedIndex;

                    if (isChangeValue)
                        SetValueForController(address, setValue);
                    else
                        SetValueForController(address, setValue, strMessage);

                    isChangeValue = true;
                }
                // 토요일
                address++;
                if (valueEnds[6] != dlgSchedule.cmbSaturdayEndTime.SelectedIndex)
                {
                    setValue = (ushort)dlgSchedule.cmbSaturdayEndTime.SelectedIndex;

                    if (isChangeValue)
                        SetValueForController(address, setValue);
                    else
                        SetValueForController(address, setValue, strMessage);

                    isChangeValue = true;
                }

                // 사용여부 설정

                // 일요일
                address++;
                // Day enables continue at 292 to 298, the addresses whose cached words (92 to 98)
                // filled the checkboxes.
                if (valueStates[1] != dlgSchedule.chkSundayUse.IsChecked.Value)
                {
                    setValue = (ushort)((dlgSchedule.chkSundayUse.IsChecked.Value) ? 1 : 0);

                    if (isChangeValue)
                        SetValueForController(address, setValue);
                    else
                        SetValueForController(address, setValue, strMessage);

                    isChangeValue = true;
                }
                // 월요일
                address++;
                if (valueStates[2] != dlgSchedule.chkMondayUse.IsChecked.Value)
                {
                    setValue = (ushort)((dlgSchedule.chkMondayUse.IsChecked.Value) ? 1 : 0);

                    if (isChangeValue)
                        SetValueForController(address, setValue);
                    else
                        SetValueForController(address, setValue, strMessage);

                    isChangeValue = true;
                }
                // 화요일
                address++;
                if (valueStates[3] != dlgSchedule.chkTuesdayUse.IsChecked.Value)
                {
                    setValue = (ushort)((dlgSchedule.chkTuesdayUse.IsChecked.Value) ? 1 : 0);

                    if (isChangeValue)
                        SetValueForController(address, setValue);
                    else
                        SetValueForController(address, setValue, strMessage);

                    isChangeValue = true;
                }
                // 수요일
                address++;
                if (valueStates[4] != dlgSchedule.chkWednsdayUse.IsChecked.Value)
                {
                    setValue = (ushort)((dlgSchedule.chkWednsdayUse.IsChecked.Value) ? 1 : 0);

                    if (isChangeValue)
                        SetValueForController(address, setValue);
                    else
                        SetValueForController(address, setValue, strMessage);

                    isChangeValue = true;
                }
                // 목요일
                address++;
                if (valueStates[5] != dlgSchedule.chkThursdayUse.IsChecked.Value)
                {
                    setValue = (ushort)((dlgSchedule.chkThursdayUse.IsChecked.Value) ? 1 : 0);

                    if (isChangeValue)
                        SetValueForController(address, setValue);
                    else
                        SetValueForController(address, setValue, strMessage);

                    isChangeValue = true;
                }
                // 금요일
                address++;
                if (valueStates[6] != dlgSchedule.chkFridayUse.IsChecked.Value)
                {
                    setValue = (ushort)((dlgSchedule.chkFridayUse.IsChecked.Value) ? 1 : 0);

                    if (isChangeValue)
                        SetValueForController(address, setValue);
                    else
                        SetValueForController(address, setValue, strMessage);

                    isChangeValue = true;
                }
                // 토요일
                address++;
                // Saturday's enable at 298 is the last address in the sequence.
                if (valueStates[7] != dlgSchedule.chkSaturdayUse.IsChecked.Value)
                {
                    setValue = (ushort)((dlgSchedule.chkSaturdayUse.IsChecked.Value) ? 1 : 0);

                    if (isChangeValue)
                        SetValueForController(address, setValue);
                    else
                        SetValueForController(address, setValue, strMessage);
                }
            }
        }
        #endregion

		#region init
		/// <summary>
		/// Resets the view to a blank state. The power image gets value 0. Every setup,
		/// current-value, AO and running-hour text is emptied. Every output, status and warning LED
		/// is driven with a zero byte. The chart collections are not touched, so plotted history
		/// stays until UpdateRealtimeGraphCall trims it on later updates.
		/// </summary>
		public override void InitializeUI()
        {
            // A zero value with a zero mask puts the power image in its not-running state until
            // the next frame sets bit 0x01 again.
            SetImagePowerButton(imgPower, 0, 0);
            UpdateTextBlock(txtSetupAO1Correction, "");
            UpdateTextBlock(txtSetupAO1Output, "");
            UpdateTextBlock(txtSetupAO2Correction, "");
            UpdateTextBlock(txtSetupAO2Output, "");
            UpdateTextBlock(txtSetupAO3Correction, "");
            UpdateTextBlock(txtSetupAO3Output, "");
            UpdateTextBlock(txtSetupAO4Correction, "");
            UpdateTextBlock(txtSetupAO4Output, "");
            UpdateTextBlock(txtSetupBackupSensor, "");
            UpdateTextBlock(txtSetupBackupTempCorrection, "");
            UpdateTextBlock(txtSetupChangeSensorName, "");
            UpdateTextBlock(txtSetupComp1Alarm, "");
            UpdateTextBlock(txtSetupComp2Alarm, "");
            UpdateTextBlock(txtSetupCompAlternation, "");
            UpdateTextBlock(txtSetupCompDelay, "");
            UpdateTextBlock(txtSetupCompStep, "");
            UpdateTextBlock(txtSetupControlHumidCorrection, "");
            UpdateTextBlock(txtSetupControlTempCorrection, "");
            UpdateTextBlock(txtSetupCoolingDeviation, "");
            UpdateTextBlock(txtSetupDamper1, "");
            UpdateTextBlock(txtSetupDamper2, "");
            UpdateTextBlock(txtSetupDamper3, "");
            UpdateTextBlock(txtSetupDamper4, "");
            UpdateTextBlock(txtSetupDehumiType, "");
            UpdateTextBlock(txtSetupDehumidifyDeviation, "");
			UpdateTextBlock(txtSetupProcessingFanAlarm, "");
			UpdateTextBlock(txtSetupProcessingFanDelay, "");
			UpdateTextBlock(txtSetupDO14, "");
            UpdateTextBlock(txtSetupFilterAlarm, "");
            UpdateTextBlock(txtSetupFreeCoolerTemper, "");
            UpdateTextBlock(txtSetupFreeCoolingDev, "");
            UpdateTextBlock(txtSetupFreeHeatingDev, "");
            UpdateTextBlock(txtSetupFreeSensor, "");
            UpdateTextBlock(txtSetupFreeTempCorrection, "");
            UpdateTextBlock(txtSetupHalonAlarm, "");
            UpdateTextBlock(txtSetupHeatingDelay, "");
            UpdateTextBlock(txtSetupHeatingDeviation, "");
            UpdateTextBlock(txtSetupHighHumidAlarm, "");
            UpdateTextBlock(txtSetupHighTempAlarm, "");
            UpdateTextBlock(txtSetupHumiAlarm, "");
            UpdateTextBlock(txtSetupHumid, "");
            UpdateTextBlock(txtSetupHumidifyDeviation, "");
            UpdateTextBlock(txtSetupInletHumidCorrection, "");
            UpdateTextBlock(txtSetupInletSensor, "");
            UpdateTextBlock(txtSetupInletTempCorrection, "");
            UpdateTextBlock(txtSetuplowHumidAlarm, "");
            UpdateTextBlock(txtSetupLowTempAlarm, "");
            UpdateTextBlock(txtSetupMainFanAlarm, "");
            UpdateTextBlock(txtSetupOutletHumidCorrection, "");
            UpdateTextBlock(txtSetupOutletSensor, "");
            UpdateTextBlock(txtSetupOutletTempCorrection, "");
            UpdateTextBlock(txtSetupPowerReturn, "");
            UpdateTextBlock(txtSetupPreComp1Alarm, "");
            UpdateTextBlock(txtSetupPreComp2Alarm, "");
            UpdateTextBlock(txtSetupPreCompAlternation, "");
            UpdateTextBlock(txtSetupPreCompStep, "");
            UpdateTextBlock(txtSetupPumpDownTime, "");
            UpdateTextBlock(txtSetupRegenDev, "");
            UpdateTextBlock(txtSetupRegenFanAlarm, "");
            UpdateTextBlock(txtSetupRegenHeaterAlarm, "");
            UpdateTextBlock(txtSetupRegenHeaterAlternation, "");
            UpdateTextBlock(txtSetupRegenHeaterStep, "");
            UpdateTextBlock(txtSetupRegenOverHeatTemper, "");
            UpdateTextBlock(txtSetupRegenPurgeDev, "");
            UpdateTextBlock(txtSetupRegenPurgeTemper, "");
            UpdateTextBlock(txtSetupRegenSensor, "");
            UpdateTextBlock(txtSetupRegenTempCorrection, "");
            UpdateTextBlock(txtSetupRegenTemper, "");
            UpdateTextBlock(txtSetupReheatAlternation, "");
            UpdateTextBlock(txtSetupReheatHeaterAlarm, "");
            UpdateTextBlock(txtSetupReheatHeaterStep, "");
            UpdateTextBlock(txtSetupRemoteAlarm, "");
            UpdateTextBlock(txtSetupRotorSensor, "");
            UpdateTextBlock(txtSetupRotorTempeCorrection, "");
            UpdateTextBlock(txtSetupStopDelay, "");
            UpdateTextBlock(txtSetupSVDelay, "");
            UpdateTextBlock(txtSetupTemper, "");
            UpdateTextBlock(txtSetupWaterLeakAlarm, "");

            // The limit fields are cleared for every protocol, although UpdateUI fills them only
            // for the two keys it tests.
            UpdateTextBlock(txtSetupTemperUpper, "");
            UpdateTextBlock(txtSetupTemperLower, "");
            UpdateTextBlock(txtSetupHumiUpper, "");
            UpdateTextBlock(txtSetupHumiLower, "");

            // Clearing the current values also blanks readings of sensors whose rows are hidden,
            // so a row shown later starts empty until its next frame.
            UpdateTextBlock(curTemper, "");
            UpdateTextBlock(curHumid, "");
            UpdateTextBlock(curBackupSensor, "");
            UpdateTextBlock(curFreeSensor, "");
            UpdateTextBlock(curInletHumid, "");
            UpdateTextBlock(curInletTemper, "");
            UpdateTextBlock(curOutletHumid, "");
            UpdateTextBlock(curOutletTemper, "");
            UpdateTextBlock(curRegenSensor, "");
            UpdateTextBlock(curRotorSensor, "");

            UpdateTextBlock(txtAO1, "");
            UpdateTextBlock(txtAO2, "");
            UpdateTextBlock(txtAO3, "");
            UpdateTextBlock(txtAO4, "");

            UpdateTextBlock(txtMainFanAccumTime, "");
            UpdateTextBlock(txtProcessingFanAccumTime, "");
            UpdateTextBlock(txtRegenFanAccumTime, "");
            UpdateTextBlock(txtGearMotorAccumTime, "");
            UpdateTextBlock(txtComp1AccumTime, "");
            UpdateTextBlock(txtComp2AccumTime, "");
            UpdateTextBlock(txtPreComp1AccumTime, "");
            UpdateTextBlock(txtPreComp2AccumTime, "");
            UpdateTextBlock(txtHeater1AccumTime, "");
            UpdateTextBlock(txtHeater2AccumTime, "");
            UpdateTextBlock(txtHeater3AccumTime, "");
            UpdateTextBlock(txtHeater4AccumTime, "");
            UpdateTextBlock(txtRegenHeater1AccumTime, "");
            UpdateTextBlock(txtRegenHeater2AccumTime, "");
            UpdateTextBlock(txtRegenHeater3AccumTime, "");
            UpdateTextBlock(txtRegenHeater4AccumTime, "");
            UpdateTextBlock(txtDehumiAccumTime, "");
            #region INITIALIZE Operation Status
            // Each LED gets a zero byte, the value that in UpdateUI means the bit is clear. The
            // masks repeat those UpdateUI uses for the same images.
            SetLEDForSystem(0, 0x01, imgOutputMainFan);
            SetLEDForSystem(0, 0x02, imgOutputProcessingFan);
            SetLEDForSystem(0, 0x04, imgOutputRegenFan);
            SetLEDForSystem(0, 0x08, imgOutputGearMotor);
            SetLEDForSystem(0, 0x10, imgOutputSV1);
            SetLEDForSystem(0, 0x20, imgOutputComp1);
            SetLEDForSystem(0, 0x40, imgOutputSV2);
            SetLEDForSystem(0, 0x80, imgOutputComp2);
            SetLEDForSystem(0, 0x01, imgOutputFreeComp1);
            SetLEDForSystem(0, 0x02, imgOutputFreeComp2);
            SetLEDForSystem(0, 0x04, imgOutputHeater1);
            SetLEDForSystem(0, 0x08, imgOutputHeater2);
            SetLEDForSystem(0, 0x10, imgOutputHeater3);
            SetLEDForSystem(0, 0x20, imgOutputHeater4);
            SetLEDForSystem(0, 0x40, imgOutputRegenHeater1);
            SetLEDForSystem(0, 0x80, imgOutputRegenHeater2);
            SetLEDForSystem(0, 0x01, imgOutputRegenHeater3);
            SetLEDForSystem(0, 0x02, imgOutputRegenHeater4);
            SetLEDForSystem(0, 0x04, imgOutputDehumi);
            #endregion

            #region INITIALIZE System Status
            // Status LEDs are cleared the same way; the power image was reset separately at the
            // top.
            SetLEDForSystem(0, 0x04, imgSystemCooling);
            SetLEDForSystem(0, 0x04, imgSystemDehumi);
            SetLEDForSystem(0, 0x04, imgSystemFreeCooling);
            SetLEDForSystem(0, 0x04, imgSystemHeating);
            SetLEDForSystem(0, 0x04, imgSystemRegenHeating);
            SetLEDForSystem(0, 0x04, imgSystemSchedule);
            #endregion

            #region INITIALIZE Error Warning
            // Warning LEDs are cleared with zero bytes, including the sensor faults and the regen
            // overheat.
            SetLEDForSystem(0, 0x04, imgWarnBackupSensor);
            SetLEDForWarning(0, 0x01, imgWarnMainFan);
            SetLEDForWarning(0, 0x02, imgWarnProcessingFan);
            SetLEDForWarning(0, 0x04, imgWarnRegenFan);
            SetLEDForWarning(0, 0x08, imgWarnGearMotor);
            SetLEDForWarning(0, 0x10, imgWarnComp1);
            SetLEDForWarning(0, 0x20, imgWarnComp2);
            SetLEDForWarning(0, 0x40, imgWarnFreeComp1);
            SetLEDForWarning(0, 0x80, imgWarnFreeComp2);
            SetLEDForWarning(0, 0x01, imgWarnReheatHeater);
            SetLEDForWarning(0, 0x02, imgWarnRegenHeater);
            SetLEDForWarning(0, 0x04, imgWarnWaterLeak);
            SetLEDForWarning(0, 0x08, imgWarnFilter);
            SetLEDForWarning(0, 0x10, imgWarnLowTemper);
            SetLEDForWarning(0, 0x20, imgWarnHIghTemper);
            SetLEDForWarning(0, 0x40, imgWarnLowHumid);
            SetLEDForWarning(0, 0x80, imgWarnHighHumid);
            SetLEDForWarning(0, 0x01, imgWarnControlTemperSensor);
            SetLEDForWarning(0, 0x02, imgWarnControlHumidSensor);
            SetLEDForWarning(0, 0x04, imgWarnOutletTemperSensor);
            SetLEDForWarning(0, 0x08, imgWarnOutletHumidSensor);
            SetLEDForWarning(0, 0x10, imgWarnFreeSensor);
            SetLEDForWarning(0, 0x20, imgWarnRotorSensor);
            SetLEDForWarning(0, 0x40, imgWarnBackupSensor);
            SetLEDForWarning(0, 0x80, imgWarnRegenSensor);
            SetLEDForWarning(0, 0x01, imgWarnRegenOverHeat);
            // The sleep-mode image is cleared even for protocols that keep it hidden, so it starts
            // off if it is ever shown.
            SetLEDForSystem(0, 0x40, imgSystemSleepMode);
            #endregion
        }
		#endregion

	}
}
