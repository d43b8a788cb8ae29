/*
 * Shows one controller's register block on a WPF detail view and writes setup values back to that
 * controller. UpdateUI takes a byte array and reads each register by number through the
 * Util.CalAddress helpers. It sends the values to LEDs, text blocks, grid row heights, the shared
 * schedule model and an open defrost schedule chart, then adds the current temperature to a
 * real-time line graph. Click handlers build a range hint or a value list for one register address
 * and pass it to base-class setup methods, reading current values from controller.recent_data at
 * index address - 200. UI changes from UpdateUI go through Dispatcher.BeginInvoke helpers, and a
 * background thread blinks the remote-stop text while the remote flag is set.
 */
using System;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using Microsoft.Research.DynamicDataDisplay;
using Microsoft.Research.DynamicDataDisplay.Charts;
using Microsoft.Research.DynamicDataDisplay.DataSources;
using XProtocol.SetupWindows;
using System.Threading;
using XProtocol.SetupWindows.Models;

namespace XProtocol.DetailView
{
    /// <summary>
    /// DV_UCDDC530V120.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class DV_UCDDC530V120 : BaseDetailView
    {
        //그래프 데이터 배열
        private ObservableCollection<RealtimeGraphItem> rtgraph_col1 = null;
        /// <summary>
        /// Thread that runs RemoteFlicker. UpdateUI starts a new one when the remote flag is set
        /// and no thread exists or the last one has ended, and replaces this reference with a new
        /// Thread object each time.
        /// </summary>
        private Thread thFlicker = null;
        /// <summary>
        /// Y-axis mapping for every data source built by CreateRealtimeGraphDataSource: each graph
        /// point is plotted at its Rate value.
        /// </summary>
        static Func<RealtimeGraphItem, double> amf = (RealtimeGraphItem ci) => ci.Rate;

        /// <summary>
        /// Non-null only while the schedule dialog opened by btnUseScheduleStep_Click is showing.
        /// The null check there keeps a second dialog from opening over the first.
        /// </summary>
        SetupWndForUCDDC530V120 WndSchedule = null;
        /// <summary>
        /// Created once with the view and kept for its lifetime. UpdateUI overwrites its fields on
        /// every frame and then calls UIUpdate, and the schedule dialog is constructed with this
        /// same instance, so the dialog works on the values of the latest frame.
        /// </summary>
        SetupWndForUCDDC530V120Model WndSchedulemodel = new SetupWndForUCDDC530V120Model();

        /// <summary>
        /// Assigned only for the duration of the modal dialog in btnSetupDefrostSchedule_Click.
        /// While it is non-null, UpdateUI pushes the current time and all ten defrost times into
        /// its chart on every frame.
        /// </summary>
        ScheduleChartWnd defrostScheduleWnd = null;

        /// <summary>
        /// Border styles read from this view's resources in Init. SetHVACStateCall switches each
        /// mode border between them. If a resource key is absent, the 'as' cast leaves the field
        /// null.
        /// </summary>
        Style hvacOnStyle = null;
        Style hvacOffStyle = null;

        /// <summary>
        /// Phase of the blink loop: true means the next RemoteFlicker step shows the text, false
        /// means the next step hides it.
        /// </summary>
        private bool bFlicker = false;
        /// <summary>
        /// Lets RemoteVisibility post itself to the text block's dispatcher when it is called from
        /// another thread.
        /// </summary>
        private delegate void UPdateRemoteVisibility(bool bVal);
        /// <summary>
        /// Run flag for the RemoteFlicker loop. UpdateUI sets it before starting the thread and
        /// clears it when the remote flag drops; the loop reads it only between sleeps.
        /// </summary>
        private bool bthFlicker = false;
        /// <summary>
        /// Builds the XAML tree and the graph line, but does not assign controller.
        /// </summary>
        public DV_UCDDC530V120()
        {
            InitializeComponent();
            Init();
        }

        /// <summary>
        /// Assigns the controller that UpdateUI's protocol-key checks and every setup handler read.
        /// InitializeComponent runs first because Init reads named elements and resources from the
        /// XAML.
        /// </summary>
        public DV_UCDDC530V120(Common.Controller ctrl, string controllerName) : base()
        {
            InitializeComponent();
            this.controller = ctrl;
            Init();
        }


        /// <summary>
        /// Looks up the two HVAC border styles and creates the single temperature line: an empty
        /// collection, wrapped in a data source and added to realtimePlotter with thickness 2 and
        /// the localized 'temper' legend text. It must run after InitializeComponent because it
        /// reads Resources and realtimePlotter.
        /// </summary>
        private void Init()
        {
            this.hvacOnStyle = this.Resources["HVACStateON"] as Style;
            this.hvacOffStyle = this.Resources["HVACStateOFF"] as Style;

            System.Windows.Media.Color[] rtg_color = { System.Windows.Media.Color.FromRgb(0xf7, 0xdb, 0x02), };

            rtgraph_col1 = new ObservableCollection<RealtimeGraphItem>();
            // The collection passed here is the same instance stored in rtgraph_col1, so later Add
            // and RemoveAt calls on that field change this line.
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col1), rtg_color[0], 2, Res2Str("temper"));

            #region Plotter Legend
            realtimePlotter.NewLegend.HorizontalAlignment = System.Windows.HorizontalAlignment.Right;
            #endregion Plotter Legend
        }

        #region Functions

        #region GraphDataCreate and Update

        /// <summary>
        /// Wraps a collection in an EnumerableDataSource. Each item's X value comes from dateAxis
        /// converting its Date to a double, and its Y value comes from amf, which is its Rate. The
        /// same collection instance stays referenced by the source.
        /// </summary>
        protected EnumerableDataSource<RealtimeGraphItem> CreateRealtimeGraphDataSource(ObservableCollection<RealtimeGraphItem> rates)  // Method for initialize Realtimegraph Datasource class
        {
            EnumerableDataSource<RealtimeGraphItem> ds = new EnumerableDataSource<RealtimeGraphItem>(rates);
            ds.SetXMapping(ci => this.dateAxis.ConvertToDouble(ci.Date));
            ds.SetYMapping(amf);
            return ds;
        }
        #endregion
        #region Update Realtime GraphData And UI

        /// <summary>
        /// Shows or hides the remote-stop text. On the UI thread it sets Visibility directly. From
        /// any other thread it posts itself to the text block's dispatcher with BeginInvoke and
        /// returns without waiting, which is how the blink thread reaches the control. Hidden keeps
        /// the element's layout space, so the blink does not move nearby elements.
        /// </summary>
        public void RemoteVisibility(bool bVal)
        {
            if (txtRemoteStop.CheckAccess())
            {
                if (bVal) txtRemoteStop.Visibility = System.Windows.Visibility.Visible;
                else txtRemoteStop.Visibility = System.Windows.Visibility.Hidden;
            }
            else
                txtRemoteStop.Dispatcher.BeginInvoke(new UPdateRemoteVisibility(RemoteVisibility), new object[] { bVal});
        }
        /// <summary>
        /// Body of the blink thread. It shows the text for 1500 ms and hides it for 500 ms, one
        /// cycle every 2 seconds, until bthFlicker is false. The flag is checked only after each
        /// sleep, so the thread can stay alive up to 1500 ms after the flag is cleared.
        /// </summary>
        public void RemoteFlicker()
        {
            while(bthFlicker)
            {
                // UpdateUI starts the thread with bFlicker set to true, so the first step is a
                // 1500 ms visible phase.
                if(bFlicker)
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
        delegate void SetHVACStateDelegate(System.Windows.Controls.Border bd, bool bHVACState);
        /// <summary>
        /// Always queues the style change on the border's dispatcher, even when called on the UI
        /// thread, so the change is applied after the work already queued there.
        /// </summary>
        private void SetHVACState(System.Windows.Controls.Border bd, bool bHVACState)
        {
            bd.Dispatcher.BeginInvoke(new SetHVACStateDelegate(SetHVACStateCall), new object[] { bd, bHVACState });
        }
        /// <summary>
        /// Runs on the border's dispatcher and assigns either the on or the off style. Each call
        /// replaces the whole Style.
        /// </summary>
        private void SetHVACStateCall(System.Windows.Controls.Border bd, bool bHVACState)
        {
            if (bHVACState)
            {
                bd.Style = this.hvacOnStyle;
            }
            else
            {
                bd.Style = this.hvacOffStyle;
            }
        }

        /// <summary>
        /// Lets ValuesVisibilityControlValuesPanel queue ShowValuesPanel on a row definition's
        /// dispatcher.
        /// </summary>
        private delegate void ShowValuesPanelDelegate(RowDefinition rdef, bool bShow);
        /// <summary>
        /// Decodes one block of register data into the view. It returns at once for null or empty
        /// input; beyond that, data is indexed directly with no length check. Order matters in
        /// several places: the defrost flags from register 254 are read early and used near the
        /// end, utemp from register 289 is still in place when it goes to the defrost chart, and
        /// the schedule model's UIUpdate runs only after all its fields are set.
        /// </summary>
        public override void UpdateUI(byte[] data)
        {
            #region -- Parameter Check --
            if (data == null) return;
            if (data.Length == 0) return;
            #endregion  -- Parameter Check --

            #region Variable declaration
            // temp holds signed registers (temperatures, calibrations, analog outputs) and utemp
            // holds unsigned ones (times, counts, selections). Each is reassigned before its next
            // use.
            byte[] bytes = new byte[2];
            short temp = 0;
            ushort utemp = 0;
            string strTemp = string.Empty;
            // curTemp and curHumi hold the raw register values; the 0.1 factor is applied only
            // when they are formatted. curTemp is also kept for the graph call at the end.
            double curTemp, curHumi;
            bool defrost1Active, defrost2Active;
            int nAddress;
            string strTemp2 = string.Empty;
            string strTemp3 = string.Empty;
            #endregion

            #region Item

            #region 201 ~ 210
            // Register 207 packs output states one per bit. Only the byte at nAddress + 1 is read
            // here: bits 0x01 through 0x80 drive eight output LEDs. Register 208 then adds six
            // more bits from the same byte position.
            nAddress = Util.CalAddress.mGetConverterAddressPos(207);
            SetLEDForSystem(data[nAddress + 1], 0x01, this.imgOutputAirBlowr1);
            SetLEDForSystem(data[nAddress + 1], 0x02, this.imgOutputAirBlowr2);
            SetLEDForSystem(data[nAddress + 1], 0x04, this.imgOutputAirBlowr3);
            SetLEDForSystem(data[nAddress + 1], 0x08, this.imgOutputSV1);
            SetLEDForSystem(data[nAddress + 1], 0x10, this.imgOutputComp1);
            SetLEDForSystem(data[nAddress + 1], 0x20, this.imgOutputheater1);
            SetLEDForSystem(data[nAddress + 1], 0x40, this.imgOutputDefrost1);
            SetLEDForSystem(data[nAddress + 1], 0x80, this.imgOutputHumi);
            nAddress = Util.CalAddress.mGetConverterAddressPos(208);
            SetLEDForSystem(data[nAddress + 1], 0x01, this.imgOutputDehumi);
            SetLEDForSystem(data[nAddress + 1], 0x02, this.imgOutputSV2);
            SetLEDForSystem(data[nAddress + 1], 0x04, this.imgOutputComp2);
            SetLEDForSystem(data[nAddress + 1], 0x08, this.imgOutputheater2);
            SetLEDForSystem(data[nAddress + 1], 0x10, this.imgOutputDefrost2);
            SetLEDForSystem(data[nAddress + 1], 0x20, this.imgOutputDoor);
            #endregion 201 ~ 210

            // Temperatures are stored in tenths: a raw 235 is shown as 23.5 with the temperature
            // unit. {0:F1} always keeps one decimal, so a raw -5 shows as -0.5.
            temp = Util.CalAddress.mGetConverterAddrToInt16(data, 212);
            UpdateTextBlock(curDefrostTemp, string.Format("{0:F1}{1}", temp * 0.1, GetUnit(Eunit.tem)));

            temp = Util.CalAddress.mGetConverterAddrToInt16(data, 215);
            // The four analog output levels are shown as raw integers with a percent sign, with no
            // scaling.
            UpdateTextBlock(txtAO1, string.Format("{0}{1}", (temp), GetUnit(Eunit.per)));

            temp = Util.CalAddress.mGetConverterAddrToInt16(data, 216);
            UpdateTextBlock(txtAO2, string.Format("{0}{1}", (temp), GetUnit(Eunit.per)));

            temp = Util.CalAddress.mGetConverterAddrToInt16(data, 217);
            UpdateTextBlock(txtAO3, string.Format("{0}{1}", (temp), GetUnit(Eunit.per)));

            temp = Util.CalAddress.mGetConverterAddrToInt16(data, 218);
            UpdateTextBlock(txtAO4, string.Format("{0}{1}", (temp), GetUnit(Eunit.per)));

            // Register 222 is the measured temperature and 223 the measured humidity, both in
            // tenths. Note that the local curHumi shadows the text block of the same name, so the
            // text block is reached through this.curHumi.
            curTemp = Util.CalAddress.mGetConverterAddrToInt16(data, 222);
            UpdateTextBlock(curTemper, string.Format("{0:F1}{1}", curTemp * 0.1, GetUnit(Eunit.tem)));

            curHumi = Util.CalAddress.mGetConverterAddrToInt16(data, 223);
            UpdateTextBlock(this.curHumi, string.Format("{0:F1}{1}", curHumi * 0.1, GetUnit(Eunit.per)));

            // Register 254 is a status word. Its nAddress + 1 byte holds the power state, which
            // goes to SetImagePowerButton with 2, and the four HVAC mode bits 0x04 to 0x20. Its
            // nAddress byte holds defrost 1 (0x10), defrost 2 (0x20) and remote (0x80).
            nAddress = Util.CalAddress.mGetConverterAddressPos(254);
            SetImagePowerButton(imgPower, data[nAddress + 1], 2);
            // Each mode border is set on every frame in either direction, so a bit that clears
            // returns its border to the off style on the next update.
            if ((data[nAddress + 1] & 0x04) > 0) //Cooling
            {
                SetHVACState(bdCooing, true);
            }
            else
            {
                SetHVACState(bdCooing, false);
            }
            if ((data[nAddress + 1] & 0x08) > 0) //Heating
            {
                SetHVACState(bdHeating, true);
            }
            else
            {
                SetHVACState(bdHeating, false);
            }
            if ((data[nAddress + 1] & 0x10) > 0) //Humidity
            {
                SetHVACState(bdHumid, true);
            }
            else
            {
                SetHVACState(bdHumid, false);
            }
            if ((data[nAddress + 1] & 0x20) > 0) //Dehumidity
            {
                SetHVACState(bdDehumid, true);
            }
            else
            {
                SetHVACState(bdDehumid, false);
            }

            // These flags do not change the UI here. They decide, near the end of UpdateUI,
            // whether the remaining-time texts from registers 233 and 234 are shown.
            if ((data[nAddress] & 0x10) > 0) // Defrost 1
                defrost1Active = true;
            else
                defrost1Active = false;

            if ((data[nAddress] & 0x20) > 0) // Defrost 2
                defrost2Active = true;
            else
                defrost2Active = false;

            // A blink thread is started only when none exists or the previous one has ended. While
            // the remote bit stays set, later frames leave the running thread alone. IsBackground
            // keeps the thread from holding the process open at exit.
            if ((data[nAddress] & 0x80) > 0) //Remote
            {
                if (thFlicker == null || thFlicker.IsAlive == false)
                {
                    bFlicker = true;
                    bthFlicker = true;
                    thFlicker = new Thread(new ThreadStart(RemoteFlicker));
                    thFlicker.IsBackground = true;
                    thFlicker.Start();
                }                
            }
            else  //Lcoal
            {
                // Hides the text, clears both flags so the loop ends at its next check, then waits
                // at most 500 ms for the thread. Because the loop may be in its 1500 ms sleep,
                // Join can return while the thread is still alive. A remote frame that arrives in
                // that time finds IsAlive true and starts no new thread.
                RemoteVisibility(false);
                bFlicker = false;
                bthFlicker = false;
                if (thFlicker != null && thFlicker.IsAlive)
                {
                    thFlicker.Join(500);
                }
            }
            // Register 255 holds warnings one per bit and is shown with SetLEDForWarning. Six bits
            // of the nAddress + 1 byte and all eight bits of the nAddress byte drive warning LEDs,
            // 14 in all.
            nAddress = Util.CalAddress.mGetConverterAddressPos(255);
            SetLEDForWarning(data[nAddress + 1], 0x01, this.imgWarnConTemp);
            SetLEDForWarning(data[nAddress + 1], 0x02, this.imgWarnDefrostTemp);
            SetLEDForWarning(data[nAddress + 1], 0x10, this.imgWarnTHSensorComm);
            SetLEDForWarning(data[nAddress + 1], 0x20, this.imgWarnAirBlow1);
            SetLEDForWarning(data[nAddress + 1], 0x40, this.imgWarnAirBlow2);
            SetLEDForWarning(data[nAddress + 1], 0x80, this.imgWarnAirBlow3);
            SetLEDForWarning(data[nAddress], 0x01, this.imgWarnComp1);
            SetLEDForWarning(data[nAddress], 0x02, this.imgWarnLP1);
            SetLEDForWarning(data[nAddress], 0x04, this.imgWarnHP1);
            SetLEDForWarning(data[nAddress], 0x08, this.imgWarnOP);
            SetLEDForWarning(data[nAddress], 0x10, this.imgWarnSuperCooling);
            SetLEDForWarning(data[nAddress], 0x20, this.imgWarnRP);
            SetLEDForWarning(data[nAddress], 0x40, this.imgWarnComp2);
            SetLEDForWarning(data[nAddress], 0x80, this.imgWarnLP2);
            // Register 256 continues the warnings with bits 0x01 to 0x40 of the nAddress + 1 byte.
            // Bit 0x80 of the same byte is read further down, for the temperature/humidity sensor
            // LED.
            nAddress = Util.CalAddress.mGetConverterAddressPos(256);
            SetLEDForWarning(data[nAddress + 1], 0x01, this.imgWarnHP2);
            SetLEDForWarning(data[nAddress + 1], 0x02, this.imgWarnLP1Unstable);
            SetLEDForWarning(data[nAddress + 1], 0x04, this.imgWarnLP2Unstable);
            SetLEDForWarning(data[nAddress + 1], 0x08, this.imgWarnLowTemp);
            SetLEDForWarning(data[nAddress + 1], 0x10, this.imgWarnHighTemp);
            SetLEDForWarning(data[nAddress + 1], 0x20, this.imgWarnLowHumi);
            SetLEDForWarning(data[nAddress + 1], 0x40, this.imgWarnHighHumi);

            temp = Util.CalAddress.mGetConverterAddrToInt16(data, 259);
            // Setpoints use {0} rather than {0:F1}, so whole values drop the decimal: a raw 250
            // shows as '25' and a raw 255 shows as '25.5'.
            UpdateTextBlock(txtSetupTemper, string.Format("{0}{1}", temp * 0.1, GetUnit(Eunit.tem)));

            temp = Util.CalAddress.mGetConverterAddrToInt16(data, 260);
            UpdateTextBlock(txtSetupCoolingDeviation, string.Format("{0}{1}", temp * 0.1, GetUnit(Eunit.tem)));

            // Under this protocol key the heating deviation is always shown as a number. Under any
            // other key a raw 0 means the function is off and shows the localized 'unused' text.
            // btnSetupHeatingDeviation_Click makes the same split when the value is edited.
            if (controller.ProtocolKey == "UCDDC530PREMIUMV120001")
            {

                temp = Util.CalAddress.mGetConverterAddrToInt16(data, 261);
                UpdateTextBlock(txtSetupHeatingDeviation, string.Format("{0}{1}", temp * 0.1, GetUnit(Eunit.tem)));
            }
            else
            {
                temp = Util.CalAddress.mGetConverterAddrToInt16(data, 261);
                if (temp == 0)
                    UpdateTextBlock(txtSetupHeatingDeviation, Res2Str("unused"));
                else
                    UpdateTextBlock(txtSetupHeatingDeviation, string.Format("{0}{1}", temp * 0.1, GetUnit(Eunit.tem)));
            }


            temp = Util.CalAddress.mGetConverterAddrToInt16(data, 262);
            UpdateTextBlock(txtSetupHumi, string.Format("{0}{1}", temp * 0.1, GetUnit(Eunit.per)));

            temp = Util.CalAddress.mGetConverterAddrToInt16(data, 263);
            UpdateTextBlock(txtSetupHumidifyDeviation, string.Format("{0}{1}", temp * 0.1, GetUnit(Eunit.per)));

            temp = Util.CalAddress.mGetConverterAddrToInt16(data, 264);
            UpdateTextBlock(txtSetupDehumidifyDeviation, string.Format("{0}{1}", temp * 0.1, GetUnit(Eunit.per)));

            temp = Util.CalAddress.mGetConverterAddrToInt16(data, 265);
            UpdateTextBlock(txtSetupAirBlowProp, string.Format("{0}{1}", temp, GetUnit(Eunit.per)));


            // utemp is unsigned, so <= 0 matches only 0. A raw 0 shows 'unused', and any other
            // value shows in seconds; for example, 30 shows as 30 followed by the seconds unit.
            // The same rule applies to the six delay registers from 268 to 273.
            utemp = Util.CalAddress.mGetConverterAddrToUInt16(data, 267);
            if (utemp <= 0)
                UpdateTextBlock(txtSetupPowerReturn, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetupPowerReturn, string.Format("{0}{1}", utemp, GetUnit(Eunit.sec)));


            utemp = Util.CalAddress.mGetConverterAddrToUInt16(data, 268);
            if (utemp <= 0)
                UpdateTextBlock(txtSetupStopDelay, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetupStopDelay, string.Format("{0}{1}", utemp, GetUnit(Eunit.sec)));

            utemp = Util.CalAddress.mGetConverterAddrToUInt16(data, 269);
            if (utemp <= 0)
                UpdateTextBlock(txtSetupCoolingDelay, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetupCoolingDelay, string.Format("{0}{1}", utemp, GetUnit(Eunit.sec)));

            utemp = Util.CalAddress.mGetConverterAddrToUInt16(data, 270);
            if (utemp <= 0)
                UpdateTextBlock(txtSetupHeatingDelay, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetupHeatingDelay, string.Format("{0}{1}", utemp, GetUnit(Eunit.sec)));

            utemp = Util.CalAddress.mGetConverterAddrToUInt16(data, 271);
            if (utemp <= 0)
                UpdateTextBlock(txtSetupHumiDelay, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetupHumiDelay, string.Format("{0}{1}", utemp, GetUnit(Eunit.sec)));

            utemp = Util.CalAddress.mGetConverterAddrToUInt16(data, 272);
            if (utemp <= 0)
                UpdateTextBlock(txtSetupDehumiDelay, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetupDehumiDelay, string.Format("{0}{1}", utemp, GetUnit(Eunit.sec)));

            utemp = Util.CalAddress.mGetConverterAddrToUInt16(data, 273);
            if (utemp <= 0)
                UpdateTextBlock(txtSetupCompDelay, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetupCompDelay, string.Format("{0}{1}", utemp, GetUnit(Eunit.sec)));

            utemp = Util.CalAddress.mGetConverterAddrToUInt16(data, 274);
            // A raw 0 shows as 'LP' under this protocol key and as 'unused' under any other.
            // btnSetupPumpDown_Click uses the same label for its special value.
            if (utemp <= 0)
            {
                if(controller.ProtocolKey == "UCDDC530PREMIUMV111001")
                    UpdateTextBlock(txtSetupPumpDown, "LP");
                else
                    UpdateTextBlock(txtSetupPumpDown, Res2Str("unused"));
            }
            else
                UpdateTextBlock(txtSetupPumpDown, string.Format("{0}{1}", utemp, GetUnit(Eunit.sec)));

            // Maps values 0 to 4 to labels; any other value shows 'unknown'. The same utemp also
            // sets row visibility in the two blocks that follow, so those blocks must stay before
            // utemp is reused.
            utemp = Util.CalAddress.mGetConverterAddrToUInt16(data, 275);
            if (utemp == 0) UpdateTextBlock(txtSetupControlSpecification, Res2Str("step1"));
            else if (utemp == 1) UpdateTextBlock(txtSetupControlSpecification, Res2Str("step2"));
            else if (utemp == 2) UpdateTextBlock(txtSetupControlSpecification, string.Format("{0}{1}", Res2Str("temper_humi"), Res2Str("step1")));
            else if (utemp == 3) UpdateTextBlock(txtSetupControlSpecification, string.Format("{0}{1}", Res2Str("temper_humi"), Res2Str("step2")));
            else if (utemp == 4) UpdateTextBlock(txtSetupControlSpecification, "Dual");
            else UpdateTextBlock(txtSetupControlSpecification, "unknown");

            // Values 2 and 3 open the KeyValue2 row to 45 px, show the schedule's current-humidity
            // title and value, and set ShowHumi on the schedule model. Any other value hides all
            // of these again.
            if (utemp == 2 || utemp == 3)
            {
                ValuesVisibilityControlValuesPanel(this.KeyValue2, true);
                ShowControl(this.titleScheduleCurSetHumi, true);
                ShowControl(this.txtScheduleCurSetHumi, true);
                WndSchedulemodel.ShowHumi = true;
            }
            else
            {
                ValuesVisibilityControlValuesPanel(this.KeyValue2, false);
                ShowControl(this.titleScheduleCurSetHumi, false);
                ShowControl(this.txtScheduleCurSetHumi, false);
                WndSchedulemodel.ShowHumi = false;
            }
            // Value 4 opens the second forced-defrost row and gives the first button the numbered
            // 'defrost1' title. Other values collapse that row and use the plain 'defrost' title.
            if (utemp == 4) //Dual Inverter Mode
            {
                ValuesVisibilityControlValuesPanel(this.rdnForcedDefrost2, true);
                UpdateTextBlock(this.btnFocedDefrost1Title, Res2Str("defrost1"));
            }
            else
            {
                ValuesVisibilityControlValuesPanel(this.rdnForcedDefrost2, false);
                UpdateTextBlock(this.btnFocedDefrost1Title, Res2Str("defrost"));
            }

            // Value 0 shows the sensor model text, 1 shows 'AI', and anything else shows
            // 'unknown'.
            utemp = Util.CalAddress.mGetConverterAddrToUInt16(data, 276);
            if (utemp == 0) UpdateTextBlock(txtSetupControlSensor, "STH-CR5N");
            else if (utemp == 1) UpdateTextBlock(txtSetupControlSensor, "AI");
            else UpdateTextBlock(txtSetupControlSensor, "unknown");


            // Korean UI appends the Korean count suffix directly to the number. Other languages
            // use a space and pick singular or plural: 1 shows as '1 Air blower', and 0 or 3 show
            // as '0 Air blowers' or '3 Air blowers'.
            utemp = Util.CalAddress.mGetConverterAddrToUInt16(data, 277);
            if (XLanguage.XLang.Instance.IsKorean)
                UpdateTextBlock(txtSetupAirBlowControl, string.Format("{0}{1}", utemp, "대"));
            else
            {
                if (utemp == 1)
                    UpdateTextBlock(txtSetupAirBlowControl, string.Format("{0} {1}", utemp, "Air blower"));
                else
                    UpdateTextBlock(txtSetupAirBlowControl, string.Format("{0} {1}", utemp, "Air blowers"));
            }


            utemp = Util.CalAddress.mGetConverterAddrToUInt16(data, 278);
            // 0 is always on, 1 is interlocked and 2 is cycle. Registers 279 and 280 hold the
            // cycle run and stop minutes and are always shown, whatever the type.
            if (utemp == 0) UpdateTextBlock(txtSetupAirBlowType, Res2Str("always"));
            else if (utemp == 1) UpdateTextBlock(txtSetupAirBlowType, Res2Str("interlock2"));
            else if (utemp == 2) UpdateTextBlock(txtSetupAirBlowType, Res2Str("cycle"));
            else UpdateTextBlock(txtSetupAirBlowType, "unknown");

            utemp = Util.CalAddress.mGetConverterAddrToUInt16(data, 279);
            UpdateTextBlock(txtSetupAirBlowCycleRun, string.Format("{0}{1}", (utemp), GetUnit(Eunit.min)));

            utemp = Util.CalAddress.mGetConverterAddrToUInt16(data, 280);
            UpdateTextBlock(txtSetupAirBlowCycleStop, string.Format("{0}{1}", (utemp), GetUnit(Eunit.min)));


            utemp = Util.CalAddress.mGetConverterAddrToUInt16(data, 281);
            // Values other than 0 and 1 leave strTemp at its initial empty string, which blanks
            // the label and the three titles set by DI8Update. Those three titles let the warning,
            // contact and input-time sections all name input 8 by its current role.
            if (utemp == 0) strTemp = Res2Str("supercooling");
            else if (utemp == 1) strTemp = Res2Str("defrost");

            UpdateTextBlock(txtSetupDI08Type, strTemp);
            DI8Update(strTemp);

            utemp = Util.CalAddress.mGetConverterAddrToUInt16(data, 282);
            // The same rule applies to input 10: an unknown value leaves strTemp2 empty, and
            // DI10Update copies the label to the contact and input-time titles.
            if (utemp == 0) strTemp2 = Res2Str("remote_stop");
            else if (utemp == 1) strTemp2 = Res2Str("door");
                        
            UpdateTextBlock(txtSetupDI10Type, strTemp2);
            DI10Update(strTemp2);

            utemp = Util.CalAddress.mGetConverterAddrToUInt16(data, 283);
            // A value other than 0 or 1 leaves this text block as it was after the previous frame.
            if (utemp == 0) UpdateTextBlock(txtSetupDehumiType, Res2Str("cooling"));
            else if (utemp == 1) UpdateTextBlock(txtSetupDehumiType, Res2Str("dehumi_output"));


            utemp = Util.CalAddress.mGetConverterAddrToUInt16(data, 284);
            // Defrost type 0 to 3 uses the same labels as the list in btnDefrostRunType_Click; any
            // other value shows 'unknown'.
            if (utemp == 0) UpdateTextBlock(txtSetupDefrostType, Res2Str("unused"));
            else if (utemp == 1) UpdateTextBlock(txtSetupDefrostType, Res2Str("natural"));
            else if (utemp == 2) UpdateTextBlock(txtSetupDefrostType, Res2Str("heater"));
            else if (utemp == 3) UpdateTextBlock(txtSetupDefrostType, Res2Str("hotgas"));
            else UpdateTextBlock(txtSetupDefrostType, "unknown");

            utemp = Util.CalAddress.mGetConverterAddrToUInt16(data, 285);
            // Start condition 0 to 5 mirrors the list in btnDefrostStartCondition_Click. Value 2
            // joins the 'cycle' and 'temper' texts with no separator.
            if (utemp == 0) UpdateTextBlock(txtDefrostStartCondition, Res2Str("cycle"));
            else if (utemp == 1) UpdateTextBlock(txtDefrostStartCondition, Res2Str("time"));
            else if (utemp == 2) UpdateTextBlock(txtDefrostStartCondition, Res2Str("cycle") + Res2Str("temper"));
            else if (utemp == 3) UpdateTextBlock(txtDefrostStartCondition, Res2Str("hotgas"));
            else if (utemp == 4) UpdateTextBlock(txtDefrostStartCondition, Res2Str("input"));
            else if (utemp == 5) UpdateTextBlock(txtDefrostStartCondition, Res2Str("comp_run_time"));
            else UpdateTextBlock(txtDefrostStartCondition, "unknown");

            utemp = Util.CalAddress.mGetConverterAddrToUInt16(data, 286);
            if (utemp == 0) UpdateTextBlock(txtDefrostEndCondition, Res2Str("time"));
            else if (utemp == 1) UpdateTextBlock(txtDefrostEndCondition, Res2Str("temper"));
            else if (utemp == 2) UpdateTextBlock(txtDefrostEndCondition, Res2Str("time_temp"));
            else UpdateTextBlock(txtDefrostEndCondition, "unknown");

            utemp = Util.CalAddress.mGetConverterAddrToUInt16(data, 287);
            // The defrost-related fields put a space between value and unit, while most setup
            // fields above do not.
            UpdateTextBlock(txtDefrostStartCycle, string.Format("{0} {1}", (utemp), GetUnit(Eunit.hours)));

            temp = Util.CalAddress.mGetConverterAddrToInt16(data, 288);
            UpdateTextBlock(txtDefrostStartTemp, string.Format("{0} {1}", temp * 0.1, GetUnit(Eunit.tem)));

            // The value read from register 289 stays in utemp through the schedule block below and
            // is passed as the last argument of every SetDefrostTime call.
            utemp = Util.CalAddress.mGetConverterAddrToUInt16(data, 289);
            UpdateTextBlock(txtDefrostStartTimeLevel, string.Format("{0} {1}", (utemp), Res2Str("step_2")));

            // Runs only while the defrost schedule dialog is open. The low bytes of registers 200
            // and 201 go to SetCurrentTime. Registers 290 to 299 hold the ten defrost entries, and
            // each one is passed as the two bytes at its position.
            if(defrostScheduleWnd != null)
            {
                defrostScheduleWnd.scheduleChart.SetCurrentTime(Util.CalAddress.mGetConverterAddrToLowByte(data, 200), Util.CalAddress.mGetConverterAddrToLowByte(data, 201));

                nAddress = Util.CalAddress.mGetConverterAddressPos(290);
                // Entry n is register 289 + n: 290 is entry 1 and 299 is entry 10.
                // SetDefrostTimeForDWController uses the same mapping when it writes an entry.
                defrostScheduleWnd.scheduleChart.SetDefrostTime(1, data[nAddress], data[nAddress + 1], utemp);
                nAddress = Util.CalAddress.mGetConverterAddressPos(291);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(2, data[nAddress], data[nAddress + 1], utemp);
                nAddress = Util.CalAddress.mGetConverterAddressPos(292);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(3, data[nAddress], data[nAddress + 1], utemp);
                nAddress = Util.CalAddress.mGetConverterAddressPos(293);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(4, data[nAddress], data[nAddress + 1], utemp);
                nAddress = Util.CalAddress.mGetConverterAddressPos(294);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(5, data[nAddress], data[nAddress + 1], utemp);
                nAddress = Util.CalAddress.mGetConverterAddressPos(295);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(6, data[nAddress], data[nAddress + 1], utemp);
                nAddress = Util.CalAddress.mGetConverterAddressPos(296);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(7, data[nAddress], data[nAddress + 1], utemp);
                nAddress = Util.CalAddress.mGetConverterAddressPos(297);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(8, data[nAddress], data[nAddress + 1], utemp);
                nAddress = Util.CalAddress.mGetConverterAddressPos(298);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(9, data[nAddress], data[nAddress + 1], utemp);
                nAddress = Util.CalAddress.mGetConverterAddressPos(299);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(10, data[nAddress], data[nAddress + 1], utemp);
            }

            utemp = Util.CalAddress.mGetConverterAddrToUInt16(data, 300);
            // Defrost operation time is in minutes and end temperature in tenths, shown as for the
            // start values above.
            UpdateTextBlock(txtDefrostOperTime, string.Format("{0} {1}", (utemp), GetUnit(Eunit.min)));

            temp = Util.CalAddress.mGetConverterAddrToInt16(data, 301);
            UpdateTextBlock(txtDefrostEndTemp, string.Format("{0} {1}", temp * 0.1, GetUnit(Eunit.tem)));

            utemp = Util.CalAddress.mGetConverterAddrToUInt16(data, 302);
            // The three defrost delays from 302 to 304 use 0 for 'unused'; any other value shows
            // in seconds.
            if (utemp == 0) UpdateTextBlock(txtDefrostAirBlowDelay, Res2Str("unused"));
            else UpdateTextBlock(txtDefrostAirBlowDelay, string.Format("{0} {1}", (utemp), GetUnit(Eunit.sec)));

            utemp = Util.CalAddress.mGetConverterAddrToUInt16(data, 303);
            if (utemp == 0) UpdateTextBlock(txtDefrostCoolingDelay, Res2Str("unused"));
            else UpdateTextBlock(txtDefrostCoolingDelay, string.Format("{0} {1}", (utemp), GetUnit(Eunit.sec)));

            utemp = Util.CalAddress.mGetConverterAddrToUInt16(data, 304);
            if (utemp == 0) UpdateTextBlock(txtDefrostHighTempDelay, Res2Str("unused"));
            else UpdateTextBlock(txtDefrostHighTempDelay, string.Format("{0} {1}", (utemp), GetUnit(Eunit.sec)));

            utemp = Util.CalAddress.mGetConverterAddrToUInt16(data, 305);
            // Register 305 shows only 'unused' for 0 and 'used' for anything else.
            if (utemp == 0) UpdateTextBlock(txtSetupSTH_CR5N, Res2Str("unused"));
            else UpdateTextBlock(txtSetupSTH_CR5N, Res2Str("used"));

            // Register 306 holds one enable bit per analog input: 0x01 for AI1 and 0x02 for AI2.
            // btnSetupAI1_Click and btnSetupAI2_Click toggle these same bits.
            nAddress = Util.CalAddress.mGetConverterAddressPos(306);
            if ((data[nAddress + 1] & 0x01) > 0) UpdateTextBlock(txtSetupAI1, Res2Str("used"));
            else UpdateTextBlock(txtSetupAI1, Res2Str("unused"));
            // The AI2 bit also opens or collapses the KeyValue3 row, to 45 px or 0.
            if ((data[nAddress + 1] & 0x02) > 0)
            {
                UpdateTextBlock(txtSetupAI2, Res2Str("used"));
                ValuesVisibilityControlValuesPanel(this.KeyValue3, true);
            }                
            else
            {
                UpdateTextBlock(txtSetupAI2, Res2Str("unused"));
                ValuesVisibilityControlValuesPanel(this.KeyValue3, false);
            }                

            // Sensor calibrations are signed tenths: a raw -15 shows as -1.5 with the temperature
            // unit, or as a percentage for the humidity calibration in register 312.
            temp = Util.CalAddress.mGetConverterAddrToInt16(data, 307);
            UpdateTextBlock(txtSetupAI1Cal, string.Format("{0:F1}{1}", temp * 0.1, GetUnit(Eunit.tem)));

            temp = Util.CalAddress.mGetConverterAddrToInt16(data, 308);
            UpdateTextBlock(txtSetupAI2Cal, string.Format("{0:F1}{1}", temp * 0.1, GetUnit(Eunit.tem)));


            temp = Util.CalAddress.mGetConverterAddrToInt16(data, 311);
            UpdateTextBlock(txtSetupSTH_TempCal, string.Format("{0:F1}{1}", temp * 0.1, GetUnit(Eunit.tem)));

            temp = Util.CalAddress.mGetConverterAddrToInt16(data, 312);
            UpdateTextBlock(txtSetupSTH_HumiCal, string.Format("{0:F1}{1}", temp * 0.1, GetUnit(Eunit.per)));

            // Analog output types 313 to 316 go through GetAOType, so values outside 0 to 7 show
            // 'unknown'.
            utemp = Util.CalAddress.mGetConverterAddrToUInt16(data, 313);
            UpdateTextBlock(txtSetupAO1Type, GetAOType(utemp));

            utemp = Util.CalAddress.mGetConverterAddrToUInt16(data, 314);
            UpdateTextBlock(txtSetupAO2Type, GetAOType(utemp));

            utemp = Util.CalAddress.mGetConverterAddrToUInt16(data, 315);
            UpdateTextBlock(txtSetupAO3Type, GetAOType(utemp));

            utemp = Util.CalAddress.mGetConverterAddrToUInt16(data, 316);
            UpdateTextBlock(txtSetupAO4Type, GetAOType(utemp));

            // Analog output calibrations are whole percentages with no scaling, e.g. a raw -3
            // shows as -3%.
            temp = Util.CalAddress.mGetConverterAddrToInt16(data, 317);
            UpdateTextBlock(txtSetupAO1Cal, string.Format("{0}{1}", (temp), GetUnit(Eunit.per)));
            temp = Util.CalAddress.mGetConverterAddrToInt16(data, 318);
            UpdateTextBlock(txtSetupAO2Cal, string.Format("{0}{1}", (temp), GetUnit(Eunit.per)));
            temp = Util.CalAddress.mGetConverterAddrToInt16(data, 319);
            UpdateTextBlock(txtSetupAO3Cal, string.Format("{0}{1}", (temp), GetUnit(Eunit.per)));
            temp = Util.CalAddress.mGetConverterAddrToInt16(data, 320);
            UpdateTextBlock(txtSetupAO4Cal, string.Format("{0}{1}", (temp), GetUnit(Eunit.per)));

            // Recording limits are in tenths and always shown with one decimal.
            temp = Util.CalAddress.mGetConverterAddrToInt16(data, 321);
            UpdateTextBlock(txtSetupRecordTempLowerLimit, string.Format("{0:F1}{1}", temp * 0.1, GetUnit(Eunit.tem)));

            temp = Util.CalAddress.mGetConverterAddrToInt16(data, 322);
            UpdateTextBlock(txtSetupRecordTempUpperLimit, string.Format("{0:F1}{1}", temp * 0.1, GetUnit(Eunit.tem)));

            temp = Util.CalAddress.mGetConverterAddrToInt16(data, 323);
            UpdateTextBlock(txtSetupRecordHumiLowerLimit, string.Format("{0:F1}{1}", temp * 0.1, GetUnit(Eunit.per)));

            temp = Util.CalAddress.mGetConverterAddrToInt16(data, 324);
            UpdateTextBlock(txtSetupRecordHumiUpperLimit, string.Format("{0:F1}{1}", temp * 0.1, GetUnit(Eunit.per)));

            // Register 325 holds one contact type per bit: a set bit shows 'N.C' and a clear bit
            // shows 'N.O'. The nAddress + 1 byte covers eight contacts and the nAddress byte five
            // more, 13 in all.
            nAddress = Util.CalAddress.mGetConverterAddressPos(325);
            strTemp = ((data[nAddress + 1] & 0x01) > 0) ? "N.C" : "N.O";
            UpdateTextBlock(txtCPAirBlow1, strTemp);
            strTemp = ((data[nAddress + 1] & 0x02) > 0) ? ("N.C") : ("N.O");
            UpdateTextBlock(txtCPAirBlow2, strTemp);
            strTemp = ((data[nAddress + 1] & 0x04) > 0) ? ("N.C") : ("N.O");
            UpdateTextBlock(txtCPAirBlow3, strTemp);
            strTemp = ((data[nAddress + 1] & 0x08) > 0) ? ("N.C") : ("N.O");
            UpdateTextBlock(txtCPComp1, strTemp);
            strTemp = ((data[nAddress + 1] & 0x10) > 0) ? ("N.C") : ("N.O");
            UpdateTextBlock(txtCPLP1, strTemp);
            strTemp = ((data[nAddress + 1] & 0x20) > 0) ? ("N.C") : ("N.O");
            UpdateTextBlock(txtCPHP1, strTemp);
            strTemp = ((data[nAddress + 1] & 0x40) > 0) ? ("N.C") : ("N.O");
            UpdateTextBlock(txtCPOP, strTemp);
            strTemp = ((data[nAddress + 1] & 0x80) > 0) ? ("N.C") : ("N.O");
            UpdateTextBlock(txtCPSuperCooling, strTemp);
            strTemp = ((data[nAddress + 0] & 0x01) > 0) ? ("N.C") : ("N.O");
            UpdateTextBlock(txtCPRP, strTemp);
            strTemp = ((data[nAddress + 0] & 0x02) > 0) ? ("N.C") : ("N.O");
            UpdateTextBlock(txtCPRemote, strTemp);
            strTemp = ((data[nAddress + 0] & 0x04) > 0) ? ("N.C") : ("N.O");
            UpdateTextBlock(txtCPComp2, strTemp);
            strTemp = ((data[nAddress + 0] & 0x08) > 0) ? ("N.C") : ("N.O");
            UpdateTextBlock(txtCPLP2, strTemp);
            strTemp = ((data[nAddress + 0] & 0x10) > 0) ? ("N.C") : ("N.O");
            UpdateTextBlock(txtCPHP2, strTemp);

            // Input filter times 326 to 338 are seconds, one register per input, and 0 shows
            // 'unused'. That is the same special value the matching setup handlers pass.
            utemp = Util.CalAddress.mGetConverterAddrToUInt16(data, 326);
            if (utemp == 0) UpdateTextBlock(txtSetupDITimeAirBlow1, Res2Str("unused"));
            else UpdateTextBlock(txtSetupDITimeAirBlow1, string.Format("{0} {1}", (utemp), GetUnit(Eunit.sec)));

            utemp = Util.CalAddress.mGetConverterAddrToUInt16(data, 327);
            if (utemp == 0) UpdateTextBlock(txtSetupDITimeAirBlow2, Res2Str("unused"));
            else UpdateTextBlock(txtSetupDITimeAirBlow2, string.Format("{0} {1}", (utemp), GetUnit(Eunit.sec)));

            utemp = Util.CalAddress.mGetConverterAddrToUInt16(data, 328);
            if (utemp == 0) UpdateTextBlock(txtSetupDITimeAirBlow3, Res2Str("unused"));
            else UpdateTextBlock(txtSetupDITimeAirBlow3, string.Format("{0} {1}", (utemp), GetUnit(Eunit.sec)));

            utemp = Util.CalAddress.mGetConverterAddrToUInt16(data, 329);
            if (utemp == 0) UpdateTextBlock(txtSetupDITimeComp1, Res2Str("unused"));
            else UpdateTextBlock(txtSetupDITimeComp1, string.Format("{0} {1}", (utemp), GetUnit(Eunit.sec)));

            utemp = Util.CalAddress.mGetConverterAddrToUInt16(data, 330);
            if (utemp == 0) UpdateTextBlock(txtSetupDITimeLP1, Res2Str("unused"));
            else UpdateTextBlock(txtSetupDITimeLP1, string.Format("{0} {1}", (utemp), GetUnit(Eunit.sec)));

            utemp = Util.CalAddress.mGetConverterAddrToUInt16(data, 331);
            if (utemp == 0) UpdateTextBlock(txtSetupDITimeHP1, Res2Str("unused"));
            else UpdateTextBlock(txtSetupDITimeHP1, string.Format("{0} {1}", (utemp), GetUnit(Eunit.sec)));

            utemp = Util.CalAddress.mGetConverterAddrToUInt16(data, 332);
            if (utemp == 0) UpdateTextBlock(txtSetupDITimeOP, Res2Str("unused"));
            else UpdateTextBlock(txtSetupDITimeOP, string.Format("{0} {1}", (utemp), GetUnit(Eunit.sec)));

            utemp = Util.CalAddress.mGetConverterAddrToUInt16(data, 333);
            if (utemp == 0) UpdateTextBlock(txtSetupDITimeOverCooling, Res2Str("unused"));
            else UpdateTextBlock(txtSetupDITimeOverCooling, string.Format("{0} {1}", (utemp), GetUnit(Eunit.sec)));

            utemp = Util.CalAddress.mGetConverterAddrToUInt16(data, 334);
            if (utemp == 0) UpdateTextBlock(txtSetupDITimeRP, Res2Str("unused"));
            else UpdateTextBlock(txtSetupDITimeRP, string.Format("{0} {1}", (utemp), GetUnit(Eunit.sec)));

            utemp = Util.CalAddress.mGetConverterAddrToUInt16(data, 335);
            if (utemp == 0) UpdateTextBlock(txtSetupDITimeRemote, Res2Str("unused"));
            else UpdateTextBlock(txtSetupDITimeRemote, string.Format("{0} {1}", (utemp), GetUnit(Eunit.sec)));

            utemp = Util.CalAddress.mGetConverterAddrToUInt16(data, 336);
            if (utemp == 0) UpdateTextBlock(txtSetupDITimeComp2, Res2Str("unused"));
            else UpdateTextBlock(txtSetupDITimeComp2, string.Format("{0} {1}", (utemp), GetUnit(Eunit.sec)));

            utemp = Util.CalAddress.mGetConverterAddrToUInt16(data, 337);
            if (utemp == 0) UpdateTextBlock(txtSetupDITimeLP2, Res2Str("unused"));
            else UpdateTextBlock(txtSetupDITimeLP2, string.Format("{0} {1}", (utemp), GetUnit(Eunit.sec)));

            utemp = Util.CalAddress.mGetConverterAddrToUInt16(data, 338);
            if (utemp == 0) UpdateTextBlock(txtSetupDITimeHP2, Res2Str("unused"));
            else UpdateTextBlock(txtSetupDITimeHP2, string.Format("{0} {1}", (utemp), GetUnit(Eunit.sec)));

            // The low and high temperature alarms use -401 as their off value. That is one step
            // below the -400 lower bound the setup handler offers, so a raw -401 shows 'unused'
            // and a raw -400 shows '-40.0' with the unit.
            temp = Util.CalAddress.mGetConverterAddrToInt16(data, 339);
            strTemp = (temp == -401) ? Res2Str("unused") :
                string.Format("{0:F1}{1}", temp * 0.1, GetUnit(Eunit.tem));
            UpdateTextBlock(txtSetupLowTemper, strTemp);

            temp = Util.CalAddress.mGetConverterAddrToInt16(data, 340);
            strTemp = (temp == -401) ? Res2Str("unused") :
                string.Format("{0:F1}{1}", temp * 0.1, GetUnit(Eunit.tem));
            UpdateTextBlock(txtSetupHighTemper, strTemp);

            // The humidity alarms use 0 as their off value instead, matching btnSetupLowHumi_Click
            // and btnSetupHighHumi_Click.
            temp = Util.CalAddress.mGetConverterAddrToInt16(data, 341);
            strTemp = (temp == 0) ? Res2Str("unused") :
                string.Format("{0:F1}{1}", temp * 0.1, GetUnit(Eunit.per));
            UpdateTextBlock(txtSetupLowHumi, strTemp);

            temp = Util.CalAddress.mGetConverterAddrToInt16(data, 342);
            strTemp = (temp == 0) ? Res2Str("unused") :
                string.Format("{0:F1}{1}", temp * 0.1, GetUnit(Eunit.per));
            UpdateTextBlock(txtSetupHighHumi, strTemp);

            // The low-pressure unstable limit is a count, with 0 shown as 'unused'.
            utemp = Util.CalAddress.mGetConverterAddrToUInt16(data, 343);
            strTemp = (utemp == 0) ? Res2Str("unused") :
                string.Format("{0}{1}", utemp, GetUnit(Eunit.count));
            UpdateTextBlock(txtSetuppLPUnstable, strTemp);


            // Accumulated run times 344 to 354 are whole hours with no scaling, one register per
            // output.
            utemp = Util.CalAddress.mGetConverterAddrToUInt16(data, 344);
            UpdateTextBlock(txtAirblow1AccumTime, string.Format("{0}{1}", utemp, GetUnit(Eunit.hours)));

            utemp = Util.CalAddress.mGetConverterAddrToUInt16(data, 345);
            UpdateTextBlock(txtAirblow2AccumTime, string.Format("{0}{1}", utemp, GetUnit(Eunit.hours)));

            utemp = Util.CalAddress.mGetConverterAddrToUInt16(data, 346);
            UpdateTextBlock(txtAirblow3AccumTime, string.Format("{0}{1}", utemp, GetUnit(Eunit.hours)));

            utemp = Util.CalAddress.mGetConverterAddrToUInt16(data, 347);
            UpdateTextBlock(txtComp1AccumTime, string.Format("{0}{1}", utemp, GetUnit(Eunit.hours)));

            utemp = Util.CalAddress.mGetConverterAddrToUInt16(data, 348);
            UpdateTextBlock(txtHeater1AccumTime, string.Format("{0}{1}", utemp, GetUnit(Eunit.hours)));

            utemp = Util.CalAddress.mGetConverterAddrToUInt16(data, 349);
            UpdateTextBlock(txtDefrost1AccumTime, string.Format("{0}{1}", utemp, GetUnit(Eunit.hours)));

            utemp = Util.CalAddress.mGetConverterAddrToUInt16(data, 350);
            UpdateTextBlock(txtComp2AccumTime, string.Format("{0}{1}", utemp, GetUnit(Eunit.hours)));

            utemp = Util.CalAddress.mGetConverterAddrToUInt16(data, 351);
            UpdateTextBlock(txtHeater2AccumTime, string.Format("{0}{1}", utemp, GetUnit(Eunit.hours)));

            utemp = Util.CalAddress.mGetConverterAddrToUInt16(data, 352);
            UpdateTextBlock(txtDefrost2AccumTime, string.Format("{0}{1}", utemp, GetUnit(Eunit.hours)));

            utemp = Util.CalAddress.mGetConverterAddrToUInt16(data, 353);
            UpdateTextBlock(txtHumiAccumTime, string.Format("{0}{1}", utemp, GetUnit(Eunit.hours)));

            utemp = Util.CalAddress.mGetConverterAddrToUInt16(data, 354);
            UpdateTextBlock(txtDehumiAccumTime, string.Format("{0}{1}", utemp, GetUnit(Eunit.hours)));

            utemp = Util.CalAddress.mGetConverterAddrToUInt16(data, 358);
            // For both shift modes, 0 means sequential and any other value shows runtime.
            if (utemp == 0) UpdateTextBlock(txtSetupCompShift, Res2Str("sequencial"));
            else UpdateTextBlock(txtSetupCompShift, Res2Str("runtime"));

            utemp = Util.CalAddress.mGetConverterAddrToUInt16(data, 359);
            if (utemp == 0) UpdateTextBlock(txtSetupHeatingShift, Res2Str("sequencial"));
            else UpdateTextBlock(txtSetupHeatingShift, Res2Str("runtime"));

            // The remaining defrost time is shown only while the defrost 1 flag from register 254
            // is set. Register 233 is in minutes and is shown as hours:minutes with two-digit
            // minutes, e.g. 125 shows as '2:05'. A zero value or an inactive defrost shows
            // '--:--'.
            if (defrost1Active)
            {
                UpdateTextBlock(txtForcedDefrost1, Res2Str("defrosting2"));

                utemp = Util.CalAddress.mGetConverterAddrToUInt16(data, 233);

                if(utemp == 0)
                    UpdateTextBlock(txtDefrost1RemainTime, "--:--");
                else
                    UpdateTextBlock(txtDefrost1RemainTime, string.Format("{0}:{1:D2}", utemp / 60, (utemp % 60)));
            }
            else
            {
                UpdateTextBlock(txtForcedDefrost1, Res2Str("defrost_stop"));
                UpdateTextBlock(txtDefrost1RemainTime, "--:--");
            }

            // The second defrost works the same way, using flag 0x20 and register 234.
            if (defrost2Active)
            {
                UpdateTextBlock(txtForcedDefrost2, Res2Str("defrosting2"));

                utemp = Util.CalAddress.mGetConverterAddrToUInt16(data, 234);

                if (utemp == 0)
                    UpdateTextBlock(txtDefrost2RemainTime, "--:--");
                else
                    UpdateTextBlock(txtDefrost2RemainTime, string.Format("{0}:{1:D2}", utemp / 60, (utemp % 60)));
            }
            else
            {
                UpdateTextBlock(txtForcedDefrost2, Res2Str("defrost_stop"));
                UpdateTextBlock(txtDefrost2RemainTime, "--:--");
            }

            temp = Util.CalAddress.mGetConverterAddrToInt16(data, 235);
            // The current schedule setpoints use fixed ℃ and % literals rather than GetUnit,
            // always with one decimal.
            UpdateTextBlock(this.txtScheduleCurSetTemp, string.Format("{0:F1}℃", temp * 0.1));

            temp = Util.CalAddress.mGetConverterAddrToInt16(data, 236);
            UpdateTextBlock(this.txtScheduleCurSetHumi, string.Format("{0:F1}%", temp * 0.1));

            utemp = Util.CalAddress.mGetConverterAddrToUInt16(data, 237);
            UpdateTextBlock(this.txtScheduleCurStep, string.Format("{0}{1}", utemp, Res2Str("step_2")));

            // At 60 minutes or more the value is split into hours and minutes: 75 shows as 1, the
            // hours text, 15 and the minute text. Below 60 it shows minutes only.
            utemp = Util.CalAddress.mGetConverterAddrToUInt16(data, 238);
            if(utemp >= 60)
                UpdateTextBlock(this.txtScheduleCurStepProgressTime, string.Format("{0}{1}{2}{3}", utemp / 60, Res2Str("hours"), utemp % 60, Res2Str("minute")));
            else
                UpdateTextBlock(this.txtScheduleCurStepProgressTime, string.Format("{0}{1}", utemp, Res2Str("minute")));

            // Bit 0x80 of register 256 is read here, apart from the other register 256 warning
            // bits above, and drives the temperature/humidity sensor warning LED.
            nAddress = Util.CalAddress.mGetConverterAddressPos(256);
            SetLEDForWarning(data[nAddress + 1], 0x80, this.imgWarnTHSensor);

            utemp = Util.CalAddress.mGetConverterAddrToUInt16(data, 360);
            // The use-schedule text goes both to the view's text block and to the schedule model.
            if(utemp == 0) strTemp = Res2Str("unused");
            else strTemp = Res2Str("used");
            WndSchedulemodel.UseSchedule = strTemp;
            UpdateTextBlock(txtUseSchedule, strTemp);


            utemp = Util.CalAddress.mGetConverterAddrToUInt16(data, 361);
            // From here on, values go only into the schedule model, not into any text block of
            // this view.
            WndSchedulemodel.SetStep = string.Format("{0}{1}", utemp, Res2Str("step_2"));

            utemp = Util.CalAddress.mGetConverterAddrToUInt16(data, 362);
            if (utemp == 0) strTemp = Res2Str("stop2");
            else strTemp = Res2Str("normal_run");
            WndSchedulemodel.SetFinish = strTemp;

            // Each of the ten schedule steps spans three consecutive registers: run hours,
            // temperature in tenths and humidity in tenths. Step n starts at 363 + 3 × (n - 1), so
            // step 1 is 363 to 365 and step 10 is 390 to 392. The schedule setup handlers compute
            // addresses with the same formula.
            utemp = Util.CalAddress.mGetConverterAddrToUInt16(data, 363);
            WndSchedulemodel.SetRunTime01 = string.Format("{0}{1}", utemp, Res2Str("hours"));
            temp = Util.CalAddress.mGetConverterAddrToInt16(data, 364);
            WndSchedulemodel.SetTemp01 = string.Format("{0:F1}℃", temp * 0.1);
            temp = Util.CalAddress.mGetConverterAddrToInt16(data, 365);
            WndSchedulemodel.SetHumi01 = string.Format("{0:F1}%", temp * 0.1);
            
            
            utemp = Util.CalAddress.mGetConverterAddrToUInt16(data, 366);
            WndSchedulemodel.SetRunTime02 = string.Format("{0}{1}", utemp, Res2Str("hours"));
            temp = Util.CalAddress.mGetConverterAddrToInt16(data, 367);
            WndSchedulemodel.SetTemp02 = string.Format("{0:F1}℃", temp * 0.1);
            temp = Util.CalAddress.mGetConverterAddrToInt16(data, 368);
            WndSchedulemodel.SetHumi02 = string.Format("{0:F1}%", temp * 0.1);

            utemp = Util.CalAddress.mGetConverterAddrToUInt16(data, 369);
            WndSchedulemodel.SetRunTime03 = string.Format("{0}{1}", utemp, Res2Str("hours"));
            temp = Util.CalAddress.mGetConverterAddrToInt16(data, 370);
            WndSchedulemodel.SetTemp03 = string.Format("{0:F1}℃", temp * 0.1);
            temp = Util.CalAddress.mGetConverterAddrToInt16(data, 371);
            WndSchedulemodel.SetHumi03 = string.Format("{0:F1}%", temp * 0.1);

            utemp = Util.CalAddress.mGetConverterAddrToUInt16(data, 372);
            WndSchedulemodel.SetRunTime04 = string.Format("{0}{1}", utemp, Res2Str("hours"));
            temp = Util.CalAddress.mGetConverterAddrToInt16(data, 373);
            WndSchedulemodel.SetTemp04 = string.Format("{0:F1}℃", temp * 0.1);
            temp = Util.CalAddress.mGetConverterAddrToInt16(data, 374);
            WndSchedulemodel.SetHumi04 = string.Format("{0:F1}%", temp * 0.1);

            utemp = Util.CalAddress.mGetConverterAddrToUInt16(data, 375);
            WndSchedulemodel.SetRunTime05 = string.Format("{0}{1}", utemp, Res2Str("hours"));
            temp = Util.CalAddress.mGetConverterAddrToInt16(data, 376);
            WndSchedulemodel.SetTemp05 = string.Format("{0:F1}℃", temp * 0.1);
            temp = Util.CalAddress.mGetConverterAddrToInt16(data, 377);
            WndSchedulemodel.SetHumi05 = string.Format("{0:F1}%", temp * 0.1);

            utemp = Util.CalAddress.mGetConverterAddrToUInt16(data, 378);
            WndSchedulemodel.SetRunTime06 = string.Format("{0}{1}", utemp, Res2Str("hours"));
            temp = Util.CalAddress.mGetConverterAddrToInt16(data, 379);
            WndSchedulemodel.SetTemp06 = string.Format("{0:F1}℃", temp * 0.1);
            temp = Util.CalAddress.mGetConverterAddrToInt16(data, 380);
            WndSchedulemodel.SetHumi06 = string.Format("{0:F1}%", temp * 0.1);

            utemp = Util.CalAddress.mGetConverterAddrToUInt16(data, 381);
            WndSchedulemodel.SetRunTime07 = string.Format("{0}{1}", utemp, Res2Str("hours"));
            temp = Util.CalAddress.mGetConverterAddrToInt16(data, 382);
            WndSchedulemodel.SetTemp07 = string.Format("{0:F1}℃", temp * 0.1);
            temp = Util.CalAddress.mGetConverterAddrToInt16(data, 383);
            WndSchedulemodel.SetHumi07 = string.Format("{0:F1}%", temp * 0.1);

            utemp = Util.CalAddress.mGetConverterAddrToUInt16(data, 384);
            WndSchedulemodel.SetRunTime08 = string.Format("{0}{1}", utemp, Res2Str("hours"));
            temp = Util.CalAddress.mGetConverterAddrToInt16(data, 385);
            WndSchedulemodel.SetTemp08 = string.Format("{0:F1}℃", temp * 0.1);
            temp = Util.CalAddress.mGetConverterAddrToInt16(data, 386);
            WndSchedulemodel.SetHumi08 = string.Format("{0:F1}%", temp * 0.1);

            utemp = Util.CalAddress.mGetConverterAddrToUInt16(data, 387);
            WndSchedulemodel.SetRunTime09 = string.Format("{0}{1}", utemp, Res2Str("hours"));
            temp = Util.CalAddress.mGetConverterAddrToInt16(data, 388);
            WndSchedulemodel.SetTemp09 = string.Format("{0:F1}℃", temp * 0.1);
            temp = Util.CalAddress.mGetConverterAddrToInt16(data, 389);
            WndSchedulemodel.SetHumi09 = string.Format("{0:F1}%", temp * 0.1);

            utemp = Util.CalAddress.mGetConverterAddrToUInt16(data, 390);
            WndSchedulemodel.SetRunTime10 = string.Format("{0}{1}", utemp, Res2Str("hours"));
            temp = Util.CalAddress.mGetConverterAddrToInt16(data, 391);
            WndSchedulemodel.SetTemp10 = string.Format("{0:F1}℃", temp * 0.1);
            temp = Util.CalAddress.mGetConverterAddrToInt16(data, 392);
            WndSchedulemodel.SetHumi10 = string.Format("{0:F1}%", temp * 0.1);

            // Called once, after all the model fields above are assigned, so the model publishes a
            // complete set of values for this frame.
            WndSchedulemodel.UIUpdate();
            #endregion Item
            // Passes curTemp as read from register 222, without the 0.1 factor applied to its
            // text. The append itself is queued on the plotter's dispatcher.
            UpdateRealtimeGraph(curTemp);

        }
        /// <summary>
        /// Always queues the height change on the row's dispatcher, so it can be called from any
        /// thread.
        /// </summary>
        private void ValuesVisibilityControlValuesPanel(RowDefinition rdef, bool bShow)
        {
            rdef.Dispatcher.BeginInvoke(new ShowValuesPanelDelegate(ShowValuesPanel), new object[] { rdef, bShow });
        }
        /// <summary>
        /// Collapses a grid row to height 0 or opens it to a fixed 45 px.
        /// </summary>
        private void ShowValuesPanel(RowDefinition rdef, bool bShow)
        {
            if (bShow) rdef.Height = new GridLength(45);
            else rdef.Height = new GridLength(0);
        }
        /// <summary>
        /// Handler for the schedule chart's defrost-time event. It reads a 7-byte buffer: bytes 0
        /// and 1 as the converter id in the platform's byte order (BitConverter), then the
        /// controller id, equipment number, entry number, hour and minute, one byte each. The next
        /// method builds its write from only the entry number, hour and minute.
        /// </summary>
        private void ChangeDefrostTime(byte[] buffer)
        {
            ushort converter_id = 0;
            byte controller_id = 0;
            byte eqpNo = 0;
            byte count = 0;
            byte hour = 0;
            byte minute = 0;

            converter_id = System.BitConverter.ToUInt16(buffer, 0);
            controller_id = buffer[2];
            eqpNo = buffer[3];
            count = buffer[4];
            hour = buffer[5];
            minute = buffer[6];

            this.SetDefrostTimeForDWController(converter_id, controller_id, eqpNo, count, hour, minute);
        }
        /// <summary>
        /// Writes one defrost entry to the controller. It does nothing when controller is null. Any
        /// exception, such as one from SetValueForController, is logged with its message and stack
        /// trace and is not rethrown.
        /// </summary>
        public void SetDefrostTimeForDWController(ushort converter_id, byte controller_id, byte eqpNo, byte count,
                                                    byte hour, byte minute)
        {
            try
            {
                if (controller != null)
                {
                    ushort address = 0;
                    // The entry number maps to register 289 + count. A count outside 1 to 10
                    // leaves address at 0, and that value is still passed on.
                    switch (count)
                    {
                        case 1:
                            address = 290;
                            break;
                        case 2:
                            address = 291;
                            break;
                        case 3:
                            address = 292;
                            break;
                        case 4:
                            address = 293;
                            break;
                        case 5:
                            address = 294;
                            break;
                        case 6:
                            address = 295;
                            break;
                        case 7:
                            address = 296;
                            break;
                        case 8:
                            address = 297;
                            break;
                        case 9:
                            address = 298;
                            break;
                        case 10:
                            address = 299;
                            break;
                    }

                    byte[] byteArry = new byte[2];
                    // Hour goes in byte 1 and minute in byte 0. On a little-endian platform this
                    // gives val = hour × 256 + minute, so 6:30 becomes 6 × 256 + 30 = 1566.
                    byteArry[1] = hour;
                    byteArry[0] = minute;

                    ushort val = System.BitConverter.ToUInt16(byteArry, 0);
                    // The localized 'change_defrost_time' format receives the entry number, hour
                    // and minute, in that order.
                    string strComment = String.Format(Res2Str("change_defrost_time"), count, hour, minute);


                    SetValueForController(address, val, strComment);

                }
            }
            catch (Exception e)
            {
                Util.Logging.PrintLog(
                    ("DV_UC1SycleAverageControl::SetDefrostTimeForDWController() : " + e.Message + "\n" + e.StackTrace)
                    );
            }
        }

        delegate void UpdateRealtimGraphDelegate(double value1);
        /// <summary>
        /// Queues the append on the plotter's dispatcher, so rtgraph_col1 is changed only on that
        /// thread.
        /// </summary>
        private void UpdateRealtimeGraph(double value1)
        {
            realtimePlotter.Dispatcher.BeginInvoke(new UpdateRealtimGraphDelegate(UpdateRealtimeGraphCall), new object[] { value1 });
        }
        /// <summary>
        /// Runs on the plotter's dispatcher. It first removes points from the front while they are
        /// older than RealtimeGraphWidth minutes (a width of 10 gives 600 s), stopping at the first
        /// newer point; this relies on Date ascending. It then drops the new sample if its time is
        /// not after the last point's, and otherwise appends it. Any exception is caught and
        /// ignored, so a failure loses only this sample.
        /// </summary>
        private void UpdateRealtimeGraphCall(double value1)
        {
            // now is read once for the ordering check and the new point's Date. The age check
            // inside the loop reads the clock again on each step.
            DateTime now = DateTime.Now;

            try
            {
                while (rtgraph_col1.Count > 0)
                {
                    RealtimeGraphItem item = rtgraph_col1[0];

                    if ((DateTime.Now - item.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                        rtgraph_col1.RemoveAt(0);
                    else
                        break;
                }

                /**
                 *      프로토콜 쓰레드를 통한 그래프 데이터 추가시, UI ViewSize 이전 Linked Listed에 들어간 데이터들이 Display 되는 것을 방지하기 위하여
                 *      마지막 그래프 데이터의 시간과 새로 들어오는 데이터의 시간을 체크한다.
                 *      그래프 데이터의 시간보다 더 이전 시간의 데이터는 그래프에 포함시키지 않는다.
                 */
                if (rtgraph_col1.Count > 0)
                {
                    RealtimeGraphItem item = rtgraph_col1[rtgraph_col1.Count - 1];
                    // When two samples arrive within the clock's resolution, both see the same
                    // time, and the second is dropped because its time equals the last point's
                    // Date.
                    if(now <= item.Date)
                    return;
                }

                rtgraph_col1.Add(
                    new RealtimeGraphItem()
                    {
                        Date = now,
                        Rate = value1
                    }
                    );
            }
            catch (Exception e1)
            {
            }
        }

        #endregion


        #endregion

        //전원 변경
        private void imgPower_MouseUp(object sender, MouseButtonEventArgs e)
        {
            // Shows an error box and stops when no view-level controller is bound.
            if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }

            // Passes the cached word for register 254, at recent_data index 254 - 200 = 54, to
            // SetupChangePowerValue with 1.
            this.SetupChangePowerValue(254, (ushort)controller.recent_data[54], 1);
        }

        /// <summary>
        /// Resets the view to a no-data state. The power image goes to state 0, every output and
        /// warning LED is turned off through SetLEDForSystem with value and mask 0, and the
        /// measured, setup, defrost, calibration, contact and input-time texts are set to empty
        /// strings.
        /// </summary>
        public override void InitializeUI()
        {
            SetImagePowerButton(this.imgPower, 0, 0);
            SetLEDForSystem(0, 0, this.imgOutputAirBlowr1);
            SetLEDForSystem(0, 0, this.imgOutputAirBlowr2);
            SetLEDForSystem(0, 0, this.imgOutputAirBlowr3);
            SetLEDForSystem(0, 0, this.imgOutputDehumi);
            SetLEDForSystem(0, 0, this.imgOutputSV1);
            SetLEDForSystem(0, 0, this.imgOutputSV2);
            SetLEDForSystem(0, 0, this.imgOutputComp1);
            SetLEDForSystem(0, 0, this.imgOutputComp2);
            SetLEDForSystem(0, 0, this.imgOutputheater1);
            SetLEDForSystem(0, 0, this.imgOutputheater2);
            SetLEDForSystem(0, 0, this.imgOutputDefrost1);
            SetLEDForSystem(0, 0, this.imgOutputDefrost2);
            SetLEDForSystem(0, 0, this.imgOutputHumi);
            SetLEDForSystem(0, 0, this.imgOutputDoor);

            SetLEDForSystem(0, 0, this.imgWarnConTemp);
            SetLEDForSystem(0, 0, this.imgWarnDefrostTemp);
            SetLEDForSystem(0, 0, this.imgWarnTHSensor);
            SetLEDForSystem(0, 0, this.imgWarnAirBlow1);
            SetLEDForSystem(0, 0, this.imgWarnAirBlow2);
            SetLEDForSystem(0, 0, this.imgWarnAirBlow3);
            SetLEDForSystem(0, 0, this.imgWarnComp1);
            SetLEDForSystem(0, 0, this.imgWarnComp2);
            SetLEDForSystem(0, 0, this.imgWarnLP1);
            SetLEDForSystem(0, 0, this.imgWarnLP2);
            SetLEDForSystem(0, 0, this.imgWarnHP1);
            SetLEDForSystem(0, 0, this.imgWarnHP2);
            SetLEDForSystem(0, 0, this.imgWarnOP);
            SetLEDForSystem(0, 0, this.imgWarnSuperCooling);
            SetLEDForSystem(0, 0, this.imgWarnRP);
            SetLEDForSystem(0, 0, this.imgWarnLP1Unstable);
            SetLEDForSystem(0, 0, this.imgWarnLP2Unstable);
            SetLEDForSystem(0, 0, this.imgWarnLowTemp);
            SetLEDForSystem(0, 0, this.imgWarnHighTemp);
            SetLEDForSystem(0, 0, this.imgWarnLowHumi);
            SetLEDForSystem(0, 0, this.imgWarnHighHumi);

            UpdateTextBlock(this.txtAirblow1AccumTime, ("")); //흡입 Fan1 누적 운전 시간
            UpdateTextBlock(this.txtAirblow2AccumTime, ("")); //흡입 Fan2 누적 운전 시간
            UpdateTextBlock(this.txtAirblow3AccumTime, ("")); //흡입 Fan3 누적 운전 시간
            UpdateTextBlock(this.txtComp1AccumTime, ("")); //압축기1 누적 운전 시간
            UpdateTextBlock(this.txtHeater1AccumTime, ("")); //Heater1 누적 운전 시간
            UpdateTextBlock(this.txtDefrost1AccumTime, ("")); //Defrost1 누적 운전 시간
            UpdateTextBlock(this.txtComp2AccumTime, ("")); //압축기2 누적 운전 시간
            UpdateTextBlock(this.txtHeater2AccumTime, ("")); //Heater2 누적 운전 시간
            UpdateTextBlock(this.txtDefrost2AccumTime, ("")); //Defrost2 누적 운전 시간
            UpdateTextBlock(this.txtHumiAccumTime, ("")); //가습 누적 운전 시간
            UpdateTextBlock(this.txtDehumiAccumTime, ("")); //제습 누적 운전 시간

            UpdateTextBlock(this.curTemper, (""));
            UpdateTextBlock(this.curHumi, (""));
            UpdateTextBlock(this.curDefrostTemp, (""));

            UpdateTextBlock(this.txtAO1, (""));
            UpdateTextBlock(this.txtAO2, (""));
            UpdateTextBlock(this.txtAO3, (""));
            UpdateTextBlock(this.txtAO4, (""));

            UpdateTextBlock(this.txtCPAirBlow1, (""));
            UpdateTextBlock(this.txtCPAirBlow2, (""));
            UpdateTextBlock(this.txtCPAirBlow3, (""));
            UpdateTextBlock(this.txtCPComp1, (""));
            UpdateTextBlock(this.txtCPLP1, (""));
            UpdateTextBlock(this.txtCPHP1, (""));
            UpdateTextBlock(this.txtCPOP, (""));
            UpdateTextBlock(this.txtCPSuperCooling, (""));
            UpdateTextBlock(this.txtCPRemote, (""));
            UpdateTextBlock(this.txtCPRP, (""));
            UpdateTextBlock(this.txtCPComp2, (""));
            UpdateTextBlock(this.txtCPLP2, (""));
            UpdateTextBlock(this.txtCPHP2, (""));

            UpdateTextBlock(this.txtSetupTemper, (""));
            UpdateTextBlock(this.txtSetupCoolingDeviation, (""));
            UpdateTextBlock(this.txtSetupHeatingDeviation, (""));
            UpdateTextBlock(this.txtSetupAirBlowProp, (""));
            UpdateTextBlock(this.txtSetupHumi, (""));
            UpdateTextBlock(this.txtSetupHumidifyDeviation, (""));
            UpdateTextBlock(this.txtSetupDehumidifyDeviation, (""));
            UpdateTextBlock(this.txtSetupPowerReturn, (""));
            UpdateTextBlock(this.txtSetupStopDelay, (""));
            UpdateTextBlock(this.txtSetupCoolingDelay, (""));
            UpdateTextBlock(this.txtSetupHeatingDelay, (""));
            UpdateTextBlock(this.txtSetupCompDelay, (""));
            UpdateTextBlock(this.txtSetupPumpDown, (""));
            UpdateTextBlock(this.txtSetupHumiDelay, (""));
            UpdateTextBlock(this.txtSetupDehumiDelay, (""));
            UpdateTextBlock(this.txtSetupControlSpecification, (""));
            UpdateTextBlock(this.txtSetupControlSensor, (""));
            UpdateTextBlock(this.txtSetupDI08Type, (""));
            UpdateTextBlock(this.txtSetupDI10Type, (""));
            UpdateTextBlock(this.txtSetupAirBlowControl, (""));
            UpdateTextBlock(this.txtSetupAirBlowType, (""));
            UpdateTextBlock(this.txtSetupAirBlowCycleRun, (""));
            UpdateTextBlock(this.txtSetupAirBlowCycleStop, (""));
            UpdateTextBlock(this.txtSetupDehumiType, (""));

            UpdateTextBlock(this.txtSetupCompShift, "");
            UpdateTextBlock(this.txtSetupHeatingShift, "");

            UpdateTextBlock(this.txtSetupDefrostType, (""));
            UpdateTextBlock(this.txtDefrostStartCondition, (""));
            UpdateTextBlock(this.txtDefrostEndCondition, (""));
            UpdateTextBlock(this.txtDefrostStartCycle, (""));
            UpdateTextBlock(this.txtDefrostStartTimeLevel, (""));
            UpdateTextBlock(this.txtDefrostOperTime, (""));
            UpdateTextBlock(this.txtDefrostStartTemp, (""));
            UpdateTextBlock(this.txtDefrostEndTemp, (""));
            UpdateTextBlock(this.txtDefrostAirBlowDelay, (""));
            UpdateTextBlock(this.txtDefrostCoolingDelay, (""));
            UpdateTextBlock(this.txtDefrostHighTempDelay, (""));

            UpdateTextBlock(this.txtSetupAO1Type, (""));
            UpdateTextBlock(this.txtSetupAO2Type, (""));
            UpdateTextBlock(this.txtSetupAO3Type, (""));
            UpdateTextBlock(this.txtSetupAO4Type, (""));

            UpdateTextBlock(this.txtSetupAO1Cal, (""));
            UpdateTextBlock(this.txtSetupAO2Cal, (""));
            UpdateTextBlock(this.txtSetupAO3Cal, (""));
            UpdateTextBlock(this.txtSetupAO4Cal, (""));
            UpdateTextBlock(this.txtSetupRecordTempUpperLimit, (""));
            UpdateTextBlock(this.txtSetupRecordTempLowerLimit, (""));
            UpdateTextBlock(this.txtSetupRecordHumiUpperLimit, (""));
            UpdateTextBlock(this.txtSetupRecordHumiLowerLimit, (""));
            UpdateTextBlock(this.txtSetupSTH_CR5N, (""));
            UpdateTextBlock(this.txtSetupSTH_TempCal, (""));
            UpdateTextBlock(this.txtSetupSTH_HumiCal, (""));
            UpdateTextBlock(this.txtSetupAI1, (""));
            UpdateTextBlock(this.txtSetupAI2, (""));
            UpdateTextBlock(this.txtSetupAI1Cal, (""));
            UpdateTextBlock(this.txtSetupAI2Cal, (""));

            UpdateTextBlock(this.txtSetupDITimeAirBlow1, (""));
            UpdateTextBlock(this.txtSetupDITimeAirBlow2, (""));
            UpdateTextBlock(this.txtSetupDITimeAirBlow3, (""));
            UpdateTextBlock(this.txtSetupDITimeComp1, (""));
            UpdateTextBlock(this.txtSetupDITimeComp2, (""));
            UpdateTextBlock(this.txtSetupDITimeLP1, (""));
            UpdateTextBlock(this.txtSetupDITimeLP2, (""));
            UpdateTextBlock(this.txtSetupDITimeHP1, (""));
            UpdateTextBlock(this.txtSetupDITimeHP2, (""));
            UpdateTextBlock(this.txtSetupDITimeOP, (""));
            UpdateTextBlock(this.txtSetupDITimeOverCooling, (""));
            UpdateTextBlock(this.txtSetupDITimeRP, (""));
            UpdateTextBlock(this.txtSetupDITimeRemote, (""));

            UpdateTextBlock(this.txtSetupLowTemper, (""));
            UpdateTextBlock(this.txtSetupHighTemper, (""));
            UpdateTextBlock(this.txtSetupLowHumi, (""));
            UpdateTextBlock(this.txtSetupHighHumi, (""));
            UpdateTextBlock(this.txtSetuppLPUnstable, (""));
        }

        #region Setup Defrost Schedule
        /// <summary>
        /// Opens the modal defrost schedule chart for this controller. It sets the chart up for ten
        /// entries, equipment 0, the converter and controller ids and the name, and connects its
        /// defrost-time event to ChangeDefrostTime. ShowDialog blocks until the chart is closed.
        /// The field is set before that call and cleared after it, so UpdateUI feeds the chart only
        /// while it is open.
        /// </summary>
        private void btnSetupDefrostSchedule_Click(object sender, RoutedEventArgs e)
        {
            defrostScheduleWnd = new ScheduleChartWnd();
            this.defrostScheduleWnd.scheduleChart.IsUsedSchedule10 = true;

            this.defrostScheduleWnd.scheduleChart.eqpNo = 0;
            this.defrostScheduleWnd.scheduleChart.converterID = controller.ConverterID;
            this.defrostScheduleWnd.scheduleChart.controllerID = controller.ID;
            this.defrostScheduleWnd.scheduleChart.SetControllerName(controller.Name);
            this.defrostScheduleWnd.Owner = XProtocolManager.Instance().Owner;
            this.defrostScheduleWnd.scheduleChart.SetDefrostTimeForDWControllerHandler += new XControls.ScheduleChartControl.SetDefrostTimeForDWControllerDelegate(ChangeDefrostTime);
            this.defrostScheduleWnd.ShowDialog();

            defrostScheduleWnd = null;
        }
        #endregion Setup Defrost Schedule


        #region ToStringEx
        /// <summary>
        /// Scale selector for the GetRange overload that takes it: mul0 means limits are shown as
        /// stored, and mul01 means they are stored in tenths. GetMulty turns these into 1 or 10.
        /// </summary>
        private enum Emulty
        {
            mul0 = 0,
            mul01 = 1,
        }
        /// <summary>
        /// Unit keys for GetUnit. tem, per and co2 map to fixed symbols, and the rest map to
        /// localized resource strings. hour and hours are separate keys with separate resource
        /// names, and level maps to the 'step_2' resource.
        /// </summary>
        private enum Eunit
        {
            tem = 0,
            per = 1,
            co2 = 2,
            step = 3,
            sec = 4,
            hour = 5,
            min = 6,
            count = 7,
            hours = 8,
            unused = 9,
            level = 10,
        }
        /// <summary>
        /// Returns the unit text that follows a value. An Eunit value outside the listed cases
        /// returns an empty string.
        /// </summary>
        private string GetUnit(Eunit unit)
        {
            string strTemp = string.Empty;

            switch (unit)
            {
                case Eunit.tem:
                    strTemp = "℃";
                    break;
                case Eunit.per:
                    strTemp = "%";
                    break;
                case Eunit.co2:
                    strTemp = "ppm";
                    break;
                case Eunit.step:
                    strTemp = Res2Str("step");
                    break;
                case Eunit.sec:
                    strTemp = Res2Str("sec");
                    break;
                case Eunit.hour:
                    strTemp = Res2Str("hour");
                    break;
                case Eunit.min:
                    strTemp = Res2Str("minute");
                    break;
                case Eunit.count:
                    strTemp = Res2Str("count");
                    break;
                case Eunit.hours:
                    strTemp = Res2Str("hours");
                    break;
                case Eunit.unused:
                    strTemp = Res2Str("unused");
                    break;
                case Eunit.level:
                    strTemp = Res2Str("step_2");
                    break;
            }

            return strTemp;
        }
        /// <summary>
        /// Used both for the AO type display in UpdateUI and for the lists in the AO type setup
        /// handlers, so both show the same labels for 0 to 7. Any other value gives 'unknown'.
        /// </summary>
        private string GetAOType(uint value)
        {
            string strType = string.Empty;

            switch (value)
            {
                case 0:
                    strType = Res2Str("unused");
                    break;
                case 1:
                    strType = Res2Str("cooling");
                    break;
                case 2:
                    strType = Res2Str("heating");
                    break;
                case 3:
                    strType = Res2Str("humidify");
                    break;
                case 4:
                    strType = Res2Str("dehumi");
                    break;
                case 5:
                    strType = Res2Str("temper_record");
                    break;
                case 6:
                    strType = Res2Str("humi_record");
                    break;
                case 7:
                    strType = Res2Str("air_blow");
                    break;
                default:
                    strType = "unknown";
                    break;
            }

            return strType;
        }
        /// <summary>
        /// Builds the range hint for setup prompts from raw register limits. With mul 1 the limits
        /// are printed as integers; otherwise each is divided by mul and printed with one decimal.
        /// For example, min -400, max 800 and mul 10 give '-40.0 ~ 80.0' with the unit, after the
        /// localized range label.
        /// </summary>
        private string GetRange(int min, int max, double mul, Eunit unit)
        {
            string strTemp = string.Empty;

            // An exact comparison is enough here because callers pass only the literals 1 or 10.
            if (mul == 1)
            {
                strTemp = string.Format("{0} : {1} ~ {2}{3}",
                    Res2Str("range"), min, max, GetUnit(unit));
            }
            else
            {
                strTemp = string.Format("{0} : {1:F1} ~ {2:F1}{3}",
                    Res2Str("range"), min / mul, max / mul, GetUnit(unit));
            }

            return strTemp;
        }
        /// <summary>
        /// Same output as the double overload, but the scale comes from Emulty through GetMulty,
        /// and the unit is given as ready text.
        /// </summary>
        private string GetRange(int min, int max, Emulty mul, string unit)
        {
            string strTemp = string.Empty;

            if (mul == Emulty.mul0)
            {
                strTemp = string.Format("{0} : {1} ~ {2}{3}",
                    Res2Str("range"), min, max, unit);
            }
            else
            {
                strTemp = string.Format("{0} : {1:F1} ~ {2:F1}{3}",
                    Res2Str("range"), min / GetMulty(mul), max / GetMulty(mul), unit);
            }

            return strTemp;
        }
        /// <summary>
        /// Used where the unit is not an Eunit, such as the air blower count or the schedule step
        /// and hours texts.
        /// </summary>
        private string GetRange(int min, int max, double mul, string unit)
        {
            string strTemp = string.Empty;

            if (mul == 1)
            {
                strTemp = string.Format("{0} : {1} ~ {2}{3}",
                    Res2Str("range"), min, max, unit);
            }
            else
            {
                strTemp = string.Format("{0} : {1:F1} ~ {2:F1}{3}",
                    Res2Str("range"), min / mul, max / mul, unit);
            }

            return strTemp;
        }
        /// <summary>
        /// mul0 gives 1 and any other value gives 10.
        /// </summary>
        private double GetMulty(Emulty mul)
        {
            return (mul == Emulty.mul0) ? 1 : 10;
        }

        /// <summary>
        /// Gets a button's caption from StackPanel content: the first child TextBlock's text with
        /// every ':' removed, so 'Mode:' becomes 'Mode'. It returns empty when the sender is not a
        /// Button, the content is not a StackPanel, the panel has fewer than two children, or the
        /// first child is not a TextBlock.
        /// </summary>
        private string GetBtnTitle(object obj)
        {
            Button btn = obj as Button;
            if (btn == null) return string.Empty;

            StackPanel sp = btn.Content as StackPanel;
            if (sp == null) return string.Empty;
            if (sp.Children.Count < 2) return string.Empty;

            TextBlock tb = sp.Children[0] as TextBlock;
            if (tb == null) return string.Empty;

            return tb.Text.Replace(":", "");
        }

        /// <summary>
        /// Copies the current input-8 label to the warning, contact-type and input-time titles, so
        /// all three sections name the input the same way.
        /// </summary>
        public void DI8Update(string str)
        {
            UpdateTextBlock(this.txtWarnSupercoolingTitle, str);
            UpdateTextBlock(this.txtCPSuperCoolingTitle, str);
            UpdateTextBlock(this.txtSetupDITimeOverCoolingTitle, str);
        }

        /// <summary>
        /// Copies the current input-10 label to the contact-type and input-time titles.
        /// </summary>
        public void DI10Update(string str)
        {
            UpdateTextBlock(this.txtCPRemoteTitle, str);
            UpdateTextBlock(this.txtSetupDITimeRemoteTitle, str);
        }
        #endregion ToStringEx

        #region Setup

        #region Operation Mode
        /// <summary>
        /// The setup handlers share one pattern: a register address, a unit, a scale mul and
        /// min/max in raw register units. GetRange builds the hint, and min / mul and max / mul
        /// give the limits in display units. Here -400 / 10.0 = -40 and 800 / 10.0 = 80, so the
        /// setpoint range is -40.0 to 80.0 ℃.
        /// </summary>
        private void btnSetupTemper_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 259;
            Eunit unit = Eunit.tem;
            double mul = 10;
            int min = -400;
            int max = 800;
            string strTemp = GetRange(min, max, mul, unit);
            SetupControllerValue(
                sender,
                GetUnit(unit), address,
                mul,
                strTemp, min / mul, max / mul);
        }
        /// <summary>
        /// Raw 1 to 99 at scale 10 gives a deviation range of 0.1 to 9.9 ℃; there is no off value.
        /// </summary>
        private void btnSetupCoolingDeviation_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 260;
            Eunit unit = Eunit.tem;
            double mul = 10;
            int min = 1;
            int max = 99;
            string strTemp = GetRange(min, max, mul, unit);
            SetupControllerValue(
                sender,
                GetUnit(unit), address,
                mul,
                strTemp, min / mul, max / mul);
        }
        /// <summary>
        /// Under the premium key the range is 0.1 to 9.9 with no off value. Other keys allow 0 to
        /// 9.9 and pass 0 as a special value labeled 'unused', together with whether the cached
        /// register, recent_data[261 - 200] = recent_data[61], is now 0.
        /// </summary>
        private void btnSetupHeatingDeviation_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 261;
            Eunit unit = Eunit.tem;
            double mul = 10;
            int min;
            int max;
            string strTemp;
            if (controller.ProtocolKey == "UCDDC530PREMIUMV120001")
            {
                min = 1;
                max = 99;
                strTemp = GetRange(min, max, mul, unit);
                SetupControllerValue(
                    sender,
                    GetUnit(unit), address,
                    mul,
                    strTemp, min / mul, max / mul);
            }
            else
            {
                min = 0;
                max = 99;
                strTemp = GetRange(min, max, mul, unit);
                SetupControllerValue_SingleMatchedValue(
                    sender,
                    GetUnit(unit), address,
                    mul,
                    strTemp, min / mul, max / mul, true, 0, Res2Str("unused"), controller.recent_data[address - 200] == 0);
            }
        }
        /// <summary>
        /// Raw 0 to 1000 at scale 10 gives a humidity setpoint range of 0.0 to 100.0%.
        /// </summary>
        private void btnSetupHumi_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 262;
            Eunit unit = Eunit.per;
            double mul = 10;
            int min = 0;
            int max = 1000;
            string strTemp = GetRange(min, max, mul, unit);
            SetupControllerValue(
                sender,
                GetUnit(unit), address,
                mul,
                strTemp, min / mul, max / mul);
        }
        /// <summary>
        /// The humidify and dehumidify deviations both take raw 1 to 99, or 0.1 to 9.9%.
        /// </summary>
        private void btnSetupHumidifyDeviation_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 263;
            Eunit unit = Eunit.per;
            double mul = 10;
            int min = 1;
            int max = 99;
            string strTemp = GetRange(min, max, mul, unit);
            SetupControllerValue(
                sender,
                GetUnit(unit), address,
                mul,
                strTemp, min / mul, max / mul);
        }
        private void btnSetupDehumidifyDeviation_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 264;
            Eunit unit = Eunit.per;
            double mul = 10;
            int min = 1;
            int max = 99;
            string strTemp = GetRange(min, max, mul, unit);
            SetupControllerValue(
                sender,
                GetUnit(unit), address,
                mul,
                strTemp, min / mul, max / mul);
        }
        /// <summary>
        /// At scale 1 the limits are passed unchanged and the hint shows integers, '0 ~ 100'
        /// followed by %.
        /// </summary>
        private void btnSetupAirBlowProp_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 265;
            Eunit unit = Eunit.per;
            double mul = 1;
            int min = 0;
            int max = 100;
            string strTemp = GetRange(min, max, mul, unit);
            SetupControllerValue(
                sender,
                GetUnit(unit), address,
                mul,
                strTemp, min / mul, max / mul);
        }
        /// <summary>
        /// Delay handlers use SetupControllerValue_SingleMatchedValue with 0 to 250 seconds. They
        /// pass 0 as a special value labeled 'unused', plus whether the cached register is now 0;
        /// for register 267 that is recent_data[67].
        /// </summary>
        private void btnSetupPowerReturn_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 267;
            Eunit unit = Eunit.sec;
            double mul = 1;
            int min = 0;
            int max = 250;
            string strTemp = GetRange(min, max, mul, unit);
            SetupControllerValue_SingleMatchedValue(
                sender,
                GetUnit(unit), address,
                mul,
                strTemp, min / mul, max / mul, true, 0, Res2Str("unused"), controller.recent_data[address - 200] == 0);
        }
        /// <summary>
        /// Same pattern as the power-return delay, for register 268 (recent_data[68]).
        /// </summary>
        private void btnSetupStopDelay_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 268;
            Eunit unit = Eunit.sec;
            double mul = 1;
            int min = 0;
            int max = 250;
            string strTemp = GetRange(min, max, mul, unit);
            SetupControllerValue_SingleMatchedValue(
                sender,
                GetUnit(unit), address,
                mul,
                strTemp, min / mul, max / mul, true, 0, Res2Str("unused"), controller.recent_data[address - 200] == 0);
        }
        private void btnSetupCoolingDelay_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 269;
            Eunit unit = Eunit.sec;
            double mul = 1;
            int min = 0;
            int max = 250;
            string strTemp = GetRange(min, max, mul, unit);
            SetupControllerValue_SingleMatchedValue(
                sender,
                GetUnit(unit), address,
                mul,
                strTemp, min / mul, max / mul, true, 0, Res2Str("unused"), controller.recent_data[address - 200] == 0);
        }
        private void btnSetupHeatingDelay_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 270;
            Eunit unit = Eunit.sec;
            double mul = 1;
            int min = 0;
            int max = 250;
            string strTemp = GetRange(min, max, mul, unit);
            SetupControllerValue_SingleMatchedValue(
                sender,
                GetUnit(unit), address,
                mul,
                strTemp, min / mul, max / mul, true, 0, Res2Str("unused"), controller.recent_data[address - 200] == 0);
        }
        private void btnSetupHumiDelay_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 271;
            Eunit unit = Eunit.sec;
            double mul = 1;
            int min = 0;
            int max = 250;
            string strTemp = GetRange(min, max, mul, unit);
            SetupControllerValue_SingleMatchedValue(
                sender,
                GetUnit(unit), address,
                mul,
                strTemp, min / mul, max / mul, true, 0, Res2Str("unused"), controller.recent_data[address - 200] == 0);
        }
        private void btnSetupDehumiDelay_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 272;
            Eunit unit = Eunit.sec;
            double mul = 1;
            int min = 0;
            int max = 250;
            string strTemp = GetRange(min, max, mul, unit);
            SetupControllerValue_SingleMatchedValue(
                sender,
                GetUnit(unit), address,
                mul,
                strTemp, min / mul, max / mul, true, 0, Res2Str("unused"), controller.recent_data[address - 200] == 0);
        }
        /// <summary>
        /// Under the V111001 key this uses SetupControllerValue with 0.1 as the lower limit instead
        /// of min / mul, which is 0, and passes no special value, while the hint still reads '0 ~
        /// 250'. Other keys use the 'unused' special-value form.
        /// </summary>
        private void btnSetupCompDelay_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 273;
            Eunit unit = Eunit.sec;
            double mul = 1;
            int min = 0;
            int max = 250;
            string strTemp = GetRange(min, max, mul, unit);
            if(controller.ProtocolKey == "UCDDC530PREMIUMV111001")
                SetupControllerValue(
                    sender,
                    GetUnit(unit), address,
                    mul,
                    strTemp, 0.1, max / mul);
            else
                SetupControllerValue_SingleMatchedValue(
                    sender,
                    GetUnit(unit), address,
                    mul,
                    strTemp, min / mul, max / mul, true, 0, Res2Str("unused"), controller.recent_data[address - 200] == 0);
        }
        /// <summary>
        /// Under the V111001 key the special value 0 is labeled 'LP' instead of 'unused', matching
        /// how UpdateUI shows a zero in this register.
        /// </summary>
        private void btnSetupPumpDown_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 274;
            Eunit unit = Eunit.sec;
            double mul = 1;
            int min = 0;
            int max = 250;
            string strTemp = GetRange(min, max, mul, unit);
            if (controller.ProtocolKey == "UCDDC530PREMIUMV111001")
                SetupControllerValue_SingleMatchedValue(
                    sender,
                    GetUnit(unit), address,
                    mul,
                    strTemp, min / mul, max / mul, true, 0, "LP", controller.recent_data[address - 200] == 0);
            else
                SetupControllerValue_SingleMatchedValue(
                    sender,
                    GetUnit(unit), address,
                    mul,
                    strTemp, min / mul, max / mul, true, 0, Res2Str("unused"), controller.recent_data[address - 200] == 0);
        }

        /// <summary>
        /// List values 0 to 4 match the codes decoded in UpdateUI. The chosen value also decides
        /// which rows UpdateUI shows on later frames: 2 and 3 show humidity, and 4 shows the second
        /// forced defrost.
        /// </summary>
        private void btnSetupControlSpecification_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 275;
            ListValueItems listValues = new ListValueItems();
            listValues.Add(0, Res2Str("step1"));
            listValues.Add(1, Res2Str("step2"));
            listValues.Add(2, Res2Str("th") + Res2Str("step1"));
            listValues.Add(3, Res2Str("th") + Res2Str("step2"));
            listValues.Add(4, "Dual");

            this.SetupControllerListValue(sender, controller.recent_data[address - 200], address, true, listValues);
        }

        /// <summary>
        /// Only codes 0 and 1 are offered. The current value comes from recent_data[76].
        /// </summary>
        private void btnSetupControlSensor_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 276;

            ListValueItems listValues = new ListValueItems();
            listValues.Add(0, "STH-CRN");
            listValues.Add(1, "AI");

            this.SetupControllerListValue(sender, controller.recent_data[address - 200], address, true, listValues);
        }

        /// <summary>
        /// The unit text follows the UI language, as in UpdateUI. The range is 1 to 3, with 0 also
        /// offered as an 'unused' special value.
        /// </summary>
        private void btnSetupAirBlowControl_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 277;
            string strUnit;
            if (XLanguage.XLang.Instance.IsKorean)
                strUnit = "대";
            else
                strUnit = "Air blowers";

            double mul = 1;
            int min = 1;
            int max = 3;
            string strTemp = GetRange(min, max, mul, strUnit);

            SetupControllerValue_SingleMatchedValue(
                sender,
                strUnit, address,
                mul,
                strTemp, min / mul, max / mul, true, 0, Res2Str("unused"), controller.recent_data[address - 200] == 0);
        }

        /// <summary>
        /// Codes 0 to 2 match UpdateUI's decoding. Cycle run and stop minutes are edited
        /// separately.
        /// </summary>
        private void btnSetupAirBlowType_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 278;

            ListValueItems listValues = new ListValueItems();
            listValues.Add(0, Res2Str("always"));
            listValues.Add(1, Res2Str("interlock2"));
            listValues.Add(2, Res2Str("cycle"));

            SetupControllerListValue(sender, controller.recent_data[address - 200], address, true, listValues);
        }
        /// <summary>
        /// The cycle run and stop times take 1 to 60 minutes through ParameterSetupControllerValue,
        /// with no off value.
        /// </summary>
        private void btnSetupAirBlowCycleRun_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 279;
            Eunit unit = Eunit.min;
            double mul = 1;
            int min = 1;
            int max = 60;
            string strTemp = GetRange(min, max, mul, unit);
            ParameterSetupControllerValue(
                sender,
                GetUnit(unit), address,
                mul,
                strTemp, min / mul, max / mul);
        }
        private void btnSetupAirBlowCycleStop_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 280;
            Eunit unit = Eunit.min;
            double mul = 1;
            int min = 1;
            int max = 60;
            string strTemp = GetRange(min, max, mul, unit);
            ParameterSetupControllerValue(
                sender,
                GetUnit(unit), address,
                mul,
                strTemp, min / mul, max / mul);
        }
        /// <summary>
        /// The input-8 role chosen here renames three labels through DI8Update the next time
        /// UpdateUI decodes register 281.
        /// </summary>
        private void btnSetupDI08Type_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 281;

            ListValueItems listValues = new ListValueItems();
            listValues.Add(0, Res2Str("supercooling"));
            listValues.Add(1, Res2Str("defrost"));

            SetupControllerListValue(sender, controller.recent_data[address - 200], address, true, listValues);
        }
        /// <summary>
        /// The input-10 role chosen here renames two labels through DI10Update on the next decode
        /// of register 282.
        /// </summary>
        private void btnSetupDI10Type_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 282;

            ListValueItems listValues = new ListValueItems();
            listValues.Add(0, Res2Str("remote_stop"));
            listValues.Add(1, Res2Str("door"));

            SetupControllerListValue(sender, controller.recent_data[address - 200], address, true, listValues);
        }
        /// <summary>
        /// Only codes 0 and 1 are offered; UpdateUI leaves the text unchanged for any other value.
        /// </summary>
        private void btnSetupDehumiType_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 283;

            ListValueItems listValues = new ListValueItems();
            listValues.Add(0, Res2Str("cooling"));
            listValues.Add(1, Res2Str("dehumi_output"));

            SetupControllerListValue(sender, controller.recent_data[address - 200], address, true, listValues);
        }
        #endregion Operation Mode
        #region Defrost
        /// <summary>
        /// Codes 0 to 3 match UpdateUI's defrost type labels.
        /// </summary>
        private void btnDefrostRunType_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 284;

            ListValueItems listValues = new ListValueItems();
            listValues.Add(0, Res2Str("unused"));
            listValues.Add(1, Res2Str("natural"));
            listValues.Add(2, Res2Str("heater"));
            listValues.Add(3, Res2Str("hotgas"));

            SetupControllerListValue(sender, controller.recent_data[address - 200], address, true, listValues);
        }
        /// <summary>
        /// Codes 0 to 5 match UpdateUI's start-condition labels, including the joined cycle+temper
        /// text for code 2.
        /// </summary>
        private void btnDefrostStartCondition_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 285;

            ListValueItems listValues = new ListValueItems();
            listValues.Add(0, Res2Str("cycle"));
            listValues.Add(1, Res2Str("time"));
            listValues.Add(2, Res2Str("cycle") + Res2Str("temper"));
            listValues.Add(3, Res2Str("hotgas"));
            listValues.Add(4, Res2Str("input"));
            listValues.Add(5, Res2Str("comp_run_time"));

            SetupControllerListValue(sender, controller.recent_data[address - 200], address, true, listValues);
        }
        /// <summary>
        /// Codes 0 to 2 are offered for the end condition.
        /// </summary>
        private void btnDefrostEndCondition_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 286;

            ListValueItems listValues = new ListValueItems();
            listValues.Add(0, Res2Str("hours"));
            listValues.Add(1, Res2Str("temper"));
            listValues.Add(2, Res2Str("time_temp"));

            SetupControllerListValue(sender, controller.recent_data[address - 200], address, true, listValues);
        }
        /// <summary>
        /// Defrost start cycle is 1 to 24 hours at scale 1.
        /// </summary>
        private void btnDefrostStartCycle_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 287;
            Eunit unit = Eunit.hours;
            double mul = 1;
            int min = 1;
            int max = 24;
            string strTemp = GetRange(min, max, mul, unit);
            ParameterSetupControllerValue(
                sender,
                GetUnit(unit), address,
                mul,
                strTemp, min / mul, max / mul);
        }
        /// <summary>
        /// Raw -400 to 800 at scale 10 gives -40.0 to 80.0 ℃.
        /// </summary>
        private void btnDefrostStartTemp_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 288;
            Eunit unit = Eunit.tem;
            double mul = 10;
            int min = -400;
            int max = 800;
            string strTemp = GetRange(min, max, mul, unit);
            ParameterSetupControllerValue(
                sender,
                GetUnit(unit), address,
                mul,
                strTemp, min / mul, max / mul);
        }
        /// <summary>
        /// Level 1 to 10. This register's value is also what UpdateUI passes as the last argument
        /// of each SetDefrostTime call on the schedule chart.
        /// </summary>
        private void btnDefrostStartTimeLevel_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 289;
            Eunit unit = Eunit.level;
            double mul = 1;
            int min = 1;
            int max = 10;
            string strTemp = GetRange(min, max, mul, unit);
            ParameterSetupControllerValue(
                sender,
                GetUnit(unit), address,
                mul,
                strTemp, min / mul, max / mul);
        }
        /// <summary>
        /// Defrost operation time is 1 to 60 minutes, with no off value.
        /// </summary>
        private void btnDefrostOperTime_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 300;
            Eunit unit = Eunit.min;
            double mul = 1;
            int min = 1;
            int max = 60;
            string strTemp = GetRange(min, max, mul, unit);
            ParameterSetupControllerValue(
                sender,
                GetUnit(unit), address,
                mul,
                strTemp, min / mul, max / mul);
        }
        /// <summary>
        /// The end temperature uses the same -40.0 to 80.0 ℃ range as the start temperature.
        /// </summary>
        private void btnDefrostEndTemp_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 301;
            Eunit unit = Eunit.tem;
            double mul = 10;
            int min = -400;
            int max = 800;
            string strTemp = GetRange(min, max, mul, unit);
            ParameterSetupControllerValue(
                sender,
                GetUnit(unit), address,
                mul,
                strTemp, min / mul, max / mul);
        }
        /// <summary>
        /// The three defrost delays take 0 to 250 seconds, with 0 as the 'unused' special value.
        /// </summary>
        private void btnDefrostAirBlowDelay_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 302;
            Eunit unit = Eunit.sec;
            double mul = 1;
            int min = 0;
            int max = 250;
            string strTemp = GetRange(min, max, mul, unit);
            SetupControllerValue_SingleMatchedValue(
                sender,
                GetUnit(unit), address,
                mul,
                strTemp, min / mul, max / mul, true, 0, Res2Str("unused"), controller.recent_data[address - 200] == 0);
        }
        private void btnDefrostCoolingDelay_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 303;
            Eunit unit = Eunit.sec;
            double mul = 1;
            int min = 0;
            int max = 250;
            string strTemp = GetRange(min, max, mul, unit);
            SetupControllerValue_SingleMatchedValue(
                sender,
                GetUnit(unit), address,
                mul,
                strTemp, min / mul, max / mul, true, 0, Res2Str("unused"), controller.recent_data[address - 200] == 0);

        }
        private void btnDefrostHighTempgDelay_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 304;
            Eunit unit = Eunit.sec;
            double mul = 1;
            int min = 0;
            int max = 250;
            string strTemp = GetRange(min, max, mul, unit);
            SetupControllerValue_SingleMatchedValue(
                sender,
                GetUnit(unit), address,
                mul,
                strTemp, min / mul, max / mul, true, 0, Res2Str("unused"), controller.recent_data[address - 200] == 0);
        }
        #endregion Defrost
        #region Control
        /// <summary>
        /// Register 305 offers only 'unused' (0) and 'used' (1).
        /// </summary>
        private void btnSetupSTH_CR5N_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 305;

            ListValueItems listValues = new ListValueItems();
            listValues.Add(0, Res2Str("unused"));
            listValues.Add(1, Res2Str("used"));

            SetupControllerListValue(sender, controller.recent_data[address - 200], address, true, listValues);
        }
        /// <summary>
        /// Both AI buttons share register 306, and each owns one bit: 0x01 for AI1 and 0x02 for
        /// AI2. The current bit is read from recent_data[106], and its inverse is passed as the new
        /// state, so each click toggles the bit.
        /// </summary>
        private void btnSetupAI1_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 306;
            int chk = 0x01;
            bool bVal = ((controller.recent_data[address - 200] & chk) > 0);
            SetupBitControl(GetBtnTitle(sender), address, chk, !bVal, Res2Str("used"), Res2Str("unused"), true);
        }
        /// <summary>
        /// Same toggle as AI1 on bit 0x02. That bit also controls the KeyValue3 row in UpdateUI.
        /// </summary>
        private void btnSetupAI2_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 306;
            int chk = 0x02;
            bool bVal = ((controller.recent_data[address - 200] & chk) > 0);
            SetupBitControl(GetBtnTitle(sender), address, chk, !bVal, Res2Str("used"), Res2Str("unused"), true);
        }
        /// <summary>
        /// Raw -200 to 200 at scale 10 gives a calibration offset of -20.0 to 20.0 ℃.
        /// </summary>
        private void btnSetupAI1Cal_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 307;
            Eunit unit = Eunit.tem;
            double mul = 10;
            int min = -200;
            int max = 200;
            string strTemp = GetRange(min, max, mul, unit);
            ParameterSetupControllerValue(
                sender,
                GetUnit(unit), address,
                mul,
                strTemp, min / mul, max / mul);
        }
        private void btnSetupAI2Cal_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 308;
            Eunit unit = Eunit.tem;
            double mul = 10;
            int min = -200;
            int max = 200;
            string strTemp = GetRange(min, max, mul, unit);
            ParameterSetupControllerValue(
                sender,
                GetUnit(unit), address,
                mul,
                strTemp, min / mul, max / mul);
        }
        private void btnSetupSTH_TempCal_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 311;
            Eunit unit = Eunit.tem;
            double mul = 10;
            int min = -200;
            int max = 200;
            string strTemp = GetRange(min, max, mul, unit);
            ParameterSetupControllerValue(
                sender,
                GetUnit(unit), address,
                mul,
                strTemp, min / mul, max / mul);
        }
        /// <summary>
        /// The humidity calibration uses the same raw range, -20.0 to 20.0%.
        /// </summary>
        private void btnSetupSTH_HumiCal_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 312;
            Eunit unit = Eunit.per;
            double mul = 10;
            int min = -200;
            int max = 200;
            string strTemp = GetRange(min, max, mul, unit);
            ParameterSetupControllerValue(
                sender,
                GetUnit(unit), address,
                mul,
                strTemp, min / mul, max / mul);
        }
        /// <summary>
        /// The list is built from GetAOType(0) to GetAOType(7), so its labels match UpdateUI's
        /// display of register 313. The other three AO type handlers differ only in address.
        /// </summary>
        private void btnSetupAO1Type_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 313;

            ListValueItems listValues = new ListValueItems();
            listValues.Add(0, GetAOType(0));
            listValues.Add(1, GetAOType(1));
            listValues.Add(2, GetAOType(2));
            listValues.Add(3, GetAOType(3));
            listValues.Add(4, GetAOType(4));
            listValues.Add(5, GetAOType(5));
            listValues.Add(6, GetAOType(6));
            listValues.Add(7, GetAOType(7));

            SetupControllerListValue(sender, controller.recent_data[address - 200], address, true, listValues);
        }
        private void btnSetupAO2Type_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 314;

            ListValueItems listValues = new ListValueItems();
            listValues.Add(0, GetAOType(0));
            listValues.Add(1, GetAOType(1));
            listValues.Add(2, GetAOType(2));
            listValues.Add(3, GetAOType(3));
            listValues.Add(4, GetAOType(4));
            listValues.Add(5, GetAOType(5));
            listValues.Add(6, GetAOType(6));
            listValues.Add(7, GetAOType(7));

            SetupControllerListValue(sender, controller.recent_data[address - 200], address, true, listValues);
        }
        private void btnSetupAO3Type_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 315;

            ListValueItems listValues = new ListValueItems();
            listValues.Add(0, GetAOType(0));
            listValues.Add(1, GetAOType(1));
            listValues.Add(2, GetAOType(2));
            listValues.Add(3, GetAOType(3));
            listValues.Add(4, GetAOType(4));
            listValues.Add(5, GetAOType(5));
            listValues.Add(6, GetAOType(6));
            listValues.Add(7, GetAOType(7));

            SetupControllerListValue(sender, controller.recent_data[address - 200], address, true, listValues);
        }
        private void btnSetupAO4Type_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 316;

            ListValueItems listValues = new ListValueItems();
            listValues.Add(0, GetAOType(0));
            listValues.Add(1, GetAOType(1));
            listValues.Add(2, GetAOType(2));
            listValues.Add(3, GetAOType(3));
            listValues.Add(4, GetAOType(4));
            listValues.Add(5, GetAOType(5));
            listValues.Add(6, GetAOType(6));
            listValues.Add(7, GetAOType(7));

            SetupControllerListValue(sender, controller.recent_data[address - 200], address, true, listValues);
        }
        /// <summary>
        /// Analog output calibration is a whole percentage from -20 to 20 at scale 1.
        /// </summary>
        private void btnSetupAO1Cal_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 317;
            Eunit unit = Eunit.per;
            double mul = 1;
            int min = -20;
            int max = 20;
            string strTemp = GetRange(min, max, mul, unit);
            ParameterSetupControllerValue(
                sender,
                GetUnit(unit), address,
                mul,
                strTemp, min / mul, max / mul);
        }
        private void btnSetupAO2Cal_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 318;
            Eunit unit = Eunit.per;
            double mul = 1;
            int min = -20;
            int max = 20;
            string strTemp = GetRange(min, max, mul, unit);
            ParameterSetupControllerValue(
                sender,
                GetUnit(unit), address,
                mul,
                strTemp, min / mul, max / mul);
        }
        private void btnSetupAO3Cal_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 319;
            Eunit unit = Eunit.per;
            double mul = 1;
            int min = -20;
            int max = 20;
            string strTemp = GetRange(min, max, mul, unit);
            ParameterSetupControllerValue(
                sender,
                GetUnit(unit), address,
                mul,
                strTemp, min / mul, max / mul);
        }
        private void btnSetupAO4Cal_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 320;
            Eunit unit = Eunit.per;
            double mul = 1;
            int min = -20;
            int max = 20;
            string strTemp = GetRange(min, max, mul, unit);
            ParameterSetupControllerValue(
                sender,
                GetUnit(unit), address,
                mul,
                strTemp, min / mul, max / mul);
        }
        /// <summary>
        /// The recording limits use the same -40.0 to 80.0 ℃ range as the setpoint.
        /// </summary>
        private void btnSetupRecordTempLowerLimit_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 321;
            Eunit unit = Eunit.tem;
            double mul = 10;
            int min = -400;
            int max = 800;
            string strTemp = GetRange(min, max, mul, unit);
            ParameterSetupControllerValue(
                sender,
                GetUnit(unit), address,
                mul,
                strTemp, min / mul, max / mul);
        }
        private void btnSetupRecordTempUpperLimit_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 322;
            Eunit unit = Eunit.tem;
            double mul = 10;
            int min = -400;
            int max = 800;
            string strTemp = GetRange(min, max, mul, unit);
            ParameterSetupControllerValue(
                sender,
                GetUnit(unit), address,
                mul,
                strTemp, min / mul, max / mul);
        }
        /// <summary>
        /// The humidity recording limits take raw 0 to 1000, or 0.0 to 100.0%.
        /// </summary>
        private void btnSetupRecordHumiLowerLimit_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 323;
            Eunit unit = Eunit.per;
            double mul = 10;
            int min = 0;
            int max = 1000;
            string strTemp = GetRange(min, max, mul, unit);
            ParameterSetupControllerValue(
                sender,
                GetUnit(unit), address,
                mul,
                strTemp, min / mul, max / mul);
        }
        private void btnSetupRecordHumiUpperLimit_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 324;
            Eunit unit = Eunit.per;
            double mul = 10;
            int min = 0;
            int max = 1000;
            string strTemp = GetRange(min, max, mul, unit);
            ParameterSetupControllerValue(
                sender,
                GetUnit(unit), address,
                mul,
                strTemp, min / mul, max / mul);
        }
        #endregion Control
        #region Input
        /// <summary>
        /// The input filter times 326 to 338 each take 0 to 250 seconds, with 0 as the 'unused'
        /// special value; only the address changes between handlers.
        /// </summary>
        private void btnSetupDITimeAirBlow1_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 326;
            Eunit unit = Eunit.sec;
            double mul = 1;
            int min = 0;
            int max = 250;
            string strTemp = GetRange(min, max, mul, unit);
            SetupControllerValue_SingleMatchedValue(
                sender,
                GetUnit(unit), address,
                mul,
                strTemp, min / mul, max / mul, true, 0, Res2Str("unused"), controller.recent_data[address - 200] == 0);
        }
        private void btnSetupDITimeAirBlow2_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 327;
            Eunit unit = Eunit.sec;
            double mul = 1;
            int min = 0;
            int max = 250;
            string strTemp = GetRange(min, max, mul, unit);
            SetupControllerValue_SingleMatchedValue(
                sender,
                GetUnit(unit), address,
                mul,
                strTemp, min / mul, max / mul, true, 0, Res2Str("unused"), controller.recent_data[address - 200] == 0);
        }
        private void btnSetupDITimeAirBlow3_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 328;
            Eunit unit = Eunit.sec;
            double mul = 1;
            int min = 0;
            int max = 250;
            string strTemp = GetRange(min, max, mul, unit);
            SetupControllerValue_SingleMatchedValue(
                sender,
                GetUnit(unit), address,
                mul,
                strTemp, min / mul, max / mul, true, 0, Res2Str("unused"), controller.recent_data[address - 200] == 0);
        }
        private void btnSetupDITimeComp1_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 329;
            Eunit unit = Eunit.sec;
            double mul = 1;
            int min = 0;
            int max = 250;
            string strTemp = GetRange(min, max, mul, unit);
            SetupControllerValue_SingleMatchedValue(
                sender,
                GetUnit(unit), address,
                mul,
                strTemp, min / mul, max / mul, true, 0, Res2Str("unused"), controller.recent_data[address - 200] == 0);
        }
        private void btnSetupDITimeLP1_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 330;
            Eunit unit = Eunit.sec;
            double mul = 1;
            int min = 0;
            int max = 250;
            string strTemp = GetRange(min, max, mul, unit);
            SetupControllerValue_SingleMatchedValue(
                sender,
                GetUnit(unit), address,
                mul,
                strTemp, min / mul, max / mul, true, 0, Res2Str("unused"), controller.recent_data[address - 200] == 0);
        }
        private void btnSetupDITimeHP1_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 331;
            Eunit unit = Eunit.sec;
            double mul = 1;
            int min = 0;
            int max = 250;
            string strTemp = GetRange(min, max, mul, unit);
            SetupControllerValue_SingleMatchedValue(
                sender,
                GetUnit(unit), address,
                mul,
                strTemp, min / mul, max / mul, true, 0, Res2Str("unused"), controller.recent_data[address - 200] == 0);
        }
        private void btnSetupDITimeOP_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 332;
            Eunit unit = Eunit.sec;
            double mul = 1;
            int min = 0;
            int max = 250;
            string strTemp = GetRange(min, max, mul, unit);
            SetupControllerValue_SingleMatchedValue(
                sender,
                GetUnit(unit), address,
                mul,
                strTemp, min / mul, max / mul, true, 0, Res2Str("unused"), controller.recent_data[address - 200] == 0);
        }
        private void btnSetupDITimeOverCooling_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 333;
            Eunit unit = Eunit.sec;
            double mul = 1;
            int min = 0;
            int max = 250;
            string strTemp = GetRange(min, max, mul, unit);
            SetupControllerValue_SingleMatchedValue(
                sender,
                GetUnit(unit), address,
                mul,
                strTemp, min / mul, max / mul, true, 0, Res2Str("unused"), controller.recent_data[address - 200] == 0);
        }
        private void btnSetupDITimeRP_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 334;
            Eunit unit = Eunit.sec;
            double mul = 1;
            int min = 0;
            int max = 250;
            string strTemp = GetRange(min, max, mul, unit);
            SetupControllerValue_SingleMatchedValue(
                sender,
                GetUnit(unit), address,
                mul,
                strTemp, min / mul, max / mul, true, 0, Res2Str("unused"), controller.recent_data[address - 200] == 0);
        }
        private void btnSetupDITimeRemote_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 335;
            Eunit unit = Eunit.sec;
            double mul = 1;
            int min = 0;
            int max = 250;
            string strTemp = GetRange(min, max, mul, unit);
            SetupControllerValue_SingleMatchedValue(
                sender,
                GetUnit(unit), address,
                mul,
                strTemp, min / mul, max / mul, true, 0, Res2Str("unused"), controller.recent_data[address - 200] == 0);
        }
        private void btnSetupDITimeComp2_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 336;
            Eunit unit = Eunit.sec;
            double mul = 1;
            int min = 0;
            int max = 250;
            string strTemp = GetRange(min, max, mul, unit);
            SetupControllerValue_SingleMatchedValue(
                sender,
                GetUnit(unit), address,
                mul,
                strTemp, min / mul, max / mul, true, 0, Res2Str("unused"), controller.recent_data[address - 200] == 0);
        }
        private void btnSetupDITimeLP2_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 337;
            Eunit unit = Eunit.sec;
            double mul = 1;
            int min = 0;
            int max = 250;
            string strTemp = GetRange(min, max, mul, unit);
            SetupControllerValue_SingleMatchedValue(
                sender,
                GetUnit(unit), address,
                mul,
                strTemp, min / mul, max / mul, true, 0, Res2Str("unused"), controller.recent_data[address - 200] == 0);
        }
        private void btnSetupDITimeHP2_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 338;
            Eunit unit = Eunit.sec;
            double mul = 1;
            int min = 0;
            int max = 250;
            string strTemp = GetRange(min, max, mul, unit);
            SetupControllerValue_SingleMatchedValue(
                sender,
                GetUnit(unit), address,
                mul,
                strTemp, min / mul, max / mul, true, 0, Res2Str("unused"), controller.recent_data[address - 200] == 0);
        }
        /// <summary>
        /// The off value is -401 rather than 0, checked against the cached recent_data[139]. This
        /// matches UpdateUI, which shows -401 as 'unused'.
        /// </summary>
        private void btnSetupLowTemper_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 339;
            Eunit unit = Eunit.tem;
            double mul = 10;
            int min = -400;
            int max = 800;
            string strTemp = GetRange(min, max, mul, unit);
            SetupControllerValue_SingleMatchedValue(
                sender,
                GetUnit(unit), address,
                mul,
                strTemp, min / mul, max / mul, true, -401, Res2Str("unused"), controller.recent_data[address - 200] == -401);
        }
        private void btnSetupHighTemper_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 340;
            Eunit unit = Eunit.tem;
            double mul = 10;
            int min = -400;
            int max = 800;
            string strTemp = GetRange(min, max, mul, unit);
            SetupControllerValue_SingleMatchedValue(
                sender,
                GetUnit(unit), address,
                mul,
                strTemp, min / mul, max / mul, true, -401, Res2Str("unused"), controller.recent_data[address - 200] == -401);
        }
        /// <summary>
        /// The humidity alarms use 0 as their off value, within a raw range of 0 to 1000.
        /// </summary>
        private void btnSetupLowHumi_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 341;
            Eunit unit = Eunit.per;
            double mul = 10;
            int min = 0;
            int max = 1000;
            string strTemp = GetRange(min, max, mul, unit);
            SetupControllerValue_SingleMatchedValue(
                sender,
                GetUnit(unit), address,
                mul,
                strTemp, min / mul, max / mul, true, 0, Res2Str("unused"), controller.recent_data[address - 200] == 0);
        }
        private void btnSetupHighHumi_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 342;
            Eunit unit = Eunit.per;
            double mul = 10;
            int min = 0;
            int max = 1000;
            string strTemp = GetRange(min, max, mul, unit);
            SetupControllerValue_SingleMatchedValue(
                sender,
                GetUnit(unit), address,
                mul,
                strTemp, min / mul, max / mul, true, 0, Res2Str("unused"), controller.recent_data[address - 200] == 0);
        }
        /// <summary>
        /// The low-pressure unstable limit is a count from 0 to 20, with 0 as 'unused'.
        /// </summary>
        private void btnSetupLPUnstable_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 343;
            Eunit unit = Eunit.count;
            double mul = 1;
            int min = 0;
            int max = 20;
            string strTemp = GetRange(min, max, mul, unit);
            SetupControllerValue_SingleMatchedValue(
                sender,
                GetUnit(unit), address,
                mul,
                strTemp, min / mul, max / mul, true, 0, Res2Str("unused"), controller.recent_data[address - 200] == 0);
        }
        #endregion Input

        #region Dual 운전 시 운전순서
        /// <summary>
        /// Codes 0 and 1 match UpdateUI's sequential/runtime labels for registers 358 and 359.
        /// </summary>
        private void btnSetupCompShift_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 358;

            ListValueItems listValues = new ListValueItems();
            listValues.Add(0, Res2Str("sequencial"));
            listValues.Add(1, Res2Str("runtime"));

            SetupControllerListValue(sender, controller.recent_data[address - 200], address, true, listValues);
        }

        private void btnSetupHeatingShift_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 359;

            ListValueItems listValues = new ListValueItems();
            listValues.Add(0, Res2Str("sequencial"));
            listValues.Add(1, Res2Str("runtime"));

            SetupControllerListValue(sender, controller.recent_data[address - 200], address, true, listValues);
        }

        #endregion

        #region Forced Defrost
        /// <summary>
        /// Asks for confirmation first. If bit 0x1000 of the cached register 254 word
        /// (recent_data[54]) is set, the prompt asks to stop; otherwise it asks to start. No
        /// returns without writing. Yes calls SetupBitControl on register 254, bit 0x40, with value
        /// true in both cases.
        /// </summary>
        private void btnForcedDefrost1_Click(object sender, RoutedEventArgs e)
        {
            if (controller == null) return;
            ushort address = 254;
            int chk = 0x0040;
            bool bVal = false;

            MessageBoxResult mresult = MessageBoxResult.No;

            bVal = ((controller.recent_data[54] & 0x1000) > 0);
            if (bVal)
                mresult = System.Windows.MessageBox.Show(Res2Str("defrost_stop_q"), Res2Str("operation"), MessageBoxButton.YesNo, MessageBoxImage.Question);
            else
                mresult = System.Windows.MessageBox.Show(Res2Str("defrost_start_q"), Res2Str("operation"), MessageBoxButton.YesNo, MessageBoxImage.Question);

            if (mresult == MessageBoxResult.No) return;

            SetupBitControl(GetBtnTitle(sender), address, chk, true, Res2Str("forced_defrost"), Res2Str("defrost_stop"), false);
        }

        /// <summary>
        /// Same as defrost 1, but reads status bit 0x2000 and writes command bit 0x80.
        /// </summary>
        private void btnForcedDefrost2_Click(object sender, RoutedEventArgs e)
        {
            if (controller == null) return;
            ushort address = 254;
            int chk = 0x0080;
            bool bVal = false;

            MessageBoxResult mresult = MessageBoxResult.No;

            bVal = ((controller.recent_data[54] & 0x2000) > 0);
            if (bVal)
                mresult = System.Windows.MessageBox.Show(Res2Str("defrost_stop_q"), Res2Str("operation"), MessageBoxButton.YesNo, MessageBoxImage.Question);
            else
                mresult = System.Windows.MessageBox.Show(Res2Str("defrost_start_q"), Res2Str("operation"), MessageBoxButton.YesNo, MessageBoxImage.Question);

            if (mresult == MessageBoxResult.No) return;

            SetupBitControl(GetBtnTitle(sender), address, chk, true, Res2Str("forced_defrost"), Res2Str("defrost_stop"), false);
        }
        #endregion

        #region Standby Schedule

        /// <summary>
        /// Opens the modal schedule dialog on the shared model and routes its button events to
        /// btnInSchedule and btnInScheduleArray. ShowDialog blocks, and the field is cleared after
        /// it returns, so a new dialog can open only after the previous one closes.
        /// </summary>
        private void btnUseScheduleStep_Click(object sender, RoutedEventArgs e)
        {
            if(WndSchedule == null)
            {
                WndSchedule = new SetupWndForUCDDC530V120(WndSchedulemodel);
                WndSchedule.Owner = XProtocolManager.Instance().Owner;
                WndSchedule.SetBtnHandler += btnInSchedule;
                WndSchedule.SetBtnArrayHandler += btnInScheduleArray;
                WndSchedule.ShowDialog();
                WndSchedule = null;
            }
        }

        /// <summary>
        /// Sends the dialog's single-value buttons to their setup methods; other button types do
        /// nothing here.
        /// </summary>
        void btnInSchedule(object sender, SetupWndForUCDDC530V120.eBtnType type)
        {
            switch (type)
            {
                case SetupWndForUCDDC530V120.eBtnType.Finish : btnSetupScheduleFinish_Click(sender); break;
                case SetupWndForUCDDC530V120.eBtnType.Use : btnSetupScheduleUse_Click(sender); break;
                case SetupWndForUCDDC530V120.eBtnType.Step : btnSetupScheduleStep_Click(sender); break;
            }            
        }

        /// <summary>
        /// Sends per-step buttons to their setup methods. arrayindex is passed on as the 1-based
        /// step number used in the address formula.
        /// </summary>
        void btnInScheduleArray(object sender, SetupWndForUCDDC530V120.eBtnType type, int arrayindex)
        {
            switch (type)
            {
                case SetupWndForUCDDC530V120.eBtnType.Time: btnSetupScheduleTime_Click(sender, arrayindex); break;
                case SetupWndForUCDDC530V120.eBtnType.Temp: btnSetupScheduleTemp_Click(sender, arrayindex); break;
                case SetupWndForUCDDC530V120.eBtnType.Humi: btnSetupScheduleHumi_Click(sender, arrayindex); break;
            }
        }
        /// <summary>
        /// Register 360 offers 0 'unused' and 1 'used'. This call passes false as the fourth
        /// argument, where the other list handlers pass true.
        /// </summary>
        private void btnSetupScheduleUse_Click(object sender)
        {
            ushort address = 360;

            ListValueItems listValues = new ListValueItems();
            listValues.Add(0, Res2Str("unused"));
            listValues.Add(1, Res2Str("used"));

            SetupControllerListValue(sender, controller.recent_data[address - 200], address, false, listValues);

        }
        /// <summary>
        /// Register 362 offers 0 'stop2' and 1 'normal_run', matching how UpdateUI fills SetFinish.
        /// </summary>
        private void btnSetupScheduleFinish_Click(object sender)
        {
            ushort address = 362;

            ListValueItems listValues = new ListValueItems();
            listValues.Add(0, Res2Str("stop2"));
            listValues.Add(1, Res2Str("normal_run"));

            SetupControllerListValue(sender, controller.recent_data[address - 200], address, true, listValues);
        }
        /// <summary>
        /// The schedule step is 1 to 10, with the 'step_2' text as its unit and scale 1.
        /// </summary>
        private void btnSetupScheduleStep_Click(object sender)
        {
            ushort address = 361;
            string strUnit = Res2Str("step_2");

            int min = 1;
            int max = 10;
            string strTemp = GetRange(min, max, 1, strUnit);
            ParameterSetupControllerValue(
                sender,
                strUnit, address,
                1,
                strTemp, 1, 10);
        }
        /// <summary>
        /// Step n's run-time register is 363 + 3 × (n - 1), so step 4 is 372. The range is 1 to 999
        /// hours. The prompt title comes from GetScheduleStepTitle, and the current value is the
        /// clicked button's last text.
        /// </summary>
        private void btnSetupScheduleTime_Click(object sender, int step)
        {
            int unitByteSize = 3;
            int defaultAddress = 363;
            int address = defaultAddress + (step - 1) * unitByteSize;
            string strUnit = Res2Str("hours");
            int min = 1;
            int max = 999;
            string strTemp = GetRange(min, max, 1, strUnit);

            ParameterSetupControllerValue(GetScheduleStepTitle(step, SetupWndForUCDDC530V120.eBtnType.Time), GetCurValue(sender),
                strUnit, (ushort)address,
                1,
                strTemp, 1, 999);
        }

        /// <summary>
        /// Step n's temperature register is 364 + 3 × (n - 1), so step 2 is 367. The scale is 10,
        /// the limits -40 to 80 are passed in display units, and the hint text is a fixed literal
        /// with those same bounds.
        /// </summary>
        private void btnSetupScheduleTemp_Click(object sender, int step)
        {

            int unitByteSize = 3;
            int defaultAddress = 364;
            int address = defaultAddress + (step - 1) * unitByteSize;
            string strUnit = "℃";
            int min = -400;
            int max = 800;
            string strTemp = string.Format("{0} : -40.0 ~ 80.0{1}", Res2Str("range"), strUnit);

            ParameterSetupControllerValue(GetScheduleStepTitle(step, SetupWndForUCDDC530V120.eBtnType.Temp), GetCurValue(sender),
                strUnit, (ushort)address,
                10,
                strTemp, -40, 80);
        }

        /// <summary>
        /// Step n's humidity register is 365 + 3 × (n - 1), so step 10 is 392. The scale is 10,
        /// with limits of 0 to 100%.
        /// </summary>
        private void btnSetupScheduleHumi_Click(object sender, int step)
        {
            int unitByteSize = 3;
            int defaultAddress = 365;
            int address = defaultAddress + (step - 1) * unitByteSize;
            string strUnit = "%";
            int min = 0;
            int max = 1000;
            string strTemp = string.Format("{0} : 0.0 ~ 100.0{1}", Res2Str("range"), strUnit);
            ParameterSetupControllerValue(GetScheduleStepTitle(step, SetupWndForUCDDC530V120.eBtnType.Humi), GetCurValue(sender),
                strUnit, (ushort)address,
                10,
                strTemp, 0, 100);
        }

        /// <summary>
        /// The view's own use-schedule button runs the same handler the schedule dialog uses.
        /// </summary>
        private void btnUseSchedule_Click(object sender, RoutedEventArgs e)
        {
            btnSetupScheduleUse_Click(sender);
        }
        #endregion Standby Schedule
        /// <summary>
        /// Joins the localized step name and field name with a space. A step outside 1 to 10, or a
        /// type other than Time, Temp or Humi, leaves that part empty.
        /// </summary>
        private string GetScheduleStepTitle(int step, SetupWndForUCDDC530V120.eBtnType type)
        {
            string strTitle = string.Empty;
            string strTypeTitle = string.Empty;

            switch (step)
            {
                case 1: strTitle = Res2Str("step1_2"); break;
                case 2: strTitle = Res2Str("step2_2"); break;
                case 3: strTitle = Res2Str("step3_2"); break;
                case 4: strTitle = Res2Str("step4_2"); break;
                case 5: strTitle = Res2Str("step5_2"); break;
                case 6: strTitle = Res2Str("step6_2"); break;
                case 7: strTitle = Res2Str("step7_2"); break;
                case 8: strTitle = Res2Str("step8_2"); break;
                case 9: strTitle = Res2Str("step9_2"); break;
                case 10: strTitle = Res2Str("step10_2"); break;
            }
            switch (type)
            {
                case SetupWndForUCDDC530V120.eBtnType.Time: strTypeTitle = Res2Str("operation_time"); break;
                case SetupWndForUCDDC530V120.eBtnType.Temp: strTypeTitle = Res2Str("set_temp"); break;
                case SetupWndForUCDDC530V120.eBtnType.Humi: strTypeTitle = Res2Str("set_humi"); break;
            }
            return string.Format("{0} {1}", strTitle, strTypeTitle);
        }
        /// <summary>
        /// Same guards as GetBtnTitle, but returns the StackPanel's last child's text unchanged.
        /// That is the value shown on the button, passed to the setup prompt as the current value.
        /// </summary>
        private string GetCurValue(object sender)
        {
            Button btn = sender as Button;
            if (btn == null) return string.Empty;

            StackPanel sp = btn.Content as StackPanel;
            if (sp == null) return string.Empty;
            if (sp.Children.Count < 2) return string.Empty;

            TextBlock tb = sp.Children[sp.Children.Count - 1] as TextBlock;
            if (tb == null) return string.Empty;

            return tb.Text.ToString();
        }
        #endregion Setup
    }
}
