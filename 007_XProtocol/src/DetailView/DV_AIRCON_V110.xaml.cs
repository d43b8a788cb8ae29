/*
 * Turns one raw register buffer from an air-conditioner controller into what this detail view
 * shows, and lets the user send new settings back through setup dialogs. UpdateUI runs the whole
 * pass. For each field it maps a register number to a byte position with CalAddress, reads either
 * a 16-bit value or a single byte, scales and labels it, and hands it to base-class helpers for
 * text, LEDs, border styles and animations. It ends by queuing the current temperature and
 * humidity onto a two-series live chart on the UI dispatcher. The click handlers open setup
 * dialogs for the same register numbers, seeded from controller.recent_data. Two blink timers and
 * the dehumidify mode field carry state from one UpdateUI call to the next.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Input;
using System.Windows.Threading;
using Microsoft.Research.DynamicDataDisplay;
using Microsoft.Research.DynamicDataDisplay.Charts;
using Microsoft.Research.DynamicDataDisplay.Common;
using Microsoft.Research.DynamicDataDisplay.DataSources;
using Microsoft.Research.DynamicDataDisplay.Filters;
using Microsoft.Research.DynamicDataDisplay.Navigation;
using Microsoft.Research.DynamicDataDisplay.PointMarkers;
using Microsoft.Research.DynamicDataDisplay.ViewportRestrictions;
using Common;
using Util;
using Facilities;

namespace XProtocol.DetailView
{
    /// <summary>
    /// Interaction logic for DV_AIRCON_V110.xaml
    /// </summary>
    public partial class DV_AIRCON_V110 : BaseDetailView
    {
        // 실시간 그래프 화면 설정.
        ObservableCollection<RealtimeGraphItem> rtgraph_col1, rtgraph_col2;
        /// <summary>
        /// Line colours for the two chart series: index 0 is the series labelled with the "temper"
        /// resource, index 1 the one labelled "humi". They are read only in Init, when the line
        /// graphs are added.
        /// </summary>
        Color[] rt_colors = null;
        /// <summary>
        /// Each timer blinks one text block. UpdateUI enables it while the controller's flag byte
        /// is nonzero. Each one-second tick flips visibility, so the text spends one second shown
        /// and one second hidden, a two-second cycle.
        /// </summary>
        DispatcherTimer tFlickerRemoteStop, tFlickerHaronStop;
        /// <summary>
        /// Both styles are loaded from the view's resources in Init, and SetAirConStateCall
        /// switches a border between them. A missing resource key makes the `as Style` cast yield
        /// null, so the border's style would be cleared.
        /// </summary>
        Style AirConOnStyle = null, AirConOffStyle = null;

        /// <summary>
        /// Added to most register numbers in UpdateUI before the position lookup; at 0, register
        /// 246 is looked up as 246. The fixed reads of registers 207, 244 and 275 do not add it,
        /// and neither do the setup handlers, which pass bare register numbers.
        /// </summary>
        int nOffset = 0;
        /// <summary>
        /// Dehumidify mode decoded by UpdateUI from the dehumidify-type byte and read by
        /// btnSetupDehumidStep_Click to choose which step list to offer. It starts as COOLING, so
        /// before the first update the cooling list (steps 0–3) is shown.
        /// </summary>
        MODE bMode = MODE.COOLING;

        /// <summary>
        /// UpdateUI maps the setting byte as 0 → UNUSERD, 1 → COOLING, 2 → HEATING, so the enum's
        /// own numbers (COOLING is 0) do not equal the byte value. Compare by name, never by
        /// casting the byte.
        /// </summary>
        enum MODE
        {
            COOLING = 0,
            HEATING,
            UNUSERD
        };

        /// <summary>
        /// Leaves controller unset, so it is null. imgPower_MouseUp checks for this and shows an
        /// error instead of writing a value.
        /// </summary>
        public DV_AIRCON_V110()
        {
            InitializeComponent();
            Init();
        }

        /// <summary>
        /// The controller is stored before Init runs, so the view is ready to send setup values as
        /// soon as it is built. The controller name is written into the header text block.
        /// </summary>
        public DV_AIRCON_V110(Common.Controller ctrl, string controllerName)
        {
            InitializeComponent();

            this.controller = ctrl;
            this.UpdateTextBlock(txtDetailController, controllerName);

            Init();
        }

        /// <summary>
        /// Must run after InitializeComponent, because it uses realtimePlotter, dateAxis (through
        /// the data sources) and the resource dictionary. Each constructor calls it exactly once,
        /// so the timer ticks and Unloaded handlers are attached a single time.
        /// </summary>
        void Init()
        {
            tFlickerRemoteStop = new DispatcherTimer();
            tFlickerRemoteStop.Interval = new TimeSpan(0, 0, 1);
            tFlickerRemoteStop.Tick += new EventHandler(tFlickerRemoteStop_Tick);
            // Stops the blink timer when the view leaves the visual tree, so its ticks stop
            // touching txtRemoteStop. UpdateUI can enable it again on a later update.
            Unloaded += (s, e) => tFlickerRemoteStop.Stop();

            tFlickerHaronStop = new DispatcherTimer();
            tFlickerHaronStop.Interval = new TimeSpan(0, 0, 1);
            tFlickerHaronStop.Tick += new EventHandler(tFlickerHaronStop_Tick);
            Unloaded += (s, e) => tFlickerHaronStop.Stop();

            // 실시간 그래프 표시 초기화.
            rt_colors = new Color[2];
            rt_colors[0] = Color.FromRgb(255, 161, 00); // 온도
            rt_colors[1] = Color.FromRgb(75, 250, 6);  // 풍량

            // The two collections are appended together, with one shared timestamp per sample, in
            // UpdateRealtimeGraphCall. Their counts stay equal, which lets that method check only
            // the first collection for a backward clock.
            rtgraph_col1 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col2 = new ObservableCollection<RealtimeGraphItem>();
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col1), rt_colors[0], 2.0, Res2Str("temper"));
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col2), rt_colors[1], 2.0, Res2Str("humi"));

            // Moves the plotter's legend to the right edge; the legend lists the two series names
            // passed to AddLineGraph.
            realtimePlotter.NewLegend.HorizontalAlignment = HorizontalAlignment.Right;

            AirConOnStyle = this.Resources["AirConStateON"] as Style;
            AirConOffStyle = this.Resources["AirConStateOFF"] as Style;
        }

        /// <summary>
        /// Wraps a collection as a chart source. X is the item's Date converted through dateAxis,
        /// so points line up with the chart's time axis; Y is the item's Rate value unchanged.
        /// </summary>
        protected EnumerableDataSource<RealtimeGraphItem> CreateRealtimeGraphDataSource(ObservableCollection<RealtimeGraphItem> rates)
        {
            EnumerableDataSource<RealtimeGraphItem> ds = new EnumerableDataSource<RealtimeGraphItem>(rates);
            ds.SetXMapping(ci => dateAxis.ConvertToDouble(ci.Date));
            ds.SetYMapping(ci => ci.Rate);
            return ds;
        }

        /// <summary>
        /// Signature matches ShowGrid, so a call made off the UI thread can be queued to the
        /// dispatcher with the same arguments.
        /// </summary>
        private delegate void ShowButtonDelegate(RowDefinition control, bool b);

        /// <summary>
        /// Shows a grid row at 40 units high or collapses it to 0. When called from a thread
        /// without dispatcher access, it queues itself through BeginInvoke and returns before the
        /// height changes.
        /// </summary>
        private void ShowGrid(RowDefinition control, bool b)
        {
            if (control.CheckAccess())
            {
                if (b) control.Height = new System.Windows.GridLength(40.0);
                else control.Height = new System.Windows.GridLength(0.0);
            }
            else
            {
                control.Dispatcher.BeginInvoke(new ShowButtonDelegate(ShowGrid), new object[] { control, b });
            }
        }

        // [습도현재값] <-------------------
        private void ShowHumidCurrentInCurValuesPanel(bool bShow)
        {
            // Same thread pattern as ShowGrid: runs the Call method directly on the UI thread,
            // otherwise queues it through the panel's dispatcher with the flag as the argument.
            if (HumidCurrentInCurValuesPanel.CheckAccess()) ShowHumidCurrentInCurValuesPanelCall(bShow);
            else HumidCurrentInCurValuesPanel.Dispatcher.BeginInvoke(new ShowHumidCurrentInCurValuesPanelDelegate(ShowHumidCurrentInCurValuesPanelCall), bShow);
        }

        private delegate void ResizeCurValuesPanelDelegate(bool bShow);

        /// <summary>
        /// Must run on the UI thread. 45 units shows the panel, 0 collapses it.
        /// </summary>
        private void ShowHumidCurrentInCurValuesPanelCall(bool bShow)
        {
            if (bShow) HumidCurrentInCurValuesPanel.Height = new GridLength(45.0);
            else HumidCurrentInCurValuesPanel.Height = new GridLength(0.0);
        }

        // [설정표시] <-------------------
        private void ShowParameterSetup(Byte value, Byte compare)
        {
            // Hides the parameter panel if any bit of compare is set in value, and shows it
            // otherwise. Example: value 0x05 with compare 0x04 gives 0x04, which is greater than
            // 0, so the panel is hidden; with compare 0x02 it is shown.
            if ((value & compare) > 0)
            {
                ShowControl(bdParameterPanel, false);
            }
            else
            {
                ShowControl(bdParameterPanel, true);
            }
        }

        private delegate void ShowHumidCurrentInCurValuesPanelDelegate(bool bShow);


        /// <summary>
        /// Returns with nothing changed on a null or empty buffer. Otherwise each field follows the
        /// same pattern: look up the register's byte position, then either copy two bytes into
        /// tempBytes and read them as Int16 or UInt16, or read the single byte at position + 1. The
        /// value is then scaled, labelled and written. The current temperature and humidity are
        /// kept for the chart update at the end.
        /// </summary>
        public override void UpdateUI(byte[] data)
        {
            if (data == null) return;
            if (data.Length == 0) return;

            // Scratch buffer reused for every 16-bit field. Each mSet2ByteData call refills it
            // before BitConverter reads it, so no value carries over from one field to the next.
            byte[] tempBytes = new byte[2];
            short shData;
            ushort usData;
            // temper1 and humi1 hold the live temperature and humidity for the chart call at the
            // end of this method. temper and humi are reused as scratch for many unrelated fields.
            double temper, temper1;
            double humi, humi1;
            string msg;

            // 설정온도
            int nAddress = 0;
            // Signed setpoint at 0.1 resolution: raw 235 gives 23.5℃, and raw -35 gives -3.5℃. The
            // setter for register 246 uses a factor of 10, the inverse of this scale.
            nAddress = CalAddress.mGetConverterAddressPos(246 + nOffset);
            CalAddress.mSet2ByteData(data, tempBytes, nAddress);
            shData = BitConverter.ToInt16(tempBytes, 0);
            temper = shData * 0.1;
            msg = temper.ToString() + "℃";
            UpdateTextBlock(txtSetupTemper, msg);

            // 설정습도
            nAddress = CalAddress.mGetConverterAddressPos(247 + nOffset);
            CalAddress.mSet2ByteData(data, tempBytes, nAddress);
            // Read as unsigned, so the humidity setpoint cannot come out negative. Raw 655 shows
            // as 65.5%.
            usData = BitConverter.ToUInt16(tempBytes, 0);
            temper = usData * 0.1;
            msg = temper.ToString() + "%";
            UpdateTextBlock(txtSetupHumid, msg);

            // 냉각편차
            nAddress = CalAddress.mGetConverterAddressPos(248 + nOffset) + 1;
            temper = data[nAddress] * 0.1;
            msg = temper.ToString() + "℃";
            UpdateTextBlock(txtSetupCoolingDeviation, msg);

            // 가열편차
            nAddress = CalAddress.mGetConverterAddressPos(249 + nOffset) + 1;
            temper = data[nAddress] * 0.1;
            msg = temper.ToString() + "℃";
            UpdateTextBlock(txtSetupHeatingDeviation, msg);

            // 가습편차
            nAddress = CalAddress.mGetConverterAddressPos(250 + nOffset) + 1;
            temper = data[nAddress] * 0.1;
            msg = temper.ToString() + "%";
            UpdateTextBlock(txtSetupHumidifyDeviation, msg);

            // 제습편차
            nAddress = CalAddress.mGetConverterAddressPos(251 + nOffset) + 1;
            temper = data[nAddress] * 0.1;
            msg = temper.ToString() + "%";
            UpdateTextBlock(txtSetupDehumidifyDeviation, msg);

            // 정전복귀
            nAddress = CalAddress.mGetConverterAddressPos(252 + nOffset) + 1;
            // A zero byte means the function is off and shows the "unused" text. Otherwise the
            // byte is a count of seconds, e.g. 30 shows as "30" plus the seconds label. The four
            // delays and the pump-down below follow the same rule.
            if (data[nAddress] == 0) msg = Res2Str("unused");
            else msg = data[nAddress].ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupPowerCutReturn, msg);

            // 정지지연
            nAddress = CalAddress.mGetConverterAddressPos(253 + nOffset) + 1;
            if (data[nAddress] == 0) msg = Res2Str("unused");
            else msg = data[nAddress].ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupStopDelay, msg);

            // 냉각지연
            nAddress = CalAddress.mGetConverterAddressPos(254 + nOffset) + 1;
            if (data[nAddress] == 0) msg = Res2Str("unused");
            else msg = data[nAddress].ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupCoolingDelay, msg);

            // 가열지연
            nAddress = CalAddress.mGetConverterAddressPos(255 + nOffset) + 1;
            if (data[nAddress] == 0) msg = Res2Str("unused");
            else msg = data[nAddress].ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupHeatingDelay, msg);

            // 펌프다운
            nAddress = CalAddress.mGetConverterAddressPos(256 + nOffset) + 1;
            if (data[nAddress] == 0) msg = Res2Str("unused");
            else msg = data[nAddress].ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupPumpDown, msg);

            // 제습설정온도 - 하한
            nAddress = CalAddress.mGetConverterAddressPos(257 + nOffset);
            CalAddress.mSet2ByteData(data, tempBytes, nAddress);
            shData = BitConverter.ToInt16(tempBytes, 0);
            temper = shData * 0.1;
            msg = temper.ToString() + "℃";
            UpdateTextBlock(txtSetupDehumidLowTemper, msg);

            // 온도보정
            nAddress = CalAddress.mGetConverterAddressPos(346 + nOffset);
            CalAddress.mSet2ByteData(data, tempBytes, nAddress);
            shData = BitConverter.ToInt16(tempBytes, 0);
            temper = shData * 0.1;
            msg = temper.ToString() + "℃";
            UpdateTextBlock(txtSetupTemperCorrection, msg);

            // 습도보정
            nAddress = CalAddress.mGetConverterAddressPos(347 + nOffset);
            CalAddress.mSet2ByteData(data, tempBytes, nAddress);
            shData = BitConverter.ToInt16(tempBytes, 0);
            temper = shData * 0.1;
            msg = temper.ToString() + "%";
            UpdateTextBlock(txtSetupHumidCorrection, msg);

            // 전류보정
            nAddress = CalAddress.mGetConverterAddressPos(261 + nOffset);
            CalAddress.mSet2ByteData(data, tempBytes, nAddress);
            shData = BitConverter.ToInt16(tempBytes, 0);
            temper = shData * 0.1;
            msg = temper.ToString() + "A";
            UpdateTextBlock(txtSetupAmperCorrection, msg);

            // 할론시간
            nAddress = CalAddress.mGetConverterAddressPos(262 + nOffset);
            CalAddress.mSet2ByteData(data, tempBytes, nAddress);
            usData = BitConverter.ToUInt16(tempBytes, 0);
            if (usData == 0) msg = Res2Str("unused");
            else msg = usData.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupHalonTime, msg);

            // 에어블럭시간
            nAddress = CalAddress.mGetConverterAddressPos(263 + nOffset);
            CalAddress.mSet2ByteData(data, tempBytes, nAddress);
            usData = BitConverter.ToUInt16(tempBytes, 0);
            if (usData == 0) msg = Res2Str("unused");
            else msg = usData.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupAirblowTime, msg);

            // 1압축기
            nAddress = CalAddress.mGetConverterAddressPos(264 + nOffset);
            CalAddress.mSet2ByteData(data, tempBytes, nAddress);
            usData = BitConverter.ToUInt16(tempBytes, 0);
            if (usData == 0) msg = Res2Str("unused");
            else msg = usData.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupComp1Time, msg);

            // L.P.1
            nAddress = CalAddress.mGetConverterAddressPos(265 + nOffset);
            CalAddress.mSet2ByteData(data, tempBytes, nAddress);
            usData = BitConverter.ToUInt16(tempBytes, 0);
            if (usData == 0) msg = Res2Str("unused");
            else msg = usData.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupLP1Time, msg);

            // H.P.1
            nAddress = CalAddress.mGetConverterAddressPos(266 + nOffset);
            CalAddress.mSet2ByteData(data, tempBytes, nAddress);
            usData = BitConverter.ToUInt16(tempBytes, 0);
            if (usData == 0) msg = Res2Str("unused");
            else msg = usData.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupHP1Time, msg);

            // 2압축기
            nAddress = CalAddress.mGetConverterAddressPos(267 + nOffset);
            CalAddress.mSet2ByteData(data, tempBytes, nAddress);
            usData = BitConverter.ToUInt16(tempBytes, 0);
            if (usData == 0) msg = Res2Str("unused");
            else msg = usData.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupComp2Time, msg);

            // L.P.2
            nAddress = CalAddress.mGetConverterAddressPos(268 + nOffset);
            CalAddress.mSet2ByteData(data, tempBytes, nAddress);
            usData = BitConverter.ToUInt16(tempBytes, 0);
            if (usData == 0) msg = Res2Str("unused");
            else msg = usData.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupLP2Time, msg);

            // H.P.2
            nAddress = CalAddress.mGetConverterAddressPos(269 + nOffset);
            CalAddress.mSet2ByteData(data, tempBytes, nAddress);
            usData = BitConverter.ToUInt16(tempBytes, 0);
            if (usData == 0) msg = Res2Str("unused");
            else msg = usData.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupHP2Time, msg);

            // 히터
            nAddress = CalAddress.mGetConverterAddressPos(270 + nOffset);
            CalAddress.mSet2ByteData(data, tempBytes, nAddress);
            usData = BitConverter.ToUInt16(tempBytes, 0);
            if (usData == 0) msg = Res2Str("unused");
            else msg = usData.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupHeaterTime, msg);

            // 누수시간
            nAddress = CalAddress.mGetConverterAddressPos(271 + nOffset);
            CalAddress.mSet2ByteData(data, tempBytes, nAddress);
            usData = BitConverter.ToUInt16(tempBytes, 0);
            if (usData == 0) msg = Res2Str("unused");
            else msg = usData.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupWaterLeak, msg);

            // 원격신호시간
            nAddress = CalAddress.mGetConverterAddressPos(272 + nOffset);
            CalAddress.mSet2ByteData(data, tempBytes, nAddress);
            usData = BitConverter.ToUInt16(tempBytes, 0);
            if (usData == 0) msg = Res2Str("unused");
            else msg = usData.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupRemoteTime, msg);

            // 입력전원설정
            nAddress = CalAddress.mGetConverterAddressPos(276 + nOffset) + 1;
            if (data[nAddress] == 0) msg = "220V";
            else if (data[nAddress] == 1) msg = "380V";
            else if (data[nAddress] == 2) msg = "400V";
            else if (data[nAddress] == 3) msg = "440V";
            UpdateTextBlock(txtSetupVoltage, msg);

            // 가습용량설정
            nAddress = CalAddress.mGetConverterAddressPos(277 + nOffset) + 1;
            // Capacity byte shown as is, without scaling: 25 gives "25Kg". Its setter bounds it to
            // 2–45.
            msg = data[nAddress].ToString() + "Kg";
            UpdateTextBlock(txtSetupCapacity, msg);

            // 배출주기설정
            nAddress = CalAddress.mGetConverterAddressPos(278 + nOffset) + 1;
            msg = data[nAddress].ToString() + Res2Str("count");
            UpdateTextBlock(txtSetupDrainCount, msg);

            // 가습설정
            nAddress = CalAddress.mGetConverterAddressPos(279 + nOffset) + 1;
            // Only byte 1 selects the "electrode" label; every other value, including 0 and 2,
            // shows "heat_type".
            if (data[nAddress] == 1) msg = Res2Str("electrode");
            else msg = Res2Str("heat_type");
            UpdateTextBlock(txtSetupHumidType, msg);

            // 냉각설정
            nAddress = CalAddress.mGetConverterAddressPos(280 + nOffset) + 1;
            // Step code: 0 is off, 1 or 2 is shown as that many steps, and 3 is proportional
            // control. The same scheme applies to the humidify setting.
            if (data[nAddress] == 0) msg = Res2Str("unused");
            else if (data[nAddress] > 0 && data[nAddress] < 3)
                msg = data[nAddress].ToString() + Res2Str("step");
            else if (data[nAddress] == 3) msg = Res2Str("proportion");
            UpdateTextBlock(txtSetupCoolingStep, msg);

            // 제습설정
            nAddress = CalAddress.mGetConverterAddressPos(281 + nOffset) + 1;
            // The dehumidify type decides both bMode and how register 282 is decoded. Under
            // cooling, 1–2 are steps and 3 is proportional. Under heating, 1–5 are steps and 6 is
            // proportional. When unused, both text blocks read "unused" and register 282 is not
            // read.
            if (data[nAddress] == 0)
            {
                bMode = MODE.UNUSERD;
                msg = Res2Str("unused");
                UpdateTextBlock(txtSetupDehumidType, msg);
                UpdateTextBlock(txtSetupDehumidStep, Res2Str("unused"));
            }
            else if (data[nAddress] == 1)
            {
                bMode = MODE.COOLING;
                msg = Res2Str("cooling");
                UpdateTextBlock(txtSetupDehumidType, msg);

                nAddress = CalAddress.mGetConverterAddressPos(282 + nOffset) + 1;
                if (data[nAddress] == 0) msg = Res2Str("unused");
                else if (data[nAddress] > 0 && data[nAddress] < 3)
                    msg = data[nAddress].ToString() + Res2Str("step");
                else if (data[nAddress] == 3) msg = Res2Str("proportion");
                else msg = "unknown";
                UpdateTextBlock(txtSetupDehumidStep, msg);
            }
            else if (data[nAddress] == 2)
            {
                bMode = MODE.HEATING;
                msg = Res2Str("heating");
                UpdateTextBlock(txtSetupDehumidType, msg);

                nAddress = CalAddress.mGetConverterAddressPos(282 + nOffset) + 1;
                if (data[nAddress] == 0) msg = Res2Str("unused");
                else if (data[nAddress] > 0 && data[nAddress] < 6)
                    msg = data[nAddress].ToString() + Res2Str("step");
                else if (data[nAddress] == 6) msg = Res2Str("proportion");
                UpdateTextBlock(txtSetupDehumidStep, msg);
            }

            // 가열설정
            nAddress = CalAddress.mGetConverterAddressPos(283 + nOffset) + 1;
            // Heating allows up to five steps with 6 as proportional, the same range used for
            // heating-based dehumidify and offered by btnSetupHeatingStep_Click.
            if (data[nAddress] == 0) msg = Res2Str("unused");
            else if (data[nAddress] > 0 && data[nAddress] < 6)
                msg = data[nAddress].ToString() + Res2Str("step");
            else if (data[nAddress] == 6) msg = Res2Str("proportion");
            UpdateTextBlock(txtSetupHeatingStep, msg);

            // 습도설정
            nAddress = CalAddress.mGetConverterAddressPos(284 + nOffset) + 1;
            if (data[nAddress] == 0) msg = Res2Str("unused");
            else if (data[nAddress] > 0 && data[nAddress] < 3)
                msg = data[nAddress].ToString() + Res2Str("step");
            else if (data[nAddress] == 3) msg = Res2Str("proportion");
            UpdateTextBlock(txtSetupHumidStep, msg);

            // 냉각용량절환
            nAddress = CalAddress.mGetConverterAddressPos(285 + nOffset) + 1;
            // Capacity switching: 0 shows the sequential label and 1 the integral label. The
            // humidify switching field decodes the same way.
            if (data[nAddress] == 0) msg = Res2Str("seq_shift");
            else if (data[nAddress] == 1) msg = Res2Str("integral_shift");
            UpdateTextBlock(txtSetupCoolingSwitching, msg);

            // 가열용량절환
            nAddress = CalAddress.mGetConverterAddressPos(286 + nOffset) + 1;
            if (data[nAddress] == 0) msg = Res2Str("seq_shift");
            else if (data[nAddress] == 1) msg = Res2Str("integral_shift");
            UpdateTextBlock(txtSetupHeatingSwitching, msg);

            // AO1
            nAddress = CalAddress.mGetConverterAddressPos(287 + nOffset) + 1;
            // Analog output assignment codes 0–5, in the same order as the lists the btnSetupAo
            // handlers build, so the shown label and the dialog selection match.
            CalAddress.mSet2ByteData(data, tempBytes, nAddress);
            usData = BitConverter.ToUInt16(tempBytes, 0);
            if (usData == 0) msg = Res2Str("cooling_prop");
            else if (data[nAddress] == 1) msg = Res2Str("heating_prop");
            else if (data[nAddress] == 2) msg = Res2Str("humi_prop");
            else if (data[nAddress] == 3) msg = Res2Str("air_blow_prop");
            else if (data[nAddress] == 4) msg = Res2Str("temper_prop");
            else if (data[nAddress] == 5) msg = Res2Str("humidity_prop");
            UpdateTextBlock(txtSetupAo1, msg);

            // AO2
            nAddress = CalAddress.mGetConverterAddressPos(288 + nOffset) + 1;
            CalAddress.mSet2ByteData(data, tempBytes, nAddress);
            usData = BitConverter.ToUInt16(tempBytes, 0);
            if (usData == 0) msg = Res2Str("cooling_prop");
            else if (data[nAddress] == 1) msg = Res2Str("heating_prop");
            else if (data[nAddress] == 2) msg = Res2Str("humi_prop");
            else if (data[nAddress] == 3) msg = Res2Str("air_blow_prop");
            else if (data[nAddress] == 4) msg = Res2Str("temper_prop");
            else if (data[nAddress] == 5) msg = Res2Str("humidity_prop");
            UpdateTextBlock(txtSetupAo2, msg);

            // AO3
            nAddress = CalAddress.mGetConverterAddressPos(289 + nOffset) + 1;
            CalAddress.mSet2ByteData(data, tempBytes, nAddress);
            usData = BitConverter.ToUInt16(tempBytes, 0);
            if (usData == 0) msg = Res2Str("cooling_prop");
            else if (data[nAddress] == 1) msg = Res2Str("heating_prop");
            else if (data[nAddress] == 2) msg = Res2Str("humi_prop");
            else if (data[nAddress] == 3) msg = Res2Str("air_blow_prop");
            else if (data[nAddress] == 4) msg = Res2Str("temper_prop");
            else if (data[nAddress] == 5) msg = Res2Str("humidity_prop");
            UpdateTextBlock(txtSetupAo3, msg);

            // AO4
            nAddress = CalAddress.mGetConverterAddressPos(290 + nOffset) + 1;
            CalAddress.mSet2ByteData(data, tempBytes, nAddress);
            usData = BitConverter.ToUInt16(tempBytes, 0);
            if (data[nAddress] == 0) msg = Res2Str("cooling_prop");
            else if (data[nAddress] == 1) msg = Res2Str("heating_prop");
            else if (data[nAddress] == 2) msg = Res2Str("humi_prop");
            else if (data[nAddress] == 3) msg = Res2Str("air_blow_prop");
            else if (data[nAddress] == 4) msg = Res2Str("temper_prop");
            else if (data[nAddress] == 5) msg = Res2Str("humidity_prop");
            UpdateTextBlock(txtSetupAo4, msg);

            // 압축기1
            nAddress = CalAddress.mGetConverterAddressPos(291 + nOffset);
            // Accumulated run hours, unscaled and unsigned: 0–65535 hours. The nine counters run
            // from register 291 through 299 in order.
            CalAddress.mSet2ByteData(data, tempBytes, nAddress);
            usData = BitConverter.ToUInt16(tempBytes, 0);
            msg = usData.ToString() + Res2Str("hours");
            UpdateTextBlock(txtComp1AccumTime, msg);

            // 압축기2
            nAddress = CalAddress.mGetConverterAddressPos(292 + nOffset);
            CalAddress.mSet2ByteData(data, tempBytes, nAddress);
            usData = BitConverter.ToUInt16(tempBytes, 0);
            msg = usData.ToString() + Res2Str("hours");
            UpdateTextBlock(txtComp2AccumTime, msg);

            // 전기히터
            nAddress = CalAddress.mGetConverterAddressPos(293 + nOffset);
            CalAddress.mSet2ByteData(data, tempBytes, nAddress);
            usData = BitConverter.ToUInt16(tempBytes, 0);
            msg = usData.ToString() + Res2Str("hours");
            UpdateTextBlock(txtHeater1AccumTime, msg);

            // 온수밸브1
            nAddress = CalAddress.mGetConverterAddressPos(294 + nOffset);
            CalAddress.mSet2ByteData(data, tempBytes, nAddress);
            usData = BitConverter.ToUInt16(tempBytes, 0);
            msg = usData.ToString() + Res2Str("hours");
            UpdateTextBlock(txtHeater2AccumTime, msg);

            // 증기밸브1
            nAddress = CalAddress.mGetConverterAddressPos(295 + nOffset);
            CalAddress.mSet2ByteData(data, tempBytes, nAddress);
            usData = BitConverter.ToUInt16(tempBytes, 0);
            msg = usData.ToString() + Res2Str("hours");
            UpdateTextBlock(txtHeater3AccumTime, msg);

            // 온수밸브2
            nAddress = CalAddress.mGetConverterAddressPos(296 + nOffset);
            CalAddress.mSet2ByteData(data, tempBytes, nAddress);
            usData = BitConverter.ToUInt16(tempBytes, 0);
            msg = usData.ToString() + Res2Str("hours");
            UpdateTextBlock(txtHeater4AccumTime, msg);

            // 증기밸브2
            nAddress = CalAddress.mGetConverterAddressPos(297 + nOffset);
            CalAddress.mSet2ByteData(data, tempBytes, nAddress);
            usData = BitConverter.ToUInt16(tempBytes, 0);
            msg = usData.ToString() + Res2Str("hours");
            UpdateTextBlock(txtHeater5AccumTime, msg);

            // 증기밸브3
            nAddress = CalAddress.mGetConverterAddressPos(298 + nOffset);
            CalAddress.mSet2ByteData(data, tempBytes, nAddress);
            usData = BitConverter.ToUInt16(tempBytes, 0);
            msg = usData.ToString() + Res2Str("hours");
            UpdateTextBlock(txtHumid1AccumTime, msg);

            // 배수밸브
            nAddress = CalAddress.mGetConverterAddressPos(299 + nOffset);
            CalAddress.mSet2ByteData(data, tempBytes, nAddress);
            usData = BitConverter.ToUInt16(tempBytes, 0);
            msg = usData.ToString() + Res2Str("hours");
            UpdateTextBlock(txtHumid2AccumTime, msg);

            // 고온경보
            nAddress = CalAddress.mGetConverterAddressPos(300 + nOffset);
            // Temperature alarms use -201 as the "unused" value rather than 0, because 0℃ is a
            // valid limit. Other raw values scale by 0.1, e.g. 300 gives 30.0℃. The setters offer
            // -201 (-20.1 at a factor of 10) as their matched "unused" value.
            CalAddress.mSet2ByteData(data, tempBytes, nAddress);
            shData = BitConverter.ToInt16(tempBytes, 0);
            if (shData == -201) msg = Res2Str("unused");
            else
            {
                temper = shData * 0.1;
                msg = temper.ToString() + "℃";
            }
            UpdateTextBlock(txtSetupHighTemper, msg);

            // 고습경보
            nAddress = CalAddress.mGetConverterAddressPos(301 + nOffset);
            CalAddress.mSet2ByteData(data, tempBytes, nAddress);
            shData = BitConverter.ToInt16(tempBytes, 0);
            // Humidity alarms use 0 as "unused", so a 0.0% limit cannot be shown. Raw 850 gives
            // 85.0%.
            if (shData == 0) msg = Res2Str("unused");
            else
            {
                temper = shData * 0.1;
                msg = temper.ToString() + "%";
            }
            UpdateTextBlock(txtSetupHighHumid, msg);

            // 저온경보
            nAddress = CalAddress.mGetConverterAddressPos(302 + nOffset);
            CalAddress.mSet2ByteData(data, tempBytes, nAddress);
            shData = BitConverter.ToInt16(tempBytes, 0);
            if (shData == -201) msg = Res2Str("unused");
            else
            {
                temper = shData * 0.1;
                msg = temper.ToString() + "℃";
            }
            UpdateTextBlock(txtSetupLowTemper, msg);

            // 저습경보
            nAddress = CalAddress.mGetConverterAddressPos(303 + nOffset);
            CalAddress.mSet2ByteData(data, tempBytes, nAddress);
            shData = BitConverter.ToInt16(tempBytes, 0);
            if (shData == 0) msg = Res2Str("unused");
            else
            {
                temper = shData * 0.1;
                msg = temper.ToString() + "%";
            }
            UpdateTextBlock(txtSetupLowHumid, msg);


            // 냉각시 습도 
            nAddress = CalAddress.mGetConverterAddressPos(304 + nOffset) + 1;
            // The coding is inverted compared with the other on/off fields: 0 shows "used" and 1
            // shows "unused". btnSetupCoolingHumid_Click lists them in the same order, so codes
            // round-trip.
            if (data[nAddress] == 0) msg = Res2Str("used");
            else if (data[nAddress] == 1) msg = Res2Str("unused");
            UpdateTextBlock(txtSetupCoolingHumid, msg);

            // 가습용량절환
            nAddress = CalAddress.mGetConverterAddressPos(306 + nOffset) + 1;
            if (data[nAddress] == 0) msg = Res2Str("seq_shift");
            else if (data[nAddress] == 1) msg = Res2Str("integral_shift");
            UpdateTextBlock(txtSetupHumidSwitching, msg);

            // 가습지연
            nAddress = CalAddress.mGetConverterAddressPos(307 + nOffset);
            // Unlike the other delays, this one is read as a full 16-bit register.
            CalAddress.mSet2ByteData(data, tempBytes, nAddress);
            usData = BitConverter.ToUInt16(tempBytes, 0);
            if (usData == 0) msg = Res2Str("unused");
            else msg = usData.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupHumiDelay, msg);

            // 제습온도
            nAddress = CalAddress.mGetConverterAddressPos(308 + nOffset);
            // Upper dehumidify temperature, signed at 0.1 resolution like the lower limit at
            // register 257. Both setters bound the value to -20.0–85.0℃.
            CalAddress.mSet2ByteData(data, tempBytes, nAddress);
            shData = BitConverter.ToInt16(tempBytes, 0);
            temper = shData * 0.1;
            msg = temper.ToString() + "℃";
            UpdateTextBlock(txtSetupDehumidHighTemper, msg);

            // POWER indicator (design - LED(ON|OFF) )
            int output_addr = CalAddress.mGetConverterAddressPos(244);
            SetImagePowerButton(imgPower, data[output_addr + 1], 1);

            if ((data[output_addr + 1] & 4) > 0) SetAirConState(bdCooing, true);
            else SetAirConState(bdCooing, false);

            if ((data[output_addr + 1] & 8) > 0) SetAirConState(bdHeating, true);
            else SetAirConState(bdHeating, false);

            if ((data[output_addr + 1] & 16) > 0) SetAirConState(bdHumid, true);
            else SetAirConState(bdHumid, false);

            if ((data[output_addr + 1] & 32) > 0) SetAirConState(bdDeHumid, true);
            else SetAirConState(bdDeHumid, false);

            // Warning(Fault) 
            nAddress = CalAddress.mGetConverterAddressPos(242 + nOffset) + 1;

            SetLEDForWarning(data[nAddress], 0x01, imgWarnAirBlower); // 송풍기
            SetLEDForWarning(data[nAddress], 0x02, imgWarnComp1);     // 압축기1
            SetLEDForWarning(data[nAddress], 0x04, imgWarnComp2);     // 압축기2
            SetLEDForWarning(data[nAddress], 0x08, imgWarnTemperSensor); // 온습도 Sensor결함
            SetLEDForWarning(data[nAddress], 0x10, imgWarnHumidSensor);  // 습도 감지기 오염
            SetLEDForWarning(data[nAddress], 0x20, imgWarnWaterLeakCheck);  // 누수감지기 확인
            nAddress = CalAddress.mGetConverterAddressPos(242 + nOffset);

            SetLEDForWarning(data[nAddress], 0x01, imgWarnHighTemper);     // 고온경보
            SetLEDForWarning(data[nAddress], 0x02, imgWarnLowTemper);      // 저온경보
            SetLEDForWarning(data[nAddress], 0x08, imgWarnLowHumid);       // 저습경보
            SetLEDForWarning(data[nAddress], 0x10, imgWarnHighHumid);      // 고습경보
            SetLEDForWarning(data[nAddress], 0x40, imgWarnLP1unstable);    // LP1 불안정
            SetLEDForWarning(data[nAddress], 0x80, imgWarnLP2unstable);    // LP2 불안정
            nAddress = CalAddress.mGetConverterAddressPos(243 + nOffset) + 1;

            SetLEDForWarning(data[nAddress], 0x01, imgWarnLP1Ckeck);       // LP1확인
            SetLEDForWarning(data[nAddress], 0x02, imgWarnHP1Ckeck);       // HP1확인
            SetLEDForWarning(data[nAddress], 0x04, imgWarnLP2Ckeck);       // LP2확인
            SetLEDForWarning(data[nAddress], 0x08, imgWarnHP2Ckeck);       // HP2확인
            SetLEDForWarning(data[nAddress], 0x10, imgWarnHeater);         // 힐터
            SetLEDForWarning(data[nAddress], 0x20, imgWarnAmpereLack);     // 수위부족
            SetLEDForWarning(data[nAddress], 0x40, imgWarnDrainCheck);     // 배출밸브확인
            SetLEDForWarning(data[nAddress], 0x80, imgWarnOverAmpereCheck);     // 과전류 상태

            nAddress = CalAddress.mGetConverterAddressPos(243 + nOffset);
            SetLEDForWarning(data[nAddress], 0x01, imgWarnWaterSupplyP);    // 급수펌프경고
            SetLEDForWarning(data[nAddress], 0x02, imgWarnWaterLevelConnectCheck);    // 수위센서연결확인
            SetLEDForWarning(data[nAddress], 0x04, imgWarnWaterSupplyE);    // 급수밸브경고
            SetLEDForWarning(data[nAddress], 0x08, imgWarnWaterHumid);      // 습도상승경고

            // Output Indicator(Status)
            output_addr = CalAddress.mGetConverterAddressPos(207);

            SetLEDForSystem(data[output_addr + 1], 0x01, imgOutputAirBlower);  // 송풍기
            SetLEDForSystem(data[output_addr + 1], 0x02, imgOutputSol1);       // 1냉매밸브
            SetLEDForSystem(data[output_addr + 1], 0x04, imgOutputComp1);      // 압축기1
            SetLEDForSystem(data[output_addr + 1], 0x08, imgOutputSol2);       // 2냉매밸브
            SetLEDForSystem(data[output_addr + 1], 0x10, imgOutputComp2);      // 압축기2
            SetLEDForSystem(data[output_addr + 1], 0x20, imgOutputHeater1);    // 전기히터1
            SetLEDForSystem(data[output_addr + 1], 0x40, imgOutputHeater2);    // 전기히터2

            SetLEDForSystem(data[output_addr], 0x01, imgOutputHeater3);    // 온수밸브1
            SetLEDForSystem(data[output_addr], 0x02, imgOutputHeater4);    // 온수밸브2
            SetLEDForSystem(data[output_addr], 0x04, imgOutputHeater5);    // 온수밸브3
            SetLEDForSystem(data[output_addr], 0x08, imgOutputHumid1);     // 증기밸브1
            SetLEDForSystem(data[output_addr], 0x10, imgOutputHumid2);     // 증기밸브2
            SetLEDForSystem(data[output_addr], 0x20, imgOutputWaterSupply); // 급수밸브
            SetLEDForSystem(data[output_addr], 0x40, imgOutputDrain);      // 배상밸브

            // Steam animation runs while either steam-valve bit (0x08 or 0x10 of the byte at the
            // position) is set.
            if ((data[output_addr] & 0x08) > 0 || (data[output_addr] & 0x10) > 0) // 가습 동작중
                UpdateAnimation(ani, "Stream", true);
            else
                UpdateAnimation(ani, "Stream", false);
            
            // 공조기 애니메이션
            if ((data[output_addr + 1] & 0x01) > 0)     // AirBlower
            {
                UpdateAnimation(ani, "AirBlower", true);
                UpdateAnimation(ani, "AirExhaust", true);
                UpdateAnimation(ani, "AirIntake", true);
            }
            else
            {
                UpdateAnimation(ani, "AirBlower", false);
                UpdateAnimation(ani, "AirExhaust", false);
                UpdateAnimation(ani, "AirIntake", false);
            }
            // The evaporator runs if any refrigerant valve or compressor bit of either cycle is
            // set. Each cycle's pipe tests only its own valve and compressor pair.
            if ((data[output_addr + 1] & 0x02) > 0 || (data[output_addr + 1] & 0x04) > 0 ||
                (data[output_addr + 1] & 0x08) > 0 || (data[output_addr + 1] & 0x10) > 0)     // Evaporator
                UpdateAnimation(ani, "Evaporator", true);
            else
                UpdateAnimation(ani, "Evaporator", false);

            if ((data[output_addr + 1] & 0x02) > 0 || (data[output_addr + 1] & 0x04) > 0)    // Cycle1Pipe
                UpdateAnimation(ani, "Cycle1Pipe", true);
            else
                UpdateAnimation(ani, "Cycle1Pipe", false);
            if ((data[output_addr + 1] & 0x08) > 0 || (data[output_addr + 1] & 0x10) > 0)    // Cycle2Pipe
                UpdateAnimation(ani, "Cycle2Pipe", true);
            else
                UpdateAnimation(ani, "Cycle2Pipe", false);
            if ((data[output_addr + 1] & 0x02) > 0)    // Cycle1SolenoidValve
                UpdateAnimation(ani, "Cycle1SolenoidValve", true);
            else
                UpdateAnimation(ani, "Cycle1SolenoidValve", false);
            if ((data[output_addr + 1] & 0x08) > 0)    // Cycle2SolenoidValve
                UpdateAnimation(ani, "Cycle2SolenoidValve", true);
            else
                UpdateAnimation(ani, "Cycle2SolenoidValve", false);
            // One compressor bit drives three animations at once: compressor, condenser and
            // condenser fan for that cycle.
            if ((data[output_addr + 1] & 0x04) > 0)    // Cycle1Compressor
            {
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
            if ((data[output_addr + 1] & 0x10) > 0)    // Cycle2Compressor
            {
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

            // The heater animation combines both bytes: electric heater bits 0x20 and 0x40 of the
            // + 1 byte, or hot-water valve bits 0x01–0x04 of the byte at the position.
            if ((data[output_addr + 1] & 0x20) > 0 || (data[output_addr + 1] & 0x40) > 0 ||
                (data[output_addr] & 0x01) > 0 || (data[output_addr] & 0x02) > 0 || (data[output_addr] & 0x04) > 0)     // Heater
                UpdateAnimation(ani, "Heater", true);
            else
                UpdateAnimation(ani, "Heater", false);

            // 현재 온도값.
            nAddress = CalAddress.mGetConverterAddressPos(211 + nOffset);
            // Kept in temper1, not temper, because temper is reused for the sensor current next
            // and this value must survive until the chart update.
            CalAddress.mSet2ByteData(data, tempBytes, nAddress);
            shData = BitConverter.ToInt16(tempBytes, 0);
            temper1 = shData * 0.1;
            msg = temper1.ToString() + "℃";
            UpdateTextBlock(curTemper, msg);

            // 현재 습도값.
            nAddress = CalAddress.mGetConverterAddressPos(212 + nOffset);
            // Humidity is read as signed here, unlike the unsigned humidity setpoint. Raw 552
            // gives 55.2%, stored in humi1 for the chart.
            CalAddress.mSet2ByteData(data, tempBytes, nAddress);
            shData = BitConverter.ToInt16(tempBytes, 0);
            humi1 = shData * 0.1;
            msg = humi1.ToString() + "%";
            UpdateTextBlock(curHumid, msg);

            // 습도 감지기 전류값
            nAddress = CalAddress.mGetConverterAddressPos(213 + nOffset);
            // Humidity-sensor current in amps at 0.1 resolution: raw 12 gives 1.2A.
            CalAddress.mSet2ByteData(data, tempBytes, nAddress);
            shData = BitConverter.ToInt16(tempBytes, 0);
            temper = shData * 0.1;
            msg = temper.ToString() + "A";
            UpdateTextBlock(curHumidCurrent, msg);

            //AO1비례출력
            nAddress = CalAddress.mGetConverterAddressPos(222 + nOffset) + 1;
            // Analog output levels are single bytes shown as whole percent without scaling: byte
            // 75 gives "75%".
            msg = data[nAddress].ToString() + "%";
            UpdateTextBlock(txtAO1, msg);

            //AO2비례출력
            nAddress = CalAddress.mGetConverterAddressPos(223 + nOffset) + 1;
            msg = data[nAddress].ToString() + "%";
            UpdateTextBlock(txtAO2, msg);

            //AO3비례출력
            nAddress = CalAddress.mGetConverterAddressPos(224 + nOffset) + 1;
            msg = data[nAddress].ToString() + "%";
            UpdateTextBlock(txtAO3, msg);

            //AO4비례출력
            nAddress = CalAddress.mGetConverterAddressPos(225 + nOffset) + 1;
            msg = data[nAddress].ToString() + "%";
            UpdateTextBlock(txtAO4, msg);

            // 원격 정지 Display
            nAddress = CalAddress.mGetConverterAddressPos(214 + nOffset) + 1;
            // A nonzero flag starts blinking. The IsEnabled check leaves an already blinking timer
            // as it is. A zero flag stops the timer and hides the text, so the text is not left
            // visible in the middle of a blink. The Halon flag below works the same way.
            if (data[nAddress] > 0)
            {
                if (!tFlickerRemoteStop.IsEnabled) tFlickerRemoteStop.IsEnabled = true;
            }
            else
            {
                tFlickerRemoteStop.IsEnabled = false;
                ShowControl(txtRemoteStop, false);
            }

            // Halon 정지 지연 Display
            nAddress = CalAddress.mGetConverterAddressPos(215 + nOffset) + 1;
            if (data[nAddress] > 0)
            {
                if (!tFlickerHaronStop.IsEnabled) tFlickerHaronStop.IsEnabled = true;
            }
            else
            {
                tFlickerHaronStop.IsEnabled = false;
                ShowControl(txtHaronStop, false);
            }

            // 운전모드
            nAddress = CalAddress.mGetConverterAddressPos(309 + nOffset) + 1;

            // Run mode codes 0–4, matching the list built in btnSetupMode_Click.
            if (data[nAddress] == 0)
            {
                msg = Res2Str("isothermal_isohumidity");
            }
            else if (data[nAddress] == 1)
            {
                msg = Res2Str("cooling_mode");
            }
            else if (data[nAddress] == 2)
            {
                msg = Res2Str("heating_mode");
            }
            else if (data[nAddress] == 3)
            {
                msg = Res2Str("dehumi_mode");
            }
            else if (data[nAddress] == 4)
            {
                msg = Res2Str("air_blow_mode");
            }

            UpdateTextBlock(txtSetupMode, msg);

            // 공기배출량
            nAddress = CalAddress.mGetConverterAddressPos(310 + nOffset) + 1;
            // Air output byte shown as whole percent; its setter allows 0–100 at a factor of 1.
            msg = data[nAddress].ToString() + "%";
            UpdateTextBlock(txtSetupAirblowOut, msg);

            // 스케줄 사용 유무
            nAddress = CalAddress.mGetConverterAddressPos(313 + nOffset);
            CalAddress.mSet2ByteData(data, tempBytes, nAddress);
            shData = BitConverter.ToInt16(tempBytes, 0);

            // Any nonzero value, negative included, counts as in use: the schedule border is shown
            // and the "used" text displayed. Zero hides the border.
            if (shData == 0)
            {
               msg = Res2Str("unused");
               ShowControl(bdSchedule, false);
            }
            else
            {
                msg = Res2Str("used");
                ShowControl(bdSchedule, true);
            }

            UpdateTextBlock(txtSchedule, msg);


            // 콤프 헌팅
            nAddress = CalAddress.mGetConverterAddressPos(348 + nOffset) + 1;
            // Hunting count shown as a plain byte; its setter bounds it to 0–20.
            msg = data[nAddress].ToString() + "회";
            UpdateTextBlock(txtSetupCompHunting, msg);

            // 남은 시간표시
            nAddress = CalAddress.mGetConverterAddressPos(216 + nOffset) + 1;

            // Remaining times are single bytes of seconds, so they show from 0 to 255; there is no
            // "unused" case.
            msg = data[nAddress].ToString() + Res2Str("sec");
            UpdateTextBlock(txtremainingtime, msg);

            // 압축기 지연시간
            nAddress = CalAddress.mGetConverterAddressPos(350 + nOffset) + 1;

            if (data[nAddress] == 0) msg = Res2Str("unused");
            else msg = data[nAddress].ToString() + Res2Str("sec");
            UpdateTextBlock(txtcompdelay, msg);

            // DI11 input mode: 0 shows the "remote" label, 1 the "humidify" label, matching
            // btnDI11Input_Click.
            nAddress = CalAddress.mGetConverterAddressPos(349 + nOffset) + 1;

            if (data[nAddress] == 0) msg = Res2Str("remote");
            else if (data[nAddress] == 1) msg = Res2Str("humidify");
            UpdateTextBlock(txtSetupDI11InPut, msg);



            //남은지연시간 표시
            nAddress = CalAddress.mGetConverterAddressPos(217 + nOffset) + 1;

            msg = data[nAddress].ToString() + Res2Str("sec");
            UpdateTextBlock(txtremainingdelaytime, msg);

            // Ao1 보정
            nAddress = CalAddress.mGetConverterAddressPos(351 + nOffset);
            // AO corrections are signed and unscaled, unlike most other signed fields: raw -15
            // shows "-15%". Their setters use a factor of 1 and ±20.
            CalAddress.mSet2ByteData(data, tempBytes, nAddress);
            shData = BitConverter.ToInt16(tempBytes, 0);
            humi = shData ;
            msg = humi.ToString() + "%";
            UpdateTextBlock(txtSetupcorAO1, msg);

            // Ao2 보정
            nAddress = CalAddress.mGetConverterAddressPos(352 + nOffset);
            CalAddress.mSet2ByteData(data, tempBytes, nAddress);
            shData = BitConverter.ToInt16(tempBytes, 0);
            humi = shData ;
            msg = humi.ToString() + "%";
            UpdateTextBlock(txtSetupcorAO2, msg);

            // Ao3 보정
            nAddress = CalAddress.mGetConverterAddressPos(353 + nOffset);
            CalAddress.mSet2ByteData(data, tempBytes, nAddress);
            shData = BitConverter.ToInt16(tempBytes, 0);
            humi = shData;
            msg = humi.ToString() + "%";
            UpdateTextBlock(txtSetupcorAO3, msg);

            // Ao4 보정
            nAddress = CalAddress.mGetConverterAddressPos(354 + nOffset);
            CalAddress.mSet2ByteData(data, tempBytes, nAddress);
            shData = BitConverter.ToInt16(tempBytes, 0);
            humi = shData ;
            msg = humi.ToString() + "%";
            UpdateTextBlock(txtSetupcorAO4, msg);


            //AO1출력
            nAddress = CalAddress.mGetConverterAddressPos(355 + nOffset) + 1;
            // Output signal type: 0 shows "0V/0mA" and 1 shows "2V/4mA", matching the two-item
            // lists in the btnOutputAo handlers.
            if (data[nAddress] == 0) msg = "0V/0mA";
            else if (data[nAddress] == 1) msg = "2V/4mA";
            UpdateTextBlock(txtOutputAO1, msg);

            //AO2출력
            nAddress = CalAddress.mGetConverterAddressPos(356 + nOffset) + 1;
            if (data[nAddress] == 0) msg = "0V/0mA";
            else if (data[nAddress] == 1) msg = "2V/4mA";
            UpdateTextBlock(txtOutputAO2, msg);

            //AO3출력
            nAddress = CalAddress.mGetConverterAddressPos(357 + nOffset) + 1;
            if (data[nAddress] == 0) msg = "0V/0mA";
            else if (data[nAddress] == 1) msg = "2V/4mA";
            UpdateTextBlock(txtOutputAO3, msg);

            //AO4출력
            nAddress = CalAddress.mGetConverterAddressPos(358 + nOffset) + 1;
            if (data[nAddress] == 0) msg = "0V/0mA";
            else if (data[nAddress] == 1) msg = "2V/4mA";
            UpdateTextBlock(txtOutputAO4, msg);


            // 댐퍼 제어 1
            nAddress = CalAddress.mGetConverterAddressPos(359 + nOffset);
            // Damper outputs are signed 16-bit whole percent with no scaling: raw 60 shows "60%".
            CalAddress.mSet2ByteData(data, tempBytes, nAddress);
            shData = BitConverter.ToInt16(tempBytes, 0);
            humi= shData;
            msg = humi.ToString() + "%";
            UpdateTextBlock(txtDamper1, msg);

            // 댐퍼 제어 2
            nAddress = CalAddress.mGetConverterAddressPos(360 + nOffset);
            CalAddress.mSet2ByteData(data, tempBytes, nAddress);
            shData = BitConverter.ToInt16(tempBytes, 0);
            humi = shData ;
            msg = humi.ToString() + "%";
            UpdateTextBlock(txtDamper2, msg);

            // 댐퍼 제어 3
            nAddress = CalAddress.mGetConverterAddressPos(361 + nOffset);
            CalAddress.mSet2ByteData(data, tempBytes, nAddress);
            shData = BitConverter.ToInt16(tempBytes, 0);
            humi = shData;
            msg = humi.ToString() + "%";
            UpdateTextBlock(txtDamper3, msg);

            // 댐퍼 제어 4
            nAddress = CalAddress.mGetConverterAddressPos(362 + nOffset);
            CalAddress.mSet2ByteData(data, tempBytes, nAddress);
            shData = BitConverter.ToInt16(tempBytes, 0);
            humi = shData ;
            msg = humi.ToString() + "%";
            UpdateTextBlock(txtDamper4, msg);


            // 댐퍼 지연 
            nAddress = CalAddress.mGetConverterAddressPos(363 + nOffset) + 1;

            // Damper delay follows the single-byte delay rule: 0 shows "unused", otherwise seconds
            // up to 255.
            if (data[nAddress] == 0) msg = Res2Str("unused");
            else msg = data[nAddress].ToString() + Res2Str("sec");
            UpdateTextBlock(txtdamperdelay, msg);


            // Input Indicator
            nAddress = CalAddress.mGetConverterAddressPos(275);

            UpdateTextBlock(txtCPHalon, (data[nAddress + 1] & 0x01) > 0 ? "N.C" : "N.O");
            UpdateTextBlock(txtCPAirblower, (data[nAddress + 1] & 0x02) > 0 ? "N.C" : "N.O");
            UpdateTextBlock(txtCPComp1, (data[nAddress + 1] & 0x04) > 0 ? "N.C" : "N.O");
            UpdateTextBlock(txtLP1, (data[nAddress + 1] & 0x08) > 0 ? "N.C" : "N.O");
            UpdateTextBlock(txtHP1, (data[nAddress + 1] & 0x10) > 0 ? "N.C" : "N.O");
            UpdateTextBlock(txtCPComp2, (data[nAddress + 1] & 0x20) > 0 ? "N.C" : "N.O");
            UpdateTextBlock(txtLP2, (data[nAddress + 1] & 0x40) > 0 ? "N.C" : "N.O");
            UpdateTextBlock(txtHP2, (data[nAddress + 1] & 0x80) > 0 ? "N.C" : "N.O");
            UpdateTextBlock(txtCPHeating, (data[nAddress] & 0x01) > 0 ? "N.C" : "N.O");
            UpdateTextBlock(txtCPWL, (data[nAddress] & 0x02) > 0 ? "N.C" : "N.O");
            UpdateTextBlock(txtCPHumi, (data[nAddress] & 0x04) > 0 ? "N.C" : "N.O");

            // Sends the live temperature (register 211) and humidity (register 212) to the chart.
            // The two text-block writes for them have already been issued.
            UpdateRealtimeGraph(temper1, humi1);
        }

        /// <summary>
        /// Posts unconditionally to the plotter's dispatcher, so UpdateUI can call it from any
        /// thread. BeginInvoke returns at once, and the two values travel as delegate arguments.
        /// </summary>
        void UpdateRealtimeGraph(double value1, double value2)
        {
            realtimePlotter.Dispatcher.BeginInvoke(new UpdateRealtimGraphDelegate(UpdateRealtimeGraphCall), value1, value2);
        }

        private delegate void UpdateRealtimGraphDelegate(double value1, double value2);

        /// <summary>
        /// Runs on the UI thread. It first drops samples older than the configured window from both
        /// series, then appends one point per series with a shared timestamp. Sample order matters:
        /// both trim loops assume the oldest item is at index 0, which holds because points are
        /// only appended with a strictly later time.
        /// </summary>
        void UpdateRealtimeGraphCall(double value1, double value2)
        {
            DateTime dtNow = DateTime.Now;

            try
            {
                // The window is RealtimeGraphWidth minutes converted to seconds: a width of 5
                // keeps points from the last 300 s. The loop stops at the first item still inside
                // the window, since everything after it is newer.
                while (rtgraph_col1.Count > 0)
                {
                    RealtimeGraphItem item = rtgraph_col1[0];
                    if ((DateTime.Now - item.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60) rtgraph_col1.RemoveAt(0);
                    else break;
                }

                while (rtgraph_col2.Count > 0)
                {
                    RealtimeGraphItem item = rtgraph_col2[0];
                    if ((DateTime.Now - item.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60) rtgraph_col2.RemoveAt(0);
                    else break;
                }

                // TIME 이 역전된 상황에 Data 는 추가하지 않는다. => 실시간 그래프가 동작하지 않기 때문.
                if (rtgraph_col1.Count > 0)
                {
                    RealtimeGraphItem item = rtgraph_col1[rtgraph_col1.Count - 1];
                    if (dtNow <= item.Date) return;
                }

                // Both points share dtNow, so the temperature and humidity samples sit at the same
                // X position.
                rtgraph_col1.Add(new RealtimeGraphItem() { Date = dtNow, Rate = value1 });
                rtgraph_col2.Add(new RealtimeGraphItem() { Date = dtNow, Rate = value2 });
            }
            catch (Exception ex)
            {
                Logging.PrintLog("DV_AIRCON_V110::UpdateRealtimeGraphCall() : " + ex.Message + "\n" + ex.StackTrace);
            }
        }

        /// <summary>
        /// Without a controller, it shows an error box and returns, because there is no current
        /// state to send.
        /// </summary>
        private void imgPower_MouseUp(object sender, MouseButtonEventArgs e)
        {
            if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }

            // Handlers read the current value at recent_data[register − 200]: register 244 pairs
            // with index 44, and this holds for every handler below. The power value is sent with
            // a mask of 1.
            SetupChangePowerValue((ushort)244, (ushort)controller.recent_data[44], 1);
        }

        /// <summary>
        /// The factor of 10 mirrors the 0.1 display scale: entering 23.5 corresponds to raw 235.
        /// The bounds passed match the range text shown to the user.
        /// </summary>
        private void btnSetupTemper_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0}:-20.0~85.0℃", Res2Str("range"));
            SetupControllerValue(Res2Str("set_temp"), txtSetupTemper.Text, "℃", (ushort)246, 10, range, -20.0, 85.0);
        }

        private void btnSetupHumid_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0}:0~99.9%", Res2Str("range"));
            SetupControllerValue(Res2Str("set_humi"), txtSetupHumid.Text, "%", (ushort)247, 10, range, 0, 99.9);
        }

        private void btnSetupCoolingDeviation_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0}:0.1~5.0℃", Res2Str("range"));
            SetupControllerValue(Res2Str("cooling_dev"), txtSetupCoolingDeviation.Text, "℃", (ushort)248, 10, range, 0.1, 5.0);
        }

        private void btnSetupHeatingDeviation_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0}:0.1~5.0℃", Res2Str("range"));
            SetupControllerValue(Res2Str("heating_dev"), txtSetupHeatingDeviation.Text, "℃", (ushort)249, 10, range, 0.1, 5.0);
        }

        private void btnSetupHumidifyDeviation_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0}:0.1~9.9%", Res2Str("range"));
            SetupControllerValue(Res2Str("humidifi_dev"), txtSetupHumidifyDeviation.Text, "%", (ushort)250, 10, range, 0.1, 9.9);
        }

        private void btnSetupDehumidifyDeviation_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0}:0.1~9.9%", Res2Str("range"));
            SetupControllerValue(Res2Str("dehumidifi_dev"), txtSetupDehumidifyDeviation.Text, "%", (ushort)251, 10, range, 0.1, 9.9);
        }

        /// <summary>
        /// Codes 0–4 are listed in the same order UpdateUI uses to decode register 309, whose
        /// current value is at recent_data[109].
        /// </summary>
        private void btnSetupMode_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems items = new XProtocol.SetupWindows.ListValueItems();
            
            items.Add(0, Res2Str("isothermal_isohumidity"));
            items.Add(1, Res2Str("cooling_mode"));
            items.Add(2, Res2Str("heating_mode"));
            items.Add(3, Res2Str("dehumi_mode"));
            items.Add(4, Res2Str("air_blow_mode"));

            SetupControllerListValue(Res2Str("set_mode"), controller.recent_data[109], (ushort)309, true, items);
        }

        /// <summary>
        /// Beyond the 1–250 range, 0 is offered as a matched value labelled "unused". The final
        /// argument is true when the stored value is already 0, so the dialog can start on that
        /// choice.
        /// </summary>
        private void btnSetupPowerCutReturn_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0}:1~250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("outage_recovery"), txtSetupPowerCutReturn.Text, Res2Str("sec"), (ushort)252, 1, range, 1, 250, true, 0, Res2Str("unused"), (controller.recent_data[52] == 0));
        }

        private void btnSetupStopDelay_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0}:1~250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("stop_delay"), txtSetupStopDelay.Text, Res2Str("sec"), (ushort)253, 1, range, 1, 250, true, 0, Res2Str("unused"), (controller.recent_data[53] == 0));
        }

        private void btnSetupCoolingDelay_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0}:1~250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("cooling_delay"), txtSetupCoolingDelay.Text, Res2Str("sec"), (ushort)254, 1, range, 1, 250, true, 0, Res2Str("unused"), (controller.recent_data[54] == 0));
        }

        private void btnSetupHeatingDelay_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0}:1~250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("heating_delay"), txtSetupHeatingDelay.Text, Res2Str("sec"), (ushort)255, 1, range, 1, 250, true, 0, Res2Str("unused"), (controller.recent_data[55] == 0));
        }

        /// <summary>
        /// Register 307 is decoded as a full 16-bit value in UpdateUI, but the dialog is still
        /// bounded to 1–250 seconds plus 0 for "unused".
        /// </summary>
        private void btnSetupHumiDelay_Click(object sender, RoutedEventArgs e)
        {            
            string range = string.Format("{0}:1~250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("humi_delay"), txtSetupHumiDelay.Text, Res2Str("sec"), (ushort)307, 1, range, 1, 250, true, 0, Res2Str("unused"), (controller.recent_data[107] == 0));
        }

        private void btnSetupPumpDown_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0}:1~250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("pump_down"), txtSetupPumpDown.Text, Res2Str("sec"), (ushort)256, 1, range, 1, 250, true, 0, Res2Str("unused"), (controller.recent_data[56] == 0));
        }

        /// <summary>
        /// Goes through ParameterSetupControllerValue instead of SetupControllerValue, as do
        /// capacity, drain count and the three correction setters, with the same argument layout.
        /// </summary>
        private void btnSetupDehumidLowTemper_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0}:-20.0~85.0℃", Res2Str("range"));
            ParameterSetupControllerValue(Res2Str("dehumi_low_temper"), txtSetupDehumidLowTemper.Text, "℃", (ushort)257, 10, range, -20.0, 85.0);
        }

        private void btnSetupDehumidHighTemper_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0}:-20.0~85.0℃", Res2Str("range"));
            ParameterSetupControllerValue(Res2Str("dehumi_high_temper"), txtSetupDehumidHighTemper.Text, "℃", (ushort)308, 10, range, -20.0, 85.0);            
        }

        /// <summary>
        /// Offers only codes 1 and 2. UpdateUI shows the "heat_type" label for any value other than
        /// 1.
        /// </summary>
        private void btnSetupHumidType_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems items = new XProtocol.SetupWindows.ListValueItems();
                                              
            items.Add(1, Res2Str("electrode"));
            items.Add(2, Res2Str("heat_type"));

            SetupControllerListValue(Res2Str("humidifier_type"), controller.recent_data[79], (ushort)279, true, items);
        }

        /// <summary>
        /// The list order matches UpdateUI's decode: 0 unused, 1–2 steps, 3 proportional.
        /// </summary>
        private void btnSetupCoolingStep_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems items = new XProtocol.SetupWindows.ListValueItems();

            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("step1"));
            items.Add(2, Res2Str("step2"));
            items.Add(3, Res2Str("proportion"));

            SetupControllerListValue(Res2Str("cooling_step"), controller.recent_data[80], (ushort)280, true, items);
        }

        private void btnSetupHeatingStep_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems items = new XProtocol.SetupWindows.ListValueItems();

            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("step1"));
            items.Add(2, Res2Str("step2"));
            items.Add(3, Res2Str("step3"));
            items.Add(4, Res2Str("step4"));
            items.Add(5, Res2Str("step5"));
            items.Add(6, Res2Str("proportion"));

            SetupControllerListValue(Res2Str("heating_step"), controller.recent_data[83], (ushort)283, true, items);
        }

        private void btnSetupHumidStep_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems items = new XProtocol.SetupWindows.ListValueItems();

            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("step1"));
            items.Add(2, Res2Str("step2"));
            items.Add(3, Res2Str("proportion"));

            SetupControllerListValue(Res2Str("humi_step"), controller.recent_data[84], (ushort)284, true, items);
        }

        /// <summary>
        /// Codes 0–2 here are the byte UpdateUI turns into bMode. After a change, the next UpdateUI
        /// pass updates bMode before the step dialog reads it.
        /// </summary>
        private void btnSetupDehumidType_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems items = new XProtocol.SetupWindows.ListValueItems();

            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("cooling_defrost"));
            items.Add(2, Res2Str("heating_defrost"));

            SetupControllerListValue(Res2Str("dehumi_type"), controller.recent_data[81], (ushort)281, true, items);
        }

        /// <summary>
        /// The step choices depend on the last decoded dehumidify type. Cooling offers 0–3, heating
        /// offers 0–6, and when bMode is UNUSERD neither branch runs, so clicking opens nothing.
        /// </summary>
        private void btnSetupDehumidStep_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems items;

            if (bMode == MODE.COOLING)
            {
                items = new XProtocol.SetupWindows.ListValueItems();

                items.Add(0, Res2Str("unused"));
                items.Add(1, Res2Str("step1"));
                items.Add(2, Res2Str("step2"));
                items.Add(3, Res2Str("proportion"));

                SetupControllerListValue(Res2Str("dehumi_step"), controller.recent_data[82], (ushort)282, true, items);
            }
            else if (bMode == MODE.HEATING)
            {
                items = new XProtocol.SetupWindows.ListValueItems();

                items.Add(0, Res2Str("unused"));
                items.Add(1, Res2Str("step1"));
                items.Add(2, Res2Str("step2"));
                items.Add(3, Res2Str("step3"));
                items.Add(4, Res2Str("step4"));
                items.Add(5, Res2Str("step5"));
                items.Add(6, Res2Str("proportion"));

                SetupControllerListValue(Res2Str("dehumi_step"), controller.recent_data[82], (ushort)282, true, items);
            }
        }

        private void btnSetupCoolingSwitching_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems items = new XProtocol.SetupWindows.ListValueItems();

            items.Add(0, Res2Str("seq_shift"));
            items.Add(1, Res2Str("integral_shift"));

            SetupControllerListValue(Res2Str("cooling_shift"), controller.recent_data[85], (ushort)285, true, items);
        }

        private void btnSetupHeatingSwitching_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems items = new XProtocol.SetupWindows.ListValueItems();

            items.Add(0, Res2Str("seq_shift"));
            items.Add(1, Res2Str("integral_shift"));

            SetupControllerListValue(Res2Str("heating_shift"), controller.recent_data[86], (ushort)286, true, items);
        }

        private void btnSetupHumidSwitching_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems items = new XProtocol.SetupWindows.ListValueItems();

            items.Add(0, Res2Str("seq_shift"));
            items.Add(1, Res2Str("integral_shift"));

            SetupControllerListValue(Res2Str("humidify_shift"), controller.recent_data[106], (ushort)306, true, items);
        }

        private void btnSetupCoolingHumid_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems items = new XProtocol.SetupWindows.ListValueItems();

            items.Add(0, Res2Str("used"));
            items.Add(1, Res2Str("unused"));

            SetupControllerListValue(Res2Str("set_humi_in_cooling"), controller.recent_data[104], (ushort)304, true, items);
        }

        /// <summary>
        /// A whole-percent value written with a factor of 1, bounds 0–100.
        /// </summary>
        private void btnSetupAirblowOut_Click(object sender, RoutedEventArgs e)
        {
           string range = string.Format("{0}:0~100%", Res2Str("range"));
           SetupControllerValue(Res2Str("airblow_out"), txtSetupAirblowOut.Text, "%", (ushort)310, 1, range, 0, 100);
        }

        private void btnSetupCompHunting_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0}:0~20회", Res2Str("range"));
            SetupControllerValue("콤프 헌팅", txtSetupCompHunting.Text, "회", (ushort)348, 1, range, 0, 20);
        }

        private void btnDI11Input_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems items = new XProtocol.SetupWindows.ListValueItems();

            items.Add(0, Res2Str("remote"));
            items.Add(1, Res2Str("humidify"));

            SetupControllerListValue("DI11 입력모드", controller.recent_data[149], (ushort)349, true, items);
        }

        /// <summary>
        /// Passes 0 as the lower bound, as do the 16-bit alarm timers below, while 0 is also the
        /// matched "unused" value.
        /// </summary>
        private void btnCompDelay_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0}:1~250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("comp_delay"), txtcompdelay.Text, Res2Str("sec"), (ushort)350, 1, range, 0, 250, true, 0, Res2Str("unused"), (controller.recent_data[150] == 0));
        }

        /// <summary>
        /// Register 262 is a 16-bit field, so values up to 600 fit here, beyond the 250 limit used
        /// for the single-byte delays.
        /// </summary>
        private void btnSetupHalonTime_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0}:1~600{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_time_halon"), txtSetupHalonTime.Text, Res2Str("sec"), (ushort)262, 1, range, 0, 600, true, 0, Res2Str("unused"), (controller.recent_data[62] == 0));
        }

        private void btnSetupAirblowTime_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0}:1~600{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_time_air_blower"), txtSetupAirblowTime.Text, Res2Str("sec"), (ushort)263, 1, range, 0, 600, true, 0, Res2Str("unused"), (controller.recent_data[63] == 0));
        }

        private void btnSetupComp1Time_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0}:1~600{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("comp1_alarm_time"), txtSetupComp1Time.Text, Res2Str("sec"), (ushort)264, 1, range, 0, 600, true, 0, Res2Str("unused"), (controller.recent_data[64] == 0));
        }

        private void btnSetupLP1Time_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0}:1~600{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_time_heating"), txtSetupLP1Time.Text, Res2Str("sec"), (ushort)265, 1, range, 0, 600, true, 0, Res2Str("unused"), (controller.recent_data[65] == 0));
        }

        private void btnSetupHP1Time_Click(object sender, RoutedEventArgs e)
        {                                            
            string range = string.Format("{0}:1~600{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_time_heating"), txtSetupHP1Time.Text, Res2Str("sec"), (ushort)266, 1, range, 0, 600, true, 0, Res2Str("unused"), (controller.recent_data[66] == 0));
        }

        private void btnSetupComp2Time_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0}:1~600{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("comp2_alarm_time"), txtSetupComp2Time.Text, Res2Str("sec"), (ushort)267, 1, range, 0, 600, true, 0, Res2Str("unused"), (controller.recent_data[67] == 0));
        }

        private void btnSetupLP2Time_Click(object sender, RoutedEventArgs e)
        {                                            
            string range = string.Format("{0}:1~600{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_time_heating"), txtSetupLP2Time.Text, Res2Str("sec"), (ushort)268, 1, range, 0, 600, true, 0, Res2Str("unused"), (controller.recent_data[68] == 0));
        }

        private void btnSetupHP2Time_Click(object sender, RoutedEventArgs e)
        {                                            
            string range = string.Format("{0}:1~600{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_time_heating"), txtSetupHP2Time.Text, Res2Str("sec"), (ushort)269, 1, range, 0, 600, true, 0, Res2Str("unused"), (controller.recent_data[69] == 0));
        }

        private void btnSetupHeaterTime_Click(object sender, RoutedEventArgs e)
        {                                            
            string range = string.Format("{0}:1~600{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_time_heating"), txtSetupHeaterTime.Text, Res2Str("sec"), (ushort)270, 1, range, 0, 600, true, 0, Res2Str("unused"), (controller.recent_data[70] == 0));
        }

        private void btnSetupWaterLeak_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0}:1~600{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_time_wl"), txtSetupWaterLeak.Text, Res2Str("sec"), (ushort)271, 1, range, 0, 600, true, 0, Res2Str("unused"), (controller.recent_data[71] == 0));
        }

        private void btnSetupRemoteTime_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0}:1~600{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_time_remote"), txtSetupRemoteTime.Text, Res2Str("sec"), (ushort)272, 1, range, 0, 600, true, 0, Res2Str("unused"), (controller.recent_data[72] == 0));
        }

        /// <summary>
        /// The matched value -201 is -20.1 at the factor of 10, just under the displayed range.
        /// UpdateUI shows the same raw value as "unused".
        /// </summary>
        private void btnSetupHighTemper_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0}:-20.0~80.0℃", Res2Str("range"));
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_high_temper"), txtSetupHighTemper.Text, "℃", (ushort)300, 10, range, -20.1, 80, true, -201, Res2Str("unused"), (controller.recent_data[100] == -201));
        }

        private void btnSetupLowTemper_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0}:-20.0~80.0℃", Res2Str("range"));
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_low_temper"), txtSetupLowTemper.Text, "℃", (ushort)302, 10, range, -20.1, 80, true, -201, Res2Str("unused"), (controller.recent_data[102] == -201));
        }

        /// <summary>
        /// Humidity alarms scale by 10 like the setpoint: 85.0% is sent as raw 850. Raw 0 is the
        /// matched "unused" value.
        /// </summary>
        private void btnSetupHighHumid_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0}:0.1~99.9%", Res2Str("range"));
            SetupControllerValue_SingleMatchedValue(Res2Str("high_humi_alarm"), txtSetupHighHumid.Text, "%", (ushort)301, 10, range, 0.1, 99.9, true, 0, Res2Str("unused"), (controller.recent_data[101] == 0));
        }

        private void btnSetupLowHumid_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0}:0.1~99.9%", Res2Str("range"));
            SetupControllerValue_SingleMatchedValue(Res2Str("low_humi_alarm"), txtSetupLowHumid.Text, "%", (ushort)303, 10, range, 0.1, 99.9, true, 0, Res2Str("unused"), (controller.recent_data[103] == 0));
        }

        /// <summary>
        /// Voltage codes 0–3 in the same order UpdateUI decodes register 276.
        /// </summary>
        private void btnSetupVoltage_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems items = new XProtocol.SetupWindows.ListValueItems();

            items.Add(0, "220V");
            items.Add(1, "380V");
            items.Add(2, "400V");
            items.Add(3, "440V");

            SetupControllerListValue(Res2Str("set_volt"), controller.recent_data[76], (ushort)276, true, items);
        }

        /// <summary>
        /// Whole kilograms with a factor of 1, bounds 2–45.
        /// </summary>
        private void btnSetupCapacity_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0}:2~45Kg", Res2Str("range"));
            ParameterSetupControllerValue(Res2Str("set_capacity"), txtSetupCapacity.Text, "Kg", (ushort)277, 1, range, 2, 45);
        }

        private void btnSetupDrainCount_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0}:7~15{1}", Res2Str("range"), Res2Str("count"));
            ParameterSetupControllerValue(Res2Str("drain_count"), txtSetupDrainCount.Text, Res2Str("count"), (ushort)278, 1, range, 7, 15);
        }

        /// <summary>
        /// Corrections of -10.0 to 10.0 at a factor of 10 correspond to raw values -100 to 100 in
        /// the signed register 346.
        /// </summary>
        private void btnSetupTemperCorrection_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0}:-10.0~10.0℃", Res2Str("range"));
            ParameterSetupControllerValue(Res2Str("temper_cal"), txtSetupTemperCorrection.Text, "℃", (ushort)346, 10, range, -10, 10);
        }

        private void btnSetupHumidCorrection_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0}:-10.0~10.0%", Res2Str("range"));
            ParameterSetupControllerValue(Res2Str("humi_cal"), txtSetupHumidCorrection.Text, "%", (ushort)347, 10, range, -10, 10);
        }

        private void btnSetupAmperCorrection_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0}:-9.9~9.9A", Res2Str("range"));
            ParameterSetupControllerValue(Res2Str("current_cal"), txtSetupAmperCorrection.Text, "A", (ushort)261, 10, range, -9.9, 9.9);
        }

        /// <summary>
        /// The same six assignment labels in code order 0–5 are used for all four analog outputs.
        /// Only the title, recent_data index and register change.
        /// </summary>
        private void btnSetupAo1_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems items = new XProtocol.SetupWindows.ListValueItems();

            items.Add(0, Res2Str("cooling_prop"));
            items.Add(1, Res2Str("heating_prop"));
            items.Add(2, Res2Str("humi_prop"));
            items.Add(3, Res2Str("air_blow_prop"));
            items.Add(4, Res2Str("temper_prop"));
            items.Add(5, Res2Str("humidity_prop"));

            SetupControllerListValue("AO1", controller.recent_data[87], (ushort)287, true, items);
        }

        private void btnSetupAo2_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems items = new XProtocol.SetupWindows.ListValueItems();

            items.Add(0, Res2Str("cooling_prop"));
            items.Add(1, Res2Str("heating_prop"));
            items.Add(2, Res2Str("humi_prop"));
            items.Add(3, Res2Str("air_blow_prop"));
            items.Add(4, Res2Str("temper_prop"));
            items.Add(5, Res2Str("humidity_prop"));

            SetupControllerListValue("AO2", controller.recent_data[88], (ushort)288, true, items);
        }

        private void btnSetupAo3_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems items = new XProtocol.SetupWindows.ListValueItems();

            items.Add(0, Res2Str("cooling_prop"));
            items.Add(1, Res2Str("heating_prop"));
            items.Add(2, Res2Str("humi_prop"));
            items.Add(3, Res2Str("air_blow_prop"));
            items.Add(4, Res2Str("temper_prop"));
            items.Add(5, Res2Str("humidity_prop"));

            SetupControllerListValue("AO3", controller.recent_data[89], (ushort)289, true, items);
        }

        private void btnSetupAo4_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems items = new XProtocol.SetupWindows.ListValueItems();

            items.Add(0, Res2Str("cooling_prop"));
            items.Add(1, Res2Str("heating_prop"));
            items.Add(2, Res2Str("humi_prop"));
            items.Add(3, Res2Str("air_blow_prop"));
            items.Add(4, Res2Str("temper_prop"));
            items.Add(5, Res2Str("humidity_prop"));

            SetupControllerListValue("AO4", controller.recent_data[90], (ushort)290, true, items);
        }

        /// <summary>
        /// Whole percent with a factor of 1 and ±20 bounds, matching the unscaled signed read in
        /// UpdateUI.
        /// </summary>
        private void btnSetupcorAO1_Click(object sender, RoutedEventArgs e)
        {
              string range = string.Format("{0}:-20~20%", Res2Str("range"));
            SetupControllerValue("AO1보정", txtSetupcorAO1.Text, "%", (ushort)351, 1, range, -20.0, 20.0);
        }

        private void btnSetupcorAO2_Click(object sender, RoutedEventArgs e)
        {
              string range = string.Format("{0}:-20~20%", Res2Str("range"));
            SetupControllerValue("AO2보정", txtSetupcorAO2.Text, "%", (ushort)352, 1, range, -20.0, 20.0);
        }

        private void btnSetupcorAO3_Click(object sender, RoutedEventArgs e)
        {
              string range = string.Format("{0}:-20~20%", Res2Str("range"));
            SetupControllerValue("AO3보정", txtSetupcorAO3.Text, "%", (ushort)353, 1, range, -20.0, 20.0);
        }

        private void btnSetupcorAO4_Click(object sender, RoutedEventArgs e)
        {
             string range = string.Format("{0}:-20~20%", Res2Str("range"));
            SetupControllerValue("AO4보정", txtSetupcorAO4.Text, "%", (ushort)354, 1, range, -20.0, 20.0);
        }

        /// <summary>
        /// Two-item list: code 0 and code 1, the same strings UpdateUI shows for register 355.
        /// </summary>
        private void btnOutputAo1_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems items = new XProtocol.SetupWindows.ListValueItems();
            items.Add(0, "0V/0mA");
            items.Add(1, "2V/4mA");

            SetupControllerListValue("AO1 출력", controller.recent_data[155], (ushort)355, true, items);
        }

        private void btnOutputAo2_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems items = new XProtocol.SetupWindows.ListValueItems();
            items.Add(0, "0V/0mA");
            items.Add(1, "2V/4mA");

            SetupControllerListValue("AO2 출력", controller.recent_data[156], (ushort)356, true, items);
        }

        private void btnOutputAo3_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems items = new XProtocol.SetupWindows.ListValueItems();
            items.Add(0, "0V/0mA");
            items.Add(1, "2V/4mA");

            SetupControllerListValue("AO3 출력", controller.recent_data[157], (ushort)357, true, items);
        }

        private void btnOutputAo4_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems items = new XProtocol.SetupWindows.ListValueItems();
            items.Add(0, "0V/0mA");
            items.Add(1, "2V/4mA");

            SetupControllerListValue("AO4 출력", controller.recent_data[158], (ushort)358, true, items);
        }

        /// <summary>
        /// Damper output written as whole percent with a factor of 1, bounds 0–100.
        /// </summary>
        private void btndamper1_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0}:0~100%", Res2Str("range"));
            SetupControllerValue("댐퍼1 출력", txtDamper1.Text, "%", (ushort)359, 1, range, 0.0, 100.0);
        }

        private void btndamper2_Click(object sender, RoutedEventArgs e)
        {
              string range = string.Format("{0}:0~100%", Res2Str("range"));
            SetupControllerValue("댐퍼2 출력", txtDamper2.Text, "%", (ushort)360, 1, range, 0.0, 100.0);
        }

        private void btndamper3_Click(object sender, RoutedEventArgs e)
        {
             string range = string.Format("{0}:0~100%", Res2Str("range"));
            SetupControllerValue("댐퍼3 출력", txtDamper3.Text, "%", (ushort)361, 1, range, 0.0, 100.0);
        }

        private void btndamper4_Click(object sender, RoutedEventArgs e)
        {
            string range = string.Format("{0}:0~100%", Res2Str("range"));
            SetupControllerValue("댐퍼4 출력", txtDamper4.Text, "%", (ushort)362, 1, range, 0.0, 100.0);
        }

        /// <summary>
        /// Single-byte delay: 1–250 seconds, with 0 as the matched "unused" value when the stored
        /// byte is already 0.
        /// </summary>
        private void btndamperDelay_Click(object sender, RoutedEventArgs e)
        {
           string range = string.Format("{0}:1~250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue("댐퍼 지연", txtdamperdelay.Text, Res2Str("sec"), (ushort)363, 1, range, 1, 250, true, 0, Res2Str("unused"), (controller.recent_data[163] == 0));

        }

        /// <summary>
        /// Each contact handler passes register 275 with a one-bit mask, given twice, and the "N.C"
        /// and "N.O" labels that UpdateUI shows for a set or clear bit. Masks 0x0001 through 0x0400
        /// cover the eleven inputs.
        /// </summary>
        private void btnInputContact1_Click(object sender, RoutedEventArgs e)
        {
            ushort dst_addr = 275;
            ushort compare = 0x0001;

            SettingBitValue2(sender, dst_addr, compare, compare, "N.C", "N.O");
        }

        private void btnInputContact2_Click(object sender, RoutedEventArgs e)
        {
            ushort dst_addr = 275;
            ushort compare = 0x0002;

            SettingBitValue2(sender, dst_addr, compare, compare, "N.C", "N.O");
        }

        private void btnInputContact3_Click(object sender, RoutedEventArgs e)
        {
            ushort dst_addr = 275;
            ushort compare = 0x0004;

            SettingBitValue2(sender, dst_addr, compare, compare, "N.C", "N.O");
        }

        private void btnInputContact4_Click(object sender, RoutedEventArgs e)
        {
            ushort dst_addr = 275;
            ushort compare = 0x0008;

            SettingBitValue2(sender, dst_addr, compare, compare, "N.C", "N.O");
        }

        private void btnInputContact5_Click(object sender, RoutedEventArgs e)
        {
            ushort dst_addr = 275;
            ushort compare = 0x0010;

            SettingBitValue2(sender, dst_addr, compare, compare, "N.C", "N.O");
        }

        private void btnInputContact6_Click(object sender, RoutedEventArgs e)
        {
            ushort dst_addr = 275;
            ushort compare = 0x0020;

            SettingBitValue2(sender, dst_addr, compare, compare, "N.C", "N.O");
        }

        private void btnInputContact7_Click(object sender, RoutedEventArgs e)
        {
            ushort dst_addr = 275;
            ushort compare = 0x0040;

            SettingBitValue2(sender, dst_addr, compare, compare, "N.C", "N.O");
        }

        private void btnInputContact8_Click(object sender, RoutedEventArgs e)
        {
            ushort dst_addr = 275;
            ushort compare = 0x0080;

            SettingBitValue2(sender, dst_addr, compare, compare, "N.C", "N.O");
        }

        private void btnInputContact9_Click(object sender, RoutedEventArgs e)
        {
            ushort dst_addr = 275;
            ushort compare = 0x0100;

            SettingBitValue2(sender, dst_addr, compare, compare, "N.C", "N.O");
        }

        private void btnInputContact10_Click(object sender, RoutedEventArgs e)
        {
            ushort dst_addr = 275;
            ushort compare = 0x0200;

            SettingBitValue2(sender, dst_addr, compare, compare, "N.C", "N.O");
        }

        private void btnInputContact11_Click(object sender, RoutedEventArgs e)
        {
            ushort dst_addr = 275;
            ushort compare = 0x0400;

            SettingBitValue2(sender, dst_addr, compare, compare, "N.C", "N.O");
        }


        /// <summary>
        /// Codes 0 (unused) and 1 (used) for register 313. UpdateUI treats any nonzero value as
        /// used.
        /// </summary>
        private void btnSetupSchedule_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems items = new XProtocol.SetupWindows.ListValueItems();

            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("used"));

            SetupControllerListValue("스케줄 사용유무", controller.recent_data[113], (ushort)313, true, items);
        }

        /// <summary>
        /// Always queues the style change through the border's dispatcher, even when already on the
        /// UI thread, so the change lands after the current dispatcher work finishes.
        /// </summary>
        void SetAirConState(Border bd, bool bAirContate)
        {
            bd.Dispatcher.BeginInvoke(new SetAirConStateDelegate(SetAirConStateCall), bd, bAirContate);
        }

        private delegate void SetAirConStateDelegate(Border bd, bool bHVACState);

        /// <summary>
        /// Must run on the UI thread. true applies the ON style loaded in Init, false the OFF
        /// style.
        /// </summary>
        void SetAirConStateCall(Border bd, bool bAirContate)
        {
            if (bAirContate) bd.Style = AirConOnStyle;
            else bd.Style = AirConOffStyle;
        }

        /// <summary>
        /// Flips visibility on every tick; UpdateUI's zero-flag path stops the timer and forces the
        /// text hidden.
        /// </summary>
        void tFlickerRemoteStop_Tick(object sender, EventArgs e)
        {
            if (txtRemoteStop.Visibility == System.Windows.Visibility.Visible) ShowControl(txtRemoteStop, false);
            else ShowControl(txtRemoteStop, true);
        }

        void tFlickerHaronStop_Tick(object sender, EventArgs e)
        {
            if (txtHaronStop.Visibility == System.Windows.Visibility.Visible) ShowControl(txtHaronStop, false);
            else ShowControl(txtHaronStop, true);
        }

        /// <summary>
        /// Opens the schedule setup window modally, owned by the application's main window, and
        /// hands it this view's controller. The call blocks until the window closes.
        /// </summary>
        private void btnScheduleSetting_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.AIRCONCOTRAN_V100.SetupWnd_AIRCON_RALVITIX_V100 wnd = new SetupWindows.AIRCONCOTRAN_V100.SetupWnd_AIRCON_RALVITIX_V100();
            wnd.Owner = Application.Current.MainWindow;
            wnd.controller = controller;
            wnd.ShowDialog();
        }

        /// <summary>
        /// Returns the view to a blank state before data arrives: animations stopped, the four mode
        /// borders set to the OFF style, readings and settings cleared to empty text, LEDs reset
        /// and the power image reset.
        /// </summary>
        public override void InitializeUI()
        {
            RunAnimation(ani, false);
            SetAirConState(bdCooing, false);
            SetAirConState(bdHeating, false);
            SetAirConState(bdHumid, false);
            SetAirConState(bdDeHumid, false);

            UpdateTextBlock(curTemper, "");
            UpdateTextBlock(curHumid, "");
            UpdateTextBlock(curHumidCurrent, "");

            // Each output LED is reset with a zero value and a zero mask, the same call used for
            // all the resets below.
            SetLEDForSystem(0x00, 0x00, imgOutputComp1);    // 압축기1
            SetLEDForSystem(0x00, 0x00, imgOutputSol1);     // 1냉매밸브
            SetLEDForSystem(0x00, 0x00, imgOutputComp2);    // 압축기2
            SetLEDForSystem(0x00, 0x00, imgOutputSol2);     // 2냉매밸브
            SetLEDForSystem(0x00, 0x00, imgOutputHeater1);  // 전기히터1
            SetLEDForSystem(0x00, 0x00, imgOutputHeater2);  // 전기히터2
            SetLEDForSystem(0x00, 0x00, imgOutputHeater3);  // 온수밸브1
            SetLEDForSystem(0x00, 0x00, imgOutputHeater4);  // 온수밸브2
            SetLEDForSystem(0x00, 0x00, imgOutputHeater5);  // 온수밸브3
            SetLEDForSystem(0x00, 0x00, imgOutputAirBlower);  // 송풍기
            SetLEDForSystem(0x00, 0x00, imgOutputHumid1);   // 증기밸브1
            SetLEDForSystem(0x00, 0x00, imgOutputHumid2);   // 증기밸브2
            SetLEDForSystem(0x00, 0x00, imgOutputWaterSupply);  // 급수밸브
            SetLEDForSystem(0x00, 0x00, imgOutputDrain);    // 배상밸브

            UpdateTextBlock(txtComp1AccumTime, "");
            UpdateTextBlock(txtComp2AccumTime, "");
            UpdateTextBlock(txtHeater1AccumTime, "");
            UpdateTextBlock(txtHeater2AccumTime, "");
            UpdateTextBlock(txtHeater3AccumTime, "");
            UpdateTextBlock(txtHeater4AccumTime, "");
            UpdateTextBlock(txtHeater5AccumTime, "");
            UpdateTextBlock(txtHumid1AccumTime, "");
            UpdateTextBlock(txtHumid2AccumTime, "");

            UpdateTextBlock(txtSetupTemper, "");
            UpdateTextBlock(txtSetupHumid, "");
            UpdateTextBlock(txtSetupCoolingDeviation, "");
            UpdateTextBlock(txtSetupHeatingDeviation, "");
            UpdateTextBlock(txtSetupHumidifyDeviation, "");
            UpdateTextBlock(txtSetupDehumidifyDeviation, "");
            UpdateTextBlock(txtSetupPowerCutReturn, "");
            UpdateTextBlock(txtSetupStopDelay, "");
            UpdateTextBlock(txtSetupCoolingDelay, "");
            UpdateTextBlock(txtSetupHeatingDelay, "");
            UpdateTextBlock(txtSetupHumiDelay, "");
            UpdateTextBlock(txtSetupPumpDown, "");
            UpdateTextBlock(txtSetupDehumidHighTemper, "");
            UpdateTextBlock(txtSetupHumidType, "");
            UpdateTextBlock(txtSetupCoolingStep, "");
            UpdateTextBlock(txtSetupHeatingStep, "");
            UpdateTextBlock(txtSetupHumidStep, "");
            UpdateTextBlock(txtSetupDehumidType, "");
            UpdateTextBlock(txtSetupDehumidStep, "");
            UpdateTextBlock(txtSetupCoolingSwitching, "");
            UpdateTextBlock(txtSetupHeatingSwitching, "");
            UpdateTextBlock(txtSetupHumidSwitching, "");
            UpdateTextBlock(txtSetupCoolingHumid, "");
            UpdateTextBlock(txtSetupAirblowTime, "");
            UpdateTextBlock(txtSetupComp1Time, "");
            UpdateTextBlock(txtSetupComp2Time, "");
            UpdateTextBlock(txtSetupHeaterTime, "");
            UpdateTextBlock(txtSetupWaterLeak, "");
            UpdateTextBlock(txtSetupHighTemper, "");
            UpdateTextBlock(txtSetupLowTemper, "");
            UpdateTextBlock(txtSetupHighHumid, "");
            UpdateTextBlock(txtSetupLowHumid, "");
            UpdateTextBlock(txtSetupLP1Time, "");
            UpdateTextBlock(txtSetupHP1Time, "");
            UpdateTextBlock(txtSetupLP2Time, "");
            UpdateTextBlock(txtSetupHP2Time, "");
            UpdateTextBlock(txtSchedule, "");

            // Warning LEDs are reset through SetLEDForSystem, although UpdateUI drives them
            // through SetLEDForWarning.
            SetLEDForSystem(0x00, 0x00, imgWarnAirBlower);
            SetLEDForSystem(0x00, 0x00, imgWarnComp1);
            SetLEDForSystem(0x00, 0x00, imgWarnComp2);
            SetLEDForSystem(0x00, 0x00, imgWarnTemperSensor);
            SetLEDForSystem(0x00, 0x00, imgWarnHumidSensor);    
            SetLEDForSystem(0x00, 0x00, imgWarnWaterLeakCheck);
            SetLEDForSystem(0x00, 0x00, imgWarnLowTemper);
            SetLEDForSystem(0x00, 0x00, imgWarnHighTemper);
            SetLEDForSystem(0x00, 0x00, imgWarnLowHumid);
            SetLEDForSystem(0x00, 0x00, imgWarnHighHumid);
            SetLEDForSystem(0x00, 0x00, imgWarnHeater);
            SetLEDForSystem(0x00, 0x00, imgWarnAmpereLack);
            SetLEDForSystem(0x00, 0x00, imgWarnDrainCheck);
            SetLEDForSystem(0x00, 0x00, imgWarnOverAmpereCheck);
            SetLEDForSystem(0x00, 0x00, imgWarnWaterSupplyP);
            SetLEDForSystem(0x00, 0x00, imgWarnWaterLevelConnectCheck); 
            SetLEDForSystem(0x00, 0x00, imgWarnWaterSupplyE);
            SetLEDForSystem(0x00, 0x00, imgWarnWaterHumid);
            SetLEDForSystem(0x00, 0x00, imgWarnLP1unstable);
            SetLEDForSystem(0x00, 0x00, imgWarnLP2unstable);
            SetLEDForSystem(0x00, 0x00, imgWarnLP1Ckeck);      
            SetLEDForSystem(0x00, 0x00, imgWarnHP1Ckeck);     
            SetLEDForSystem(0x00, 0x00, imgWarnLP2Ckeck);    
            SetLEDForSystem(0x00, 0x00, imgWarnHP2Ckeck);  

            UpdateTextBlock(txtSetupVoltage, "");
            UpdateTextBlock(txtSetupCapacity, "");
            UpdateTextBlock(txtSetupDrainCount, "");
            UpdateTextBlock(txtSetupTemperCorrection, "");
            UpdateTextBlock(txtSetupHumidCorrection, "");
            UpdateTextBlock(txtSetupAmperCorrection, "");
            UpdateTextBlock(txtSetupAo1, "");
            UpdateTextBlock(txtSetupAo2, "");
            UpdateTextBlock(txtSetupAo3, "");
            UpdateTextBlock(txtSetupAo4, "");
            UpdateTextBlock(txtAO1, "");
            UpdateTextBlock(txtAO2, "");
            UpdateTextBlock(txtAO3, "");
            UpdateTextBlock(txtAO4, "");
            UpdateTextBlock(txtCPHalon, "");
         UpdateTextBlock(txtCPAirblower, "");
            UpdateTextBlock(txtCPComp1, "");
            UpdateTextBlock(txtCPComp2, "");
            UpdateTextBlock(txtCPHeating,"");
          UpdateTextBlock(txtCPHumi,"");
            UpdateTextBlock(txtCPWL,"");
                    UpdateTextBlock(txtLP1,"");
        UpdateTextBlock(txtHP1,"");
            UpdateTextBlock(txtLP2,"");
        UpdateTextBlock(txtHP2,"");
            UpdateTextBlock(txtSetupMode, "");
            UpdateTextBlock(txtSetupAirblowOut, "");
        UpdateTextBlock(txtSetupCompHunting,"");
            UpdateTextBlock(txtremainingtime,"");
        UpdateTextBlock(txtremainingdelaytime,"");
            UpdateTextBlock(txtcompdelay,"");
               UpdateTextBlock(txtSetupcorAO1, ""); // Ao1 보정
                UpdateTextBlock(txtSetupcorAO2, "");// Ao2 보정
                UpdateTextBlock(txtSetupcorAO3, ""); // Ao3 보정
                UpdateTextBlock(txtSetupcorAO4, ""); //Ao4 보정
                UpdateTextBlock(txtOutputAO1, ""); //AO1출력
                UpdateTextBlock(txtOutputAO2, ""); //AO2출력
                UpdateTextBlock(txtOutputAO3, ""); //AO3출력
                UpdateTextBlock(txtOutputAO4, ""); //AO4출력
                UpdateTextBlock(txtDamper1, ""); //댐퍼제어 1
                UpdateTextBlock(txtDamper2, "");
                UpdateTextBlock(txtDamper3, "");
                UpdateTextBlock(txtDamper4, "");
                UpdateTextBlock(txtdamperdelay, "");
            UpdateTextBlock(txtSetupDI11InPut,"");


            // Resets the power image with a zero byte and zero mask, in contrast to UpdateUI,
            // which passes the register 244 byte with a mask of 1.
            SetImagePowerButton(imgPower, 0x00, 0x00);
        }
    }
}
