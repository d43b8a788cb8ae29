/*
 * Shows one heat pump controller as a WPF detail view: it decodes each received data block into
 * setpoint texts, run-time counters, mode borders, warning and output LEDs, component animations
 * and a rolling temperature/humidity graph. It also opens setup dialogs that write single
 * addresses back. Init must run after controller is set, because it reads controller.ProtocolKey
 * to show three extra setup buttons. UpdateUI also uses that key to decide whether addresses 209,
 * 210 and 263 are shown. Border styles and graph points are posted through the dispatcher with
 * BeginInvoke, so they apply after UpdateUI returns. Two one-second timers blink the remote-stop
 * and halon-stop texts while their status bits call for it.
 */
using System;
using System.Windows;
using System.Windows.Input;
using System.Windows.Controls;
using System.Windows.Threading;
using System.Windows.Media;
using System.Windows.Media.Effects;
using System.Windows.Media.Animation;
using System.Collections.ObjectModel;
using Microsoft.Research.DynamicDataDisplay;
using Microsoft.Research.DynamicDataDisplay.Charts;
using Microsoft.Research.DynamicDataDisplay.DataSources;

using Util;
using Facilities;
using Common;

namespace XProtocol.DetailView
{
    /// <summary>
    /// DV_HeatPumpSylenixV400.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class DV_HeatPumpSylenixV400 : BaseDetailView
    {
        /// <summary>
        /// Temperature series, plotted in rt_colors[0]. UpdateRealtimeGraphCall appends to it and
        /// to rtgraph_col2 in the same step, so both series share timestamps and stay the same
        /// length.
        /// </summary>
        ObservableCollection<RealtimeGraphItem> rtgraph_col1;
        ObservableCollection<RealtimeGraphItem> rtgraph_col2;
        /// <summary>
        /// Line colours for the two graph series: index 0 is temperature and index 1 is humidity,
        /// matching the order of the AddLineGraph calls in Init.
        /// </summary>
        Color[] rt_colors = null;
        /// <summary>
        /// Blink timers for txtRemoteStop and txtHaronStop. UpdateUI turns them on or off from
        /// status bits, and each tick flips the text's visibility.
        /// </summary>
        DispatcherTimer tFlickerRemoteStop;
        DispatcherTimer tFlickerHaronStop;

        /// <summary>
        /// Border styles for active and inactive modes, taken from the view's resources in Init.
        /// With the "as" cast they are null if a resource is missing or is not a Style.
        /// </summary>
        Style AirConOnStyle = null;
        Style AirConOffStyle = null; 

        /// <summary>
        /// Runs Init without assigning controller or the controller name text, so this path needs
        /// controller to already hold a value when Init reads its ProtocolKey.
        /// </summary>
        public DV_HeatPumpSylenixV400()
        {
            this.InitializeComponent();

            Init();
        }

        public DV_HeatPumpSylenixV400(Controller ctrl, string controllerName)
        {
            this.InitializeComponent();

            // Assigned before Init, which reads controller.ProtocolKey to decide which setup
            // buttons are visible.
            controller = ctrl;

            UpdateTextBlock(this.txtDetailController, controllerName);

            Init();
        }

        /// <summary>
        /// Builds the blink timers, both graph series and the mode styles, then reveals the
        /// protocol-specific buttons. It has to run after InitializeComponent, because it touches
        /// named XAML elements and resources.
        /// </summary>
        private void Init()
        {
            tFlickerRemoteStop = new DispatcherTimer();
            tFlickerRemoteStop.Interval = new TimeSpan(0, 0, 1);
            tFlickerRemoteStop.Tick += tFlickerRemoteStop_Tick;
            // The timer keeps ticking until it is stopped, so unloading the view stops it and the
            // blinking ends once the view is gone.
            Unloaded += (s, e) => tFlickerRemoteStop.Stop();

            tFlickerHaronStop = new DispatcherTimer();
            tFlickerHaronStop.Interval = new TimeSpan(0, 0, 1);
            tFlickerHaronStop.Tick += tFlickerHaronStop_Tick;
            Unloaded += (s, e) => tFlickerHaronStop.Stop();

            // Two colours, one for each line graph added below.
            rt_colors = new Color[2];
            rt_colors[0] = Color.FromRgb(255, 161, 0);      // TEMPER
            rt_colors[1] = Color.FromRgb(75, 250, 6);       // HUMIDITY

            rtgraph_col1 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col2 = new ObservableCollection<RealtimeGraphItem>();

            // Each series gets its own data source over its collection, drawn 2 pixels thick, with
            // a legend caption taken from the resource strings.
            realtimePlotter.AddLineGraph(this.CreateRealtimeGraphDataSource(rtgraph_col1), rt_colors[0], 2, Res2Str("temper"));
            realtimePlotter.AddLineGraph(this.CreateRealtimeGraphDataSource(rtgraph_col2), rt_colors[1], 2, Res2Str("humi"));
            this.realtimePlotter.NewLegend.HorizontalAlignment = System.Windows.HorizontalAlignment.Right;

            // Looked up by key in this control's resources. SetAirConStateCall assigns these to
            // the mode borders.
            AirConOnStyle = this.Resources["AirConStateON"] as Style;
            AirConOffStyle = this.Resources["AirConStateOFF"] as Style;

            // Only this protocol key shows the heating alarm and the cooling/heating switching
            // setup buttons. UpdateUI applies the same test before filling the matching texts from
            // addresses 209, 210 and 263.
            if(controller.ProtocolKey == "HPDDC400RDUKSANV4200001")
            {
                btnSetupHeatingAlarm.Visibility = System.Windows.Visibility.Visible;
                btnSetupCoolingSwitching.Visibility = System.Windows.Visibility.Visible;
                btnSetupHeatingSwitching.Visibility = System.Windows.Visibility.Visible;
            }

            return;
        }

        /// <summary>
        ///  drawing graph
        /// </summary>
        /// <param name="rates"></param>
        protected EnumerableDataSource<RealtimeGraphItem> CreateRealtimeGraphDataSource(ObservableCollection<RealtimeGraphItem> rates)
        {
            // Wraps the collection so the plotter can read points from it. Both mappings are
            // evaluated per item when the graph reads the data.
            EnumerableDataSource<RealtimeGraphItem> ds = new EnumerableDataSource<RealtimeGraphItem>(rates);
            // X is the item's Date, converted to the date axis's numeric scale so points line up
            // with the axis labels.
            ds.SetXMapping(ci => dateAxis.ConvertToDouble(ci.Date));
            ds.SetYMapping(ci => ci.Rate);
            return ds;
        }

        /// <summary>
        /// HumidCurrentInCurValuesPanel의 Height를 조정하여 보여준다.
        /// </summary>
        /// <param name="bShow">false이면 높이를 0으로 하여 보이지 않처리한다(높이를 수정하는 과정에서 전체 높이가 수정되는 현상이 발생할 수 있음).
        /// true이면 높이를 전시예정된 높이로 설정한다.</param>
        delegate void ResizeCurValuesPanelDelegate(bool bShow);
        /// <summary>
        /// Can be called from any thread. On the panel's own thread it resizes at once; otherwise
        /// the resize is queued on the panel's dispatcher.
        /// </summary>
        private void ShowHumidCurrentInCurValuesPanel(bool bShow)
        {
            // access한 thread가 dispather 생성한 thread가 아니면 dispather에게 맡겨주자.
            if (HumidCurrentInCurValuesPanel.CheckAccess())
                ShowHumidCurrentInCurValuesPanelCall(bShow);
            else
                HumidCurrentInCurValuesPanel.Dispatcher.BeginInvoke(new ShowHumidCurrentInCurValuesPanelDelegate(this.ShowHumidCurrentInCurValuesPanelCall), bShow);
        }
        delegate void ShowHumidCurrentInCurValuesPanelDelegate(bool bShow);

        /// <summary>
        /// Shows or hides the row by height alone: 45 pixels when shown, 0 when hidden.
        /// </summary>
        private void ShowHumidCurrentInCurValuesPanelCall(bool bShow)
        {
            if (bShow)
                HumidCurrentInCurValuesPanel.Height = new GridLength(45);
            else
                HumidCurrentInCurValuesPanel.Height = new GridLength(0);
        }

        /// <summary>
        /// Hides bdParameterPanel when any bit of compare is set in value, and shows it otherwise.
        /// For example, value 0x05 with compare 0x04 gives 0x04 &gt; 0, so the panel is hidden;
        /// with compare 0x02 the result is 0 and the panel is shown.
        /// </summary>
        private void ShowParameterSetup(byte value, byte compare)
        {
            if ((value & compare) > 0)
            {
                this.ShowControl(bdParameterPanel, false);
            }
            else
            {
                this.ShowControl(bdParameterPanel, true);
            }
        }

        /// <summary>
        /// Decodes one data block into the whole view. Settings at addresses 200–237 are shown with
        /// units, with zero shown as "unused" where the field allows it. Bit fields at 239–241,
        /// 257, 258 and 260 drive borders, LEDs and blink timers. Fixed bytes 118 and 120 drive the
        /// animations, and current temperature and humidity (261, 262) feed the graph.
        /// </summary>
        public override void UpdateUI(byte[] data)
        {
            // A null or empty block leaves the view unchanged. Any other block must cover every
            // position read below, or indexing data throws.
            if (data == null) return;
            if (data.Length == 0) return;
            Int16 iVal;
            UInt16 usVal;
            string szValue;


            // Signed values are stored in tenths. A raw 235 shows as "23.5℃", and a raw -15 shows
            // as "-1.5℃".
            iVal = Util.CalAddress.mGetConverterAddrToInt16(data, 200);
            UpdateTextBlock(txtSetupTemper, string.Format("{0:F1}℃", iVal * 0.1));

            iVal = Util.CalAddress.mGetConverterAddrToInt16(data, 201);
            UpdateTextBlock(txtSetupHumid, string.Format("{0:F1}%", iVal * 0.1));

            // Unsigned count of seconds, shown unscaled with the localized seconds unit.
            usVal = Util.CalAddress.mGetConverterAddrToUInt16(data, 202);
            UpdateTextBlock(txtSetupPowerCutReturn, string.Format("{0}{1}", usVal, Res2Str("sec")));

            usVal = Util.CalAddress.mGetConverterAddrToUInt16(data, 203);
            UpdateTextBlock(txtSetupStopDelay, string.Format("{0}{1}", usVal, Res2Str("sec")));

            // For this and the later delay fields, a stored 0 shows the "unused" text instead of
            // "0 sec". Any other value is shown as seconds, e.g. 30 shows as 30 followed by the
            // seconds unit.
            usVal = Util.CalAddress.mGetConverterAddrToUInt16(data, 204);
            if (usVal == 0)
                szValue = Res2Str("unused");
            else
                szValue = string.Format("{0}{1}", usVal, Res2Str("sec"));
            UpdateTextBlock(txtSetupCompAlarm, szValue);

            iVal = Util.CalAddress.mGetConverterAddrToInt16(data, 206);
            UpdateTextBlock(txtSetupTemperDev, string.Format("{0:F1}℃", iVal * 0.1));

            iVal = Util.CalAddress.mGetConverterAddrToInt16(data, 207);
            UpdateTextBlock(txtSetupHumiDev, string.Format("{0:F1}%", iVal * 0.1));

            usVal = Util.CalAddress.mGetConverterAddrToUInt16(data, 208);
            if (usVal == 0)
                szValue = Res2Str("unused");
            else
                szValue = string.Format("{0}{1}", usVal, Res2Str("sec"));
            UpdateTextBlock(txtSetupSwitchoverDelay, szValue);

            usVal = Util.CalAddress.mGetConverterAddrToUInt16(data, 212);
            if (usVal == 0)
                szValue = Res2Str("unused");
            else
                szValue = string.Format("{0}{1}", usVal, Res2Str("sec"));
            UpdateTextBlock(txtSetupCompDelay, szValue);

            usVal = Util.CalAddress.mGetConverterAddrToUInt16(data, 213);
            if (usVal == 0)
                szValue = Res2Str("unused");
            else
                szValue = string.Format("{0}{1}", usVal, Res2Str("sec"));
            UpdateTextBlock(txtSetupHeatingDelay, szValue);

            usVal = Util.CalAddress.mGetConverterAddrToUInt16(data, 214);
            if (usVal == 0)
                szValue = Res2Str("unused");
            else
                szValue = string.Format("{0}{1}", usVal, Res2Str("sec"));
            UpdateTextBlock(txtSetupPumpDown, szValue);

            // The step fields at 215–219 follow the same zero-means-unused rule, but use the step
            // unit. Their setup dialogs offer only 0, 1 and 2.
            usVal = Util.CalAddress.mGetConverterAddrToUInt16(data, 215);
            if (usVal == 0)
                szValue = Res2Str("unused");
            else
                szValue = string.Format("{0}{1}", usVal, Res2Str("step"));
            UpdateTextBlock(txtSetupHeaterStep, szValue);

            usVal = Util.CalAddress.mGetConverterAddrToUInt16(data, 216);
            if (usVal == 0)
                szValue = Res2Str("unused");
            else
                szValue = string.Format("{0}{1}", usVal, Res2Str("step"));
            UpdateTextBlock(txtSetupCoolingStep, szValue);

            usVal = Util.CalAddress.mGetConverterAddrToUInt16(data, 217);
            if (usVal == 0)
                szValue = Res2Str("unused");
            else
                szValue = string.Format("{0}{1}", usVal, Res2Str("step"));
            UpdateTextBlock(txtSetupDehumidStep, szValue);

            usVal = Util.CalAddress.mGetConverterAddrToUInt16(data, 218);
            if (usVal == 0)
                szValue = Res2Str("unused");
            else
                szValue = string.Format("{0}{1}", usVal, Res2Str("step"));
            UpdateTextBlock(txtSetupHeatingStep, szValue);

            usVal = Util.CalAddress.mGetConverterAddrToUInt16(data, 219);
            if (usVal == 0)
                szValue = Res2Str("unused");
            else
                szValue = string.Format("{0}{1}", usVal, Res2Str("step"));
            UpdateTextBlock(txtSetupHumidStep, szValue);

            iVal = Util.CalAddress.mGetConverterAddrToInt16(data, 220);
            UpdateTextBlock(txtSetupCoolingDeviation, string.Format("{0:F1}℃", iVal * 0.1));

            iVal = Util.CalAddress.mGetConverterAddrToInt16(data, 221);
            UpdateTextBlock(txtSetupHeatingDeviation, string.Format("{0:F1}℃", iVal * 0.1));

            iVal = Util.CalAddress.mGetConverterAddrToInt16(data, 222);
            UpdateTextBlock(txtSetupHumidifyDeviation, string.Format("{0:F1}%", iVal * 0.1));

            iVal = Util.CalAddress.mGetConverterAddrToInt16(data, 223);
            UpdateTextBlock(txtSetupDehumidifyDeviation, string.Format("{0:F1}%", iVal * 0.1));

            iVal = Util.CalAddress.mGetConverterAddrToInt16(data, 224);
            UpdateTextBlock(txtSetupHeaterDeviation, string.Format("{0:F1}℃", iVal * 0.1));


            // Run-time counters are unsigned and unscaled, followed by the localized "time" unit.
            usVal = Util.CalAddress.mGetConverterAddrToUInt16(data, 225);
            UpdateTextBlock(txtComp1AccumTime, string.Format("{0}{1}", usVal, Res2Str("time")));

            usVal = Util.CalAddress.mGetConverterAddrToUInt16(data, 226);
            UpdateTextBlock(txtComp2AccumTime, string.Format("{0}{1}", usVal, Res2Str("time")));

            usVal = Util.CalAddress.mGetConverterAddrToUInt16(data, 227);
            UpdateTextBlock(txtHeating1AccumTime, string.Format("{0}{1}", usVal, Res2Str("time")));

            usVal = Util.CalAddress.mGetConverterAddrToUInt16(data, 228);
            UpdateTextBlock(txtHeating2AccumTime, string.Format("{0}{1}", usVal, Res2Str("time")));

            usVal = Util.CalAddress.mGetConverterAddrToUInt16(data, 229);
            UpdateTextBlock(txtHeater1AccumTime, string.Format("{0}{1}", usVal, Res2Str("time")));

            usVal = Util.CalAddress.mGetConverterAddrToUInt16(data, 230);
            UpdateTextBlock(txtHeater2AccumTime, string.Format("{0}{1}", usVal, Res2Str("time")));

            usVal = Util.CalAddress.mGetConverterAddrToUInt16(data, 232);
            UpdateTextBlock(txtHumid1AccumTime, string.Format("{0}{1}", usVal, Res2Str("time")));

            usVal = Util.CalAddress.mGetConverterAddrToUInt16(data, 233);
            UpdateTextBlock(txtHumid2AccumTime, string.Format("{0}{1}", usVal, Res2Str("time")));


            iVal = Util.CalAddress.mGetConverterAddrToInt16(data, 234);
            UpdateTextBlock(txtSetupHighTemper, string.Format("{0:F1}℃", iVal * 0.1));

            // Same address as the setup list in btnSetupHalon_Click: 0 shows a_cp and 1 shows
            // b_cp.
            usVal = Util.CalAddress.mGetConverterAddrToUInt16(data, 235);
            if (usVal == 0)
                szValue = Res2Str("a_cp");
            if (usVal == 1)
                szValue = Res2Str("b_cp");
            UpdateTextBlock(txtSetupHalon, szValue);

            // Signed tenths where zero means unused. A raw 15 shows as "1.5℃".
            iVal = Util.CalAddress.mGetConverterAddrToInt16(data, 236);
            if (iVal == 0)
                szValue = Res2Str("unused");
            else
                szValue = string.Format("{0:F1}℃", iVal * 0.1);
            UpdateTextBlock(txtSetupDehumidTemper, szValue);

            // 0 shows "unused" and 1 shows "used", matching the two list items in
            // btnSetupCoolingHumid_Click.
            usVal = Util.CalAddress.mGetConverterAddrToUInt16(data, 237);
            if (usVal == 0)
                szValue = Res2Str("unused");
            if (usVal == 1)
                szValue = Res2Str("used");
            UpdateTextBlock(txtSetupCoolingHumid, szValue);

            // Bit fields are read one byte at a time, at one past the position CalAddress returns
            // for address 239. Bit 0x01 drives the power image, and bits 0x02–0x20 each drive one
            // mode border.
            int pos = Util.CalAddress.mGetConverterAddressPos(239) + 1;

            // turn
            SetImagePowerButton(imgPower, data[pos], 1);

            if ((data[pos] & 0x02) > 0)     // fan
                SetAirConState(bdFan, true);
            else
                SetAirConState(bdFan, false);
            if ((data[pos] & 0x04) > 0)     // cooling
                SetAirConState(bdCooing, true);
            else
                SetAirConState(bdCooing, false);
            if ((data[pos] & 0x08) > 0)     // heating
                SetAirConState(bdHeating, true);
            else
                SetAirConState(bdHeating, false);
            if ((data[pos] & 0x10) > 0)     // humid
                SetAirConState(bdHumid, true);
            else
                SetAirConState(bdHumid, false);
            if ((data[pos] & 0x20) > 0)     // dehumid
                SetAirConState(bdDeHumid, true);
            else
                SetAirConState(bdDeHumid, false);

            // Warning bits for address 241. After pos-- the high-temperature bit 0x02 is read from
            // the position CalAddress returned itself, the other byte of the same address.
            pos = Util.CalAddress.mGetConverterAddressPos(241) + 1;
            SetLEDForWarning(data[pos], 1, imgWarnAirBlower);       // 송풍팬이상
            SetLEDForWarning(data[pos], 2, imgWarnComp1);       // 압축기이상
            SetLEDForWarning(data[pos], 4, imgWarnComp2);       // 압축기2이상
            SetLEDForWarning(data[pos], 8, imgWarnTemperSensor);    // 온도센서이상
            SetLEDForWarning(data[pos], 16, imgWarnHumidSensor); // 습도센서이상
            SetLEDForWarning(data[pos], 64, imgWarnWaterLeakCheck); // 누수점검
            pos--;
            SetLEDForWarning(data[pos], 2, imgWarnHighTemper);  // 고온이상


            // Address 240 holds two more warnings, water supply at bit 0x10 and water-level
            // connection at bit 0x20.
            pos = Util.CalAddress.mGetConverterAddressPos(240) + 1;
            SetLEDForWarning(data[pos], 16, imgWarnWaterSupply);    // 급수이상
            SetLEDForWarning(data[pos], 32, imgWarnWaterLevelConnectCheck);   // 물통연결점검


            // Proportion and record values are shown as bare unsigned numbers, with no scaling or
            // unit.
            usVal = Util.CalAddress.mGetConverterAddrToUInt16(data, 245);
            UpdateTextBlock(txtCoolingProportion, string.Format("{0}", usVal));

            usVal = Util.CalAddress.mGetConverterAddrToUInt16(data, 246);
            UpdateTextBlock(txtTemperRecord, string.Format("{0}", usVal));

            usVal = Util.CalAddress.mGetConverterAddrToUInt16(data, 247);
            UpdateTextBlock(txtHumiRecord, string.Format("{0}", usVal));

            usVal = Util.CalAddress.mGetConverterAddrToUInt16(data, 248);
            UpdateTextBlock(txtDehumiProportion, string.Format("{0}", usVal));


            // Humidifier current in tenths of an ampere: raw 12 shows as "1.2A".
            iVal = Util.CalAddress.mGetConverterAddrToInt16(data, 249);
            UpdateTextBlock(curHumidCurrent, string.Format("{0:F1}A", iVal * 0.1));



            // Output LEDs. All eight bits of address 257's byte are used, and the six low bits of
            // address 258's byte cover the rest.
            pos = Util.CalAddress.mGetConverterAddressPos(257) + 1;

            SetLEDForSystem(data[pos], 1, imgOutputAirBlower);      // 송풍팬
            SetLEDForSystem(data[pos], 2, imgOutputSol1);   // 냉방솔1
            SetLEDForSystem(data[pos], 4, imgOutputComp1);  // 냉방압축기1
            SetLEDForSystem(data[pos], 8, imgOutputSol2);   // 냉방솔2
            SetLEDForSystem(data[pos], 16, imgOutputComp2);  // 냉방압축기2
            SetLEDForSystem(data[pos], 32, imgOutputHeating1Sol);   // 난방솔1
            SetLEDForSystem(data[pos], 64, imgOutputHeating1Comp);  // 난방압축1
            SetLEDForSystem(data[pos], 128, imgOutputHeating2Sol);  // 난방솔2

            // Bits 0x01–0x20 of address 258's byte, in the same way as address 257 above.
            pos = Util.CalAddress.mGetConverterAddressPos(258) + 1;

            SetLEDForSystem(data[pos], 1, imgOutputHeating2Comp);   // 난방압축기2
            SetLEDForSystem(data[pos], 2, imgOutputHeater1);    // 가열기1
            SetLEDForSystem(data[pos], 4, imgOutputHeater2);    // 가열기2
            SetLEDForSystem(data[pos], 8, imgOutputHumid1);   // 가습용량1
            SetLEDForSystem(data[pos], 16, imgOutputHumid2);          // 가습용량2
            SetLEDForSystem(data[pos], 32, imgOutputWaterSupply); // 급수


            // 송풍
            if ((data[118] & 0x01) > 0)
            {
                // Animations read the fixed bytes data[118] and data[120] directly, not through
                // CalAddress. Their bit layout matches the output LEDs above: 0x01 blower,
                // 0x02/0x04 cycle 1 solenoid/compressor, 0x08/0x10 cycle 2 solenoid/compressor; in
                // data[120], 0x02/0x04 heaters and 0x08/0x10 humidifiers. The evaporator runs when
                // any of 0x02–0x10 is set. Each pipe runs when its cycle's solenoid or compressor
                // bit is set.
                UpdateAnimation(ani, "AirBlower", true);
                UpdateAnimation(ani, "AirExhaust", true);
                UpdateAnimation(ani, "AirIntake", true);
            }
            // 송풍이 아닌 경우 off
            else
            {
                UpdateAnimation(ani, "AirBlower", false);
                UpdateAnimation(ani, "AirExhaust", false);
                UpdateAnimation(ani, "AirIntake", false);
            }

            // 증발기
            if ((data[118] & 0x02) > 0 || (data[118] & 0x04) > 0 || (data[118] & 0x08) > 0 || (data[118] & 0x10) > 0)
                UpdateAnimation(ani, "Evaporator", true);
            else
                UpdateAnimation(ani, "Evaporator", false);
            // 1사이클 배관
            if ((data[118] & 0x02) > 0 || (data[118] & 0x04) > 0)
                UpdateAnimation(ani, "Cycle1Pipe", true);
            else
                UpdateAnimation(ani, "Cycle1Pipe", false);
            // 2사이클 배관
            if ((data[118] & 0x08) > 0 || (data[118] & 0x10) > 0)
                UpdateAnimation(ani, "Cycle2Pipe", true);
            else
                UpdateAnimation(ani, "Cycle2Pipe", false);
            // 1사이클 솔밸브
            if ((data[118] & 0x02) > 0)
                UpdateAnimation(ani, "Cycle1SolenoidValve", true);
            else
                UpdateAnimation(ani, "Cycle1SolenoidValve", false);
            // 2사이클 솔밸브
            if ((data[118] & 0x08) > 0)
                UpdateAnimation(ani, "Cycle2SolenoidValve", true);
            else
                UpdateAnimation(ani, "Cycle2SolenoidValve", false);
            // 1사이클 압축기, 응축기, 응축기 팬
            if ((data[118] & 0x04) > 0)
            {
                // Compressor, condenser and condenser fan of cycle 1 all follow bit 0x04 alone.
                // The solenoid has its own bit.
                UpdateAnimation(ani, "Cycle1Compressor", true);
                UpdateAnimation(ani, "Cycle1Condensor", true);
                UpdateAnimation(ani, "Cycle1CondFan", true);
            }
            else
            {
                UpdateAnimation(ani, "Cycle1Compressor", false);
                UpdateAnimation(ani, "Cycle1Condensor", false);
                UpdateAnimation(ani, "Cycle1CondFan", false);
            }
            // 2사이클 압축기, 응축기, 응축기 팬
            if ((data[118] & 0x10) > 0)
            {
                // Cycle 2 follows bit 0x10 in the same way.
                UpdateAnimation(ani, "Cycle2Compressor", true);
                UpdateAnimation(ani, "Cycle2Condensor", true);
                UpdateAnimation(ani, "Cycle2CondFan", true);
            }
            else
            {
                UpdateAnimation(ani, "Cycle2Compressor", false);
                UpdateAnimation(ani, "Cycle2Condensor", false);
                UpdateAnimation(ani, "Cycle2CondFan", false);
            }
            // 가열기
            if ((data[120] & 0x02) > 0 || (data[120] & 0x04) > 0)
                UpdateAnimation(ani, "Heater", true);
            else
                UpdateAnimation(ani, "Heater", false);
            // 가습
            if ((data[120] & 0x08) > 0 || (data[120] & 0x10) > 0)
                UpdateAnimation(ani, "Stream", true);
            else
                UpdateAnimation(ani, "Stream", false);


            // Current temperature and humidity are kept as doubles so the same scaled values can
            // be passed to the graph at the end.
            iVal = Util.CalAddress.mGetConverterAddrToInt16(data, 261);
            double tValue = iVal * 0.1;
            UpdateTextBlock(curTemper, string.Format("{0:F1}℃", tValue));
            iVal = Util.CalAddress.mGetConverterAddrToInt16(data, 262);
            double hValue = iVal * 0.1;
            UpdateTextBlock(curHumid, string.Format("{0:F1}%", hValue));

            // Bit 0x01 of address 260's byte starts the remote-stop blink. The IsEnabled check
            // stops a running timer from being set again on each update. When the bit is cleared,
            // the timer stops and the text is hidden so it does not stay visible mid-blink.
            pos = Util.CalAddress.mGetConverterAddressPos(260) + 1;
            if ((data[pos] & 0x01) > 0)
            {
                if (tFlickerRemoteStop.IsEnabled == false)
                    tFlickerRemoteStop.IsEnabled = true;
            }
            else
            {
                tFlickerRemoteStop.IsEnabled = false;
                ShowControl(txtRemoteStop, false);
            }

            // Address 235 is read again so the halon blink can compare bit 0x02 with it.
            usVal = Util.CalAddress.mGetConverterAddrToUInt16(data, 235);
            // The blink runs when bit 0x02 matches whether address 235 is nonzero. With 235 = 1
            // and the bit set, both sides are true and the blink runs. With 235 = 0 and the bit
            // clear, both are false and it also runs. With 235 = 0 and the bit set, the text is
            // hidden.
            if ((data[pos] & 0x02) > 0 == (usVal > 0 ? true : false))
            {
                if (tFlickerHaronStop.IsEnabled == false)
                    tFlickerHaronStop.IsEnabled = true;
            }
            else
            {
                tFlickerHaronStop.IsEnabled = false;
                ShowControl(txtHaronStop, false);
            }

            // These three fields are decoded only for the protocol whose buttons Init made
            // visible.
            if (controller.ProtocolKey == "HPDDC400RDUKSANV4200001")
            {
                // 0 shows seq_shift and any other value shows integral_shift, the same two choices
                // the switching setup lists offer.
                usVal = Util.CalAddress.mGetConverterAddrToUInt16(data, 209);
                if(usVal == 0)
                    szValue = Res2Str("seq_shift");
                else
                    szValue = Res2Str("integral_shift");
                UpdateTextBlock(txtSetupCoolingSwitching, szValue);

                usVal = Util.CalAddress.mGetConverterAddrToUInt16(data, 210);
                if (usVal == 0)
                    szValue = Res2Str("seq_shift");
                else
                    szValue = Res2Str("integral_shift");
                UpdateTextBlock(txtSetupHeatingSwitching, szValue);

                // Heating alarm delay: zero means unused, otherwise seconds.
                usVal = Util.CalAddress.mGetConverterAddrToUInt16(data, 263);
                if (usVal == 0)
                    szValue = Res2Str("unused");
                else
                    szValue = string.Format("{0}{1}", usVal, Res2Str("sec"));
                UpdateTextBlock(txtSetupHeatingAlarm, szValue);
            }

            // update graph set
            UpdateRealtimeGraph(tValue, hValue);
        }

        private delegate void SetAirConStateDelegate(Border bd, bool bHVACState);
        /// <summary>
        /// Always queued with BeginInvoke, even on the UI thread, so the style changes after the
        /// caller returns. Updates therefore apply in the order they were posted.
        /// </summary>
        private void SetAirConState(Border bd, bool bAirContate)
        {
            bd.Dispatcher.BeginInvoke(new SetAirConStateDelegate(SetAirConStateCall), bd, bAirContate);
        }

        /// <summary>
        /// Picks between the two resource styles that Init loaded.
        /// </summary>
        private void SetAirConStateCall(Border bd, bool bAirContate)
        {
            if (bAirContate)
                bd.Style = AirConOnStyle;
            else
                bd.Style = AirConOffStyle;
        }

        private delegate void UpdateRealtimGraphDelegate(double value1, double value2);
        /// <summary>
        /// Queues the graph update on the plotter's dispatcher, so the series collections are
        /// changed only on the UI thread.
        /// </summary>
        void UpdateRealtimeGraph(double value1, double value2)
        {
            realtimePlotter.Dispatcher.BeginInvoke(new UpdateRealtimGraphDelegate(UpdateRealtimeGraphCall), value1, value2);
        }

        /// <summary>
        /// First removes points older than the graph window from the front of each series, then
        /// appends one point per series. Timestamps only increase, so the oldest points are always
        /// at index 0, and pruning stops at the first point still inside the window. Any exception
        /// is logged rather than thrown.
        /// </summary>
        void UpdateRealtimeGraphCall(double value1, double value2)
        {
            // The timestamp is taken once, so both new points get the same Date. Pruning below
            // reads DateTime.Now again for each check.
            DateTime now = DateTime.Now;

            try
            {
                // delete expired item
                while (true)
                {
                    if (rtgraph_col1.Count > 0)
                    {
                        RealtimeGraphItem rti = rtgraph_col1[0];

                        // The window is RealtimeGraphWidth minutes. With a width of 10, points
                        // older than 600 seconds are dropped.
                        if ((DateTime.Now - rti.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                            rtgraph_col1.RemoveAt(0);
                        else
                            break;
                    }
                    else
                        break;
                }

                // delete expired item
                while (true)
                {
                    if (rtgraph_col2.Count > 0)
                    {
                        RealtimeGraphItem rti = rtgraph_col2[0];

                        // The humidity series is pruned on its own, with the same rule.
                        if ((DateTime.Now - rti.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                            rtgraph_col2.RemoveAt(0);
                        else
                            break;
                    }
                    else
                        break;
                }

                // add current value
                if (rtgraph_col1.Count > 0)
                {
                    // If the clock has not moved past the last point, nothing is added. This keeps
                    // X values strictly increasing. Only col1 is checked, because both series are
                    // always appended together.
                    RealtimeGraphItem rti = rtgraph_col1[rtgraph_col1.Count - 1];
                    if (now <= rti.Date)
                        return;
                }

                rtgraph_col1.Add(new RealtimeGraphItem() { Date = now, Rate = value1 });
                rtgraph_col2.Add(new RealtimeGraphItem() { Date = now, Rate = value2 });
            }
            catch (Exception x)
            {
                // Failures are only logged, so one bad update does not stop later ones.
                Logging.PrintLog("DV_HeatPumpSylenixV400::UpdateRealtimeGraphCall() : " + x.Message + "\n" + x.StackTrace);
            }
        }

        /// <summary>
        /// With no controller there is nothing to write to, so an error dialog is shown. Otherwise
        /// address 239 is written using the current value from recent_data[39] and mask 1, the same
        /// bit UpdateUI uses for the power image.
        /// </summary>
        private void imgPower_MouseUp(object sender, MouseButtonEventArgs e)
        {
            if (this.controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"),
                    Res2Str("error"),
                    MessageBoxButton.OK,
                    MessageBoxImage.Hand);
            }
            else
                SetupChangePowerValue(239, (ushort)controller.recent_data[39], 1); // power offset setting
        }

        /// <summary>
        /// Writes address 200. The 10 is the reciprocal of the 0.1 display factor UpdateUI uses
        /// there, and the range text repeats the -40 and 70 limits passed last.
        /// </summary>
        private void btnSetupTemper_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender, "℃",
                (int)200, 10,
                string.Format("{0}:-40.0~70.0℃", Res2Str("range")), -40, 70);
        }

        /// <summary>
        /// Humidity setpoint at address 201, entered in tenths like the temperature setpoint. The
        /// limits 0.1 and 99.9 match the range text.
        /// </summary>
        private void btnSetupHumid_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender, "%",
                (int)201, 10,
                string.Format("{0}:0.1~99.9%", Res2Str("range")), 0.1, 99.9);
        }

        /// <summary>
        /// Cooling deviation at address 220, using the same tenths factor as its display.
        /// </summary>
        private void btnSetupCoolingDeviation_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender, "℃",
                (int)220, 10,
                string.Format("{0}:0.1~20.0℃", Res2Str("range")), 0.1, 20);
        }

        private void btnSetupHeatingDeviation_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender, "℃",
                (int)221, 10,
                string.Format("{0}:0.1~20.0℃", Res2Str("range")), 0.1, 20);
        }

        /// <summary>
        /// Humidify deviation at 222. The range text says "1.0~20.0%" and matches the numeric
        /// limits 1 and 20.
        /// </summary>
        private void btnSetupHumidifyDeviation_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender, "%",
                (int)222, 10,
                string.Format("{0}:1.0~20.0%", Res2Str("range")), 1, 20);
        }

        private void btnSetupDehumidifyDeviation_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender, "%",
                (int)223, 10,
                string.Format("{0}:1.0~20.0%", Res2Str("range")), 1, 20);
        }

        private void btnSetupHeaterDeviation_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender, "℃",
                (int)224, 10,
                string.Format("{0}:0.1~20.0℃", Res2Str("range")), 0.1, 20);
        }

        /// <summary>
        /// Unlike the deviation handlers, this goes through ParameterSetupControllerValue. Address
        /// 202 is a whole number of seconds, so the factor is 1.
        /// </summary>
        private void btnSetupPowerCutReturn_Click(object sender, RoutedEventArgs e)
        {
            this.ParameterSetupControllerValue(sender, Res2Str("sec"),
                (int)202, 1,
                string.Format("{0}:1~250{1}", Res2Str("range"), Res2Str("sec")), 1, 250);
        }

        private void btnSetupStopDelay_Click(object sender, RoutedEventArgs e)
        {
            this.ParameterSetupControllerValue(sender, Res2Str("sec"),
                (int)203, 1,
                string.Format("{0}:1~250{1}", Res2Str("range"), Res2Str("sec")), 1, 250);
        }

        /// <summary>
        /// Offers 1–250 seconds plus a separate zero entry labelled "unused". The last argument
        /// tells the dialog whether the stored value, recent_data[4] for address 204, is currently
        /// zero. This matches UpdateUI showing "unused" for 0.
        /// </summary>
        private void btnSetupCompAlarm_Click(object sender, RoutedEventArgs e)
        {
            string szExp = string.Format("{0}:1~250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"),
                (int)204, 1,
                szExp, 1, 250,
                true, 0, Res2Str("unused"), controller.recent_data[4] == 0);
        }

        /// <summary>
        /// Signed tenths, so the range spans negative values (-9.9 to 9.9).
        /// </summary>
        private void btnSetupTemperDev_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃",
                (int)206, 10,
                string.Format("{0}:-9.9~9.9℃", Res2Str("range")), -9.9, 9.9);
        }

        private void btnSetupHumiDev_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "%",
                (int)207, 10,
                string.Format("{0}:-12.0~12.0%", Res2Str("range")), -12, 12);
        }

        /// <summary>
        /// Same zero-as-unused pattern for address 208, with an upper limit of 240 seconds instead
        /// of 250.
        /// </summary>
        private void btnSetupSwitchoverDelay_Click(object sender, RoutedEventArgs e)
        {
            string szExp = string.Format("{0}:1~240{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"),
                (int)208, 1,
                szExp, 1, 240,
                true, 0, Res2Str("unused"), controller.recent_data[8] == 0);
        }

        private void btnSetupCompDelay_Click(object sender, RoutedEventArgs e)
        {
            string szExp = string.Format("{0}:1~250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"),
                (int)212, 1,
                szExp, 1, 250,
                true, 0, Res2Str("unused"), controller.recent_data[12] == 0);
        }

        private void btnSetupHeatingDelay_Click(object sender, RoutedEventArgs e)
        {
            string szExp = string.Format("{0}:1~250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"),
                (int)213, 1,
                szExp, 1, 250,
                true, 0, Res2Str("unused"), controller.recent_data[13] == 0);
        }

        private void btnSetupPumpDown_Click(object sender, RoutedEventArgs e)
        {
            string szExp = string.Format("{0}:1~250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"),
                (int)214, 1,
                szExp, 1, 250,
                true, 0, Res2Str("unused"), controller.recent_data[14] == 0);
        }

        /// <summary>
        /// The list items' keys are the values written to address 215, and recent_data[15] supplies
        /// the current selection.
        /// </summary>
        private void btnSetupHeaterStep_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("step1"));

            items.Add(2, Res2Str("step2"));

            SetupControllerListValue(sender, controller.recent_data[15],
                (int)215, true, items);
        }

        private void btnSetupCoolingStep_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("step1"));

            items.Add(2, Res2Str("step2"));
            
            SetupControllerListValue(sender, controller.recent_data[16],
                (int)216, true, items);
        }

        /// <summary>
        /// Address 218 reads recent_data[18]. The step handlers do not run in address order, so
        /// each index has to be checked against its address.
        /// </summary>
        private void btnSetupHeatingStep_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("step1"));

            items.Add(2, Res2Str("step2"));

            SetupControllerListValue(sender, controller.recent_data[18],
                (int)218, true, items);
        }

        private void btnSetupHumidStep_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("step1"));

            items.Add(2, Res2Str("step2"));

            SetupControllerListValue(sender, controller.recent_data[19],
                (int)219, true, items);
        }

        /// <summary>
        /// Dehumidify step at address 217 uses recent_data[17].
        /// </summary>
        private void btnSetupDehumidStep_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("step1"));

            items.Add(2, Res2Str("step2"));

            SetupControllerListValue(sender, controller.recent_data[17],
                (int)217, true, items);
        }

        /// <summary>
        /// Two-item list. Its keys 0 and 1 match the "unused"/"used" texts UpdateUI shows for
        /// address 237.
        /// </summary>
        private void btnSetupCoolingHumid_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("used"));

            SetupControllerListValue(sender, controller.recent_data[37],
                (int)237, true, items);
        }

        /// <summary>
        /// High-temperature limit at 234, in signed tenths from -45 to 99.9.
        /// </summary>
        private void btnSetupHighTemper_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃",
                (int)234, 10,
                string.Format("{0}:-45.0~99.9℃", Res2Str("range")), -45, 99.9);
        }

        /// <summary>
        /// Keys 0 and 1 match the a_cp/b_cp texts UpdateUI shows for address 235. Changing this
        /// value also changes which state of status bit 0x02 makes the halon text blink.
        /// </summary>
        private void btnSetupHalon_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();
            items.Add(0, Res2Str("a_cp"));
            items.Add(1, Res2Str("b_cp"));

            SetupControllerListValue(sender, controller.recent_data[35],
                (int)235, true, items);
        }

        /// <summary>
        /// Zero-as-unused in tenths of a degree. The dialog takes 0.1–10.0, and zero stands for
        /// unused as in UpdateUI.
        /// </summary>
        private void btnSetupDehumidTemper_Click(object sender, RoutedEventArgs e)
        {
            string szExp = string.Format("{0}:0.1~10.0℃", Res2Str("range"));
            SetupControllerValue_SingleMatchedValue(sender, "℃",
                (int)236, 10,
                szExp, 0.1, 10,
                true, 0, Res2Str("unused"), controller.recent_data[36] == 0);
        }

        /// <summary>
        /// One of the buttons that Init shows only for the special protocol key. It writes address
        /// 209 from recent_data[9].
        /// </summary>
        private void btnSetupCoolingSwitching_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();
            items.Add(0, Res2Str("seq_shift"));
            items.Add(1, Res2Str("integral_shift"));

            SetupControllerListValue(sender, controller.recent_data[9],
                (int)209, true, items);
        }

        private void btnSetupHeatingSwitching_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();
            items.Add(0, Res2Str("seq_shift"));
            items.Add(1, Res2Str("integral_shift"));

            SetupControllerListValue(sender, controller.recent_data[10],
                (int)210, true, items);
        }

        /// <summary>
        /// Heating alarm delay at address 263, using the zero-as-unused pattern. It reads
        /// recent_data[63].
        /// </summary>
        private void btnSetupHeatingAlarm_Click(object sender, RoutedEventArgs e)
        {
            string szExp = string.Format("{0}:1~250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"),
                (int)263, 1,
                szExp, 1, 250,
                true, 0, Res2Str("unused"), controller.recent_data[63] == 0);
        }


        /// <summary>
        /// flickering RemoteStop
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tFlickerRemoteStop_Tick(object sender, EventArgs e)
        {
            // Each one-second tick flips the text's visibility, so it blinks with a two-second
            // period while the timer runs.
            if (txtRemoteStop.Visibility == Visibility.Visible)
                ShowControl(txtRemoteStop, false);
            else
                ShowControl(txtRemoteStop, true);
        }

        /// <summary>
        /// flickering txtHaronStop
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tFlickerHaronStop_Tick(object sender, EventArgs e)
        {
            // Same blink as the remote-stop text, for txtHaronStop.
            if (txtHaronStop.Visibility == Visibility.Visible)
                ShowControl(txtHaronStop, false);
            else
                ShowControl(txtHaronStop, true);
        }

        /// <summary>
        /// Resets the view to a blank, all-off state: animations stopped, mode borders inactive,
        /// value texts emptied, every LED and the power image given a zero value and mask.
        /// </summary>
        public override void InitializeUI()
        {
            // Stops every animation in ani at once, instead of turning each named part off one by
            // one.
            RunAnimation(ani, false);

            SetAirConState(bdFan, false);
            SetAirConState(bdCooing, false);
            SetAirConState(bdHeating, false);
            SetAirConState(bdHumid, false);
            SetAirConState(bdDeHumid, false);

            UpdateTextBlock(curTemper, "");
            UpdateTextBlock(curHumid, "");
            UpdateTextBlock(curHumidCurrent, "");

            // A value of 0 with mask 0 clears each LED whatever bit it normally watches. The
            // warning LEDs are also reset here through SetLEDForSystem.
            SetLEDForSystem(0, 0, imgOutputComp1);
            SetLEDForSystem(0, 0, imgOutputSol1);
            SetLEDForSystem(0, 0, imgOutputComp2);
            SetLEDForSystem(0, 0, imgOutputSol2);
            SetLEDForSystem(0, 0, imgOutputHeater1);
            SetLEDForSystem(0, 0, imgOutputHeater2);
            SetLEDForSystem(0, 0, imgOutputHeating1Comp);
            SetLEDForSystem(0, 0, imgOutputHeating1Sol);
            SetLEDForSystem(0, 0, imgOutputHeating2Comp);
            SetLEDForSystem(0, 0, imgOutputHeating2Sol);
            SetLEDForSystem(0, 0, imgOutputAirBlower);
            SetLEDForSystem(0, 0, imgOutputHumid1);
            SetLEDForSystem(0, 0, imgOutputHumid2);
            SetLEDForSystem(0, 0, imgOutputWaterSupply);

            SetLEDForSystem(0, 0, imgWarnAirBlower);
            SetLEDForSystem(0, 0, imgWarnComp1);
            SetLEDForSystem(0, 0, imgWarnComp2);
            SetLEDForSystem(0, 0, imgWarnHighTemper);
            SetLEDForSystem(0, 0, imgWarnHumidSensor);
            SetLEDForSystem(0, 0, imgWarnTemperSensor);
            SetLEDForSystem(0, 0, imgWarnWaterLeakCheck);
            SetLEDForSystem(0, 0, imgWarnWaterLevelConnectCheck);
            SetLEDForSystem(0, 0, imgWarnWaterSupply);

            UpdateTextBlock(txtComp1AccumTime, "");
            UpdateTextBlock(txtComp2AccumTime, "");
            UpdateTextBlock(txtHeater1AccumTime, "");
            UpdateTextBlock(txtHeater2AccumTime, "");
            UpdateTextBlock(txtHumid1AccumTime, "");
            UpdateTextBlock(txtHumid2AccumTime, "");
            UpdateTextBlock(txtHeating1AccumTime, "");
            UpdateTextBlock(txtHeating2AccumTime, "");
            UpdateTextBlock(txtSetupCompAlarm, "");
            UpdateTextBlock(txtSetupCompDelay, "");
            UpdateTextBlock(txtSetupCoolingDeviation, "");
            UpdateTextBlock(txtSetupCoolingHumid, "");
            UpdateTextBlock(txtSetupCoolingStep, "");
            UpdateTextBlock(txtSetupDehumidifyDeviation, "");
            UpdateTextBlock(txtSetupDehumidStep, "");
            UpdateTextBlock(txtSetupDehumidTemper, "");
            UpdateTextBlock(txtSetupHalon, "");
            UpdateTextBlock(txtSetupHeaterDeviation, "");
            UpdateTextBlock(txtSetupHeaterStep, "");
            UpdateTextBlock(txtSetupHeatingDelay, "");
            UpdateTextBlock(txtSetupHeatingDeviation, "");
            UpdateTextBlock(txtSetupHeatingStep, "");
            UpdateTextBlock(txtSetupHighTemper, "");
            UpdateTextBlock(txtSetupHumid, "");
            UpdateTextBlock(txtSetupHumiDev, "");
            UpdateTextBlock(txtSetupHumidifyDeviation, "");
            UpdateTextBlock(txtSetupHumidStep, "");
            UpdateTextBlock(txtSetupPowerCutReturn, "");
            UpdateTextBlock(txtSetupPumpDown, "");
            UpdateTextBlock(txtSetupStopDelay, "");
            UpdateTextBlock(txtSetupSwitchoverDelay, "");
            UpdateTextBlock(txtSetupTemper, "");
            UpdateTextBlock(txtSetupTemperDev, "");
            UpdateTextBlock(txtTemperRecord, "");
            UpdateTextBlock(txtHumiRecord, "");
            UpdateTextBlock(txtCoolingProportion, "");
            UpdateTextBlock(txtDehumiProportion, "");

            // Value 0 and mask 0 put the power image into its off state.
            SetImagePowerButton(imgPower, 0, 0);

            return;
        }
    }
}
