/*
 * Shows the live state and settings of one temperature and humidity controller, and writes changed
 * settings back to it. UpdateUI takes the raw register byte array and decodes each register
 * through Util.CalAddress. It turns the values into lamp states, scaled text, list labels and row
 * visibility, then adds the control temperature to a rolling real-time graph. Most widget changes
 * go through helpers that post to the element's Dispatcher, and the remote-stop text blinks on its
 * own background thread. The click handlers read the current value from controller.recent_data at
 * register minus 200. They pass a unit, a multiplier and bounds to the setup dialogs, or send a
 * bit toggle. While the defrost schedule window is open, each UpdateUI pass also feeds it the
 * clock and the ten schedule slots.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Collections.ObjectModel;

using XProtocol.SetupWindows;
using Microsoft.Research.DynamicDataDisplay.DataSources;
using Microsoft.Research.DynamicDataDisplay.Charts;
using System.Windows.Threading;
using System.Threading;

namespace XProtocol.DetailView
{
    /// <summary>
    /// DV_UCDDC530V100.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class DV_UCDDC530V100 : BaseDetailView
    {
        /// <summary>
        /// 실시간 그래프 collection
        /// </summary>
        ObservableCollection<RealtimeGraphItem> rtgraph_col1;

        /// <summary>
        /// Designer constructor: builds the XAML tree and the graph, but leaves controller unset,
        /// so the handlers that read controller.recent_data need the other constructor.
        /// </summary>
        public DV_UCDDC530V100()
        {
            InitializeComponent();
            Init();
        }

        /// <summary>
        /// Stores the controller before Init so the view is bound to one device; the controllerName
        /// argument is not read in this body.
        /// </summary>
        public DV_UCDDC530V100(Common.Controller ctrl, string controllerName)
        {
            InitializeComponent();
            controller = ctrl;
            Init();
        }

        /// <summary>
        /// One-time setup shared by both constructors. It caches the HVAC lamp styles and creates
        /// the single graph series that UpdateRealtimeGraphCall later fills.
        /// </summary>
        private void Init()
        {
            // Both styles are looked up by key in this control's Resources. If a key is missing,
            // the as-cast yields null and SetHVACStateCall would assign a null style.
            hvacOnStyle = Resources["HVACStateON"] as Style;
            hvacOffStyle = Resources["HVACStateOFF"] as Style;

            // Only one colour is used, since the graph has a single temperature series, drawn 2
            // units thick in this yellow.
            Color[] oRangeColor = { Color.FromRgb(247, 219, 2) };

            rtgraph_col1 = new ObservableCollection<RealtimeGraphItem>();

            // The series draws from rtgraph_col1, so adding and removing items in that collection
            // is what moves the plotted line; its legend label is the localized "temper" string.
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col1), oRangeColor[0], 2, Res2Str("temper"));
            realtimePlotter.NewLegend.HorizontalAlignment = System.Windows.HorizontalAlignment.Right;
        }

        /// <summary>
        /// Wraps a collection as a plotter data source. The X value is each item's Date converted
        /// by the date axis, so points line up with that axis's time scale; the Y value is the
        /// item's Rate.
        /// </summary>
        protected EnumerableDataSource<RealtimeGraphItem> CreateRealtimeGraphDataSource(ObservableCollection<RealtimeGraphItem> rates)
        {
            EnumerableDataSource<RealtimeGraphItem> dataSource = new EnumerableDataSource<RealtimeGraphItem>(rates);
            // dateAxis.ConvertToDouble turns a DateTime into the axis's numeric coordinate;
            // without it the plotter could not place time values.
            dataSource.SetXMapping(ci => dateAxis.ConvertToDouble(ci.Date));
            dataSource.SetYMapping(ci => ci.Rate);

            return dataSource;
        }

        delegate void UPdateRemoteVisibility(bool bVal);
        /// <summary>
        /// Shows or hides the remote-stop text from any thread. Off the UI thread, CheckAccess is
        /// false and the call re-posts itself through the Dispatcher with the same argument, then
        /// runs the branch that sets Visibility.
        /// </summary>
        public void RemoteVisibility(bool bVal)
        {
            if (txtRemoteStop.CheckAccess() == true)
            {
                if (bVal == true)
                {
                    txtRemoteStop.Visibility = System.Windows.Visibility.Visible;
                }
                else
                {
                    // Hidden, not Collapsed, keeps the text's layout space, so blinking does not
                    // make the surrounding layout jump.
                    txtRemoteStop.Visibility = System.Windows.Visibility.Hidden;
                }
            }
            else
            {
                // BeginInvoke does not wait, so the visibility change happens later on the UI
                // thread, after the caller has moved on.
                txtRemoteStop.Dispatcher.BeginInvoke(new UPdateRemoteVisibility(RemoteVisibility), bVal);
            }
        }

        /// <summary>
        /// Blink state shared between UpdateUI and the flicker thread. bFlicker picks the next
        /// phase (true means show next), thFlicker is the running thread, and bthFlicker is the
        /// loop flag UpdateUI clears to end it.
        /// </summary>
        bool bFlicker = false;
        Thread thFlicker = null;
        bool bthFlicker = false;
        /// <summary>
        /// Body of the flicker thread. It alternates the remote-stop text shown for 1500 ms and
        /// hidden for 500 ms, a 2-second cycle, until bthFlicker turns false. The flag is only
        /// checked between sleeps, so the loop can take up to 1.5 s to notice a stop.
        /// </summary>
        public void RemoteFlicker()
        {
            while (bthFlicker)
            {
                if (bFlicker == true)
                {
                    RemoteVisibility(true);
                    bFlicker = false;
                    // After the shown phase, bFlicker is false, so the next pass takes the hide
                    // branch; the phases strictly alternate.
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

        /// <summary>
        /// Styles cached in Init and applied by SetHVACStateCall to the cooling, heating, humidify
        /// and dehumidify borders.
        /// </summary>
        Style hvacOnStyle = null;
        Style hvacOffStyle = null;

        /// <summary>
        /// Always posts to the border's Dispatcher, even on the UI thread, so UpdateUI can call it
        /// from any thread; the style switch runs later.
        /// </summary>
        private void SetHVACState(Border bd, bool bHVACState)
        {
            bd.Dispatcher.BeginInvoke(new SetHVACStateDelegate(SetHVACStateCall), bd, bHVACState);
        }

        delegate void SetHVACStateDelegate(Border bd, bool bHVACState);
        /// <summary>
        /// Runs on the UI thread: true applies the ON style, false the OFF style.
        /// </summary>
        private void SetHVACStateCall(Border bd, bool bHVACState)
        {
            if(bHVACState == true)
            {
                bd.Style = hvacOnStyle;
            }
            else
            {
                bd.Style = hvacOffStyle;
            }
        }

        /// <summary>
        /// Decodes one full register snapshot into the view. Each value is read by register address
        /// through Util.CalAddress, scaled or mapped to a label, and pushed to its widget. The
        /// method ends by appending the control temperature to the graph. nRawValue and count are
        /// reused between sections, and some later reads depend on the value they hold at that
        /// point.
        /// </summary>
        public override void UpdateUI(byte[] data)
        {
            // A null or empty buffer returns before anything is touched, so the screen keeps its
            // last values.
            if (data == null)
                return;

            if (data.Length == 0)
                return;

            byte[] deviceStatus = new byte[2];

            int nRawValue = 0;
            short temper = 0;
            ushort count = 0;

            string strData = string.Empty;

            #region - analog output -
            // mGetConverterAddressPos gives the offset where a register starts in data. Here each
            // bit of the register's second byte drives one output lamp, with masks 1 through 128.
            nRawValue = Util.CalAddress.mGetConverterAddressPos(EBS_DWDATA.OPERATE_SYSTEMS1_CMD);
            SetLEDForSystem(data[nRawValue + 1], 1, imgOutputAirBlowr1);
            SetLEDForSystem(data[nRawValue + 1], 2, imgOutputAirBlowr2);
            SetLEDForSystem(data[nRawValue + 1], 4, imgOutputAirBlowr3);
            SetLEDForSystem(data[nRawValue + 1], 8, imgOutputSV1);
            SetLEDForSystem(data[nRawValue + 1], 16, imgOutputComp1);
            SetLEDForSystem(data[nRawValue + 1], 32, imgOutputheater1);
            SetLEDForSystem(data[nRawValue + 1], 64, imgOutputDefrost1);
            SetLEDForSystem(data[nRawValue + 1], 128, imgOutputHumi);
            // Second output register: its second byte carries six more outputs in bits 1 to 32;
            // bits 64 and 128 are not shown.
            nRawValue = Util.CalAddress.mGetConverterAddressPos(EBS_DWDATA.OPERATE_SYSTEMS2_CMD);
            SetLEDForSystem(data[nRawValue + 1], 1, imgOutputDehumi);
            SetLEDForSystem(data[nRawValue + 1], 2, imgOutputSV2);
            SetLEDForSystem(data[nRawValue + 1], 4, imgOutputComp2);
            SetLEDForSystem(data[nRawValue + 1], 8, imgOutputheater2);
            SetLEDForSystem(data[nRawValue + 1], 16, imgOutputDefrost2);
            SetLEDForSystem(data[nRawValue + 1], 32, imgOutputDoor);

            // Temperatures arrive in tenths of a degree as signed 16-bit values. A raw -52 prints
            // as "-5.2℃" with the F1 format.
            temper = Util.CalAddress.mGetConverterAddrToInt16(data, EBS_DWDATA.DEFROST_TEMPERATURE);
            UpdateTextBlock(curDefrostTemp, string.Format("{0:F1}{1}", temper * 0.1, GetUnit(Eunit.tem)));
            // The analog output readings are shown as whole percent with no scaling, so a raw 75
            // prints as "75%".
            temper = Util.CalAddress.mGetConverterAddrToInt16(data, EBS_DWDATA.AO1);
            UpdateTextBlock(txtAO1, string.Format("{0}{1}", temper, GetUnit(Eunit.per)));
            temper = Util.CalAddress.mGetConverterAddrToInt16(data, EBS_DWDATA.AO2);
            UpdateTextBlock(txtAO2, string.Format("{0}{1}", temper, GetUnit(Eunit.per)));
            temper = Util.CalAddress.mGetConverterAddrToInt16(data, EBS_DWDATA.AO3);
            UpdateTextBlock(txtAO3, string.Format("{0}{1}", temper, GetUnit(Eunit.per)));
            temper = Util.CalAddress.mGetConverterAddrToInt16(data, EBS_DWDATA.AO4);
            UpdateTextBlock(txtAO4, string.Format("{0}{1}", temper, GetUnit(Eunit.per)));

            // Kept as a double because the same control temperature, still in tenths, is later
            // handed to UpdateRealtimeGraph at the end of the method.
            double temp = Util.CalAddress.mGetConverterAddrToInt16(data, EBS_DWDATA.CONTROL_TEMPERATURE);
            UpdateTextBlock(curTemper, string.Format("{0:F1}{1}", temp * 0.1, GetUnit(Eunit.tem)));
            double humi = Util.CalAddress.mGetConverterAddrToInt16(data, EBS_DWDATA.CONTROL_HUMIDITY);
            UpdateTextBlock(curHumi, string.Format("{0:F1}{1}", humi * 0.1, GetUnit(Eunit.per)));
            #endregion - analog output -

            #region - power, hvac output -
            // The POWER register's second byte carries the power state and the four HVAC mode
            // bits. nRawValue is left pointing here on purpose for the warning block below.
            nRawValue = Util.CalAddress.mGetConverterAddressPos(EBS_DWDATA.POWER);
            SetImagePowerButton(imgPower, data[nRawValue + 1], 2);
            // Bits 0x04 cooling, 0x08 heating, 0x10 humidify and 0x20 dehumidify each switch one
            // border between the ON and OFF styles.
            if ((data[nRawValue + 1] & 0x04) > 0)
                SetHVACState(bdCooing, true);
            else
                SetHVACState(bdCooing, false);
            if ((data[nRawValue + 1] & 0x08) > 0)
                SetHVACState(bdHeating, true);
            else
                SetHVACState(bdHeating, false);
            if ((data[nRawValue + 1] & 0x10) > 0)
                SetHVACState(bdHumid, true);
            else
                SetHVACState(bdHumid, false);
            if ((data[nRawValue + 1] & 0x20) > 0)
                SetHVACState(bdDehumid, true);
            else
                SetHVACState(bdDehumid, false);
            #endregion - power, hvac output -

            #region - warning -
            // These read the POWER register's first byte, which only works because nRawValue was
            // not reassigned since the power section. Bit 0x10 and bit 0x20 are kept for the
            // defrost status texts near the end of the method.
            var find_val_1 = (data[nRawValue] & 0x10) > 0;
            var find_val_2 = (data[nRawValue] & 0x20) > 0;
            var find_val_3 = (data[nRawValue] & 0x80) > 0;

            // Bit 0x80 starts the remote-stop blink. The check below allows at most one flicker
            // thread, so repeated snapshots with the bit set do not stack threads.
            if ((data[nRawValue] & 0x80) > 0)
            {
                // A finished thread (IsAlive false) is replaced by a new background thread, which
                // does not keep the process alive at exit.
                if (thFlicker == null || thFlicker.IsAlive == false)
                {
                    bFlicker = true;
                    bthFlicker = true;
                    thFlicker = new Thread(new ThreadStart(RemoteFlicker));
                    thFlicker.IsBackground = true;
                    thFlicker.Start();
                }
            }
            else
            {
                // When the bit clears, the text is hidden first and then the loop flag is dropped,
                // so the thread exits on its next check.
                RemoteVisibility(false);
                bFlicker = false;
                bthFlicker = false;

                if (thFlicker != null)
                {
                    if (thFlicker.IsAlive == true)
                    {
                        // Waits at most 500 ms for the thread to end, so a snapshot is not held up
                        // for the full 1.5 s sleep.
                        thFlicker.Join(500);
                    }
                }
            }


            // WAR_STATUS0 carries fourteen warning flags. Its second byte uses bits 1, 2, 16, 32,
            // 64 and 128, and bits 4 and 8 are not mapped to any lamp. Its first byte uses all
            // eight bits, listed next.
            nRawValue = Util.CalAddress.mGetConverterAddressPos(EBS_DWDATA.WAR_STATUS0);
            SetLEDForWarning(data[nRawValue + 1], 1, imgWarnConTemp);
            SetLEDForWarning(data[nRawValue + 1], 2, imgWarnDefrostTemp);
            SetLEDForWarning(data[nRawValue + 1], 16, imgWarnTHSensor);
            SetLEDForWarning(data[nRawValue + 1], 32, imgWarnAirBlow1);
            SetLEDForWarning(data[nRawValue + 1], 64, imgWarnAirBlow2);
            SetLEDForWarning(data[nRawValue + 1], 128, imgWarnAirBlow3);
            // From here the masks apply to the first byte of the same register, so the same mask
            // value (for example 1) means a different warning than above.
            SetLEDForWarning(data[nRawValue], 1, imgWarnComp1);
            SetLEDForWarning(data[nRawValue], 2, imgWarnLP1);
            SetLEDForWarning(data[nRawValue], 4, imgWarnHP1);
            SetLEDForWarning(data[nRawValue], 8, imgWarnOP);
            SetLEDForWarning(data[nRawValue], 16, imgWarnSuperCooling);
            SetLEDForWarning(data[nRawValue], 32, imgWarnRP);
            SetLEDForWarning(data[nRawValue], 64, imgWarnComp2);
            SetLEDForWarning(data[nRawValue], 128, imgWarnLP2);
            // WAR_STATUS2: only its second byte is read, bits 1 to 64 for seven warnings.
            nRawValue = Util.CalAddress.mGetConverterAddressPos(EBS_DWDATA.WAR_STATUS2);
            
            SetLEDForWarning(data[nRawValue + 1], 1, imgWarnHP2);
            SetLEDForWarning(data[nRawValue + 1], 2, imgWarnLP1Unstable);
            SetLEDForWarning(data[nRawValue + 1], 4, imgWarnLP2Unstable);
            SetLEDForWarning(data[nRawValue + 1], 8, imgWarnLowTemp);
            SetLEDForWarning(data[nRawValue + 1], 16, imgWarnHighTemp);
            SetLEDForWarning(data[nRawValue + 1], 32, imgWarnLowHumi);
            SetLEDForWarning(data[nRawValue + 1], 64, imgWarnHighHumi);
            #endregion - warning -

            #region - setup output( temp, humi ) -
            // Setpoints are in tenths but use plain {0} formatting, not F1, so whole values print
            // without a trailing ".0". A raw 250 shows as "25℃", where the live readings above
            // would show "25.0℃".
            temper = Util.CalAddress.mGetConverterAddrToInt16(data, EBS_DWDATA.SET_CONTROL_TEMPERATURE);
            UpdateTextBlock(txtSetupTemper, string.Format("{0}{1}", temper * 0.1, GetUnit(Eunit.tem)));
            temper = Util.CalAddress.mGetConverterAddrToInt16(data, EBS_DWDATA.SET_COOLING_DEVIATION);
            UpdateTextBlock(txtSetupCoolingDeviation, string.Format("{0}{1}", temper * 0.1, GetUnit(Eunit.tem)));
            temper = Util.CalAddress.mGetConverterAddrToInt16(data, EBS_DWDATA.SET_HEATING_DEVIATION);
            UpdateTextBlock(txtSetupHeatingDeviation, string.Format("{0}{1}", temper * 0.1, GetUnit(Eunit.tem)));
            temper = Util.CalAddress.mGetConverterAddrToInt16(data, EBS_DWDATA.SET_HUMIDITY);
            UpdateTextBlock(txtSetupHumi, string.Format("{0}{1}", temper * 0.1, GetUnit(Eunit.per)));
            temper = Util.CalAddress.mGetConverterAddrToInt16(data, EBS_DWDATA.SET_HUMIDIFY_DEVIATION);
            UpdateTextBlock(txtSetupHumidifyDeviation, string.Format("{0}{1}", temper * 0.1, GetUnit(Eunit.per)));
            temper = Util.CalAddress.mGetConverterAddrToInt16(data, EBS_DWDATA.SET_DEHUMIDIFY_DEVIATION);
            UpdateTextBlock(txtSetupDehumidifyDeviation, string.Format("{0}{1}", temper * 0.1, GetUnit(Eunit.per)));
            temper = Util.CalAddress.mGetConverterAddrToInt16(data, EBS_DWDATA.SET_AIR_BLOW_PROPORTION);
            UpdateTextBlock(txtSetupAirBlowProp, string.Format("{0}{1}", temper, GetUnit(Eunit.per)));


            // Delay settings are unsigned seconds. Zero means the delay is off and shows the
            // localized "unused" label instead of "0".
            count = Util.CalAddress.mGetConverterAddrToUInt16(data, EBS_DWDATA.SET_RETURN_DELAY);
            if (count > 0)
                UpdateTextBlock(txtSetupPowerReturn, string.Format("{0}{1}", count, GetUnit(Eunit.sec)));
            else
                UpdateTextBlock(txtSetupPowerReturn, Res2Str("unused"));
            count = Util.CalAddress.mGetConverterAddrToUInt16(data, EBS_DWDATA.SET_STOP_DELAY);
            if (count > 0)
                UpdateTextBlock(txtSetupStopDelay, string.Format("{0}{1}", count, GetUnit(Eunit.sec)));
            else
                UpdateTextBlock(txtSetupStopDelay, Res2Str("unused"));
            count = Util.CalAddress.mGetConverterAddrToUInt16(data, EBS_DWDATA.SET_COOLING_DELAY);
            if (count > 0)
                UpdateTextBlock(txtSetupCoolingDelay, string.Format("{0}{1}", count, GetUnit(Eunit.sec)));
            else
                UpdateTextBlock(txtSetupCoolingDelay, Res2Str("unused"));
            count = Util.CalAddress.mGetConverterAddrToUInt16(data, EBS_DWDATA.SET_HEATING_DELAY);
            if (count > 0)
                UpdateTextBlock(txtSetupHeatingDelay, string.Format("{0}{1}", count, GetUnit(Eunit.sec)));
            else
                UpdateTextBlock(txtSetupHeatingDelay, Res2Str("unused"));
            count = Util.CalAddress.mGetConverterAddrToUInt16(data, EBS_DWDATA.SET_HUMIDIFY_DELAY);
            if (count > 0)
                UpdateTextBlock(txtSetupHumiDelay, string.Format("{0}{1}", count, GetUnit(Eunit.sec)));
            else
                UpdateTextBlock(txtSetupHumiDelay, Res2Str("unused"));
            count = Util.CalAddress.mGetConverterAddrToUInt16(data, EBS_DWDATA.SET_DEHUMIDIFY_DELAY);
            if (count > 0)
                UpdateTextBlock(txtSetupDehumiDelay, string.Format("{0}{1}", count, GetUnit(Eunit.sec)));
            else
                UpdateTextBlock(txtSetupDehumiDelay, Res2Str("unused"));
            count = Util.CalAddress.mGetConverterAddrToUInt16(data, EBS_DWDATA.SET_COMP_DELAY);
            if (count > 0)
                UpdateTextBlock(txtSetupCompDelay, string.Format("{0}{1}", count, GetUnit(Eunit.sec)));
            else
                UpdateTextBlock(txtSetupCompDelay, Res2Str("unused"));
            // Pump-down zero has a protocol-specific meaning: for the UCDDC530PREMIUMV111001
            // protocol key it is shown as "LP", otherwise as "unused". btnSetupPumpDown_Click uses
            // the same split.
            count = Util.CalAddress.mGetConverterAddrToUInt16(data, EBS_DWDATA.SET_PUMP_DOWN);
            if (count > 0)
                UpdateTextBlock(txtSetupPumpDown, string.Format("{0}{1}", count, GetUnit(Eunit.sec)));
            else
            {
                if ((controller.ProtocolKey == "UCDDC530PREMIUMV111001"))
                    UpdateTextBlock(txtSetupPumpDown, "LP");
                else
                    UpdateTextBlock(txtSetupPumpDown, Res2Str("unused"));
            }

            // Control specification codes: 0 and 1 are the two step modes, 2 and 3 are the same
            // modes prefixed with the temperature-humidity label, 4 is Dual, and anything else
            // shows "unknown".
            count = Util.CalAddress.mGetConverterAddrToUInt16(data, EBS_DWDATA.SET_CONTROL_SPECIFICATION);
            if (count == 0)
                UpdateTextBlock(txtSetupControlSpecification, Res2Str("step1"));
            else if (count == 1)
                UpdateTextBlock(txtSetupControlSpecification, Res2Str("step2"));
            else if (count == 2)
                UpdateTextBlock(txtSetupControlSpecification, string.Format("{0}{1}", Res2Str("temper_humi"), Res2Str("step1")));
            else if (count == 3)
                UpdateTextBlock(txtSetupControlSpecification, string.Format("{0}{1}", Res2Str("temper_humi"), Res2Str("step2")));
            else if (count == 4)
                UpdateTextBlock(txtSetupControlSpecification, "Dual");
            else
                UpdateTextBlock(txtSetupControlSpecification, "unknown");
            // The humidity row (KeyValue2) is opened only for the temperature-humidity codes 2 and
            // 3 and collapsed to zero height for every other code.
            if (count == 2 || count == 3)
            {
                ValuesVisibilityControlValuesPanel(KeyValue2, true);
            }
            else
            {
                ValuesVisibilityControlValuesPanel(KeyValue2, false);
            }
            // Only Dual (4) shows the second forced-defrost row and renames the first defrost
            // button to "defrost1"; any other code hides row 2 and uses the plain "defrost" title.
            if (count == 4)
            {
                ValuesVisibilityControlValuesPanel(rdnForcedDefrost2, true);
                UpdateTextBlock(btnFocedDefrost1Title, Res2Str("defrost1"));
            }
            else
            {
                ValuesVisibilityControlValuesPanel(rdnForcedDefrost2, false);
                UpdateTextBlock(btnFocedDefrost1Title, Res2Str("defrost"));
            }

            // Sensor type: 0 is the STH-CR5N sensor, 1 is the analog input, and other codes show
            // "unknown".
            count = Util.CalAddress.mGetConverterAddrToUInt16(data, EBS_DWDATA.SET_CONTROL_SENSOR_TYPE);
            if (count == 0)
                UpdateTextBlock(txtSetupControlSensor, "STH-CR5N");
            else if (count == 1)
                UpdateTextBlock(txtSetupControlSensor, "AI");
            else
                UpdateTextBlock(txtSetupControlSensor, "unknown");

            // The Korean label appends the counter "대" with no space. English pluralizes, so 1
            // gives "1 Air blower" and 0 or 3 gives "0 Air blowers" or "3 Air blowers".
            count = Util.CalAddress.mGetConverterAddrToUInt16(data, EBS_DWDATA.SET_AIR_BLOWER_COUNT);
            if(XLanguage.XLang.Instance.IsKorean)
                UpdateTextBlock(txtSetupAirBlowControl, string.Format("{0}{1}", count, "대"));
            else
            {
                if(count == 1)
                    UpdateTextBlock(txtSetupAirBlowControl, string.Format("{0} {1}", count, "Air blower"));
                else
                    UpdateTextBlock(txtSetupAirBlowControl, string.Format("{0} {1}", count, "Air blowers"));
            }

            // Air blower mode: 0 always, 1 interlock, 2 cycle. The cycle run and stop times below
            // are shown in minutes whatever the mode.
            count = Util.CalAddress.mGetConverterAddrToUInt16(data, EBS_DWDATA.SET_AIRBLOW_TYPE);
            if (count == 0)
                UpdateTextBlock(txtSetupAirBlowType, Res2Str("always"));
            else if (count == 1)
                UpdateTextBlock(txtSetupAirBlowType, Res2Str("interlock2"));
            else if (count == 2)
                UpdateTextBlock(txtSetupAirBlowType, Res2Str("cycle"));
            else
                UpdateTextBlock(txtSetupAirBlowType, "unknown");

            count = Util.CalAddress.mGetConverterAddrToUInt16(data, EBS_DWDATA.SET_AIRBLOW_CYCLE_RUN_TIME);
            UpdateTextBlock(txtSetupAirBlowCycleRun, string.Format("{0}{1}", count, GetUnit(Eunit.min)));
            count = Util.CalAddress.mGetConverterAddrToUInt16(data, EBS_DWDATA.SET_AIRBLOW_CYCLE_STOP_TIME);
            UpdateTextBlock(txtSetupAirBlowCycleStop, string.Format("{0}{1}", count, GetUnit(Eunit.min)));

            // The DI8 label is also pushed by DI8Update into the warning, contact-point and
            // input-delay captions for that input. A code other than 0 or 1 leaves the label
            // empty, so those captions go blank.
            count = Util.CalAddress.mGetConverterAddrToUInt16(data, EBS_DWDATA.SET_DI8_TYPE);
            string di08Type = string.Empty;
            if (count == 0)
                di08Type = Res2Str("supercooling");
            else if (count == 1)
                di08Type = Res2Str("defrost");
            UpdateTextBlock(txtSetupDI08Type, di08Type);
            DI8Update(di08Type);
            // Same pattern for DI10: 0 is remote stop, 1 is door, and the label retitles its
            // contact-point and input-delay captions through DI10Update.
            count = Util.CalAddress.mGetConverterAddrToUInt16(data, EBS_DWDATA.SET_DI10_TYPE);
            string di10Type = string.Empty;
            if (count == 0)
                di10Type = Res2Str("remote_stop");
            else if (count == 1)
                di10Type = Res2Str("door");
            UpdateTextBlock(txtSetupDI10Type, di10Type);
            DI10Update(di10Type);

            // Only codes 0 and 1 have a branch here; any other code leaves the previous text on
            // screen.
            count = Util.CalAddress.mGetConverterAddrToUInt16(data, EBS_DWDATA.SET_DEHUMIDIFY_TYPE);
            if (count == 0)
                UpdateTextBlock(txtSetupDehumiType, Res2Str("cooling"));
            else if (count == 1)
                UpdateTextBlock(txtSetupDehumiType, Res2Str("dehumi_output"));


            // Defrost method: 0 unused, 1 natural, 2 heater, 3 hot gas, otherwise "unknown".
            count = Util.CalAddress.mGetConverterAddrToUInt16(data, EBS_DWDATA.SET_DEFROST_RUN_TYPE);
            if (count == 0)
                UpdateTextBlock(txtSetupDefrostType, Res2Str("unused"));
            else if (count == 1)
                UpdateTextBlock(txtSetupDefrostType, Res2Str("natural"));
            else if (count == 2)
                UpdateTextBlock(txtSetupDefrostType, Res2Str("heater"));
            else if (count == 3)
                UpdateTextBlock(txtSetupDefrostType, Res2Str("hotgas"));
            else
                UpdateTextBlock(txtSetupDefrostType, "unknown");
            // Defrost start condition codes 0 to 5. Code 2 joins two localized labels with no
            // separator; other codes show "unknown".
            count = Util.CalAddress.mGetConverterAddrToUInt16(data, EBS_DWDATA.SET_DEFROST_START_CONDITION);
            if (count == 0)
                UpdateTextBlock(txtDefrostStartCondition, Res2Str("cycle"));
            else if (count == 1)
                UpdateTextBlock(txtDefrostStartCondition, Res2Str("time"));
            else if (count == 2)
                UpdateTextBlock(txtDefrostStartCondition, Res2Str("cycle") + Res2Str("temper"));
            else if (count == 3)
                UpdateTextBlock(txtDefrostStartCondition, Res2Str("hotgas"));
            else if (count == 4)
                UpdateTextBlock(txtDefrostStartCondition, Res2Str("input"));
            else if (count == 5)
                UpdateTextBlock(txtDefrostStartCondition, Res2Str("comp_run_time"));
            else
                UpdateTextBlock(txtDefrostStartCondition, "unknown");
            // Defrost end condition: 0 time, 1 temperature, 2 time and temperature.
            count = Util.CalAddress.mGetConverterAddrToUInt16(data, EBS_DWDATA.SET_DEFROST_END_CONDITION);
            if (count == 0)
                UpdateTextBlock(txtDefrostEndCondition, Res2Str("time"));
            else if (count == 1)
                UpdateTextBlock(txtDefrostEndCondition, Res2Str("temper"));
            else if (count == 2)
                UpdateTextBlock(txtDefrostEndCondition, Res2Str("time_temp"));
            else
                UpdateTextBlock(txtDefrostEndCondition, "unknown");
            // The start cycle is a whole number of hours, printed with a space before the unit.
            count = Util.CalAddress.mGetConverterAddrToUInt16(data, EBS_DWDATA.SET_DEFROST_START_CYCLE);
            UpdateTextBlock(txtDefrostStartCycle, string.Format("{0} {1}", count, GetUnit(Eunit.hours)));

            temper = Util.CalAddress.mGetConverterAddrToInt16(data, EBS_DWDATA.SET_DEFROST_START_TEMP);
            UpdateTextBlock(txtDefrostStartTemp, string.Format("{0} {1}", temper * 0.1, GetUnit(Eunit.tem)));
            // count keeps this start-time level until the schedule block below, which passes it
            // into every SetDefrostTime call; reading another register in between would change
            // what the chart receives.
            count = Util.CalAddress.mGetConverterAddrToUInt16(data, EBS_DWDATA.SET_DEFROST_START_TIME_TEMP);
            UpdateTextBlock(txtDefrostStartTimeLevel, string.Format("{0} {1}", count, Res2Str("step_2")));

            // Only while the schedule dialog is open (btnSetupDefrostSchedule_Click sets and
            // clears this field) is the chart refreshed with the controller clock and slots.
            if (this.defrostScheduleWnd != null)
            {
                // Hour and minute come from the low byte of their registers.
                this.defrostScheduleWnd.scheduleChart.SetCurrentTime(Util.CalAddress.mGetConverterAddrToLowByte(data, EBS_DWDATA.SET_REMOTE_TIME_HOUR),
                                                                     Util.CalAddress.mGetConverterAddrToLowByte(data, EBS_DWDATA.SET_REMOTE_TIME_MINUTE));
                // Each of the ten slot registers gives two bytes, first and second, plus the
                // start-time level in count, to SetDefrostTime for slot numbers 1 to 10.
                nRawValue = Util.CalAddress.mGetConverterAddressPos(EBS_DWDATA.SET_DEFROST_TIME_1);
                this.defrostScheduleWnd.scheduleChart.SetDefrostTime(1, data[nRawValue], data[nRawValue + 1], count);
                nRawValue = Util.CalAddress.mGetConverterAddressPos(EBS_DWDATA.SET_DEFROST_TIME_2);
                this.defrostScheduleWnd.scheduleChart.SetDefrostTime(2, data[nRawValue], data[nRawValue + 1], count);
                nRawValue = Util.CalAddress.mGetConverterAddressPos(EBS_DWDATA.SET_DEFROST_TIME_3);
                this.defrostScheduleWnd.scheduleChart.SetDefrostTime(3, data[nRawValue], data[nRawValue + 1], count);
                nRawValue = Util.CalAddress.mGetConverterAddressPos(EBS_DWDATA.SET_DEFROST_TIME_4);
                this.defrostScheduleWnd.scheduleChart.SetDefrostTime(4, data[nRawValue], data[nRawValue + 1], count);
                nRawValue = Util.CalAddress.mGetConverterAddressPos(EBS_DWDATA.SET_DEFROST_TIME_5);
                this.defrostScheduleWnd.scheduleChart.SetDefrostTime(5, data[nRawValue], data[nRawValue + 1], count);
                nRawValue = Util.CalAddress.mGetConverterAddressPos(EBS_DWDATA.SET_DEFROST_TIME_6);
                this.defrostScheduleWnd.scheduleChart.SetDefrostTime(6, data[nRawValue], data[nRawValue + 1], count);
                nRawValue = Util.CalAddress.mGetConverterAddressPos(EBS_DWDATA.SET_DEFROST_TIME_7);
                this.defrostScheduleWnd.scheduleChart.SetDefrostTime(7, data[nRawValue], data[nRawValue + 1], count);
                nRawValue = Util.CalAddress.mGetConverterAddressPos(EBS_DWDATA.SET_DEFROST_TIME_8);
                this.defrostScheduleWnd.scheduleChart.SetDefrostTime(8, data[nRawValue], data[nRawValue + 1], count);
                nRawValue = Util.CalAddress.mGetConverterAddressPos(EBS_DWDATA.SET_DEFROST_TIME_9);
                this.defrostScheduleWnd.scheduleChart.SetDefrostTime(9, data[nRawValue], data[nRawValue + 1], count);
                nRawValue = Util.CalAddress.mGetConverterAddressPos(EBS_DWDATA.SET_DEFROST_TIME_10);
                this.defrostScheduleWnd.scheduleChart.SetDefrostTime(10, data[nRawValue], data[nRawValue + 1], count);
            }


            // Defrost run time is in minutes and the end temperature in tenths of a degree, both
            // with a space before the unit.
            count = Util.CalAddress.mGetConverterAddrToUInt16(data, EBS_DWDATA.SET_DEFROST_OPERATION_TIME);
            UpdateTextBlock(txtDefrostOperTime, string.Format("{0} {1}", count, GetUnit(Eunit.min)));
            temper = Util.CalAddress.mGetConverterAddrToInt16(data, EBS_DWDATA.SET_DEFROST_END_TEMP);
            UpdateTextBlock(txtDefrostEndTemp, string.Format("{0} {1}", temper * 0.1, GetUnit(Eunit.tem)));
            // The three defrost delays use zero as "unused", like the general delays, but with a
            // space between number and unit.
            count = Util.CalAddress.mGetConverterAddrToUInt16(data, EBS_DWDATA.SET_DEFROST_AIRBLOW_DELAY);
            if (count == 0)
                UpdateTextBlock(txtDefrostAirBlowDelay, Res2Str("unused"));
            else
                UpdateTextBlock(txtDefrostAirBlowDelay, string.Format("{0} {1}", count, GetUnit(Eunit.sec)));
            count = Util.CalAddress.mGetConverterAddrToUInt16(data, EBS_DWDATA.SET_DEFROST_COOLING_DELAY);
            if (count == 0)
                UpdateTextBlock(txtDefrostCoolingDelay, Res2Str("unused"));
            else
                UpdateTextBlock(txtDefrostCoolingDelay, string.Format("{0} {1}", count, GetUnit(Eunit.sec)));
            count = Util.CalAddress.mGetConverterAddrToUInt16(data, EBS_DWDATA.SET_DEFROST_HIGH_TEMP_DELAY);
            if (count == 0)
                UpdateTextBlock(txtDefrostHighTempDelay, Res2Str("unused"));
            else
                UpdateTextBlock(txtDefrostHighTempDelay, string.Format("{0} {1}", count, GetUnit(Eunit.sec)));

            // A plain used or unused switch for the STH-CR5N sensor: zero is unused, any other
            // value is used.
            count = Util.CalAddress.mGetConverterAddrToUInt16(data, EBS_DWDATA.SET_STH_CR5N);
            if (count == 0)
                UpdateTextBlock(txtSetupSTH_CR5N, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetupSTH_CR5N, Res2Str("used"));

            // SET_AI is a bit field in its second byte: bit 0x01 enables analog input 1, bit 0x02
            // input 2. btnSetupAI1_Click and btnSetupAI2_Click toggle these same bits.
            nRawValue = Util.CalAddress.mGetConverterAddressPos(EBS_DWDATA.SET_AI);
            if ((data[nRawValue + 1] & 0x01) > 0)
                UpdateTextBlock(txtSetupAI1, Res2Str("used"));
            else
                UpdateTextBlock(txtSetupAI1, Res2Str("unused"));
            // Enabling AI2 also opens the KeyValue3 row, so that row's visibility follows this bit
            // on every snapshot.
            if ((data[nRawValue + 1] & 0x02) > 0)
            {
                UpdateTextBlock(txtSetupAI2, Res2Str("used"));
                ValuesVisibilityControlValuesPanel(KeyValue3, true);
            }
            else
            {
                UpdateTextBlock(txtSetupAI2, Res2Str("unused"));
                ValuesVisibilityControlValuesPanel(KeyValue3, false);
            }
            // Sensor calibrations are signed tenths shown with one decimal, so a raw -15 prints as
            // "-1.5℃".
            temper = Util.CalAddress.mGetConverterAddrToInt16(data, EBS_DWDATA.SET_CALIBRATION_AI1);
            UpdateTextBlock(txtSetupAI1Cal, string.Format("{0:F1}{1}", temper * 0.1, GetUnit(Eunit.tem)));
            temper = Util.CalAddress.mGetConverterAddrToInt16(data, EBS_DWDATA.SET_CALIBRATION_AI2);
            UpdateTextBlock(txtSetupAI2Cal, string.Format("{0:F1}{1}", temper * 0.1, GetUnit(Eunit.tem)));

            temper = Util.CalAddress.mGetConverterAddrToInt16(data, EBS_DWDATA.SET_CALIBRATION_TEMP);
            UpdateTextBlock(txtSetupSTH_TempCal, string.Format("{0:F1}{1}", temper * 0.1, GetUnit(Eunit.tem)));
            temper = Util.CalAddress.mGetConverterAddrToInt16(data, EBS_DWDATA.SET_CALIBRATION_HUMI);
            UpdateTextBlock(txtSetupSTH_HumiCal, string.Format("{0:F1}{1}", temper * 0.1, GetUnit(Eunit.per)));


            // Each analog output's function code is turned into its label by GetAOType, the same
            // mapping the AO type dialogs offer.
            count = Util.CalAddress.mGetConverterAddrToUInt16(data, EBS_DWDATA.SET_AO1_FOR_TYPE);
            UpdateTextBlock(txtSetupAO1Type, GetAOType(count));
            count = Util.CalAddress.mGetConverterAddrToUInt16(data, EBS_DWDATA.SET_AO2_FOR_TYPE);
            UpdateTextBlock(txtSetupAO2Type, GetAOType(count));
            count = Util.CalAddress.mGetConverterAddrToUInt16(data, EBS_DWDATA.SET_AO3_FOR_TYPE);
            UpdateTextBlock(txtSetupAO3Type, GetAOType(count));
            count = Util.CalAddress.mGetConverterAddrToUInt16(data, EBS_DWDATA.SET_AO4_FOR_TYPE);
            UpdateTextBlock(txtSetupAO4Type, GetAOType(count));

            // Output calibrations are whole signed percent, so a raw -3 prints as "-3%".
            temper = Util.CalAddress.mGetConverterAddrToInt16(data, EBS_DWDATA.SET_CALIBRATION_AO1);
            UpdateTextBlock(txtSetupAO1Cal, string.Format("{0}{1}", temper, GetUnit(Eunit.per)));
            temper = Util.CalAddress.mGetConverterAddrToInt16(data, EBS_DWDATA.SET_CALIBRATION_AO2);
            UpdateTextBlock(txtSetupAO2Cal, string.Format("{0}{1}", temper, GetUnit(Eunit.per)));
            temper = Util.CalAddress.mGetConverterAddrToInt16(data, EBS_DWDATA.SET_CALIBRATION_AO3);
            UpdateTextBlock(txtSetupAO3Cal, string.Format("{0}{1}", temper, GetUnit(Eunit.per)));
            temper = Util.CalAddress.mGetConverterAddrToInt16(data, EBS_DWDATA.SET_CALIBRATION_AO4);
            UpdateTextBlock(txtSetupAO4Cal, string.Format("{0}{1}", temper, GetUnit(Eunit.per)));

            // Recording limits are signed tenths with F1, covering the temperature and humidity
            // bounds.
            temper = Util.CalAddress.mGetConverterAddrToInt16(data, EBS_DWDATA.SET_RECORD_TEMP_LOWER_LIMIT);
            UpdateTextBlock(txtSetupRecordTempLowerLimit, string.Format("{0:F1}{1}", temper * 0.1, GetUnit(Eunit.tem)));
            temper = Util.CalAddress.mGetConverterAddrToInt16(data, EBS_DWDATA.SET_RECORD_TEMP_UPPER_LIMIt);
            UpdateTextBlock(txtSetupRecordTempUpperLimit, string.Format("{0:F1}{1}", temper * 0.1, GetUnit(Eunit.tem)));
            temper = Util.CalAddress.mGetConverterAddrToInt16(data, EBS_DWDATA.SET_RECORD_HUMI_LOWER_LIMIT);
            UpdateTextBlock(txtSetupRecordHumiLowerLimit, string.Format("{0:F1}{1}", temper * 0.1, GetUnit(Eunit.per)));
            temper = Util.CalAddress.mGetConverterAddrToInt16(data, EBS_DWDATA.SET_RECORD_HUMI_UPPER_LIMIT);
            UpdateTextBlock(txtSetupRecordHumiUpperLimit, string.Format("{0:F1}{1}", temper * 0.1, GetUnit(Eunit.per)));


            // CONTACT_POINT0 gives each digital input's contact type: a set bit shows "N.C" and a
            // clear bit "N.O". All eight bits of the second byte and bits 0x01 to 0x10 of the
            // first byte are used.
            nRawValue = Util.CalAddress.mGetConverterAddressPos(EBS_DWDATA.CONTACT_POINT0);
            strData = ((data[nRawValue + 1] & 0x01) > 0) ? "N.C" : "N.O";
            UpdateTextBlock(txtCPAirBlow1, strData);
            strData = ((data[nRawValue + 1] & 0x02) > 0) ? "N.C" : "N.O";
            UpdateTextBlock(txtCPAirBlow2, strData);
            strData = ((data[nRawValue + 1] & 0x04) > 0) ? "N.C" : "N.O";
            UpdateTextBlock(txtCPAirBlow3, strData);
            strData = ((data[nRawValue + 1] & 0x08) > 0) ? "N.C" : "N.O";
            UpdateTextBlock(txtCPComp1, strData);
            strData = ((data[nRawValue + 1] & 0x10) > 0) ? "N.C" : "N.O";
            UpdateTextBlock(txtCPLP1, strData);
            strData = ((data[nRawValue + 1] & 0x20) > 0) ? "N.C" : "N.O";
            UpdateTextBlock(txtCPHP1, strData);
            strData = ((data[nRawValue + 1] & 0x40) > 0) ? "N.C" : "N.O";
            UpdateTextBlock(txtCPOP, strData);
            strData = ((data[nRawValue + 1] & 0x80) > 0) ? "N.C" : "N.O";
            UpdateTextBlock(txtCPSuperCooling, strData);
            strData = ((data[nRawValue] & 0x01) > 0) ? "N.C" : "N.O";
            UpdateTextBlock(txtCPRP, strData);
            strData = ((data[nRawValue] & 0x02) > 0) ? "N.C" : "N.O";
            UpdateTextBlock(txtCPRemote, strData);
            strData = ((data[nRawValue] & 0x04) > 0) ? "N.C" : "N.O";
            UpdateTextBlock(txtCPComp2, strData);
            strData = ((data[nRawValue] & 0x08) > 0) ? "N.C" : "N.O";
            UpdateTextBlock(txtCPLP2, strData);
            strData = ((data[nRawValue] & 0x10) > 0) ? "N.C" : "N.O";
            UpdateTextBlock(txtCPHP2, strData);



            // Input delay times per digital input, in seconds, with zero shown as "unused".
            count = Util.CalAddress.mGetConverterAddrToUInt16(data, EBS_DWDATA.SET_INPUTDELAY_TIME_AIRBLOW1);
            if (count == 0)
                UpdateTextBlock(txtSetupDITimeAirBlow1, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetupDITimeAirBlow1, string.Format("{0} {1}", count, GetUnit(Eunit.sec)));
            count = Util.CalAddress.mGetConverterAddrToUInt16(data, EBS_DWDATA.SET_INPUTDELAY_TIME_AIRBLOW2);
            if (count == 0)
                UpdateTextBlock(txtSetupDITimeAirBlow2, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetupDITimeAirBlow2, string.Format("{0} {1}", count, GetUnit(Eunit.sec)));
            count = Util.CalAddress.mGetConverterAddrToUInt16(data, EBS_DWDATA.SET_INPUTDELAY_TIME_AIRBLOW3);
            if (count == 0)
                UpdateTextBlock(txtSetupDITimeAirBlow3, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetupDITimeAirBlow3, string.Format("{0} {1}", count, GetUnit(Eunit.sec)));
            count = Util.CalAddress.mGetConverterAddrToUInt16(data, EBS_DWDATA.SET_INPUTDELAY_TIME_COMP1);
            if (count == 0)
                UpdateTextBlock(txtSetupDITimeComp1, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetupDITimeComp1, string.Format("{0} {1}", count, GetUnit(Eunit.sec)));
            count = Util.CalAddress.mGetConverterAddrToUInt16(data, EBS_DWDATA.SET_INPUTDELAY_TIME_LP1);
            if (count == 0)
                UpdateTextBlock(txtSetupDITimeLP1, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetupDITimeLP1, string.Format("{0} {1}", count, GetUnit(Eunit.sec)));
            count = Util.CalAddress.mGetConverterAddrToUInt16(data, EBS_DWDATA.SET_INPUTDELAY_TIME_HP1);
            if (count == 0)
                UpdateTextBlock(txtSetupDITimeHP1, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetupDITimeHP1, string.Format("{0} {1}", count, GetUnit(Eunit.sec)));
            count = Util.CalAddress.mGetConverterAddrToUInt16(data, EBS_DWDATA.SET_INPUTDELAY_TIME_OP);
            if (count == 0)
                UpdateTextBlock(txtSetupDITimeOP, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetupDITimeOP, string.Format("{0} {1}", count, GetUnit(Eunit.sec)));
            count = Util.CalAddress.mGetConverterAddrToUInt16(data, EBS_DWDATA.SET_INPUTDELAY_TIME_OVERCOOLING);
            if (count == 0)
                UpdateTextBlock(txtSetupDITimeOverCooling, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetupDITimeOverCooling, string.Format("{0} {1}", count, GetUnit(Eunit.sec)));
            count = Util.CalAddress.mGetConverterAddrToUInt16(data, EBS_DWDATA.SET_INPUTDELAY_TIME_RP);
            if (count == 0)
                UpdateTextBlock(txtSetupDITimeRP, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetupDITimeRP, string.Format("{0} {1}", count, GetUnit(Eunit.sec)));
            count = Util.CalAddress.mGetConverterAddrToUInt16(data, EBS_DWDATA.SET_INPUTDELAY_TIME_REMOTE);
            if (count == 0)
                UpdateTextBlock(txtSetupDITimeRemote, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetupDITimeRemote, string.Format("{0} {1}", count, GetUnit(Eunit.sec)));
            count = Util.CalAddress.mGetConverterAddrToUInt16(data, EBS_DWDATA.SET_INPUTDELAY_TIME_COMP2);
            if (count == 0)
                UpdateTextBlock(txtSetupDITimeComp2, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetupDITimeComp2, string.Format("{0} {1}", count, GetUnit(Eunit.sec)));
            count = Util.CalAddress.mGetConverterAddrToUInt16(data, EBS_DWDATA.SET_INPUTDELAY_TIME_LP2);
            if (count == 0)
                UpdateTextBlock(txtSetupDITimeLP2, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetupDITimeLP2, string.Format("{0} {1}", count, GetUnit(Eunit.sec)));
            count = Util.CalAddress.mGetConverterAddrToUInt16(data, EBS_DWDATA.SET_INPUTDELAY_TIME_HP2);
            if (count == 0)
                UpdateTextBlock(txtSetupDITimeHP2, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetupDITimeHP2, string.Format("{0} {1}", count, GetUnit(Eunit.sec)));



            // For low and high temperature alarms, -401 is the "unused" value. It sits one step
            // below the settable minimum of -400 (-40.0℃), so it cannot collide with a real
            // setting; any other raw value prints in tenths.
            temper = Util.CalAddress.mGetConverterAddrToInt16(data, EBS_DWDATA.SET_LOW_TEMP);
            strData = (temper == -401) ? Res2Str("unused") : string.Format("{0:F1}{1}", temper * 0.1, GetUnit(Eunit.tem));
            UpdateTextBlock(txtSetupLowTemper, strData);
            temper = Util.CalAddress.mGetConverterAddrToInt16(data, EBS_DWDATA.SET_HIGH_TEMP);
            strData = (temper == -401) ? Res2Str("unused") : string.Format("{0:F1}{1}", temper * 0.1, GetUnit(Eunit.tem));
            UpdateTextBlock(txtSetupHighTemper, strData);
            // For humidity alarms zero is the "unused" value, so 0.0% itself cannot be shown as a
            // limit.
            temper = Util.CalAddress.mGetConverterAddrToInt16(data, EBS_DWDATA.SET_LOW_HUMI);
            strData = (temper == 0) ? Res2Str("unused") : string.Format("{0:F1}{1}", temper * 0.1, GetUnit(Eunit.per));
            UpdateTextBlock(txtSetupLowHumi, strData);
            temper = Util.CalAddress.mGetConverterAddrToInt16(data, EBS_DWDATA.SET_HIGH_HUMI);
            strData = (temper == 0) ? Res2Str("unused") : string.Format("{0:F1}{1}", temper * 0.1, GetUnit(Eunit.per));
            UpdateTextBlock(txtSetupHighHumi, strData);
            // LP unstable limit is a count of events; zero is "unused".
            count = Util.CalAddress.mGetConverterAddrToUInt16(data, EBS_DWDATA.SET_LP_UNSTABLE);
            strData = (count == 0) ? Res2Str("unused") : string.Format("{0}{1}", count, GetUnit(Eunit.count));
            UpdateTextBlock(txtSetuppLPUnstable, strData);

            #endregion - setup output( temp, humi ) -

            #region - accumultate time output -
            // Accumulated run times are unsigned hour counters, so the largest value shown is
            // 65535.
            count = Util.CalAddress.mGetConverterAddrToUInt16(data, EBS_DWDATA.TOTAL_AIRBLOW1_ON_TIME);
            UpdateTextBlock(txtAirblow1AccumTime, string.Format("{0}{1}", count, GetUnit(Eunit.hours)));
            count = Util.CalAddress.mGetConverterAddrToUInt16(data, EBS_DWDATA.TOTAL_AIRBLOW2_ON_TIME);
            UpdateTextBlock(txtAirblow2AccumTime, string.Format("{0}{1}", count, GetUnit(Eunit.hours)));
            count = Util.CalAddress.mGetConverterAddrToUInt16(data, EBS_DWDATA.TOTAL_AIRBLOW3_ON_TIME);
            UpdateTextBlock(txtAirblow3AccumTime, string.Format("{0}{1}", count, GetUnit(Eunit.hours)));
            count = Util.CalAddress.mGetConverterAddrToUInt16(data, EBS_DWDATA.TOTAL_COMP1_ON_TIME);
            UpdateTextBlock(txtComp1AccumTime, string.Format("{0}{1}", count, GetUnit(Eunit.hours)));
            count = Util.CalAddress.mGetConverterAddrToUInt16(data, EBS_DWDATA.TOTAL_HEATER1_ON_TIME);
            UpdateTextBlock(txtHeater1AccumTime, string.Format("{0}{1}", count, GetUnit(Eunit.hours)));
            count = Util.CalAddress.mGetConverterAddrToUInt16(data, EBS_DWDATA.TOTAL_DEFROST1_ON_TIME);
            UpdateTextBlock(txtDefrost1AccumTime, string.Format("{0}{1}", count, GetUnit(Eunit.hours)));
            count = Util.CalAddress.mGetConverterAddrToUInt16(data, EBS_DWDATA.TOTAL_COMP2_ON_TIME);
            UpdateTextBlock(txtComp2AccumTime, string.Format("{0}{1}", count, GetUnit(Eunit.hours)));
            count = Util.CalAddress.mGetConverterAddrToUInt16(data, EBS_DWDATA.TOTAL_HEATER2_ON_TIME);
            UpdateTextBlock(txtHeater2AccumTime, string.Format("{0}{1}", count, GetUnit(Eunit.hours)));
            count = Util.CalAddress.mGetConverterAddrToUInt16(data, EBS_DWDATA.TOTAL_DEFROST2_ON_TIME);
            UpdateTextBlock(txtDefrost2AccumTime, string.Format("{0}{1}", count, GetUnit(Eunit.hours)));


            count = Util.CalAddress.mGetConverterAddrToUInt16(data, EBS_DWDATA.TOTAL_HUMIDIFY_ON_TIME);
            UpdateTextBlock(txtHumiAccumTime, string.Format("{0}{1}", count, GetUnit(Eunit.hours)));
            count = Util.CalAddress.mGetConverterAddrToUInt16(data, EBS_DWDATA.TOTAL_DEHUMIDIFY_ON_TIME);
            UpdateTextBlock(txtDehumiAccumTime, string.Format("{0}{1}", count, GetUnit(Eunit.hours)));

            #endregion - accumultate time output -

            // Both shift methods are shown as sequential when zero and as runtime for any non-zero
            // value.
            count = Util.CalAddress.mGetConverterAddrToUInt16(data, EBS_DWDATA.SET_RUN_SHIFT_METHOD);
            if (count == 0)
                UpdateTextBlock(txtSetupCompShift, Res2Str("sequencial"));
            else
                UpdateTextBlock(txtSetupCompShift, Res2Str("runtime"));
            count = Util.CalAddress.mGetConverterAddrToUInt16(data, EBS_DWDATA.SET_COMP2_RUN_METHOD);
            if (count == 0)
                UpdateTextBlock(txtSetupHeatingShift, Res2Str("sequencial"));
            else
                UpdateTextBlock(txtSetupHeatingShift, Res2Str("runtime"));

            // Defrost 1 status comes from find_val_1, bit 0x10 of the POWER register's first byte
            // read earlier. While it is set, the remaining time comes from ACC_DEFROST1_TIME.
            if (find_val_1)
            {
                UpdateTextBlock(txtForcedDefrost1, Res2Str("defrosting2"));
                // The counter is in seconds, shown as minutes:seconds with two-digit seconds. For
                // example 125 gives 125/60 = 2 and 125%60 = 5, so "2:05"; zero shows "--:--".
                count = Util.CalAddress.mGetConverterAddrToUInt16(data, EBS_DWDATA.ACC_DEFROST1_TIME);
                if (count == 0)
                    UpdateTextBlock(txtDefrost1RemainTime, "--:--");
                else
                    UpdateTextBlock(txtDefrost1RemainTime, string.Format("{0}:{1:D2}", count / 60, count % 60));
            }
            else
            {
                UpdateTextBlock(txtForcedDefrost1, Res2Str("defrost_stop"));
                UpdateTextBlock(txtDefrost1RemainTime, "--:--");
            }
            // Same handling for defrost 2, driven by bit 0x20 (find_val_2) and ACC_DEFROST2_TIME.
            if (find_val_2)
            {
                UpdateTextBlock(txtForcedDefrost2, Res2Str("defrosting2"));
                count = Util.CalAddress.mGetConverterAddrToUInt16(data, EBS_DWDATA.ACC_DEFROST2_TIME);
                if (count == 0)
                    UpdateTextBlock(txtDefrost2RemainTime, "--:--");
                else
                    UpdateTextBlock(txtDefrost2RemainTime, string.Format("{0}:{1:D2}", count / 60, count % 60));
            }
            else
            {
                UpdateTextBlock(txtForcedDefrost2, Res2Str("defrost_stop"));
                UpdateTextBlock(txtDefrost2RemainTime, "--:--");
            }

            //실시간 그래프 업데이트 Temp
            UpdateRealtimeGraph(temp);
        }

        delegate void ShowValuesPanelDelegate(RowDefinition rdef, bool bShow);
        /// <summary>
        /// Posts the row height change to the row's Dispatcher so UpdateUI can call it from any
        /// thread.
        /// </summary>
        private void ValuesVisibilityControlValuesPanel(RowDefinition rdef, bool bShow)
        {
            rdef.Dispatcher.BeginInvoke(new ShowValuesPanelDelegate(ShowValuesPanel), rdef, bShow);
        }

        /// <summary>
        /// Shows a row at a fixed 45-unit height or collapses it to 0; a shown row always returns
        /// to 45, whatever height the layout first gave it.
        /// </summary>
        private void ShowValuesPanel(RowDefinition rdef, bool bShow)
        {
            if (bShow == true)
                rdef.Height = new GridLength(45);
            else
                rdef.Height = new GridLength(0);
        }

        /// <summary>
        /// Handler for the schedule chart's change event. It unpacks a buffer of at least seven
        /// bytes: converter id in bytes 0 and 1, controller id in 2, equipment number in 3, slot
        /// number in 4, hour in 5 and minute in 6.
        /// </summary>
        private void ChangeDefrostTime(byte[] buffer)
        {
            ushort converter_id = 0;
            byte controller_id = 0;
            byte eqpNo = 0;
            byte count = 0;
            byte hour = 0;
            byte minute = 0;

            // BitConverter reads the two bytes in the machine's byte order, so on a little-endian
            // PC byte 0 is the low half of the converter id.
            converter_id = BitConverter.ToUInt16(buffer, 0);
            controller_id = buffer[2];
            eqpNo = buffer[3];
            count = buffer[4];
            hour = buffer[5];
            minute = buffer[6];
            SetDefrostTimeForDWController(converter_id, controller_id, eqpNo, count, hour, minute);
        }

        /// <summary>
        /// Writes one defrost schedule slot. The slot number 1 to 10 selects its register, and hour
        /// and minute are packed into one 16-bit value. A confirmation text is built and both are
        /// handed to SetValueForController. Nothing is sent when controller is null, and exceptions
        /// are logged, not thrown.
        /// </summary>
        public void SetDefrostTimeForDWController(ushort converter_id, byte controller_id, byte eqpNo, byte count, byte hour, byte minute)
        {
            try
            {
                if (controller != null)
                {
                    ushort defrost_time_for_dw1 = 0;
                    // Maps slot numbers 1 to 10 to SET_DEFROST_TIME_1 to SET_DEFROST_TIME_10; a
                    // number outside that range leaves the register at 0.
                    switch (count)
                    {
                        case 1:
                            defrost_time_for_dw1 = EBS_DWDATA.SET_DEFROST_TIME_1;
                            break;
                        case 2:
                            defrost_time_for_dw1 = EBS_DWDATA.SET_DEFROST_TIME_2;
                            break;
                        case 3:
                            defrost_time_for_dw1 = EBS_DWDATA.SET_DEFROST_TIME_3;
                            break;
                        case 4:
                            defrost_time_for_dw1 = EBS_DWDATA.SET_DEFROST_TIME_4;
                            break;
                        case 5:
                            defrost_time_for_dw1 = EBS_DWDATA.SET_DEFROST_TIME_5;
                            break;
                        case 6:
                            defrost_time_for_dw1 = EBS_DWDATA.SET_DEFROST_TIME_6;
                            break;
                        case 7:
                            defrost_time_for_dw1 = EBS_DWDATA.SET_DEFROST_TIME_7;
                            break;
                        case 8:
                            defrost_time_for_dw1 = EBS_DWDATA.SET_DEFROST_TIME_8;
                            break;
                        case 9:
                            defrost_time_for_dw1 = EBS_DWDATA.SET_DEFROST_TIME_9;
                            break;
                        case 10:
                            defrost_time_for_dw1 = EBS_DWDATA.SET_DEFROST_TIME_10;
                            break;
                    }
                    // With the hour in byte 1 and the minute in byte 0, ToUInt16 on a
                    // little-endian machine yields hour*256 + minute. For example 06:30 becomes
                    // 6*256 + 30 = 1566.
                    byte[] sendValue = new byte[2];
                    sendValue[1] = hour;
                    sendValue[0] = minute;
                    ushort vv = BitConverter.ToUInt16(sendValue, 0);
                    // The localized template receives the slot, hour and minute as arguments 0, 1
                    // and 2.
                    string displayMsg = string.Format(Res2Str("change_defrost_time"), count, hour, minute);
                    SetValueForController(defrost_time_for_dw1, vv, displayMsg);
                }
            }
            catch (Exception err)
            {
                // The failure is logged with message and stack trace, so a failed write shows up
                // in the log and not to the user.
                Util.Logging.PrintLog("DV_UC1SycleAverageControl::SetDefrostTimeForDWController() : " + err.Message + "\n" + err.StackTrace);
            }
        }

        //실시간 그래프 업데이트
        private void UpdateRealtimeGraph(double value1)
        {
            // Posts the new reading to the plotter's Dispatcher, because the graph collection may
            // only be changed on the UI thread.
            realtimePlotter.Dispatcher.BeginInvoke(
                new UpdateRealtimGraphDelegate(UpdateRealtimeGraphCall), value1);
        }

        delegate void UpdateRealtimGraphDelegate(double value1);
        /// <summary>
        /// Adds one point to the rolling graph. It first drops points older than the window, then
        /// refuses a point that is not newer than the last one, so timestamps stay strictly
        /// increasing. Any exception is swallowed, so a graph problem never stops the UI update.
        /// </summary>
        private void UpdateRealtimeGraphCall(double value1)
        {
            DateTime now = DateTime.Now;

            try
            {
                //현재 시간 전 데이터 중 화면에 표시되는 범위 넘어가는 데이터 삭제 
                while (rtgraph_col1.Count > 0)
                {
                    RealtimeGraphItem item = rtgraph_col1[0];
                    // The window is RealtimeGraphWidth minutes. With a width of 10, points older
                    // than 600 seconds are removed from the front until the first remaining one is
                    // inside the window.
                    if ((DateTime.Now - item.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                        rtgraph_col1.RemoveAt(0);
                    else
                        break;
                }

                //데이터가 있는 경우 마지막 업데이트 시간 이후가 아니면 실행하지 않음.
                if (rtgraph_col1.Count > 0)
                {
                    // If two updates arrive within the same DateTime.Now tick, or the clock steps
                    // back, the second point is dropped instead of drawing a backward segment.
                    RealtimeGraphItem recentItem = rtgraph_col1[rtgraph_col1.Count - 1];
                    if (now <= recentItem.Date)
                        return;
                }

                // The value is still in tenths of a degree here, because UpdateUI passes the
                // unscaled control temperature.
                rtgraph_col1.Add(new RealtimeGraphItem()
                {
                    Date = now,
                    Rate = value1
                });

            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Toggles power. Without a controller it shows an error box and sends nothing.
        /// </summary>
        private void imgPower_MouseUp(object sender, MouseButtonEventArgs e)
        {
            if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }
            // recent_data is indexed by register address minus 200, the offset every handler here
            // uses. The current POWER word is passed so SetupChangePowerValue can work from the
            // controller's present state.
            SetupChangePowerValue(EBS_DWDATA.POWER, (ushort)controller.recent_data[EBS_DWDATA.POWER - 200], 1);
        }

        /// <summary>
        /// Resets the view to a blank state: every lamp gets value 0 and mask 0 and every text
        /// block is cleared. Warning lamps are also reset through SetLEDForSystem. The graph, row
        /// heights, HVAC borders and forced-defrost status texts are not touched.
        /// </summary>
        public override void InitializeUI()
        {
            SetImagePowerButton(imgPower, 0, 0);
            SetLEDForSystem(0, 0, imgOutputAirBlowr1);
            SetLEDForSystem(0, 0, imgOutputAirBlowr2);
            SetLEDForSystem(0, 0, imgOutputAirBlowr3);
            SetLEDForSystem(0, 0, imgOutputDehumi);
            SetLEDForSystem(0, 0, imgOutputSV1);
            SetLEDForSystem(0, 0, imgOutputSV2);
            SetLEDForSystem(0, 0, imgOutputComp1);
            SetLEDForSystem(0, 0, imgOutputComp2);
            SetLEDForSystem(0, 0, imgOutputheater1);
            SetLEDForSystem(0, 0, imgOutputheater2);
            SetLEDForSystem(0, 0, imgOutputDefrost1);
            SetLEDForSystem(0, 0, imgOutputDefrost2);
            SetLEDForSystem(0, 0, imgOutputHumi);
            SetLEDForSystem(0, 0, imgOutputDoor);
            SetLEDForSystem(0, 0, imgWarnConTemp);
            SetLEDForSystem(0, 0, imgWarnDefrostTemp);
            SetLEDForSystem(0, 0, imgWarnTHSensor);
            SetLEDForSystem(0, 0, imgWarnAirBlow1);
            SetLEDForSystem(0, 0, imgWarnAirBlow2);
            SetLEDForSystem(0, 0, imgWarnAirBlow3);
            SetLEDForSystem(0, 0, imgWarnComp1);
            SetLEDForSystem(0, 0, imgWarnComp2);
            SetLEDForSystem(0, 0, imgWarnLP1);
            SetLEDForSystem(0, 0, imgWarnLP2);
            SetLEDForSystem(0, 0, imgWarnHP1);
            SetLEDForSystem(0, 0, imgWarnHP2);
            SetLEDForSystem(0, 0, imgWarnOP);
            SetLEDForSystem(0, 0, imgWarnSuperCooling);
            SetLEDForSystem(0, 0, imgWarnRP);
            SetLEDForSystem(0, 0, imgWarnLP1Unstable);
            SetLEDForSystem(0, 0, imgWarnLP2Unstable);
            SetLEDForSystem(0, 0, imgWarnLowTemp);
            SetLEDForSystem(0, 0, imgWarnHighTemp);
            SetLEDForSystem(0, 0, imgWarnLowHumi);
            SetLEDForSystem(0, 0, imgWarnHighHumi);

            // The cleared text blocks are the ones UpdateUI fills, so the next snapshot repaints
            // them all.
            UpdateTextBlock(txtAirblow1AccumTime, string.Empty);
            UpdateTextBlock(txtAirblow2AccumTime, string.Empty);
            UpdateTextBlock(txtAirblow3AccumTime, string.Empty);
            UpdateTextBlock(txtComp1AccumTime, string.Empty);
            UpdateTextBlock(txtHeater1AccumTime, string.Empty);
            UpdateTextBlock(txtDefrost1AccumTime, string.Empty);
            UpdateTextBlock(txtComp2AccumTime, string.Empty);
            UpdateTextBlock(txtHeater2AccumTime, string.Empty);
            UpdateTextBlock(txtDefrost2AccumTime, string.Empty);
            UpdateTextBlock(txtHumiAccumTime, string.Empty);
            UpdateTextBlock(txtDehumiAccumTime, string.Empty);
            UpdateTextBlock(curTemper, string.Empty);
            UpdateTextBlock(curHumi, string.Empty);
            UpdateTextBlock(curDefrostTemp, string.Empty);
            UpdateTextBlock(txtAO1, string.Empty);
            UpdateTextBlock(txtAO2, string.Empty);
            UpdateTextBlock(txtAO3, string.Empty);
            UpdateTextBlock(txtAO4, string.Empty);
            UpdateTextBlock(txtCPAirBlow1, string.Empty);
            UpdateTextBlock(txtCPAirBlow2, string.Empty);
            UpdateTextBlock(txtCPAirBlow3, string.Empty);
            UpdateTextBlock(txtCPComp1, string.Empty);
            UpdateTextBlock(txtCPLP1, string.Empty);
            UpdateTextBlock(txtCPHP1, string.Empty);
            UpdateTextBlock(txtCPOP, string.Empty);
            UpdateTextBlock(txtCPSuperCooling, string.Empty);
            UpdateTextBlock(txtCPRemote, string.Empty);
            UpdateTextBlock(txtCPRP, string.Empty);
            UpdateTextBlock(txtCPComp2, string.Empty);
            UpdateTextBlock(txtCPLP2, string.Empty);
            UpdateTextBlock(txtCPHP2, string.Empty);
            UpdateTextBlock(txtSetupTemper, string.Empty);
            UpdateTextBlock(txtSetupCoolingDeviation, string.Empty);
            UpdateTextBlock(txtSetupHeatingDeviation, string.Empty);
            UpdateTextBlock(txtSetupAirBlowProp, string.Empty);
            UpdateTextBlock(txtSetupHumi, string.Empty);
            UpdateTextBlock(txtSetupHumidifyDeviation, string.Empty);
            UpdateTextBlock(txtSetupDehumidifyDeviation, string.Empty);
            UpdateTextBlock(txtSetupPowerReturn, string.Empty);
            UpdateTextBlock(txtSetupStopDelay, string.Empty);
            UpdateTextBlock(txtSetupCoolingDelay, string.Empty);
            UpdateTextBlock(txtSetupHeatingDelay, string.Empty);
            UpdateTextBlock(txtSetupCompDelay, string.Empty);
            UpdateTextBlock(txtSetupPumpDown, string.Empty);
            UpdateTextBlock(txtSetupHumiDelay, string.Empty);
            UpdateTextBlock(txtSetupDehumiDelay, string.Empty);
            UpdateTextBlock(txtSetupControlSpecification, string.Empty);
            UpdateTextBlock(txtSetupControlSensor, string.Empty);
            UpdateTextBlock(txtSetupDI08Type, string.Empty);
            UpdateTextBlock(txtSetupDI10Type, string.Empty);
            UpdateTextBlock(txtSetupAirBlowControl, string.Empty);
            UpdateTextBlock(txtSetupAirBlowType, string.Empty);
            UpdateTextBlock(txtSetupAirBlowCycleRun, string.Empty);
            UpdateTextBlock(txtSetupAirBlowCycleStop, string.Empty);
            UpdateTextBlock(txtSetupDehumiType, string.Empty);
            UpdateTextBlock(txtSetupCompShift, string.Empty);
            UpdateTextBlock(txtSetupHeatingShift, string.Empty);
            UpdateTextBlock(txtSetupDefrostType, string.Empty);
            UpdateTextBlock(txtDefrostStartCondition, string.Empty);
            UpdateTextBlock(txtDefrostEndCondition, string.Empty);
            UpdateTextBlock(txtDefrostStartCycle, string.Empty);
            UpdateTextBlock(txtDefrostStartTimeLevel, string.Empty);
            UpdateTextBlock(txtDefrostOperTime, string.Empty);
            UpdateTextBlock(txtDefrostStartTemp, string.Empty);
            UpdateTextBlock(txtDefrostEndTemp, string.Empty);
            UpdateTextBlock(txtDefrostAirBlowDelay, string.Empty);
            UpdateTextBlock(txtDefrostCoolingDelay, string.Empty);
            UpdateTextBlock(txtDefrostHighTempDelay, string.Empty);
            UpdateTextBlock(txtSetupAO1Type, string.Empty);
            UpdateTextBlock(txtSetupAO2Type, string.Empty);
            UpdateTextBlock(txtSetupAO3Type, string.Empty);
            UpdateTextBlock(txtSetupAO4Type, string.Empty);
            UpdateTextBlock(txtSetupAO1Cal, string.Empty);
            UpdateTextBlock(txtSetupAO2Cal, string.Empty);
            UpdateTextBlock(txtSetupAO3Cal, string.Empty);
            UpdateTextBlock(txtSetupAO4Cal, string.Empty);
            UpdateTextBlock(txtSetupRecordTempUpperLimit, string.Empty);
            UpdateTextBlock(txtSetupRecordTempLowerLimit, string.Empty);
            UpdateTextBlock(txtSetupRecordHumiUpperLimit, string.Empty);
            UpdateTextBlock(txtSetupRecordHumiLowerLimit, string.Empty);
            UpdateTextBlock(txtSetupSTH_CR5N, string.Empty);
            UpdateTextBlock(txtSetupSTH_TempCal, string.Empty);
            UpdateTextBlock(txtSetupSTH_HumiCal, string.Empty);
            UpdateTextBlock(txtSetupAI1, string.Empty);
            UpdateTextBlock(txtSetupAI2, string.Empty);
            UpdateTextBlock(txtSetupAI1Cal, string.Empty);
            UpdateTextBlock(txtSetupAI2Cal, string.Empty);
            UpdateTextBlock(txtSetupDITimeAirBlow1, string.Empty);
            UpdateTextBlock(txtSetupDITimeAirBlow2, string.Empty);
            UpdateTextBlock(txtSetupDITimeAirBlow3, string.Empty);
            UpdateTextBlock(txtSetupDITimeComp1, string.Empty);
            UpdateTextBlock(txtSetupDITimeComp2, string.Empty);
            UpdateTextBlock(txtSetupDITimeLP1, string.Empty);
            UpdateTextBlock(txtSetupDITimeLP2, string.Empty);
            UpdateTextBlock(txtSetupDITimeHP1, string.Empty);
            UpdateTextBlock(txtSetupDITimeHP2, string.Empty);
            UpdateTextBlock(txtSetupDITimeOP, string.Empty);
            UpdateTextBlock(txtSetupDITimeOverCooling, string.Empty);
            UpdateTextBlock(txtSetupDITimeRP, string.Empty);
            UpdateTextBlock(txtSetupDITimeRemote, string.Empty);
            UpdateTextBlock(txtSetupLowTemper, string.Empty);
            UpdateTextBlock(txtSetupHighTemper, string.Empty);
            UpdateTextBlock(txtSetupLowHumi, string.Empty);
            UpdateTextBlock(txtSetupHighHumi, string.Empty);
            UpdateTextBlock(txtSetuppLPUnstable, string.Empty);
        }

        /// <summary>
        /// Non-null only while the defrost schedule dialog is open; UpdateUI checks it to decide
        /// whether to feed the chart.
        /// </summary>
        private XProtocol.SetupWindows.ScheduleChartWnd defrostScheduleWnd = null;
        /// <summary>
        /// Opens the ten-slot defrost schedule modally for this controller, with equipment address
        /// 0. ShowDialog blocks until the window closes, then the field is cleared so UpdateUI
        /// stops feeding it. A null controller would throw at the ConverterID line.
        /// </summary>
        private void btnSetupDefrostSchedule_Click(object sender, RoutedEventArgs e)
        {
           defrostScheduleWnd = new XProtocol.SetupWindows.ScheduleChartWnd();
            defrostScheduleWnd.scheduleChart.IsUsedSchedule10 = true;
            defrostScheduleWnd.scheduleChart.eqpNo = 0; //설비 주소 세팅
            defrostScheduleWnd.scheduleChart.converterID = controller.ConverterID;
            defrostScheduleWnd.scheduleChart.controllerID = controller.ID;
            defrostScheduleWnd.scheduleChart.SetControllerName(controller.Name);
            defrostScheduleWnd.Owner = XProtocolManager.Instance().Owner;
            // Slot edits made in the chart come back through ChangeDefrostTime, which writes them
            // to the controller.
            defrostScheduleWnd.scheduleChart.SetDefrostTimeForDWControllerHandler += new XControls.ScheduleChartControl.SetDefrostTimeForDWControllerDelegate(ChangeDefrostTime);
            // While this modal dialog runs, the field above stays set; afterwards the window
            // reference is dropped.
            defrostScheduleWnd.ShowDialog();
            defrostScheduleWnd = null;
        }



        /// <summary>
        /// Unit selectors for GetUnit. tem and per are fixed symbols, co2 is ppm, and the rest map
        /// to localized words. hour and hours are separate keys, and level uses the same "step_2"
        /// text as the defrost start-time label.
        /// </summary>
        private enum Eunit : int
        {
            tem = 0,
            per = 1,
            co2,
            step,
            sec,
            hour,
            min,
            count,
            hours,
            unused,
            level
        }

        /// <summary>
        /// Scale selector for the GetRange overload that takes it: mul0 means no scaling and mul01
        /// means tenths, through GetMulty.
        /// </summary>
        private enum Emulty : int
        {
            mul0 = 0,
            mul01
        }

        /// <summary>
        /// Returns the display suffix for a unit, and an empty string for a value with no case.
        /// </summary>
        private string GetUnit(Eunit unit)
        {
            string strUnit = string.Empty;
            switch (unit)
            {
                case Eunit.tem:
                    // The single-character degree Celsius sign.
                    strUnit = "\u2103";
                    break;
                case Eunit.per:
                    strUnit = "%";
                    break;
                case Eunit.co2:
                    strUnit = "ppm";
                    break;
                case Eunit.step:
                    strUnit = Res2Str("step");
                    break;
                case Eunit.sec:
                    strUnit = Res2Str("sec");
                    break;
                case Eunit.hour:
                    strUnit = Res2Str("hour");
                    break;
                case Eunit.min:
                    strUnit = Res2Str("minute");
                    break;
                case Eunit.count:
                    strUnit = Res2Str("count");
                    break;
                case Eunit.hours:
                    strUnit = Res2Str("hours");
                    break;
                case Eunit.unused:
                    strUnit = Res2Str("unused");
                    break;
                case Eunit.level:
                    strUnit = Res2Str("step_2");
                    break;
            }

            return strUnit;
        }

        /// <summary>
        /// Maps an analog output function code to its label: 0 unused, 1 cooling, 2 heating, 3
        /// humidify, 4 dehumidify, 5 and 6 temperature and humidity recording, 7 air blower, and
        /// "unknown" for any other code. Used both for display and to build the AO type dialogs.
        /// </summary>
        private string GetAOType(uint value)
        {
            string sRet = string.Empty;
            switch (value)
            {
                case 0:
                    sRet = Res2Str("unused");
                    break;
                case 1:
                    sRet = Res2Str("cooling");
                    break;
                case 2:
                    sRet = Res2Str("heating");
                    break;
                case 3:
                    sRet = Res2Str("humidify");
                    break;
                case 4:
                    sRet = Res2Str("dehumi");
                    break;
                case 5:
                    sRet = Res2Str("temper_record");
                    break;
                case 6:
                    sRet = Res2Str("humi_record");
                    break;
                case 7:
                    sRet = Res2Str("air_blow");
                    break;
                default:
                    sRet = "unknown";
                    break;
            }
            return sRet;
        }

        /// <summary>
        /// Builds the range hint shown in the setup dialog. With mul 1 it prints raw integers;
        /// otherwise it divides by mul and prints one decimal.
        /// </summary>
        private string GetRange(int min, int max, double mul, Eunit unit)
        {
            string strRange = string.Empty;

            if (mul == 1)
            {
                strRange = string.Format("{0} : {1} ~ {2}{3}", Res2Str("range"), min, max, GetUnit(unit));
            }
            else
            {
                // Example: min -400, max 800, mul 10 give "-40.0 ~ 80.0℃" after the localized
                // range label.
                strRange = string.Format("{0} : {1:F1} ~ {2:F1}{3}", Res2Str("range"), min / mul, max / mul, GetUnit(unit));
            }

            return strRange;
        }

        /// <summary>
        /// Same hint with the scale given as Emulty: mul0 prints raw integers, and mul01 divides by
        /// 10 through GetMulty.
        /// </summary>
        private string GetRange(int min, int max, Emulty mul, string unit)
        {
            string strRange = string.Empty;

            if (mul == Emulty.mul0)
            {
                strRange = string.Format("{0} : {1} ~ {2}{3}", Res2Str("range"), min, max, unit);
            }
            else
            {
                strRange = string.Format("{0} : {1:F1} ~ {2:F1}{3}", Res2Str("range"), min / GetMulty(mul), max / GetMulty(mul), unit);
            }

            return strRange;
        }

        /// <summary>
        /// Variant taking a literal unit string, used where the unit is not an Eunit, such as the
        /// air blower count.
        /// </summary>
        private string GetRange(int min, int max, double mul, string unit)
        {
            string strRange = string.Empty;

            if (mul == 1)
            {
                strRange = string.Format("{0} : {1} ~ {2}{3}", Res2Str("range"), min, max, unit);
            }
            else
            {
                strRange = string.Format("{0} : {1:F1} ~ {2:F1}{3}", Res2Str("range"), min / mul, max / mul, unit);
            }

            return strRange;
        }

        /// <summary>
        /// mul0 maps to 1 and any other Emulty to 10.
        /// </summary>
        private double GetMulty(Emulty mul)
        {
            return (mul == Emulty.mul0) ? 1 : 10;
        }

        /// <summary>
        /// Gets the caption used as the title for bit-toggle dialogs. The button content must be a
        /// StackPanel with at least two children whose first child is a TextBlock; anything else
        /// yields an empty title.
        /// </summary>
        private string GetBtnTitle(object obj)
        {
            Button button = obj as Button;
            if (button == null)
                return string.Empty;

            StackPanel sp = button.Content as StackPanel;
            if (sp == null)
                return string.Empty;

            if (sp.Children.Count < 2)
                return string.Empty;

            TextBlock tb = sp.Children[0] as TextBlock;
            if (tb == null)
                return string.Empty;

            // Colons are removed so a caption such as "AI1:" becomes "AI1".
            return tb.Text.Replace(":", "");
        }

        /// <summary>
        /// Copies the DI8 function label into its three related captions so they follow the
        /// configured input type.
        /// </summary>
        public void DI8Update(string str)
        {
            UpdateTextBlock(txtWarnSupercoolingTitle, str);
            UpdateTextBlock(txtCPSuperCoolingTitle, str);
            UpdateTextBlock(txtSetupDITimeOverCoolingTitle, str);
        }

        /// <summary>
        /// Copies the DI10 function label into its two related captions.
        /// </summary>
        public void DI10Update(string str)
        {
            UpdateTextBlock(txtCPRemoteTitle, str);
            UpdateTextBlock(txtSetupDITimeRemoteTitle, str);
        }

        #region - btn control -

        /// <summary>
        /// Setpoint editor. The raw register is in tenths, so mul 10 turns the raw limits -400 and
        /// 800 into the dialog bounds -40.0 and 80.0℃.
        /// </summary>
        private void btnSetupTemper_Click(object sender, RoutedEventArgs e)
        {
            ushort position = EBS_DWDATA.SET_CONTROL_TEMPERATURE;
            Eunit unit = Eunit.tem;
            double mul = 10;
            int min = -400;
            int max = 800;

            string strRange = GetRange(min, max, mul, unit);

            // The handlers in this region pass the unit text, register address, multiplier, range
            // hint and scaled bounds; int divided by double gives fractional bounds where mul is
            // 10.
            SetupControllerValue(sender, GetUnit(unit), position, mul, strRange, min / mul, max / mul);
        }

        /// <summary>
        /// Cooling and heating deviations share raw 1 to 99 in tenths, so 0.1 to 9.9℃.
        /// </summary>
        private void btnSetupCoolingDeviation_Click(object sender, RoutedEventArgs e)
        {
            ushort position = EBS_DWDATA.SET_COOLING_DEVIATION;
            Eunit unit = Eunit.tem;
            double mul = 10;
            int min = 1;
            int max = 99;

            string strRange = GetRange(min, max, mul, unit);

            SetupControllerValue(sender, GetUnit(unit), position, mul, strRange, min / mul, max / mul);
        }

        private void btnSetupHeatingDeviation_Click(object sender, RoutedEventArgs e)
        {
            ushort position = EBS_DWDATA.SET_HEATING_DEVIATION;
            Eunit unit = Eunit.tem;
            double mul = 10;
            int min = 1;
            int max = 99;

            string strRange = GetRange(min, max, mul, unit);

            SetupControllerValue(sender, GetUnit(unit), position, mul, strRange, min / mul, max / mul);
        }

        /// <summary>
        /// Humidity setpoint: raw 0 to 1000 in tenths, so 0.0 to 100.0%.
        /// </summary>
        private void btnSetupHumi_Click(object sender, RoutedEventArgs e)
        {
            ushort position = EBS_DWDATA.SET_HUMIDITY;
            Eunit unit = Eunit.per;
            double mul = 10;
            int min = 0;
            int max = 1000;

            string strRange = GetRange(min, max, mul, unit);

            SetupControllerValue(sender, GetUnit(unit), position, mul, strRange, min / mul, max / mul);
        }

        /// <summary>
        /// Humidify and dehumidify deviations: 0.1 to 9.9% in tenths.
        /// </summary>
        private void btnSetupHumidifyDeviation_Click(object sender, RoutedEventArgs e)
        {
            ushort position = EBS_DWDATA.SET_HUMIDIFY_DEVIATION;
            Eunit unit = Eunit.per;
            double mul = 10;
            int min = 1;
            int max = 99;

            string strRange = GetRange(min, max, mul, unit);

            SetupControllerValue(sender, GetUnit(unit), position, mul, strRange, min / mul, max / mul);
        }

        private void btnSetupDehumidifyDeviation_Click(object sender, RoutedEventArgs e)
        {
            ushort position = EBS_DWDATA.SET_DEHUMIDIFY_DEVIATION;
            Eunit unit = Eunit.per;
            double mul = 10;
            int min = 1;
            int max = 99;

            string strRange = GetRange(min, max, mul, unit);

            SetupControllerValue(sender, GetUnit(unit), position, mul, strRange, min / mul, max / mul);
        }

        /// <summary>
        /// Air blower proportion is whole percent, 0 to 100, with mul 1.
        /// </summary>
        private void btnSetupAirBlowProp_Click(object sender, RoutedEventArgs e)
        {
            ushort position = EBS_DWDATA.SET_AIR_BLOW_PROPORTION;
            Eunit unit = Eunit.per;
            double mul = 1;
            int min = 0;
            int max = 100;

            string strRange = GetRange(min, max, mul, unit);

            SetupControllerValue(sender, GetUnit(unit), position, mul, strRange, min / mul, max / mul);
        }

        /// <summary>
        /// Delay editors take 0 to 250 whole seconds. The extra arguments give the single special
        /// value 0, its "unused" label and whether the register currently holds 0, matching how
        /// UpdateUI shows zero delays.
        /// </summary>
        private void btnSetupPowerReturn_Click(object sender, RoutedEventArgs e)
        {
            ushort position = EBS_DWDATA.SET_RETURN_DELAY;
            Eunit unit = Eunit.sec;
            double mul = 1;
            int min = 0;
            int max = 250;

            string strRange = GetRange(min, max, mul, unit);

            // The last argument reads the current raw value from recent_data at address minus 200,
            // so the dialog opens on "unused" when the delay is off.
            SetupControllerValue_SingleMatchedValue(sender, GetUnit(unit), position, mul, strRange, min / mul, max / mul, true, 0, Res2Str("unused"), controller.recent_data[position - 200] == 0);
        }

        private void btnSetupStopDelay_Click(object sender, RoutedEventArgs e)
        {
            ushort position = EBS_DWDATA.SET_STOP_DELAY;
            Eunit unit = Eunit.sec;
            double mul = 1;
            int min = 0;
            int max = 250;

            string strRange = GetRange(min, max, mul, unit);

            SetupControllerValue_SingleMatchedValue(sender, GetUnit(unit), position, mul, strRange, min / mul, max / mul, true, 0, Res2Str("unused"), controller.recent_data[position - 200] == 0);
        }

        /// <summary>
        /// The cooling, heating, humidify and dehumidify delays below follow the same 0 to 250
        /// second pattern with 0 as "unused".
        /// </summary>
        private void btnSetupCoolingDelay_Click(object sender, RoutedEventArgs e)
        {
            ushort position = EBS_DWDATA.SET_COOLING_DELAY;
            Eunit unit = Eunit.sec;
            double mul = 1;
            int min = 0;
            int max = 250;

            string strRange = GetRange(min, max, mul, unit);

            SetupControllerValue_SingleMatchedValue(sender, GetUnit(unit), position, mul, strRange, min / mul, max / mul, true, 0, Res2Str("unused"), controller.recent_data[position - 200] == 0);
        }

        private void btnSetupHeatingDelay_Click(object sender, RoutedEventArgs e)
        {
            ushort position = EBS_DWDATA.SET_HEATING_DELAY;
            Eunit unit = Eunit.sec;
            double mul = 1;
            int min = 0;
            int max = 250;

            string strRange = GetRange(min, max, mul, unit);

            SetupControllerValue_SingleMatchedValue(sender, GetUnit(unit), position, mul, strRange, min / mul, max / mul, true, 0, Res2Str("unused"), controller.recent_data[position - 200] == 0);
        }

        private void btnSetupHumiDelay_Click(object sender, RoutedEventArgs e)
        {
            ushort position = EBS_DWDATA.SET_HUMIDIFY_DELAY;
            Eunit unit = Eunit.sec;
            double mul = 1;
            int min = 0;
            int max = 250;

            string strRange = GetRange(min, max, mul, unit);

            SetupControllerValue_SingleMatchedValue(sender, GetUnit(unit), position, mul, strRange, min / mul, max / mul, true, 0, Res2Str("unused"), controller.recent_data[position - 200] == 0);
        }

        private void btnSetupDehumiDelay_Click(object sender, RoutedEventArgs e)
        {
            ushort position = EBS_DWDATA.SET_DEHUMIDIFY_DELAY;
            Eunit unit = Eunit.sec;
            double mul = 1;
            int min = 0;
            int max = 250;

            string strRange = GetRange(min, max, mul, unit);

            SetupControllerValue_SingleMatchedValue(sender, GetUnit(unit), position, mul, strRange, min / mul, max / mul, true, 0, Res2Str("unused"), controller.recent_data[position - 200] == 0);
        }

        /// <summary>
        /// Compressor delay is set up differently per protocol. For the UCDDC530PREMIUMV111001 key
        /// the plain editor is used with a lower bound of 0.1 instead of 0 and no "unused" option;
        /// other protocols keep 0 as "unused".
        /// </summary>
        private void btnSetupCompDelay_Click(object sender, RoutedEventArgs e)
        {
            ushort position = EBS_DWDATA.SET_COMP_DELAY;
            Eunit unit = Eunit.sec;
            double mul = 1;
            int min = 0;
            int max = 250;

            string strRange = GetRange(min, max, mul, unit);

            // (double)1 / 10 is evaluated in floating point, giving 0.1 and not the integer result
            // 0.
            if (controller.ProtocolKey == "UCDDC530PREMIUMV111001")
                SetupControllerValue(sender, GetUnit(unit), position, mul, strRange, (double)1 / 10, max / mul);
            else
                SetupControllerValue_SingleMatchedValue(sender, GetUnit(unit), position, mul, strRange, min / mul, max / mul, true, 0, Res2Str("unused"), controller.recent_data[position - 200] == 0);
        }

        /// <summary>
        /// Pump-down zero is offered as "LP" for the premium protocol key and as "unused"
        /// otherwise, the same split UpdateUI uses to show it.
        /// </summary>
        private void btnSetupPumpDown_Click(object sender, RoutedEventArgs e)
        {
            ushort position = EBS_DWDATA.SET_PUMP_DOWN;
            Eunit unit = Eunit.sec;
            double mul = 1;
            int min = 0;
            int max = 250;

            string strRange = GetRange(min, max, mul, unit);

            if (controller.ProtocolKey == "UCDDC530PREMIUMV111001")
                SetupControllerValue_SingleMatchedValue(sender, GetUnit(unit), position, mul, strRange, min / mul, max / mul, true, 0, "LP", controller.recent_data[position - 200] == 0);
            else
                SetupControllerValue_SingleMatchedValue(sender, GetUnit(unit), position, mul, strRange, min / mul, max / mul, true, 0, Res2Str("unused"), controller.recent_data[position - 200] == 0);
        }

        /// <summary>
        /// List editor: each item pairs the register value with its label, and the current raw
        /// value is passed so the dialog can preselect it.
        /// </summary>
        private void btnSetupControlSpecification_Click(object sender, RoutedEventArgs e)
        {
            ushort position = EBS_DWDATA.SET_CONTROL_SPECIFICATION;

            ListValueItems listItems = new ListValueItems();
            listItems.Add(0, Res2Str("step1"));
            listItems.Add(1, Res2Str("step2"));
            listItems.Add(2, Res2Str("th") + Res2Str("step1"));
            listItems.Add(3, Res2Str("th") + Res2Str("step2"));
            listItems.Add(4, "Dual");

            SetupControllerListValue(sender, controller.recent_data[position - 200], position, true, listItems);
        }

        /// <summary>
        /// Sensor type list: value 0 for the STH sensor, 1 for analog input.
        /// </summary>
        private void btnSetupControlSensor_Click(object sender, RoutedEventArgs e)
        {
            ushort position = EBS_DWDATA.SET_CONTROL_SENSOR_TYPE;

            ListValueItems listItems = new ListValueItems();
            listItems.Add(0, "STH-CRN");
            listItems.Add(1, "AI");

            SetupControllerListValue(sender, controller.recent_data[position - 200], position, true, listItems);
        }

        /// <summary>
        /// Air blower count: 1 to 3 with a language-dependent unit, and 0 still offered as "unused"
        /// through the matched-value option.
        /// </summary>
        private void btnSetupAirBlowControl_Click(object sender, RoutedEventArgs e)
        {
            ushort position = EBS_DWDATA.SET_AIR_BLOWER_COUNT;
            string unit = string.Empty;
            if (XLanguage.XLang.Instance.IsKorean)
                unit = "대";
            else
                unit = "Air blowers";
            double mul = 1;
            int min = 1;
            int max = 3;

            string strRange = GetRange(min, max, mul, unit);

            SetupControllerValue_SingleMatchedValue(sender, unit, position, mul, strRange, min / mul, max / mul, true, 0, Res2Str("unused"), controller.recent_data[position - 200] == 0);
        }

        /// <summary>
        /// Air blower mode list with the same three codes UpdateUI decodes.
        /// </summary>
        private void btnSetupAirBlowType_Click(object sender, RoutedEventArgs e)
        {
            ushort position = EBS_DWDATA.SET_AIRBLOW_TYPE;

            ListValueItems listItems = new ListValueItems();
            listItems.Add(0, Res2Str("always"));
            listItems.Add(1, Res2Str("interlock2"));
            listItems.Add(2, Res2Str("cycle"));

            SetupControllerListValue(sender, controller.recent_data[position - 200], position, true, listItems);
        }

        /// <summary>
        /// Cycle run and stop times use ParameterSetupControllerValue, 1 to 60 minutes, with no
        /// "unused" value.
        /// </summary>
        private void btnSetupAirBlowCycleRun_Click(object sender, RoutedEventArgs e)
        {
            ushort position = EBS_DWDATA.SET_AIRBLOW_CYCLE_RUN_TIME;
            Eunit unit = Eunit.min;
            double mul = 1;
            int min = 1;
            int max = 60;

            string strRange = GetRange(min, max, mul, unit);

            ParameterSetupControllerValue(sender, GetUnit(unit), position, mul, strRange, min / mul, max / mul);
        }

        private void btnSetupAirBlowCycleStop_Click(object sender, RoutedEventArgs e)
        {
            ushort position = EBS_DWDATA.SET_AIRBLOW_CYCLE_STOP_TIME;
            Eunit unit = Eunit.min;
            double mul = 1;
            int min = 1;
            int max = 60;

            string strRange = GetRange(min, max, mul, unit);

            ParameterSetupControllerValue(sender, GetUnit(unit), position, mul, strRange, min / mul, max / mul);
        }

        /// <summary>
        /// Changing the DI8 type changes which labels UpdateUI later pushes through DI8Update.
        /// </summary>
        private void btnSetupDI08Type_Click(object sender, RoutedEventArgs e)
        {
            ushort position = EBS_DWDATA.SET_DI8_TYPE;

            ListValueItems listItems = new ListValueItems();
            listItems.Add(0, Res2Str("supercooling"));
            listItems.Add(1, Res2Str("defrost"));

            SetupControllerListValue(sender, controller.recent_data[position - 200], position, true, listItems);
        }

        /// <summary>
        /// DI10 type list: 0 remote stop, 1 door.
        /// </summary>
        private void btnSetupDI10Type_Click(object sender, RoutedEventArgs e)
        {
            ushort position = EBS_DWDATA.SET_DI10_TYPE;

            ListValueItems listItems = new ListValueItems();
            listItems.Add(0, Res2Str("remote_stop"));
            listItems.Add(1, Res2Str("door"));

            SetupControllerListValue(sender, controller.recent_data[position - 200], position, true, listItems);
        }

        /// <summary>
        /// Dehumidify method list: 0 by cooling, 1 by the dehumidify output.
        /// </summary>
        private void btnSetupDehumiType_Click(object sender, RoutedEventArgs e)
        {
            ushort position = EBS_DWDATA.SET_DEHUMIDIFY_TYPE;

            ListValueItems listItems = new ListValueItems();
            listItems.Add(0, Res2Str("cooling"));
            listItems.Add(1, Res2Str("dehumi_output"));

            SetupControllerListValue(sender, controller.recent_data[position - 200], position, true, listItems);
        }

        /// <summary>
        /// Defrost method list with codes 0 to 3, matching the UpdateUI decoding.
        /// </summary>
        private void btnDefrostRunType_Click(object sender, RoutedEventArgs e)
        {
            ushort position = EBS_DWDATA.SET_DEFROST_RUN_TYPE;

            ListValueItems listItems = new ListValueItems();
            listItems.Add(0, Res2Str("unused"));
            listItems.Add(1, Res2Str("natural"));
            listItems.Add(2, Res2Str("heater"));
            listItems.Add(3, Res2Str("hotgas"));

            SetupControllerListValue(sender, controller.recent_data[position - 200], position, true, listItems);
        }

        /// <summary>
        /// Defrost start condition list with codes 0 to 5.
        /// </summary>
        private void btnDefrostStartCondition_Click(object sender, RoutedEventArgs e)
        {
            ushort position = EBS_DWDATA.SET_DEFROST_START_CONDITION;

            ListValueItems listItems = new ListValueItems();
            listItems.Add(0, Res2Str("cycle"));
            // These labels match the ones UpdateUI shows for the same values.
            listItems.Add(1, Res2Str("time"));
            listItems.Add(2, Res2Str("cycle") + Res2Str("temper"));
            listItems.Add(3, Res2Str("hotgas"));
            listItems.Add(4, Res2Str("input"));
            listItems.Add(5, Res2Str("comp_run_time"));

            SetupControllerListValue(sender, controller.recent_data[position - 200], position, true, listItems);
        }

        /// <summary>
        /// Defrost end condition list with codes 0 to 2.
        /// </summary>
        private void btnDefrostEndCondition_Click(object sender, RoutedEventArgs e)
        {
            ushort position = EBS_DWDATA.SET_DEFROST_END_CONDITION;

            ListValueItems listItems = new ListValueItems();
            listItems.Add(0, Res2Str("hours"));
            listItems.Add(1, Res2Str("temper"));
            listItems.Add(2, Res2Str("time_temp"));

            SetupControllerListValue(sender, controller.recent_data[position - 200], position, true, listItems);
        }

        /// <summary>
        /// Defrost start cycle: 1 to 24 hours, no scaling.
        /// </summary>
        private void btnDefrostStartCycle_Click(object sender, RoutedEventArgs e)
        {
            ushort position = EBS_DWDATA.SET_DEFROST_START_CYCLE;
            Eunit unit = Eunit.hours;
            double mul = 1;
            int min = 1;
            int max = 24;

            string strRange = GetRange(min, max, mul, unit);

            ParameterSetupControllerValue(sender, GetUnit(unit), position, mul, strRange, min / mul, max / mul);
        }

        /// <summary>
        /// Defrost start temperature: -40.0 to 80.0℃, stored in tenths.
        /// </summary>
        private void btnDefrostStartTemp_Click(object sender, RoutedEventArgs e)
        {
            ushort position = EBS_DWDATA.SET_DEFROST_START_TEMP;
            Eunit unit = Eunit.tem;
            double mul = 10;
            int min = -400;
            int max = 800;

            string strRange = GetRange(min, max, mul, unit);

            ParameterSetupControllerValue(sender, GetUnit(unit), position, mul, strRange, min / mul, max / mul);
        }

        /// <summary>
        /// Start-time level: 1 to 10 steps. This is the value UpdateUI passes to every schedule
        /// slot.
        /// </summary>
        private void btnDefrostStartTimeLevel_Click(object sender, RoutedEventArgs e)
        {
            ushort position = EBS_DWDATA.SET_DEFROST_START_TIME_TEMP;
            Eunit unit = Eunit.level;
            double mul = 1;
            int min = 1;
            int max = 10;

            string strRange = GetRange(min, max, mul, unit);

            ParameterSetupControllerValue(sender, GetUnit(unit), position, mul, strRange, min / mul, max / mul);
        }

        /// <summary>
        /// Defrost run time: 1 to 60 minutes.
        /// </summary>
        private void btnDefrostOperTime_Click(object sender, RoutedEventArgs e)
        {
            ushort position = EBS_DWDATA.SET_DEFROST_OPERATION_TIME;
            Eunit unit = Eunit.min;
            double mul = 1;
            int min = 1;
            int max = 60;

            string strRange = GetRange(min, max, mul, unit);

            ParameterSetupControllerValue(sender, GetUnit(unit), position, mul, strRange, min / mul, max / mul);
        }

        /// <summary>
        /// Defrost end temperature uses the same -40.0 to 80.0℃ range in tenths as the start
        /// temperature.
        /// </summary>
        private void btnDefrostEndTemp_Click(object sender, RoutedEventArgs e)
        {
            ushort position = EBS_DWDATA.SET_DEFROST_END_TEMP;
            Eunit unit = Eunit.tem;
            double mul = 10;
            int min = -400;
            int max = 800;

            string strRange = GetRange(min, max, mul, unit);

            ParameterSetupControllerValue(sender, GetUnit(unit), position, mul, strRange, min / mul, max / mul);
        }

        /// <summary>
        /// Defrost delays: 0 to 250 seconds with 0 as "unused", like the other delays.
        /// </summary>
        private void btnDefrostAirBlowDelay_Click(object sender, RoutedEventArgs e)
        {
            ushort position = EBS_DWDATA.SET_DEFROST_AIRBLOW_DELAY;
            Eunit unit = Eunit.sec;
            double mul = 1;
            int min = 0;
            int max = 250;

            string strRange = GetRange(min, max, mul, unit);

            SetupControllerValue_SingleMatchedValue(sender, GetUnit(unit), position, mul, strRange, min / mul, max / mul, true, 0, Res2Str("unused"), controller.recent_data[position - 200] == 0);
        }

        private void btnDefrostCoolingDelay_Click(object sender, RoutedEventArgs e)
        {
            ushort position = EBS_DWDATA.SET_DEFROST_COOLING_DELAY;
            Eunit unit = Eunit.sec;
            double mul = 1;
            int min = 0;
            int max = 250;

            string strRange = GetRange(min, max, mul, unit);

            SetupControllerValue_SingleMatchedValue(sender, GetUnit(unit), position, mul, strRange, min / mul, max / mul, true, 0, Res2Str("unused"), controller.recent_data[position - 200] == 0);
        }

        private void btnDefrostHighTempgDelay_Click(object sender, RoutedEventArgs e)
        {
            ushort position = EBS_DWDATA.SET_DEFROST_HIGH_TEMP_DELAY;
            Eunit unit = Eunit.sec;
            double mul = 1;
            int min = 0;
            int max = 250;

            string strRange = GetRange(min, max, mul, unit);

            SetupControllerValue_SingleMatchedValue(sender, GetUnit(unit), position, mul, strRange, min / mul, max / mul, true, 0, Res2Str("unused"), controller.recent_data[position - 200] == 0);
        }

        /// <summary>
        /// On/off list for the STH-CR5N sensor: 0 unused, 1 used.
        /// </summary>
        private void btnSetupSTH_CR5N_Click(object sender, RoutedEventArgs e)
        {
            ushort position = EBS_DWDATA.SET_STH_CR5N;

            ListValueItems listItems = new ListValueItems();
            listItems.Add(0, Res2Str("unused"));
            listItems.Add(1, Res2Str("used"));

            SetupControllerListValue(sender, controller.recent_data[position - 200], position, true, listItems);
        }
        /// <summary>
        /// Toggles bit 1 of SET_AI. The current bit is read from recent_data and its inverse is
        /// sent, so a click always asks to flip the current state.
        /// </summary>
        private void btnSetupAI1_Click(object sender, RoutedEventArgs e)
        {
            var position = EBS_DWDATA.SET_AI;
            var buttonValue = 1;

            var isChecked = ((controller.recent_data[position - 200] & buttonValue) > 0);

            SetupBitControl(GetBtnTitle(sender), position, buttonValue, !isChecked, Res2Str("used"), Res2Str("unused"), true);
        }

        /// <summary>
        /// Same toggle for bit 2 (AI2), which also controls the KeyValue3 row in UpdateUI.
        /// </summary>
        private void btnSetupAI2_Click(object sender, RoutedEventArgs e)
        {
            var position = EBS_DWDATA.SET_AI;
            var buttonValue = 2;

            var isChecked = ((controller.recent_data[position - 200] & buttonValue) > 0);

            SetupBitControl(GetBtnTitle(sender), position, buttonValue, !isChecked, Res2Str("used"), Res2Str("unused"), true);
        }

        /// <summary>
        /// Sensor calibration: raw -200 to 200 in tenths, so -20.0 to 20.0 in the sensor's unit.
        /// </summary>
        private void btnSetupAI1Cal_Click(object sender, RoutedEventArgs e)
        {
            ushort position = EBS_DWDATA.SET_CALIBRATION_AI1;
            Eunit unit = Eunit.tem;
            double mul = 10;
            int min = -200;
            int max = 200;

            string strRange = GetRange(min, max, mul, unit);

            ParameterSetupControllerValue(sender, GetUnit(unit), position, mul, strRange, min / mul, max / mul);
        }

        private void btnSetupAI2Cal_Click(object sender, RoutedEventArgs e)
        {
            ushort position = EBS_DWDATA.SET_CALIBRATION_AI2;
            Eunit unit = Eunit.tem;
            double mul = 10;
            int min = -200;
            int max = 200;

            string strRange = GetRange(min, max, mul, unit);

            ParameterSetupControllerValue(sender, GetUnit(unit), position, mul, strRange, min / mul, max / mul);
        }

        private void btnSetupSTH_TempCal_Click(object sender, RoutedEventArgs e)
        {
            ushort position = EBS_DWDATA.SET_CALIBRATION_TEMP;
            Eunit unit = Eunit.tem;
            double mul = 10;
            int min = -200;
            int max = 200;

            string strRange = GetRange(min, max, mul, unit);

            ParameterSetupControllerValue(sender, GetUnit(unit), position, mul, strRange, min / mul, max / mul);
        }

        /// <summary>
        /// Humidity calibration uses the same ±20.0 range but in percent.
        /// </summary>
        private void btnSetupSTH_HumiCal_Click(object sender, RoutedEventArgs e)
        {
            ushort position = EBS_DWDATA.SET_CALIBRATION_HUMI;
            Eunit unit = Eunit.per;
            double mul = 10;
            int min = -200;
            int max = 200;

            string strRange = GetRange(min, max, mul, unit);

            ParameterSetupControllerValue(sender, GetUnit(unit), position, mul, strRange, min / mul, max / mul);
        }

        /// <summary>
        /// Each AO type dialog lists codes 0 to 7 through GetAOType, so the choices always match
        /// the labels UpdateUI shows.
        /// </summary>
        private void btnSetupAO1Type_Click(object sender, RoutedEventArgs e)
        {
            ushort position = EBS_DWDATA.SET_AO1_FOR_TYPE;

            ListValueItems listItems = new ListValueItems();
            listItems.Add(0, GetAOType(0));
            listItems.Add(1, GetAOType(1));
            listItems.Add(2, GetAOType(2));
            listItems.Add(3, GetAOType(3));
            listItems.Add(4, GetAOType(4));
            listItems.Add(5, GetAOType(5));
            listItems.Add(6, GetAOType(6));
            listItems.Add(7, GetAOType(7));

            SetupControllerListValue(sender, controller.recent_data[position - 200], position, true, listItems);
        }

        private void btnSetupAO2Type_Click(object sender, RoutedEventArgs e)
        {
            ushort position = EBS_DWDATA.SET_AO2_FOR_TYPE;

            ListValueItems listItems = new ListValueItems();
            listItems.Add(0, GetAOType(0));
            listItems.Add(1, GetAOType(1));
            listItems.Add(2, GetAOType(2));
            listItems.Add(3, GetAOType(3));
            listItems.Add(4, GetAOType(4));
            listItems.Add(5, GetAOType(5));
            listItems.Add(6, GetAOType(6));
            listItems.Add(7, GetAOType(7));

            SetupControllerListValue(sender, controller.recent_data[position - 200], position, true, listItems);
        }

        private void btnSetupAO3Type_Click(object sender, RoutedEventArgs e)
        {
            ushort position = EBS_DWDATA.SET_AO3_FOR_TYPE;

            ListValueItems listItems = new ListValueItems();
            listItems.Add(0, GetAOType(0));
            listItems.Add(1, GetAOType(1));
            listItems.Add(2, GetAOType(2));
            listItems.Add(3, GetAOType(3));
            listItems.Add(4, GetAOType(4));
            listItems.Add(5, GetAOType(5));
            listItems.Add(6, GetAOType(6));
            listItems.Add(7, GetAOType(7));

            SetupControllerListValue(sender, controller.recent_data[position - 200], position, true, listItems);
        }

        private void btnSetupAO4Type_Click(object sender, RoutedEventArgs e)
        {
            ushort position = EBS_DWDATA.SET_AO4_FOR_TYPE;

            ListValueItems listItems = new ListValueItems();
            listItems.Add(0, GetAOType(0));
            listItems.Add(1, GetAOType(1));
            listItems.Add(2, GetAOType(2));
            listItems.Add(3, GetAOType(3));
            listItems.Add(4, GetAOType(4));
            listItems.Add(5, GetAOType(5));
            listItems.Add(6, GetAOType(6));
            listItems.Add(7, GetAOType(7));

            SetupControllerListValue(sender, controller.recent_data[position - 200], position, true, listItems);
        }

        /// <summary>
        /// Output calibration: whole percent from -20 to 20.
        /// </summary>
        private void btnSetupAO1Cal_Click(object sender, RoutedEventArgs e)
        {
            ushort position = EBS_DWDATA.SET_CALIBRATION_AO1;
            Eunit unit = Eunit.per;
            double mul = 1;
            int min = -20;
            int max = 20;

            string strRange = GetRange(min, max, mul, unit);

            ParameterSetupControllerValue(sender, GetUnit(unit), position, mul, strRange, min / mul, max / mul);
        }

        private void btnSetupAO2Cal_Click(object sender, RoutedEventArgs e)
        {
            ushort position = EBS_DWDATA.SET_CALIBRATION_AO2;
            Eunit unit = Eunit.per;
            double mul = 1;
            int min = -20;
            int max = 20;

            string strRange = GetRange(min, max, mul, unit);

            ParameterSetupControllerValue(sender, GetUnit(unit), position, mul, strRange, min / mul, max / mul);
        }

        private void btnSetupAO3Cal_Click(object sender, RoutedEventArgs e)
        {
            ushort position = EBS_DWDATA.SET_CALIBRATION_AO3;
            Eunit unit = Eunit.per;
            double mul = 1;
            int min = -20;
            int max = 20;

            string strRange = GetRange(min, max, mul, unit);

            ParameterSetupControllerValue(sender, GetUnit(unit), position, mul, strRange, min / mul, max / mul);
        }

        private void btnSetupAO4Cal_Click(object sender, RoutedEventArgs e)
        {
            ushort position = EBS_DWDATA.SET_CALIBRATION_AO4;
            Eunit unit = Eunit.per;
            double mul = 1;
            int min = -20;
            int max = 20;

            string strRange = GetRange(min, max, mul, unit);

            ParameterSetupControllerValue(sender, GetUnit(unit), position, mul, strRange, min / mul, max / mul);
        }

        /// <summary>
        /// Recording temperature limits: -40.0 to 80.0℃ in tenths.
        /// </summary>
        private void btnSetupRecordTempLowerLimit_Click(object sender, RoutedEventArgs e)
        {
            ushort position = EBS_DWDATA.SET_RECORD_TEMP_LOWER_LIMIT;
            Eunit unit = Eunit.tem;
            double mul = 10;
            int min = -400;
            int max = 800;

            string strRange = GetRange(min, max, mul, unit);

            ParameterSetupControllerValue(sender, GetUnit(unit), position, mul, strRange, min / mul, max / mul);
        }

        private void btnSetupRecordTempUpperLimit_Click(object sender, RoutedEventArgs e)
        {
            ushort position = EBS_DWDATA.SET_RECORD_TEMP_UPPER_LIMIt;
            Eunit unit = Eunit.tem;
            double mul = 10;
            int min = -400;
            int max = 800;

            string strRange = GetRange(min, max, mul, unit);

            ParameterSetupControllerValue(sender, GetUnit(unit), position, mul, strRange, min / mul, max / mul);
        }

        /// <summary>
        /// Recording humidity limits: 0.0 to 100.0% in tenths.
        /// </summary>
        private void btnSetupRecordHumiLowerLimit_Click(object sender, RoutedEventArgs e)
        {
            ushort position = EBS_DWDATA.SET_RECORD_HUMI_LOWER_LIMIT;
            Eunit unit = Eunit.per;
            double mul = 10;
            int min = 0;
            int max = 1000;

            string strRange = GetRange(min, max, mul, unit);

            ParameterSetupControllerValue(sender, GetUnit(unit), position, mul, strRange, min / mul, max / mul);
        }

        private void btnSetupRecordHumiUpperLimit_Click(object sender, RoutedEventArgs e)
        {
            ushort position = EBS_DWDATA.SET_RECORD_HUMI_UPPER_LIMIT;
            Eunit unit = Eunit.per;
            double mul = 10;
            int min = 0;
            int max = 1000;

            string strRange = GetRange(min, max, mul, unit);

            ParameterSetupControllerValue(sender, GetUnit(unit), position, mul, strRange, min / mul, max / mul);
        }

        /// <summary>
        /// Input delays for each digital input: 0 to 250 seconds, with 0 as "unused". The handlers
        /// down to HP2 differ only in their register.
        /// </summary>
        private void btnSetupDITimeAirBlow1_Click(object sender, RoutedEventArgs e)
        {
            ushort position = EBS_DWDATA.SET_INPUTDELAY_TIME_AIRBLOW1;
            Eunit unit = Eunit.sec;
            double mul = 1;
            int min = 0;
            int max = 250;

            string strRange = GetRange(min, max, mul, unit);

            SetupControllerValue_SingleMatchedValue(sender, GetUnit(unit), position, mul, strRange, min / mul, max / mul, true, 0, Res2Str("unused"), controller.recent_data[position - 200] == 0);
        }

        private void btnSetupDITimeAirBlow2_Click(object sender, RoutedEventArgs e)
        {
            ushort position = EBS_DWDATA.SET_INPUTDELAY_TIME_AIRBLOW2;
            Eunit unit = Eunit.sec;
            double mul = 1;
            int min = 0;
            int max = 250;

            string strRange = GetRange(min, max, mul, unit);

            SetupControllerValue_SingleMatchedValue(sender, GetUnit(unit), position, mul, strRange, min / mul, max / mul, true, 0, Res2Str("unused"), controller.recent_data[position - 200] == 0);
        }

        private void btnSetupDITimeAirBlow3_Click(object sender, RoutedEventArgs e)
        {
            ushort position = EBS_DWDATA.SET_INPUTDELAY_TIME_AIRBLOW3;
            Eunit unit = Eunit.sec;
            double mul = 1;
            int min = 0;
            int max = 250;

            string strRange = GetRange(min, max, mul, unit);

            SetupControllerValue_SingleMatchedValue(sender, GetUnit(unit), position, mul, strRange, min / mul, max / mul, true, 0, Res2Str("unused"), controller.recent_data[position - 200] == 0);
        }

        private void btnSetupDITimeComp1_Click(object sender, RoutedEventArgs e)
        {
            ushort position = EBS_DWDATA.SET_INPUTDELAY_TIME_COMP1;
            Eunit unit = Eunit.sec;
            double mul = 1;
            int min = 0;
            int max = 250;

            string strRange = GetRange(min, max, mul, unit);

            SetupControllerValue_SingleMatchedValue(sender, GetUnit(unit), position, mul, strRange, min / mul, max / mul, true, 0, Res2Str("unused"), controller.recent_data[position - 200] == 0);
        }

        private void btnSetupDITimeLP1_Click(object sender, RoutedEventArgs e)
        {
            ushort position = EBS_DWDATA.SET_INPUTDELAY_TIME_LP1;
            Eunit unit = Eunit.sec;
            double mul = 1;
            int min = 0;
            int max = 250;

            string strRange = GetRange(min, max, mul, unit);

            SetupControllerValue_SingleMatchedValue(sender, GetUnit(unit), position, mul, strRange, min / mul, max / mul, true, 0, Res2Str("unused"), controller.recent_data[position - 200] == 0);
        }

        private void btnSetupDITimeHP1_Click(object sender, RoutedEventArgs e)
        {
            ushort position = EBS_DWDATA.SET_INPUTDELAY_TIME_HP1;
            Eunit unit = Eunit.sec;
            double mul = 1;
            int min = 0;
            int max = 250;

            string strRange = GetRange(min, max, mul, unit);

            SetupControllerValue_SingleMatchedValue(sender, GetUnit(unit), position, mul, strRange, min / mul, max / mul, true, 0, Res2Str("unused"), controller.recent_data[position - 200] == 0);
        }

        private void btnSetupDITimeOP_Click(object sender, RoutedEventArgs e)
        {
            ushort position = EBS_DWDATA.SET_INPUTDELAY_TIME_OP;
            Eunit unit = Eunit.sec;
            double mul = 1;
            int min = 0;
            int max = 250;

            string strRange = GetRange(min, max, mul, unit);

            SetupControllerValue_SingleMatchedValue(sender, GetUnit(unit), position, mul, strRange, min / mul, max / mul, true, 0, Res2Str("unused"), controller.recent_data[position - 200] == 0);
        }

        private void btnSetupDITimeOverCooling_Click(object sender, RoutedEventArgs e)
        {
            ushort position = EBS_DWDATA.SET_INPUTDELAY_TIME_OVERCOOLING;
            Eunit unit = Eunit.sec;
            double mul = 1;
            int min = 0;
            int max = 250;

            string strRange = GetRange(min, max, mul, unit);

            SetupControllerValue_SingleMatchedValue(sender, GetUnit(unit), position, mul, strRange, min / mul, max / mul, true, 0, Res2Str("unused"), controller.recent_data[position - 200] == 0);
        }

        private void btnSetupDITimeRP_Click(object sender, RoutedEventArgs e)
        {
            ushort position = EBS_DWDATA.SET_INPUTDELAY_TIME_RP;
            Eunit unit = Eunit.sec;
            double mul = 1;
            int min = 0;
            int max = 250;

            string strRange = GetRange(min, max, mul, unit);

            SetupControllerValue_SingleMatchedValue(sender, GetUnit(unit), position, mul, strRange, min / mul, max / mul, true, 0, Res2Str("unused"), controller.recent_data[position - 200] == 0);
        }

        private void btnSetupDITimeRemote_Click(object sender, RoutedEventArgs e)
        {
            ushort position = EBS_DWDATA.SET_INPUTDELAY_TIME_REMOTE;
            Eunit unit = Eunit.sec;
            double mul = 1;
            int min = 0;
            int max = 250;

            string strRange = GetRange(min, max, mul, unit);

            SetupControllerValue_SingleMatchedValue(sender, GetUnit(unit), position, mul, strRange, min / mul, max / mul, true, 0, Res2Str("unused"), controller.recent_data[position - 200] == 0);
        }

        private void btnSetupDITimeComp2_Click(object sender, RoutedEventArgs e)
        {
            ushort position = EBS_DWDATA.SET_INPUTDELAY_TIME_COMP2;
            Eunit unit = Eunit.sec;
            double mul = 1;
            int min = 0;
            int max = 250;

            string strRange = GetRange(min, max, mul, unit);

            SetupControllerValue_SingleMatchedValue(sender, GetUnit(unit), position, mul, strRange, min / mul, max / mul, true, 0, Res2Str("unused"), controller.recent_data[position - 200] == 0);
        }

        private void btnSetupDITimeLP2_Click(object sender, RoutedEventArgs e)
        {
            ushort position = EBS_DWDATA.SET_INPUTDELAY_TIME_LP2;
            Eunit unit = Eunit.sec;
            double mul = 1;
            int min = 0;
            int max = 250;

            string strRange = GetRange(min, max, mul, unit);

            SetupControllerValue_SingleMatchedValue(sender, GetUnit(unit), position, mul, strRange, min / mul, max / mul, true, 0, Res2Str("unused"), controller.recent_data[position - 200] == 0);
        }

        private void btnSetupDITimeHP2_Click(object sender, RoutedEventArgs e)
        {
            ushort position = EBS_DWDATA.SET_INPUTDELAY_TIME_HP2;
            Eunit unit = Eunit.sec;
            double mul = 1;
            int min = 0;
            int max = 250;

            string strRange = GetRange(min, max, mul, unit);

            SetupControllerValue_SingleMatchedValue(sender, GetUnit(unit), position, mul, strRange, min / mul, max / mul, true, 0, Res2Str("unused"), controller.recent_data[position - 200] == 0);
        }

        /// <summary>
        /// Temperature alarm limits use -401 as the "unused" value, one below the raw minimum -400,
        /// matching the check in UpdateUI.
        /// </summary>
        private void btnSetupLowTemper_Click(object sender, RoutedEventArgs e)
        {
            ushort position = EBS_DWDATA.SET_LOW_TEMP;
            Eunit unit = Eunit.tem;
            double mul = 10;
            int min = -400;
            int max = 800;

            string strRange = GetRange(min, max, mul, unit);

            // The last argument is true only when the stored raw value is exactly -401.
            SetupControllerValue_SingleMatchedValue(sender, GetUnit(unit), position, mul, strRange, min / mul, max / mul, true, -401, Res2Str("unused"), controller.recent_data[position - 200] == -401);
        }

        private void btnSetupHighTemper_Click(object sender, RoutedEventArgs e)
        {
            ushort position = EBS_DWDATA.SET_HIGH_TEMP;
            Eunit unit = Eunit.tem;
            double mul = 10;
            int min = -400;
            int max = 800;

            string strRange = GetRange(min, max, mul, unit);

            SetupControllerValue_SingleMatchedValue(sender, GetUnit(unit), position, mul, strRange, min / mul, max / mul, true, -401, Res2Str("unused"), controller.recent_data[position - 200] == -401);
        }

        /// <summary>
        /// Humidity alarm limits: 0.0 to 100.0%, with raw 0 doubling as "unused".
        /// </summary>
        private void btnSetupLowHumi_Click(object sender, RoutedEventArgs e)
        {
            ushort position = EBS_DWDATA.SET_LOW_HUMI;
            Eunit unit = Eunit.per;
            double mul = 10;
            int min = 0;
            int max = 1000;

            string strRange = GetRange(min, max, mul, unit);

            SetupControllerValue_SingleMatchedValue(sender, GetUnit(unit), position, mul, strRange, min / mul, max / mul, true, 0, Res2Str("unused"), controller.recent_data[position - 200] == 0);
        }

        private void btnSetupHighHumi_Click(object sender, RoutedEventArgs e)
        {
            ushort position = EBS_DWDATA.SET_HIGH_HUMI;
            Eunit unit = Eunit.per;
            double mul = 10;
            int min = 0;
            int max = 1000;

            string strRange = GetRange(min, max, mul, unit);

            SetupControllerValue_SingleMatchedValue(sender, GetUnit(unit), position, mul, strRange, min / mul, max / mul, true, 0, Res2Str("unused"), controller.recent_data[position - 200] == 0);
        }

        /// <summary>
        /// LP unstable limit: 0 to 20 events, with 0 as "unused".
        /// </summary>
        private void btnSetupLPUnstable_Click(object sender, RoutedEventArgs e)
        {
            ushort position = EBS_DWDATA.SET_LP_UNSTABLE;
            Eunit unit = Eunit.count;
            double mul = 1;
            int min = 0;
            int max = 20;

            string strRange = GetRange(min, max, mul, unit);

            SetupControllerValue_SingleMatchedValue(sender, GetUnit(unit), position, mul, strRange, min / mul, max / mul, true, 0, Res2Str("unused"), controller.recent_data[position - 200] == 0);
        }

        /// <summary>
        /// Compressor shift method list: 0 sequential, 1 runtime.
        /// </summary>
        private void btnSetupCompShift_Click(object sender, RoutedEventArgs e)
        {
            ushort position = EBS_DWDATA.SET_RUN_SHIFT_METHOD;

            ListValueItems listItems = new ListValueItems();
            listItems.Add(0, Res2Str("sequencial"));
            listItems.Add(1, Res2Str("runtime"));

            SetupControllerListValue(sender, controller.recent_data[position - 200], position, true, listItems);
        }

        /// <summary>
        /// Same two-choice list for the SET_COMP2_RUN_METHOD register.
        /// </summary>
        private void btnSetupHeatingShift_Click(object sender, RoutedEventArgs e)
        {
            ushort position = EBS_DWDATA.SET_COMP2_RUN_METHOD;

            ListValueItems listItems = new ListValueItems();
            listItems.Add(0, Res2Str("sequencial"));
            listItems.Add(1, Res2Str("runtime"));

            SetupControllerListValue(sender, controller.recent_data[position - 200], position, true, listItems);
        }

        /// <summary>
        /// Forced defrost 1. It asks a stop or start question depending on whether defrost 1 is
        /// running. On Yes it sends mask 0x40 in the POWER register through SetupBitControl; on No
        /// nothing is sent.
        /// </summary>
        private void btnForcedDefrost1_Click(object sender, RoutedEventArgs e)
        {
            if (controller == null)
                return;
            ushort position = EBS_DWDATA.POWER;
            var buttonValue = 0x40;
            var isChecked = false;
            MessageBoxResult result = MessageBoxResult.No;

            // 0x1000 is bit 0x10 of the 16-bit word's upper byte, the defrost 1 flag that UpdateUI
            // reads as find_val_1. It only picks which question to ask.
            isChecked = ((controller.recent_data[EBS_DWDATA.POWER - 200] & 0x1000) > 0);
            if (isChecked == true)
                result = MessageBox.Show(Res2Str("defrost_stop_q"), Res2Str("operation"), MessageBoxButton.YesNo, MessageBoxImage.Question);
            else
                result = MessageBox.Show(Res2Str("defrost_start_q"), Res2Str("operation"), MessageBoxButton.YesNo, MessageBoxImage.Question);
            if (result == MessageBoxResult.No)
                return;

            // GetBtnTitle gives the dialog title from the button caption, with the forced-defrost
            // and stop labels for the two states.
            SetupBitControl(GetBtnTitle(sender), position, buttonValue, true, Res2Str("forced_defrost"), Res2Str("defrost_stop"), false);
        }

        /// <summary>
        /// Forced defrost 2: the same flow with running flag 0x2000 and command mask 0x80. Its
        /// button row is only visible in Dual mode.
        /// </summary>
        private void btnForcedDefrost2_Click(object sender, RoutedEventArgs e)
        {
            if (controller == null)
                return;
            ushort position = EBS_DWDATA.POWER;
            var buttonValue = 0x80;
            var isChecked = false;
            MessageBoxResult result = MessageBoxResult.No;

            // 0x2000 is bit 0x20 of the upper byte, matching find_val_2 in UpdateUI.
            isChecked = ((controller.recent_data[EBS_DWDATA.POWER - 200] & 0x2000) > 0);
            if (isChecked == true)
                result = MessageBox.Show(Res2Str("defrost_stop_q"), Res2Str("operation"), MessageBoxButton.YesNo, MessageBoxImage.Question);
            else
                result = MessageBox.Show(Res2Str("defrost_start_q"), Res2Str("operation"), MessageBoxButton.YesNo, MessageBoxImage.Question);
            if (result == MessageBoxResult.No)
                return;

            SetupBitControl(GetBtnTitle(sender), position, buttonValue, true, Res2Str("forced_defrost"), Res2Str("defrost_stop"), false);
        }
        #endregion - btn control -
    }
}
