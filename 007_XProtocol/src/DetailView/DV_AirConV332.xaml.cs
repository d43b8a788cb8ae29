/*
 * Shows one air-conditioner controller's live state and setup values, and sends new setup values
 * back when the user edits them. UpdateUI is handed a raw byte frame, converts each numeric
 * address (200 and up, plus nOffset) into a position through Util.CalAddress, and decodes the
 * bytes into text, LEDs, state borders, animations, blinking stop notices and two real-time graph
 * series. The click handlers open edit dialogs for those same addresses, reading the current value
 * from controller.recent_data at the address minus 200. bMode is shared state between the two
 * sides: UpdateUI sets it from address 275 and the dehumidify-step button reads it to choose which
 * list to offer. InitializeUI blanks every display so the view shows no stale values before the
 * next frame.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Threading;
using Microsoft.Research.DynamicDataDisplay.Filters;
using Microsoft.Research.DynamicDataDisplay.DataSources;
using Microsoft.Research.DynamicDataDisplay.Charts;
using XProtocol.SetupWindows;
using System.Windows.Markup;
using System.Windows.Baml2006;

using Common;

namespace XProtocol.DetailView
{
    /// <summary>
    /// DV_AirConV332.xaml에 대한 상호 작용 논리
    /// </summary>
    /// 
    public partial class DV_AirConV332 : BaseDetailView    
    {
        /// <summary>
        /// Dehumidify type decoded from address 275: 0 gives UNUSERD, 1 gives COOLING, 2 gives
        /// HEATING. It decides how many step choices the dehumidify-step editor offers.
        /// </summary>
        private enum MODE { COOLING, HEATING, UNUSERD };


        #region USER_VARIABLE
        /// <summary>
        /// Line colors for the two graph series, filled in Init: index 0 for temperature and index
        /// 1 for humidity.
        /// </summary>
        private System.Windows.Media.Color[] rt_colors = null;

        /// <summary>
        /// Time-stamped points for the temperature series (rtgraph_col1) and the humidity series
        /// (rtgraph_col2). They are bound to the plotter in Init. UpdateRealtimeGraphCall changes
        /// both together, so they keep the same length and the same timestamps.
        /// </summary>
        ObservableCollection<RealtimeGraphItem> rtgraph_col1;
        ObservableCollection<RealtimeGraphItem> rtgraph_col2;


        /// <summary>
        /// Border styles looked up from the control's resources in Init. SetAirConStateCall swaps
        /// between them to show a mode as on or off.
        /// </summary>
        private Style AirConOnStyle = null;
        private Style AirConOffStyle = null;


        /// <summary>
        /// Added to every address UpdateUI reads. No method here assigns it, so the reads use the
        /// base addresses exactly as written, for example 200 for the set temperature.
        /// </summary>
        private int nOffset = 0;

        /// <summary>
        /// One-second timers that blink the remote-stop and halon-stop notices. UpdateUI turns them
        /// on or off from addresses 276 and 277, and the Unloaded handlers stop them.
        /// </summary>
        private DispatcherTimer tFlickerRemoteStop;
        private DispatcherTimer tFlickerHaronStop;

        /// <summary>
        /// Starts as COOLING, so before the first frame arrives the dehumidify-step button offers
        /// the three-step list.
        /// </summary>
        private MODE bMode = MODE.COOLING;
        #endregion


        #region CONSTRUCTOR
        /// <summary>
        /// Parameterless constructor. It builds the XAML tree and then runs Init, but leaves
        /// controller unset, so the handlers that read controller.recent_data need a controller
        /// assigned elsewhere before they are used.
        /// </summary>
        public DV_AirConV332()
        {
            InitializeComponent();
            // USER_CODE
            Init();
        }
        /// <summary>
        /// Main constructor. It stores the controller whose recent_data the click handlers read and
        /// shows the controller name in the header.
        /// </summary>
        public DV_AirConV332(Controller ctrl, string controllerName)
        {
            InitializeComponent();
            // USER_CODE
            controller = ctrl;
            // Runs after InitializeComponent because txtDetailController only exists once the XAML
            // tree has been built.
            UpdateTextBlock(txtDetailController, controllerName);
            Init();
        }
       
        #endregion

        #region USER_CODE 

        #region INIT_METHOD
        /// <summary>
        /// Must run after InitializeComponent, because it uses realtimePlotter, dateAxis and the
        /// control's Resources, which the XAML creates. It sets up the blink timers, the two graph
        /// series and the on/off border styles.
        /// </summary>
        private void Init()
        {
            // An interval of TimeSpan(0,0,1) is one second. Each tick flips visibility, so the
            // notice shows for one second and hides for one second while the timer is enabled.
            tFlickerRemoteStop = new DispatcherTimer();
            tFlickerRemoteStop.Interval = new TimeSpan(0, 0, 1);
            tFlickerRemoteStop.Tick += new EventHandler(tFlickerRemoteStop_Tick);
            // Stopping the timer on Unloaded keeps it from ticking against a view that is no
            // longer shown. The remote-stop and halon-stop timers each get their own handler.
            Unloaded += (s, e) => tFlickerRemoteStop.Stop();

            tFlickerHaronStop = new DispatcherTimer();
            tFlickerHaronStop.Interval = new TimeSpan(0, 0, 1);
            tFlickerHaronStop.Tick += new EventHandler(tFlickerHaronStop_Tick);
            Unloaded += (s, e) => tFlickerHaronStop.Stop();

            // real-time graph
            rt_colors = new System.Windows.Media.Color[2];
            // RGB(255,161,0) is the temperature line and RGB(75,250,6) is the humidity line. The
            // index order must match the order of the AddLineGraph calls below.
            rt_colors[0] = System.Windows.Media.Color.FromRgb(255, 161, 0); // temperature

            rt_colors[1] = System.Windows.Media.Color.FromRgb(75, 250, 6); // humidity

            // Empty at start. The first UpdateRealtimeGraphCall adds the first point to each.
            rtgraph_col1 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col2 = new ObservableCollection<RealtimeGraphItem>();

            // Each series is drawn 2 pixels wide and labelled with a localized resource string.
            // The collections are only ever changed by adding and removing items, so the plotted
            // lines follow those changes.
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col1), rt_colors[0], 2, this.Res2Str("temper"));
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col2), rt_colors[1], 2, this.Res2Str("humi"));
            // Puts the legend for the two series on the right side of the plot.
            realtimePlotter.NewLegend.HorizontalAlignment = HorizontalAlignment.Right;

            // etc
            AirConOnStyle = this.Resources["AirConStateON"] as Style;
            // The as cast gives null rather than an exception if either resource key is missing or
            // is not a Style.
            AirConOffStyle = this.Resources["AirConStateOFF"] as Style;
        }

        /// <summary>
        /// Wraps a point collection for the plotter. The X value of each point comes from its Date,
        /// converted to the date axis's numeric scale, and the Y value comes from its Rate. Because
        /// the X mapping uses dateAxis, that axis must exist before this is called.
        /// </summary>
        protected EnumerableDataSource<RealtimeGraphItem> CreateRealtimeGraphDataSource(ObservableCollection<RealtimeGraphItem> rates)
        {
            EnumerableDataSource<RealtimeGraphItem> ds = new EnumerableDataSource<RealtimeGraphItem>(rates);
            // Converting through dateAxis makes points line up with the date ticks of that same
            // axis.
            ds.SetXMapping(ci => dateAxis.ConvertToDouble(ci.Date));
            ds.SetYMapping(ci => ci.Rate);
            return ds;
        }
        #endregion

        #region DELEGATE
        private delegate void ResizeCurValuesPanelDelegate(bool bShow);

        /// <summary>
        /// Lets ShowHumidCurrentInCurValuesPanelCall be queued onto the panel's dispatcher with its
        /// one bool argument.
        /// </summary>
        private delegate void ShowHumidCurrentInCurValuesPanelDelegate(bool bShow);
        //delegate를 선언
        private delegate void SetAirConStateDelegate(Border bd, bool bHVACState);
        #endregion

        #region WINDOW_PANEL_CONTROL
        /// <summary>
        /// Shows or collapses the humidifier-current row from any thread. On the panel's own thread
        /// it resizes at once; from another thread the resize is queued and happens later, after
        /// this method returns.
        /// </summary>
        private void ShowHumidCurrentInCurValuesPanel(bool bShow)
        {
            // CheckAccess is true only on the thread that owns the panel. WPF objects throw if
            // they are touched from another thread, which is why the else branch hands the work to
            // the dispatcher.
            if (HumidCurrentInCurValuesPanel.CheckAccess() == true)
                ShowHumidCurrentInCurValuesPanelCall(bShow);
            else
                this.HumidCurrentInCurValuesPanel.Dispatcher.BeginInvoke(new ShowHumidCurrentInCurValuesPanelDelegate(ShowHumidCurrentInCurValuesPanelCall), new object[] { bShow });
        }

        /// <summary>
        /// Sets the row to 45 pixels to show it, or to 0 to collapse it without removing it from
        /// the grid.
        /// </summary>
        private void ShowHumidCurrentInCurValuesPanelCall(bool bShow)
        {
            if (bShow == true)
                HumidCurrentInCurValuesPanel.Height = new GridLength(45);
            else
                HumidCurrentInCurValuesPanel.Height = new GridLength(0);
        }
        #endregion

        #region ParameterSetup
        /// <summary>
        /// Hides the parameter panel when value and compare share any set bit, and shows it
        /// otherwise. For example, value 0x05 with compare 0x04 gives 0x04, which is greater than
        /// 0, so the panel is hidden; with compare 0x02 the result is 0 and the panel is shown.
        /// </summary>
        private void ShowParameterSetup(byte value, byte compare)
        {
            // Testing greater than 0 is enough because two bytes combined with & can never be
            // negative.
            if ((value & compare) > 0)
            {
                ShowControl(bdParameterPanel, false);
            }
            else
                ShowControl(bdParameterPanel, true);
        }
        #endregion


        #region UPDATE_UI
        /// <summary>
        /// Decodes one controller frame into every field of the view. The fixed order is setup
        /// values (200–254), mode and power bits (255), warning bits (256–257), output bits with
        /// animations (265–266), live readings (269–274), stop notices (276–277), operation mode
        /// (280–281), and finally the graph. Each field is read as one of three shapes: a 16-bit
        /// value at the address position, a single byte at that position plus one, or a bit mask
        /// within such a byte.
        /// </summary>
        public override void UpdateUI(byte[] data)
        {
            // A null or empty frame changes nothing, so the view keeps showing the last values it
            // decoded.
            if (data == null) return;
            if (data.Length == 0) return;

            // A reused two-byte buffer. mSet2ByteData fills it before every BitConverter read, so
            // no value carries over from one field to the next.
            byte[] bytes = new byte[2];

            short s;
            ushort u;
            double f;
            string strtmp;

            int nStartIndex;
            // The address becomes a position in data. mSet2ByteData then copies two bytes from
            // there into the buffer, and BitConverter reads them in the host's byte order.
            nStartIndex = Util.CalAddress.mGetConverterAddressPos(200 + nOffset);
            Util.CalAddress.mSet2ByteData(data, bytes, nStartIndex);
            // Read as signed Int16 so the set temperature can be below zero.
            s = BitConverter.ToInt16(bytes, 0);
            // The raw value is in tenths. For example, raw 235 gives 23.5 and shows as "23.5℃",
            // and raw -50 gives "-5℃". The edit button passes the matching scale factor 10 for
            // address 200.
            f = s * 0.1;

            strtmp = f.ToString() + "℃";
            UpdateTextBlock(this.txtSetupTemper, strtmp);
            
            nStartIndex = Util.CalAddress.mGetConverterAddressPos(201 + nOffset);
            Util.CalAddress.mSet2ByteData(data, bytes, nStartIndex);
            // Humidity is read as unsigned, so a raw 655 shows as "65.5%" and no negative value
            // can appear.
            u = BitConverter.ToUInt16(bytes, 0);
            f = u * 0.1;

            strtmp = f.ToString() + "%";
            UpdateTextBlock(this.txtSetupHumid, strtmp);

            // The deviations are one byte, taken from the position one past the address start.
            // That limits each one to 0–255 tenths, so 0.0 to 25.5. For example, byte 15 shows as
            // "1.5℃".
            nStartIndex = Util.CalAddress.mGetConverterAddressPos(202 + nOffset);
            nStartIndex = nStartIndex + 1;
            f = data[nStartIndex] * 0.1;
            strtmp = f.ToString() + "℃";
            UpdateTextBlock(this.txtSetupCoolingDeviation, strtmp);

            nStartIndex = Util.CalAddress.mGetConverterAddressPos(203 + nOffset);
            nStartIndex = nStartIndex + 1;
            f = data[nStartIndex] * 0.1;
            strtmp = f.ToString() + "℃";
            UpdateTextBlock(this.txtSetupHeatingDeviation, strtmp);

            nStartIndex = Util.CalAddress.mGetConverterAddressPos(204 + nOffset);
            nStartIndex = nStartIndex + 1;
            f = data[nStartIndex] * 0.1;
            strtmp = f.ToString() + "%";
            UpdateTextBlock(this.txtSetupHumidifyDeviation, strtmp);

            nStartIndex = Util.CalAddress.mGetConverterAddressPos(205 + nOffset);
            nStartIndex = nStartIndex + 1;
            f = data[nStartIndex] * 0.1;
            strtmp = f.ToString() + "%";
            UpdateTextBlock(this.txtSetupDehumidifyDeviation, strtmp);

            // Addresses 206–210 and 216–223 all follow the same rule: byte 0 shows the localized
            // "unused" text, and any other byte shows its whole-second count. For example, 30
            // shows as "30" followed by the "sec" resource. The edit buttons treat 0 the same way.
            nStartIndex = Util.CalAddress.mGetConverterAddressPos(206 + nOffset);
            nStartIndex = nStartIndex + 1;
            // Zero means the feature is turned off, not a delay of zero seconds.
            if (data[nStartIndex] == 0)
                strtmp = Res2Str("unused");
            else
                strtmp = data[nStartIndex].ToString() + Res2Str("sec");
            UpdateTextBlock(this.txtSetupPowerCutReturn, strtmp);
            
            nStartIndex = Util.CalAddress.mGetConverterAddressPos(207 + nOffset);
            nStartIndex = nStartIndex + 1;
            if (data[nStartIndex] == 0)
                strtmp = Res2Str("unused");
            else
                strtmp = data[nStartIndex].ToString() + Res2Str("sec");
            UpdateTextBlock(this.txtSetupStopDelay, strtmp);

            nStartIndex = Util.CalAddress.mGetConverterAddressPos(208 + nOffset);
            nStartIndex = nStartIndex + 1;
            if (data[nStartIndex] == 0)
                strtmp = Res2Str("unused");
            else
                strtmp = data[nStartIndex].ToString() + Res2Str("sec");
            UpdateTextBlock(this.txtSetupCoolingDelay, strtmp);

            nStartIndex = Util.CalAddress.mGetConverterAddressPos(209 + nOffset);
            nStartIndex = nStartIndex + 1;
            if (data[nStartIndex] == 0)
                strtmp = Res2Str("unused");
            else
                strtmp = data[nStartIndex].ToString() + Res2Str("sec");
            UpdateTextBlock(this.txtSetupHeatingDelay, strtmp);

            nStartIndex = Util.CalAddress.mGetConverterAddressPos(210 + nOffset);
            nStartIndex = nStartIndex + 1;
            if (data[nStartIndex] == 0)
                strtmp = Res2Str("unused");
            else
                strtmp = data[nStartIndex].ToString() + Res2Str("sec");
            UpdateTextBlock(this.txtSetupPumpDown, strtmp);

            // Signed two-byte value in tenths of a degree, with no "unused" value, so raw 0 shows
            // as "0℃".
            nStartIndex = Util.CalAddress.mGetConverterAddressPos(211 + nOffset);
            Util.CalAddress.mSet2ByteData(data, bytes, nStartIndex);
            s = BitConverter.ToInt16(bytes, 0);
            f = s * 0.1;
            strtmp = f.ToString() + "℃";
            UpdateTextBlock(this.txtSetupDehumidLowTemper, strtmp);

            // The temperature, humidity and current corrections at 213–215 are signed tenths, so a
            // raw -12 shows as "-1.2℃", "-1.2%" or "-1.2A". Their buttons allow -10 to 10 (or -20
            // to 20 for current) with scale 10.
            nStartIndex = Util.CalAddress.mGetConverterAddressPos(213 + nOffset);
            Util.CalAddress.mSet2ByteData(data, bytes, nStartIndex);
            s = BitConverter.ToInt16(bytes, 0);
            f = s * 0.1;
            strtmp = f.ToString() + "℃";
            UpdateTextBlock(this.txtSetupTemperCorrection, strtmp);

            nStartIndex = Util.CalAddress.mGetConverterAddressPos(214 + nOffset);
            Util.CalAddress.mSet2ByteData(data, bytes, nStartIndex);
            s = BitConverter.ToInt16(bytes, 0);
            f = s * 0.1;
            strtmp = f.ToString() + "%";
            UpdateTextBlock(this.txtSetupHumidCorrection, strtmp);

            nStartIndex = Util.CalAddress.mGetConverterAddressPos(215 + nOffset);
            Util.CalAddress.mSet2ByteData(data, bytes, nStartIndex);
            s = BitConverter.ToInt16(bytes, 0);
            f = s * 0.1;
            strtmp = f.ToString() + "A";
            UpdateTextBlock(this.txtSetupAmperCorrection, strtmp);

            nStartIndex = Util.CalAddress.mGetConverterAddressPos(216 + nOffset);
            nStartIndex = nStartIndex + 1;
            if (data[nStartIndex] == 0)
                strtmp = Res2Str("unused");
            else
                strtmp = data[nStartIndex].ToString() + Res2Str("sec");
            UpdateTextBlock(this.txtSetupHalonTime, strtmp);

            nStartIndex = Util.CalAddress.mGetConverterAddressPos(217 + nOffset);
            nStartIndex = nStartIndex + 1;
            if (data[nStartIndex] == 0)
                strtmp = Res2Str("unused");
            else
                strtmp = data[nStartIndex].ToString() + Res2Str("sec");
            UpdateTextBlock(this.txtSetupRemoteTime, strtmp);

            nStartIndex = Util.CalAddress.mGetConverterAddressPos(218 + nOffset);
            nStartIndex = nStartIndex + 1;
            if (data[nStartIndex] == 0)
                strtmp = Res2Str("unused");
            else
                strtmp = data[nStartIndex].ToString() + Res2Str("sec");
            UpdateTextBlock(this.txtSetupAirblowTime, strtmp);

            nStartIndex = Util.CalAddress.mGetConverterAddressPos(219 + nOffset);
            nStartIndex = nStartIndex + 1;
            if (data[nStartIndex] == 0)
                strtmp = Res2Str("unused");
            else
                strtmp = data[nStartIndex].ToString() + Res2Str("sec");
            UpdateTextBlock(this.txtSetupComp1Time, strtmp);

            nStartIndex = Util.CalAddress.mGetConverterAddressPos(220 + nOffset);
            nStartIndex = nStartIndex + 1;
            if (data[nStartIndex] == 0)
                strtmp = Res2Str("unused");
            else
                strtmp = data[nStartIndex].ToString() + Res2Str("sec");
            UpdateTextBlock(this.txtSetupComp2Time, strtmp);

            nStartIndex = Util.CalAddress.mGetConverterAddressPos(221 + nOffset);
            nStartIndex = nStartIndex + 1;
            if (data[nStartIndex] == 0)
                strtmp = Res2Str("unused");
            else
                strtmp = data[nStartIndex].ToString() + Res2Str("sec");
            UpdateTextBlock(this.txtSetupHeaterTime, strtmp);

            nStartIndex = Util.CalAddress.mGetConverterAddressPos(222 + nOffset);
            nStartIndex = nStartIndex + 1;
            if (data[nStartIndex] == 0)
                strtmp = Res2Str("unused");
            else
                strtmp = data[nStartIndex].ToString() + Res2Str("sec");
            UpdateTextBlock(this.txtSetupHumidTime, strtmp);

            nStartIndex = Util.CalAddress.mGetConverterAddressPos(223 + nOffset);
            nStartIndex = nStartIndex + 1;
            if (data[nStartIndex] == 0)
                strtmp = Res2Str("unused");
            else
                strtmp = data[nStartIndex].ToString() + Res2Str("sec");
            UpdateTextBlock(this.txtSetupWaterLeak, strtmp);

            // Codes 0 to 3 stand for 220V, 380V, 400V and 440V, the same code-to-label pairs that
            // btnSetupVoltage_Click offers.
            nStartIndex = Util.CalAddress.mGetConverterAddressPos(225 + nOffset);
            nStartIndex = nStartIndex + 1;
            if (data[nStartIndex] == 0)
                strtmp = "220V";
            else if (data[nStartIndex] == 1)
                strtmp = "380V";
            else if (data[nStartIndex] == 2)
                strtmp = "400V";
            else if (data[nStartIndex] == 3)
                strtmp = "440V";
            UpdateTextBlock(this.txtSetupVoltage, strtmp);

            // Capacity is a raw byte with no scaling, so 12 shows as "12Kg". Its button passes
            // scale 1 and a range of 2–45.
            nStartIndex = Util.CalAddress.mGetConverterAddressPos(226 + nOffset);
            nStartIndex = nStartIndex + 1;
            strtmp = data[nStartIndex].ToString() + "Kg";
            UpdateTextBlock(this.txtSetupCapacity, strtmp);

            nStartIndex = Util.CalAddress.mGetConverterAddressPos(227 + nOffset);
            nStartIndex = nStartIndex + 1;
            strtmp = data[nStartIndex].ToString() + this.Res2Str("count");
            UpdateTextBlock(this.txtSetupDrainCount, strtmp);

            // Only code 1 shows "electrode"; every other byte, including the 2 the button offers,
            // shows "heat_type".
            nStartIndex = Util.CalAddress.mGetConverterAddressPos(228 + nOffset);
            nStartIndex = nStartIndex + 1;
            if (data[nStartIndex] == 1)
                strtmp = Res2Str("electrode");
            else
                strtmp = Res2Str("heat_type");
            UpdateTextBlock(this.txtSetupHumidType, strtmp);

            // Cooling step: 0 is unused, 1–2 shows that number with the "step" text, and 3 is
            // proportional control. These are the same four choices as btnSetupCoolingStep_Click.
            nStartIndex = Util.CalAddress.mGetConverterAddressPos(229 + nOffset);
            nStartIndex = nStartIndex + 1;
            if (data[nStartIndex] == 0)
                strtmp = Res2Str("unused");
            else if (data[nStartIndex] > 0 && data[nStartIndex] < 3)
                strtmp = data[nStartIndex].ToString() + Res2Str("step");
            else if (data[nStartIndex] == 3)
                strtmp = Res2Str("proportion");
            UpdateTextBlock(this.txtSetupCoolingStep, strtmp);

            
            // The dehumidify type at 275 is decoded before the dehumidify step at 230, because the
            // type decides both how the step byte is read and which step list the button offers
            // later, through bMode.
            nStartIndex = Util.CalAddress.mGetConverterAddressPos(275 + nOffset);
            nStartIndex = nStartIndex + 1;
            if (data[nStartIndex] == 0)
            {
                // With dehumidify unused, address 230 is not read at all and the step field shows
                // "unused".
                bMode = MODE.UNUSERD;
                strtmp = Res2Str("unused");
                UpdateTextBlock(this.txtSetupDehumidType, strtmp);
                UpdateTextBlock(this.txtSetupDehumidStep, Res2Str("unused"));
            }
            else if (data[nStartIndex] == 1)
            {
                bMode = MODE.COOLING;
                strtmp = Res2Str("cooling");
                UpdateTextBlock(this.txtSetupDehumidType, strtmp);

                // In cooling mode the step byte allows 1–2 steps or 3 for proportional control,
                // and any other value shows the literal text "unknown".
                nStartIndex = Util.CalAddress.mGetConverterAddressPos(230 + nOffset);
                nStartIndex = nStartIndex + 1;
                if (data[nStartIndex] == 0)
                    strtmp = Res2Str("unused");
                else if (data[nStartIndex] > 0 && data[nStartIndex] < 3)
                    strtmp = data[nStartIndex].ToString() + Res2Str("step");
                else if (data[nStartIndex] == 3)
                    strtmp = Res2Str("proportion");
                else
                    strtmp = "unknown";
                UpdateTextBlock(this.txtSetupDehumidStep, strtmp);
            }
            else if (data[nStartIndex] == 2)
            {
                bMode = MODE.HEATING;
                strtmp = Res2Str("heating");
                UpdateTextBlock(this.txtSetupDehumidType, strtmp);
                // In heating mode the same byte allows 1–5 steps, with 6 for proportional control,
                // matching the seven-entry list the button shows when bMode is HEATING.
                nStartIndex = Util.CalAddress.mGetConverterAddressPos(230 + nOffset);
                nStartIndex = nStartIndex + 1;
                if (data[nStartIndex] == 0)
                    strtmp = Res2Str("unused");
                else if (data[nStartIndex] > 0 && data[nStartIndex] < 6)
                    strtmp = data[nStartIndex].ToString() + Res2Str("step");
                else if (data[nStartIndex] == 6)
                    strtmp = Res2Str("proportion");
                UpdateTextBlock(this.txtSetupDehumidStep, strtmp);
            }

            // Heating step uses 0 to 6 like the heating dehumidify step, and humidify step at 232
            // uses 0 to 3 like the cooling step.
            nStartIndex = Util.CalAddress.mGetConverterAddressPos(231 + nOffset);
            nStartIndex = nStartIndex + 1;
            if (data[nStartIndex] == 0)
                strtmp = Res2Str("unused");
            else if (data[nStartIndex] > 0 && data[nStartIndex] < 6)
                strtmp = data[nStartIndex].ToString() + Res2Str("step");
            else if (data[nStartIndex] == 6)
                strtmp = Res2Str("proportion");
            UpdateTextBlock(this.txtSetupHeatingStep, strtmp);

            nStartIndex = Util.CalAddress.mGetConverterAddressPos(232 + nOffset);
            nStartIndex = nStartIndex + 1;
            if (data[nStartIndex] == 0)
                strtmp = Res2Str("unused");
            else if (data[nStartIndex] > 0 && data[nStartIndex] < 3)
                strtmp = data[nStartIndex].ToString() + Res2Str("step");
            else if (data[nStartIndex] == 3)
                strtmp = Res2Str("proportion");
            UpdateTextBlock(this.txtSetupHumidStep, strtmp);

            
            // Switching method for cooling, heating and humidify (233, 234, 252): 0 is sequential
            // shift and 1 is integral shift, the same two choices each button offers.
            nStartIndex = Util.CalAddress.mGetConverterAddressPos(233 + nOffset);
            nStartIndex = nStartIndex + 1;
            if (data[nStartIndex] == 0)
                strtmp = Res2Str("seq_shift");
            else if (data[nStartIndex] == 1)
                strtmp = Res2Str("integral_shift");
            UpdateTextBlock(this.txtSetupCoolingSwitching, strtmp);

            nStartIndex = Util.CalAddress.mGetConverterAddressPos(234 + nOffset);
            nStartIndex = nStartIndex + 1;
            if (data[nStartIndex] == 0)
                strtmp = Res2Str("seq_shift");
            else if (data[nStartIndex] == 1)
                strtmp = Res2Str("integral_shift");
            UpdateTextBlock(this.txtSetupHeatingSwitching, strtmp);



            // AO source selection for 235–237. The position is advanced by one before the two-byte
            // read, so the buffer starts at the byte after the address start.
            nStartIndex = Util.CalAddress.mGetConverterAddressPos(235 + nOffset);
            nStartIndex = nStartIndex + 1;
            Util.CalAddress.mSet2ByteData(data, bytes, nStartIndex);
            u = BitConverter.ToUInt16(bytes, 0);
            // Code 0 is detected when the whole two-byte buffer is zero. Codes 1–5 are matched
            // against the single byte at nStartIndex. Codes 3–5 are labels that the AO buttons
            // only offer when the controller's ProtocolKey matches their key literal.
            if (u == 0)
                strtmp = Res2Str("cooling_prop");
            else if (data[nStartIndex] == 1)
                strtmp = Res2Str("heating_prop");
            else if (data[nStartIndex] == 2)
                strtmp = Res2Str("humi_prop");
            else if (data[nStartIndex] == 3)
                strtmp = Res2Str("air_blow_prop");
            else if (data[nStartIndex] == 4)
                strtmp = Res2Str("temper_prop");
            else if (data[nStartIndex] == 5)
                strtmp = Res2Str("humidity_prop");
            UpdateTextBlock(this.txtSetupAo1, strtmp);

            nStartIndex = Util.CalAddress.mGetConverterAddressPos(236 + nOffset);
            nStartIndex = nStartIndex + 1;
            Util.CalAddress.mSet2ByteData(data, bytes, nStartIndex);
            u = BitConverter.ToUInt16(bytes, 0);
            if (u == 0)
                strtmp = Res2Str("cooling_prop");
            else if (data[nStartIndex] == 1)
                strtmp = Res2Str("heating_prop");
            else if (data[nStartIndex] == 2)
                strtmp = Res2Str("humi_prop");
            else if (data[nStartIndex] == 3)
                strtmp = Res2Str("air_blow_prop");
            else if (data[nStartIndex] == 4)
                strtmp = Res2Str("temper_prop");
            else if (data[nStartIndex] == 5)
                strtmp = Res2Str("humidity_prop");
            UpdateTextBlock(this.txtSetupAo2, strtmp);

            nStartIndex = Util.CalAddress.mGetConverterAddressPos(237 + nOffset);
            nStartIndex = nStartIndex + 1;
            Util.CalAddress.mSet2ByteData(data, bytes, nStartIndex);
            u = BitConverter.ToUInt16(bytes, 0);
            if (u == 0)
                strtmp = Res2Str("cooling_prop");
            else if (data[nStartIndex] == 1)
                strtmp = Res2Str("heating_prop");
            else if (data[nStartIndex] == 2)
                strtmp = Res2Str("humi_prop");
            else if (data[nStartIndex] == 3)
                strtmp = Res2Str("air_blow_prop");
            else if (data[nStartIndex] == 4)
                strtmp = Res2Str("temper_prop");
            else if (data[nStartIndex] == 5)
                strtmp = Res2Str("humidity_prop");
            UpdateTextBlock(this.txtSetupAo3, strtmp);

            // Running-hour counters for 238–246 are unsigned 16-bit whole hours with no scaling,
            // so they can show 0 to 65535 hours.
            nStartIndex = Util.CalAddress.mGetConverterAddressPos(238 + nOffset);
            Util.CalAddress.mSet2ByteData(data, bytes, nStartIndex);
            u = BitConverter.ToUInt16(bytes, 0);
            strtmp = u.ToString() + this.Res2Str("hours");
            UpdateTextBlock(this.txtComp1AccumTime, strtmp);

            nStartIndex = Util.CalAddress.mGetConverterAddressPos(239 + nOffset);
            Util.CalAddress.mSet2ByteData(data, bytes, nStartIndex);
            u = BitConverter.ToUInt16(bytes, 0);
            strtmp = u.ToString() + this.Res2Str("hours");
            UpdateTextBlock(this.txtComp2AccumTime, strtmp);

            nStartIndex = Util.CalAddress.mGetConverterAddressPos(240 + nOffset);
            Util.CalAddress.mSet2ByteData(data, bytes, nStartIndex);
            u = BitConverter.ToUInt16(bytes, 0);
            strtmp = u.ToString() + this.Res2Str("hours");
            UpdateTextBlock(this.txtHeater1AccumTime, strtmp);

            nStartIndex = Util.CalAddress.mGetConverterAddressPos(241 + nOffset);
            Util.CalAddress.mSet2ByteData(data, bytes, nStartIndex);
            u = BitConverter.ToUInt16(bytes, 0);
            strtmp = u.ToString() + this.Res2Str("hours");
            UpdateTextBlock(this.txtHeater2AccumTime, strtmp);

            nStartIndex = Util.CalAddress.mGetConverterAddressPos(242 + nOffset);
            Util.CalAddress.mSet2ByteData(data, bytes, nStartIndex);
            u = BitConverter.ToUInt16(bytes, 0);
            strtmp = u.ToString() + this.Res2Str("hours");
            UpdateTextBlock(this.txtHeater3AccumTime, strtmp);

            nStartIndex = Util.CalAddress.mGetConverterAddressPos(243 + nOffset);
            Util.CalAddress.mSet2ByteData(data, bytes, nStartIndex);
            u = BitConverter.ToUInt16(bytes, 0);
            strtmp = u.ToString() + this.Res2Str("hours");
            UpdateTextBlock(this.txtHeater4AccumTime, strtmp);

            nStartIndex = Util.CalAddress.mGetConverterAddressPos(244 + nOffset);
            Util.CalAddress.mSet2ByteData(data, bytes, nStartIndex);
            u = BitConverter.ToUInt16(bytes, 0);
            strtmp = u.ToString() + this.Res2Str("hours");
            UpdateTextBlock(this.txtHeater5AccumTime, strtmp);

            nStartIndex = Util.CalAddress.mGetConverterAddressPos(245 + nOffset);
            Util.CalAddress.mSet2ByteData(data, bytes, nStartIndex);
            u = BitConverter.ToUInt16(bytes, 0);
            strtmp = u.ToString() + this.Res2Str("hours");
            UpdateTextBlock(this.txtHumid1AccumTime, strtmp);

            nStartIndex = Util.CalAddress.mGetConverterAddressPos(246 + nOffset);
            Util.CalAddress.mSet2ByteData(data, bytes, nStartIndex);
            u = BitConverter.ToUInt16(bytes, 0);
            strtmp = u.ToString() + this.Res2Str("hours");
            UpdateTextBlock(this.txtHumid2AccumTime, strtmp);

            // For the high and low temperature alarms (247, 249), a raw -201 means unused. That is
            // -20.1 after scaling, one tenth below the -20.0 the tooltip gives as the lower bound.
            // Any other raw value shows in tenths, for example 300 shows as "30℃".
            nStartIndex = Util.CalAddress.mGetConverterAddressPos(247 + nOffset);
            Util.CalAddress.mSet2ByteData(data, bytes, nStartIndex);
            s = BitConverter.ToInt16(bytes, 0);
            if (s == -201)
                strtmp = Res2Str("unused");
            else
            {
                f = s * 0.1;
                strtmp = f.ToString() + "℃";
            }
            UpdateTextBlock(this.txtSetupHighTemper, strtmp);

            // The humidity alarms (248, 250) use raw 0 as unused instead of -201, matching the
            // unused value of 0 their buttons pass.
            nStartIndex = Util.CalAddress.mGetConverterAddressPos(248 + nOffset);
            Util.CalAddress.mSet2ByteData(data, bytes, nStartIndex);
            s = BitConverter.ToInt16(bytes, 0);
            if (s == 0)
                strtmp = Res2Str("unused");
            else
            {
                f = s * 0.1;
                strtmp = f.ToString() + "%";
            }
            UpdateTextBlock(this.txtSetupHighHumid, strtmp);

            nStartIndex = Util.CalAddress.mGetConverterAddressPos(249 + nOffset);
            Util.CalAddress.mSet2ByteData(data, bytes, nStartIndex);
            s = BitConverter.ToInt16(bytes, 0);
            if (s == -201)
                strtmp = Res2Str("unused");
            else
            {
                f = s * 0.1;
                strtmp = f.ToString() + "℃";
            }
            UpdateTextBlock(this.txtSetupLowTemper, strtmp);

            nStartIndex = Util.CalAddress.mGetConverterAddressPos(250 + nOffset);
            Util.CalAddress.mSet2ByteData(data, bytes, nStartIndex);
            s = BitConverter.ToInt16(bytes, 0);
            if (s == 0)
                strtmp = Res2Str("unused");
            else
            {
                f = s * 0.1;
                strtmp = f.ToString() + "%";
            }
            UpdateTextBlock(this.txtSetupLowHumid, strtmp);


            // Here 0 means "used" and 1 means "unused", the reverse of most on/off fields in this
            // view. The button lists the pairs in the same order.
            nStartIndex = Util.CalAddress.mGetConverterAddressPos(251 + nOffset);
            nStartIndex = nStartIndex + 1;
            if (data[nStartIndex] == 0)
                strtmp = Res2Str("used");
            else if (data[nStartIndex] == 1)
                strtmp = Res2Str("unused");
            UpdateTextBlock(this.txtSetupCoolingHumid, strtmp);

            nStartIndex = Util.CalAddress.mGetConverterAddressPos(252 + nOffset);
            nStartIndex = nStartIndex + 1;
            if (data[nStartIndex] == 0)
                strtmp = Res2Str("seq_shift");
            else if (data[nStartIndex] == 1)
                strtmp = Res2Str("integral_shift");
            UpdateTextBlock(this.txtSetupHumidSwitching, strtmp);


            // Humidify delay is a full unsigned 16-bit value, unlike the one-byte delays at
            // 206–210. A raw 300 would still show as "300" seconds, even though the button limits
            // new values to 1–250.
            nStartIndex = Util.CalAddress.mGetConverterAddressPos(253 + nOffset);
            Util.CalAddress.mSet2ByteData(data, bytes, nStartIndex);
            u = BitConverter.ToUInt16(bytes, 0);
            if (u == 0)
                strtmp = Res2Str("unused");
            else
                strtmp = u.ToString() + Res2Str("sec");
            UpdateTextBlock(this.txtSetupHumiDelay, strtmp);

            // Dehumidify high temperature is signed tenths with no "unused" value, matching the
            // dehumidify low temperature at 211.
            nStartIndex = Util.CalAddress.mGetConverterAddressPos(254 + nOffset);
            Util.CalAddress.mSet2ByteData(data, bytes, nStartIndex);
            s = BitConverter.ToInt16(bytes, 0);
            f = s * 0.1;
            strtmp = f.ToString() + "℃";
            UpdateTextBlock(this.txtSetupDehumidHighTemper, strtmp);


            // One status byte carries power in bit 1 (handed to SetImagePowerButton) and the four
            // mode borders in bits 2, 4, 8 and 16. For example, 0x0B (1+2+8) gives power, cooling
            // and humidify on, with heating and dehumidify off.
            nStartIndex = Util.CalAddress.mGetConverterAddressPos(255 + nOffset);
            nStartIndex = nStartIndex + 1;
            SetImagePowerButton(this.imgPower, data[nStartIndex], 1);

            // Each branch sets the border's style both ways, so a mode bit that clears in a later
            // frame turns its border back to off.
            if ((data[nStartIndex] & 2) > 0)
                SetAirConState(bdCooing, true);
            else
                SetAirConState(bdCooing, false);

            if ((data[nStartIndex] & 4) > 0)
                SetAirConState(bdHeating, true);
            else
                SetAirConState(bdHeating, false);

            if ((data[nStartIndex] & 8) > 0)
                SetAirConState(bdHumid, true);
            else
                SetAirConState(bdHumid, false);

            if ((data[nStartIndex] & 16) > 0)
                SetAirConState(bdDeHumid, true);
            else
                SetAirConState(bdDeHumid, false);


            //Warning
            nStartIndex = Util.CalAddress.mGetConverterAddressPos(256 + nOffset);
            nStartIndex = nStartIndex + 1;
            // Warning LEDs from the byte one past address 256's start, one bit per warning: 1 air
            // blower, 2 and 4 compressors, 8 and 16 sensors, 32 water leak, 64 low temperature,
            // 128 high temperature.
            SetLEDForWarning(data[nStartIndex], 1, imgWarnAirBlower);
            SetLEDForWarning(data[nStartIndex], 2, imgWarnComp1);
            SetLEDForWarning(data[nStartIndex], 4, imgWarnComp2);
            SetLEDForWarning(data[nStartIndex], 8, imgWarnTemperSensor);
            SetLEDForWarning(data[nStartIndex], 16, imgWarnHumidSensor);
            SetLEDForWarning(data[nStartIndex], 32, imgWarnWaterLeakCheck);
            SetLEDForWarning(data[nStartIndex], 64, imgWarnLowTemper);
            SetLEDForWarning(data[nStartIndex], 128, imgWarnHighTemper);
            // The same address again without the +1, so this is the other byte of that slot. Only
            // its bits 1 and 2 are used, for low and high humidity.
            nStartIndex = Util.CalAddress.mGetConverterAddressPos(256 + nOffset);
            SetLEDForWarning(data[nStartIndex], 1, imgWarnLowHumid);
            SetLEDForWarning(data[nStartIndex], 2, imgWarnHighHumid);
            // A further eight warning LEDs from the byte after address 257's start, again one bit
            // each, from heater (1) up to humidifier water (128).
            nStartIndex = Util.CalAddress.mGetConverterAddressPos(257 + nOffset);
            nStartIndex = nStartIndex + 1;
            SetLEDForWarning(data[nStartIndex], 1, imgWarnHeater);
            SetLEDForWarning(data[nStartIndex], 2, imgWarnAmpereLack);
            SetLEDForWarning(data[nStartIndex], 4, imgWarnDrainCheck);
            SetLEDForWarning(data[nStartIndex], 8, imgWarnOverAmpereCheck);
            SetLEDForWarning(data[nStartIndex], 16, imgWarnWaterSupplyP);
            SetLEDForWarning(data[nStartIndex], 32, imgWarnWaterLevelConnectCheck);
            SetLEDForWarning(data[nStartIndex], 64, imgWarnWaterSupplyE);
            SetLEDForWarning(data[nStartIndex], 128, imgWarnWaterHumid);


            // Output-state byte. Bit 1 is the air blower, bits 2/4 are solenoid 1 and compressor
            // 1, bits 8/16 are solenoid 2 and compressor 2, and bits 32/64/128 are heaters 1–3.
            // The LEDs below and the animations after them both test this one byte.
            nStartIndex = Util.CalAddress.mGetConverterAddressPos(265 + nOffset);
            nStartIndex = nStartIndex + 1;

            SetLEDForSystem(data[nStartIndex], 1, imgOutputAirBlower);
            SetLEDForSystem(data[nStartIndex], 2, imgOutputSol1);
            SetLEDForSystem(data[nStartIndex], 4, imgOutputComp1);
            SetLEDForSystem(data[nStartIndex], 8, imgOutputSol2);
            SetLEDForSystem(data[nStartIndex], 16, imgOutputComp2);
            SetLEDForSystem(data[nStartIndex], 32, imgOutputHeater1);
            SetLEDForSystem(data[nStartIndex], 64, imgOutputHeater2);
            SetLEDForSystem(data[nStartIndex], 128, imgOutputHeater3);
            // All three airflow animations follow the blower bit alone.
            if ((data[nStartIndex] & 1) > 0)
            {
                UpdateAnimation(this.ani, "AirBlower", true);
                UpdateAnimation(this.ani, "AirExhaust", true);
                UpdateAnimation(this.ani, "AirIntake", true);
            }
            else
            {
                UpdateAnimation(this.ani, "AirBlower", false);
                UpdateAnimation(this.ani, "AirExhaust", false);
                UpdateAnimation(this.ani, "AirIntake", false);
            }

            // The evaporator animates while any solenoid or compressor bit is set. For example,
            // 0x14 (bits 4 and 16) turns it on even though neither solenoid bit is set.
            if ((data[nStartIndex] & 2) > 0 || (data[nStartIndex] & 4) > 0
                || (data[nStartIndex] & 8) > 0 || (data[nStartIndex] & 16) > 0)
                UpdateAnimation(this.ani, "Evaporator", true);
            else
                UpdateAnimation(this.ani, "Evaporator", false);
            
            // Each refrigerant cycle's pipe runs when either its solenoid or its compressor bit is
            // set: cycle 1 uses bits 2 and 4, cycle 2 uses bits 8 and 16.
            if ((data[nStartIndex] & 2) > 0 || (data[nStartIndex] & 4) > 0)
                UpdateAnimation(this.ani, "Cycle1Pipe", true);
            else
                UpdateAnimation(this.ani, "Cycle1Pipe", false);

            if ((data[nStartIndex] & 8) > 0 || (data[nStartIndex] & 16) > 0)
                UpdateAnimation(this.ani, "Cycle2Pipe", true);
            else
                UpdateAnimation(this.ani, "Cycle2Pipe", false);

            // Solenoid animations follow their own bit only: bit 2 for cycle 1, bit 8 for cycle 2.
            if ((data[nStartIndex] & 2) > 0)
                UpdateAnimation(this.ani, "Cycle1SolenoidValve", true);
            else
                UpdateAnimation(this.ani, "Cycle1SolenoidValve", false);

            if ((data[nStartIndex] & 8) > 0)
                UpdateAnimation(this.ani, "Cycle2SolenoidValve", true);
            else
                UpdateAnimation(this.ani, "Cycle2SolenoidValve", false);

            // The compressor bit drives three parts of its cycle together: the compressor, the
            // condenser and the condenser fan. For 0x14, both cycles animate all three parts.
            if ((data[nStartIndex] & 4) > 0)
            {
                UpdateAnimation(this.ani, "Cycle1Compressor", true);
                UpdateAnimation(this.ani, "Cycle1Condensor", true);
                UpdateAnimation(this.ani, "Cycle1CondFan", true);
            }
            else
            {
                UpdateAnimation(this.ani, "Cycle1Compressor", false);
                UpdateAnimation(this.ani, "Cycle1Condensor", false);
                UpdateAnimation(this.ani, "Cycle1CondFan", false);
            }

            if ((data[nStartIndex] & 16) > 0)
            {
                UpdateAnimation(this.ani, "Cycle2Compressor", true);
                UpdateAnimation(this.ani, "Cycle2Condensor", true);
                UpdateAnimation(this.ani, "Cycle2CondFan", true);
            }
            else
            {
                UpdateAnimation(this.ani, "Cycle2Compressor", false);
                UpdateAnimation(this.ani, "Cycle2Condensor", false);
                UpdateAnimation(this.ani, "Cycle2CondFan", false);
            }
            
            // The heater animates when any of heaters 1–3 (bits 32/64/128 here) is on, or when bit
            // 1 or bit 2 of the byte two positions further on is set. Those two bits are tested
            // alongside the heater bits.
            if ((data[nStartIndex] & 32) > 0 || (data[nStartIndex] & 64) > 0
                || (data[nStartIndex] & 128) > 0 || (data[nStartIndex + 2] & 1) > 0
                || (data[nStartIndex + 2] & 2) > 0)
                UpdateAnimation(this.ani, "Heater", true);
            else
                UpdateAnimation(this.ani, "Heater", false);


            // Second output byte. Bits 1 and 2 are heaters 4 and 5, bits 4 and 8 are humidifiers 1
            // and 2, bit 16 is water supply and bit 32 is drain.
            nStartIndex = Util.CalAddress.mGetConverterAddressPos(266 + nOffset);
            nStartIndex = nStartIndex + 1;
            SetLEDForSystem(data[nStartIndex], 1, imgOutputHeater4);
            SetLEDForSystem(data[nStartIndex], 2, imgOutputHeater5);
            SetLEDForSystem(data[nStartIndex], 4, imgOutputHumid1);
            SetLEDForSystem(data[nStartIndex], 8, imgOutputHumid2);
            SetLEDForSystem(data[nStartIndex], 16, imgOutputWaterSupply);
            SetLEDForSystem(data[nStartIndex], 32, imgOutputDrain);
            // The steam animation runs while either humidifier bit is set.
            if ((data[nStartIndex] & 4) > 0 || (data[nStartIndex] & 8) > 0)
                UpdateAnimation(this.ani, "Stream", true);
            else
                UpdateAnimation(this.ani, "Stream", false);


            // The live temperature and humidity are kept in their own variables, not in the reused
            // f, because they are also handed to UpdateRealtimeGraph at the end of the method.
            nStartIndex = Util.CalAddress.mGetConverterAddressPos(269 + nOffset);
            Util.CalAddress.mSet2ByteData(data, bytes, nStartIndex);
            s = BitConverter.ToInt16(bytes, 0);
            // Signed tenths. For example, raw 241 gives 24.1, which is shown and also plotted as
            // 24.1.
            double dTemper = s * 0.1;
            strtmp = dTemper.ToString() + "℃";
            UpdateTextBlock(this.curTemper, strtmp);

            nStartIndex = Util.CalAddress.mGetConverterAddressPos(270 + nOffset);
            Util.CalAddress.mSet2ByteData(data, bytes, nStartIndex);
            s = BitConverter.ToInt16(bytes, 0);
            double dHumid = s * 0.1;
            strtmp = dHumid.ToString() + "%";
            UpdateTextBlock(this.curHumid, strtmp);

            // The humidifier current is signed tenths of an ampere, so raw 52 shows as "5.2A".
            nStartIndex = Util.CalAddress.mGetConverterAddressPos(271 + nOffset);
            Util.CalAddress.mSet2ByteData(data, bytes, nStartIndex);
            s = BitConverter.ToInt16(bytes, 0);
            f = s * 0.1;
            strtmp = f.ToString() + "A";
            UpdateTextBlock(this.curHumidCurrent, strtmp);

            // The three AO output levels are single unscaled bytes shown directly as a percentage,
            // so 75 shows as "75%".
            nStartIndex = Util.CalAddress.mGetConverterAddressPos(272 + nOffset);
            nStartIndex = nStartIndex + 1;
            strtmp = data[nStartIndex].ToString() + "%";
            UpdateTextBlock(this.txtAO1, strtmp);

            nStartIndex = Util.CalAddress.mGetConverterAddressPos(273 + nOffset);
            nStartIndex = nStartIndex + 1;
            strtmp = data[nStartIndex].ToString() + "%";
            UpdateTextBlock(this.txtAO2, strtmp);

            nStartIndex = Util.CalAddress.mGetConverterAddressPos(274 + nOffset);
            nStartIndex = nStartIndex + 1;
            strtmp = data[nStartIndex].ToString() + "%";
            UpdateTextBlock(this.txtAO3, strtmp);

            //현재 운전 정보
            nStartIndex = Util.CalAddress.mGetConverterAddressPos(276 + nOffset);
            // The remote-stop flag at 276 and the halon-stop flag at 277 work the same way. While
            // the byte is nonzero the timer keeps the notice blinking; when it is zero the timer
            // stops and the notice is hidden, so it cannot stay stuck visible from the last tick.
            nStartIndex = nStartIndex + 1;
            if (data[nStartIndex] > 0)
            {
                // The timer is only switched on when it is off, so each new frame with the flag
                // still set leaves the blink already running as it is.
                if (tFlickerRemoteStop.IsEnabled == false)
                    tFlickerRemoteStop.IsEnabled = true;
            }
            else
            {
                tFlickerRemoteStop.IsEnabled = false;
                ShowControl(this.txtRemoteStop, false);
            }

            nStartIndex = Util.CalAddress.mGetConverterAddressPos(277 + nOffset);
            nStartIndex = nStartIndex + 1;
            if (data[nStartIndex] > 0)
            {
                if (tFlickerHaronStop.IsEnabled == false)
                    tFlickerHaronStop.IsEnabled = true;
            }
            else
            {
                tFlickerHaronStop.IsEnabled = false;
                ShowControl(this.txtHaronStop, false);
            }

            // Operation mode codes 0–4 stand for the same five modes btnSetupMode_Click lists for
            // address 280.
            nStartIndex = Util.CalAddress.mGetConverterAddressPos(280 + nOffset);
            nStartIndex = nStartIndex + 1;
            if (data[nStartIndex] == 0)
            {
                strtmp = Res2Str("isothermal_isohumidity");
            }
            else if (data[nStartIndex] == 1)
            {
                strtmp = Res2Str("cooling_mode");
            }
            else if (data[nStartIndex] == 2)
            {
                strtmp = Res2Str("heating_mode");
            }
            else if (data[nStartIndex] == 3)
            {
                strtmp = Res2Str("dehumi_mode");
            }
            else if (data[nStartIndex] == 4)
            {
                strtmp = Res2Str("air_blow_mode");
            }
            UpdateTextBlock(this.txtSetupMode, strtmp);

            // Air-blow output is an unscaled byte shown as a percentage. Its button uses scale 1
            // and a range of 0–100.
            nStartIndex = Util.CalAddress.mGetConverterAddressPos(281 + nOffset);
            nStartIndex = nStartIndex + 1;
            strtmp = data[nStartIndex].ToString() + "%";
            UpdateTextBlock(this.txtSetupAirblowOut, strtmp);

            // Runs last, so the graph only gets a point after every field of this frame has been
            // decoded without an exception.
            UpdateRealtimeGraph(dTemper, dHumid);
        }

        /// <summary>
        /// Queues the point-add onto the plotter's dispatcher, whichever thread UpdateUI runs on,
        /// so the collections bound to the plotter are only changed on its thread.
        /// </summary>
        private void UpdateRealtimeGraph(double value1, double value2)
        {
            // BeginInvoke does not wait. The point is added after UpdateUI has returned, and its
            // timestamp is taken then rather than when the frame arrived.
            this.realtimePlotter.Dispatcher.BeginInvoke(new UpdateRealtimGraphDelegate(UpdateRealtimeGraphCall), new object[] { value1, value2 });
        }

        private delegate void UpdateRealtimGraphDelegate(double value1, double value2);
        /// <summary>
        /// Trims each series to the configured time window, then appends one temperature point and
        /// one humidity point with the same timestamp.
        /// </summary>
        private void UpdateRealtimeGraphCall(double value1, double value2)
        {
            // Taken once so that both series get an identical Date. The duplicate check below
            // compares against this value.
            DateTime dt = System.DateTime.Now;

            // Any exception is caught and logged, so a graph failure does not escape into the
            // dispatcher.
            try
            {
                // Graph Item delete
                while (true)
                {
                    // Points are only ever appended with later times, so the oldest is at index 0.
                    // Removal stops at the first point still inside the window. The window is
                    // RealtimeGraphWidth minutes, so a width of 5 is 300 seconds, and a point 301
                    // seconds old is removed.
                    if (this.rtgraph_col1.Count > 0)
                    {
                        RealtimeGraphItem item = this.rtgraph_col1[0];
                        // The window is read again from XProtocolManager on every pass, so a
                        // changed width takes effect on the next update.
                        if ((System.DateTime.Now - item.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                            this.rtgraph_col1.RemoveAt(0);
                        else
                            break;
                    }
                    else
                        break;
                }

                // Trims the humidity series by the same rule, keeping its start aligned with the
                // temperature series.
                while (true)
                {
                    if (this.rtgraph_col2.Count > 0)
                    {
                        RealtimeGraphItem item = this.rtgraph_col2[0];
                        if ((System.DateTime.Now - item.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                            this.rtgraph_col2.RemoveAt(0);
                        else
                            break;
                    }
                    else
                        break;
                }

                // Only the temperature series' last timestamp is checked, because both series are
                // appended together with the same dt.
                if (this.rtgraph_col1.Count > 0)
                {
                    RealtimeGraphItem item = this.rtgraph_col1[this.rtgraph_col1.Count - 1];
                    // If the clock has not moved past the newest point, or has gone backwards,
                    // neither series gets a new point. This keeps the Date values strictly
                    // increasing, which the trimming loops rely on.
                    if (dt <= item.Date)
                        return;
                }

                // Both adds come after the duplicate check, so the two collections grow by the
                // same count on each accepted update.
                this.rtgraph_col1.Add(new RealtimeGraphItem() { Date = dt, Rate = value1 });
                this.rtgraph_col2.Add(new RealtimeGraphItem() { Date = dt, Rate = value2 });
            }
            catch (System.Exception ex)
            {
                // The class name and method are included to show where the log line came from.
                // Nothing is rethrown, so the graph keeps whatever state it had when the exception
                // happened.
                Util.Logging.PrintLog("DV_AirConV332::UpdateRealtimeGraphCall() : " + ex.Message + "\n" + ex.StackTrace);
            }
        }
        #endregion


        #region EVENT_PROC
        /// <summary>
        /// Toggles the unit's power through the controller.
        /// </summary>
        private void imgPower_MouseUp(object sender, MouseButtonEventArgs e)
        {
            // Without a controller there is nothing to send to, so the user sees a localized error
            // and no request is made.
            if (this.controller == null)
            {
                System.Windows.MessageBox.Show(this.Res2Str("control_invalid_controller"), this.Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }

            // Uses recent_data[55] as the current value of address 255, the same status byte
            // UpdateUI reads power bit 1 from. The final argument 1 matches that bit.
            SetupChangePowerValue((ushort)255, (ushort)controller.recent_data[55], (ushort)1);
        }
        private void btnSetupTemper_Click(object sender, RoutedEventArgs e)
        {
            //설정 (-20~80), (minus allow),  step = 1
            string rangeToolTip = string.Format("{0}:-20.0~80.0℃", this.Res2Str("range"));
            // The arguments are a title, the text now shown, a unit, the address, a scale factor,
            // the tooltip and the allowed range. The scale 10 is the reverse of UpdateUI's ×0.1
            // for address 200, so an entry of 23.5 corresponds to raw 235.
            SetupControllerValue(this.Res2Str("set_temp"), this.txtSetupTemper.Text
                                                    , "℃"
                                                    , 200, 10, rangeToolTip, -20, 80);
        }

        private void btnSetupHumid_Click(object sender, RoutedEventArgs e)
        {
            //설정 (0~99.9), step = 1
            string rangeToolTip = string.Format("{0}:0~99.9%", this.Res2Str("range"));
            // Humidity uses scale 10 with a range of 0–99.9, so the largest entry corresponds to
            // raw 999 at address 201.
            SetupControllerValue(this.Res2Str("set_humi"), this.txtSetupHumid.Text
                                                    , "%"
                                                    , 201, 10, rangeToolTip, 0, 99.9);
        }

        private void btnSetupCoolingDeviation_Click(object sender, RoutedEventArgs e)
        {
            //설정 (0.1~5.0), (plus), step = 1
            string rangeToolTip = string.Format("{0}:0.1~5.0℃", this.Res2Str("range"));
            // Deviations 202–205 keep the 0.1 lower bound. At scale 10 the smallest entry is raw
            // 1, which fits in the single byte UpdateUI reads for each of them.
            SetupControllerValue(this.Res2Str("cooling_dev"), this.txtSetupCoolingDeviation.Text
                                                    , "℃"
                                                    , 202, 10, rangeToolTip, 0.1, 5);        
        }

        private void btnSetupHeatingDeviation_Click(object sender, RoutedEventArgs e)
        {
            //설정 (0.1~5.0), (plus), step = 1
            string rangeToolTip = string.Format("{0}:0.1~5.0℃", this.Res2Str("range"));
            SetupControllerValue(this.Res2Str("heating_dev"), this.txtSetupHeatingDeviation.Text
                                                    , "℃"
                                                    , 203, 10, rangeToolTip, 0.1, 5);
        }

        private void btnSetupHumidifyDeviation_Click(object sender, RoutedEventArgs e)
        {
            //설정 (0.1~9.9), (plus), step = 1
            string rangeToolTip = string.Format("{0}:0.1~9.9%", this.Res2Str("range"));
            SetupControllerValue(this.Res2Str("humidifi_dev"), this.txtSetupHumidifyDeviation.Text
                                                    , "%"
                                                    , 204, 10, rangeToolTip, 0.1, 9.9);
        }

        private void btnSetupDehumidifyDeviation_Click(object sender, RoutedEventArgs e)
        {
            //설정 (0.1~9.9), (plus), step = 1
            string rangeToolTip = string.Format("{0}:0.1~9.9%", this.Res2Str("range"));
            SetupControllerValue(this.Res2Str("dehumidifi_dev"), this.txtSetupDehumidifyDeviation.Text
                                                    , "%"
                                                    , 205, 10, rangeToolTip, 0.1, 9.9);
        }

        /// <summary>
        /// The list pairs each code with its label. Those codes are the values UpdateUI decodes at
        /// address 280, and recent_data[80] provides the value currently selected.
        /// </summary>
        private void btnSetupMode_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems listValue = new ListValueItems();
            listValue.Add(0, this.Res2Str("isothermal_isohumidity"));
            listValue.Add(1, this.Res2Str("cooling_mode"));
            listValue.Add(2, this.Res2Str("heating_mode"));
            listValue.Add(3, this.Res2Str("dehumi_mode"));
            listValue.Add(4, this.Res2Str("air_blow_mode"));

            // Throughout these handlers the recent_data index is the address minus 200, so 280
            // reads recent_data[80] and 206 reads recent_data[6].
            SetupControllerListValue(this.Res2Str("set_mode"), controller.recent_data[80], 280, true, listValue);
        }

        private void btnSetupPowerCutReturn_Click(object sender, RoutedEventArgs e)
        {
            //설정 (1~250), (plus), step = 1
            string rangeToolTip = string.Format("{0}:1~250{1}", this.Res2Str("range"), this.Res2Str("sec"));
            // The extra arguments pair the normal range (1–250 seconds, scale 1) with a single
            // special value, 0 labelled "unused". The last argument says whether that special
            // value is the one in use now. This pairs with UpdateUI showing byte 0 at address 206
            // as "unused".
            SetupControllerValue_SingleMatchedValue(this.Res2Str("outage_recovery"), this.txtSetupPowerCutReturn.Text
                                                    , this.Res2Str("sec")
                                                    , 206, 1, rangeToolTip, 1, 250
                                                    , true, 0, this.Res2Str("unused")
                                                    , controller.recent_data[6] == 0);
        }

        private void btnSetupStopDelay_Click(object sender, RoutedEventArgs e)
        {
            //설정 (1~250), (plus), step = 1
            string rangeToolTip = string.Format("{0}:1~250{1}", this.Res2Str("range"), this.Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(this.Res2Str("stop_delay"), this.txtSetupStopDelay.Text
                                                    , this.Res2Str("sec")
                                                    , 207, 1, rangeToolTip, 1, 250
                                                    , true, 0, this.Res2Str("unused")
                                                    , controller.recent_data[7] == 0);
        }

        private void btnSetupCoolingDelay_Click(object sender, RoutedEventArgs e)
        {
            //설정 (1~250), (plus), step = 1
            string rangeToolTip = string.Format("{0}:1~250{1}", this.Res2Str("range"), this.Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(this.Res2Str("cooling_delay"), this.txtSetupCoolingDelay.Text
                                                    , this.Res2Str("sec")
                                                    , 208, 1, rangeToolTip, 1, 250
                                                    , true, 0, this.Res2Str("unused")
                                                    , controller.recent_data[8] == 0);
        }

        private void btnSetupHeatingDelay_Click(object sender, RoutedEventArgs e)
        {
            //설정 (1~250), (plus), step = 1
            string rangeToolTip = string.Format("{0}:1~250{1}", this.Res2Str("range"), this.Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(this.Res2Str("heating_delay"), this.txtSetupHeatingDelay.Text
                                                    , this.Res2Str("sec")
                                                    , 209, 1, rangeToolTip, 1, 250
                                                    , true, 0, this.Res2Str("unused")
                                                    , controller.recent_data[9] == 0);
        }

        private void btnSetupHumiDelay_Click(object sender, RoutedEventArgs e)
        {
            //설정 (1~250), (plus), step = 1
            string rangeToolTip = string.Format("{0}:1~250{1}", this.Res2Str("range"), this.Res2Str("sec"));
            // Same pattern for the 16-bit humidify delay at 253. Its current value comes from
            // recent_data[53].
            SetupControllerValue_SingleMatchedValue(this.Res2Str("humi_delay"), this.txtSetupHumiDelay.Text
                                                    , this.Res2Str("sec")
                                                    , 253, 1, rangeToolTip, 1, 250
                                                    , true, 0, this.Res2Str("unused")
                                                    , controller.recent_data[53] == 0);
        }

        private void btnSetupPumpDown_Click(object sender, RoutedEventArgs e)
        {
            //설정 (1~250), (plus), step = 1
            string rangeToolTip = string.Format("{0}:1~250{1}", this.Res2Str("range"), this.Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(this.Res2Str("pump_down"), this.txtSetupPumpDown.Text
                                                    , this.Res2Str("sec")
                                                    , 210, 1, rangeToolTip, 1, 250
                                                    , true, 0, this.Res2Str("unused")
                                                    , controller.recent_data[10] == 0);
        }

        private void btnSetupDehumidLowTemper_Click(object sender, RoutedEventArgs e)
        {
            //설정 (-20~80), (minus allow),  step = 1
            string rangeToolTip = string.Format("{0}:-20.0~80.0℃", this.Res2Str("range"));
            // The calibration, capacity, drain-count and dehumidify-temperature addresses (211,
            // 254, 226, 227, 213, 214, 215) are edited through ParameterSetupControllerValue
            // rather than SetupControllerValue, with the same argument order.
            ParameterSetupControllerValue(this.Res2Str("dehumi_low_temper"), this.txtSetupDehumidLowTemper.Text
                                                    , "℃"
                                                    , 211, 10, rangeToolTip, -20, 80);
        }
        private void btnSetupDehumidHighTemper_Click(object sender, RoutedEventArgs e)
        {
            string rangeToolTip = string.Format("{0}:-20.0~80.0℃", this.Res2Str("range"));
            // Range -20 to 80 at scale 10, so raw -200 to 800 at address 254.
            ParameterSetupControllerValue(this.Res2Str("dehumi_high_temper"), this.txtSetupDehumidHighTemper.Text
                                                    , "℃"
                                                    , 254, 10, rangeToolTip, -20, 80);
        }

        /// <summary>
        /// Offers codes 1 and 2. UpdateUI shows 1 as "electrode" and every other value as
        /// "heat_type".
        /// </summary>
        private void btnSetupHumidType_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems listValue = new ListValueItems();
            listValue.Add(1, this.Res2Str("electrode"));
            listValue.Add(2, this.Res2Str("heat_type"));
            // recent_data[28] is the current value of address 228.
            SetupControllerListValue(this.Res2Str("humidifier_type"), controller.recent_data[28], 228, true, listValue);
        }

        /// <summary>
        /// Four choices, 0–3, the same range UpdateUI decodes for the cooling step.
        /// </summary>
        private void btnSetupCoolingStep_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems listValue = new ListValueItems();
            listValue.Add(0, this.Res2Str("unused"));
            listValue.Add(1, this.Res2Str("step1"));
            listValue.Add(2, this.Res2Str("step2"));
            listValue.Add(3, this.Res2Str("proportion"));
            SetupControllerListValue(this.Res2Str("cooling_step"), controller.recent_data[29], 229, true, listValue);
        }

        /// <summary>
        /// Seven choices: 0 for unused, 1–5 for the number of steps, 6 for proportional control.
        /// </summary>
        private void btnSetupHeatingStep_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems listValue = new ListValueItems();
            listValue.Add(0, this.Res2Str("unused"));
            listValue.Add(1, this.Res2Str("step1"));
            listValue.Add(2, this.Res2Str("step2"));
            listValue.Add(3, this.Res2Str("step3"));
            listValue.Add(4, this.Res2Str("step4"));
            listValue.Add(5, this.Res2Str("step5"));
            listValue.Add(6, this.Res2Str("proportion"));
            SetupControllerListValue(this.Res2Str("heating_step"), controller.recent_data[31], 231, true, listValue);
        }

        private void btnSetupHumidStep_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems listValue = new ListValueItems();
            listValue.Add(0, this.Res2Str("unused"));
            listValue.Add(1, this.Res2Str("step1"));
            listValue.Add(2, this.Res2Str("step2"));
            listValue.Add(3, this.Res2Str("proportion"));
            SetupControllerListValue(this.Res2Str("humi_step"), controller.recent_data[32], 232, true, listValue);
        }

        /// <summary>
        /// The codes chosen here are the ones UpdateUI turns into bMode on the next frame. That
        /// changes which step list the dehumidify-step button offers.
        /// </summary>
        private void btnSetupDehumidType_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems listValue = new ListValueItems();
            listValue.Add(0, this.Res2Str("unused"));
            listValue.Add(1, this.Res2Str("cooling_defrost"));
            listValue.Add(2, this.Res2Str("heating_defrost"));
            SetupControllerListValue(this.Res2Str("dehumi_type"), controller.recent_data[75], 275, true, listValue);
        }

        /// <summary>
        /// Picks the step list from bMode as it was decoded by the most recent UpdateUI. When bMode
        /// is UNUSERD neither branch runs and no dialog opens.
        /// </summary>
        private void btnSetupDehumidStep_Click(object sender, RoutedEventArgs e)
        {
            // Cooling dehumidify offers 0–3, matching how UpdateUI reads address 230 when 275 is
            // 1.
            if (bMode == MODE.COOLING)
            {
                ListValueItems listValue = new ListValueItems();
                listValue.Add(0, this.Res2Str("unused"));
                listValue.Add(1, this.Res2Str("step1"));
                listValue.Add(2, this.Res2Str("step2"));
                listValue.Add(3, this.Res2Str("proportion"));
                SetupControllerListValue(this.Res2Str("dehumi_step"), controller.recent_data[30], 230, true, listValue);
            }
            else if(bMode == MODE.HEATING)
            {
                // Heating dehumidify offers 0–6. Both branches write to address 230 and read
                // recent_data[30].
                ListValueItems listValue = new ListValueItems();
                listValue.Add(0, this.Res2Str("unused"));
                listValue.Add(1, this.Res2Str("step1"));
                listValue.Add(2, this.Res2Str("step2"));
                listValue.Add(3, this.Res2Str("step3"));
                listValue.Add(4, this.Res2Str("step4"));
                listValue.Add(5, this.Res2Str("step5"));
                listValue.Add(6, this.Res2Str("proportion"));
                SetupControllerListValue(this.Res2Str("dehumi_step"), controller.recent_data[30], 230, true, listValue);
            }
        }

        /// <summary>
        /// Switching lists for cooling (233), heating (234) and humidify (252) share the same two
        /// codes.
        /// </summary>
        private void btnSetupCoolingSwitching_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems listValue = new ListValueItems();
            listValue.Add(0, this.Res2Str("seq_shift"));
            listValue.Add(1, this.Res2Str("integral_shift"));
            SetupControllerListValue(this.Res2Str("cooling_shift"), controller.recent_data[33], 233, true, listValue);
        }

        private void btnSetupHeatingSwitching_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems listValue = new ListValueItems();
            listValue.Add(0, this.Res2Str("seq_shift"));
            listValue.Add(1, this.Res2Str("integral_shift"));
            SetupControllerListValue(this.Res2Str("heating_shift"), controller.recent_data[34], 234, true, listValue);
        }

        private void btnSetupHumidSwitching_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems listValue = new ListValueItems();
            listValue.Add(0, this.Res2Str("seq_shift"));
            listValue.Add(1, this.Res2Str("integral_shift"));
            SetupControllerListValue(this.Res2Str("humidify_shift"), controller.recent_data[52], 252, true, listValue);
        }

        /// <summary>
        /// Code 0 is "used" and 1 is "unused", the same pairing UpdateUI shows for address 251.
        /// </summary>
        private void btnSetupCoolingHumid_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems listValue = new ListValueItems();
            listValue.Add(0, this.Res2Str("used"));
            listValue.Add(1, this.Res2Str("unused"));
            SetupControllerListValue(this.Res2Str("set_humi_in_cooling"), controller.recent_data[51], 251, true, listValue);
        }
        private void btnSetupAirblowOut_Click(object sender, RoutedEventArgs e)
        {
            string rangeToolTip = string.Format("{0}:0~100%", this.Res2Str("range"));
            // Scale 1 with range 0–100 writes the percentage as a whole number to address 281.
            SetupControllerValue(this.Res2Str("airblow_out"), this.txtSetupAirblowOut.Text
                                                    , "%"
                                                    , 281, 1, rangeToolTip, 0, 100);
        }
        private void btnSetupHalonTime_Click(object sender, RoutedEventArgs e)
        {
            //설정 (1~250), (plus), step = 1
            string rangeToolTip = string.Format("{0}:1~250{1}", this.Res2Str("range"), this.Res2Str("sec"));
            // The alarm times 216–223 each follow the delay pattern: 1–250 seconds, or the special
            // value 0 shown as "unused".
            SetupControllerValue_SingleMatchedValue(this.Res2Str("alarm_time_halon"), this.txtSetupHalonTime.Text
                                                    , this.Res2Str("sec")
                                                    , 216, 1, rangeToolTip, 1, 250
                                                    , true, 0, this.Res2Str("unused")
                                                    , controller.recent_data[16] == 0);
        }
        private void btnSetupRemoteTime_Click(object sender, RoutedEventArgs e)
        {
            //설정 (1~250), (plus), step = 1
            string rangeToolTip = string.Format("{0}:1~250{1}", this.Res2Str("range"), this.Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(this.Res2Str("alarm_time_remote"), this.txtSetupRemoteTime.Text
                                                    , this.Res2Str("sec")
                                                    , 217, 1, rangeToolTip, 1, 250
                                                    , true, 0, this.Res2Str("unused")
                                                    , controller.recent_data[17] == 0);
        }

        private void btnSetupAirblowTime_Click(object sender, RoutedEventArgs e)
        {
            //설정 (1~250), (plus), step = 1
            string rangeToolTip = string.Format("{0}:1~250{1}", this.Res2Str("range"), this.Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(this.Res2Str("alarm_time_air_blower"), this.txtSetupAirblowTime.Text
                                                    , this.Res2Str("sec")
                                                    , 218, 1, rangeToolTip, 1, 250
                                                    , true, 0, this.Res2Str("unused")
                                                    , controller.recent_data[18] == 0);

        }

        private void btnSetupComp1Time_Click(object sender, RoutedEventArgs e)
        {
            //설정 (1~250), (plus), step = 1
            string rangeToolTip = string.Format("{0}:1~250{1}", this.Res2Str("range"), this.Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(this.Res2Str("comp1_alarm_time"), this.txtSetupComp1Time.Text
                                                    , this.Res2Str("sec")
                                                    , 219, 1, rangeToolTip, 1, 250
                                                    , true, 0, this.Res2Str("unused")
                                                    , controller.recent_data[19] == 0);
        }

        private void btnSetupComp2Time_Click(object sender, RoutedEventArgs e)
        {
            //설정 (1~250), (plus), step = 1
            string rangeToolTip = string.Format("{0}:1~250{1}", this.Res2Str("range"), this.Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(this.Res2Str("comp2_alarm_time"), this.txtSetupComp2Time.Text
                                                    , this.Res2Str("sec")
                                                    , 220, 1, rangeToolTip, 1, 250
                                                    , true, 0, this.Res2Str("unused")
                                                    , controller.recent_data[20] == 0);
        }

        private void btnSetupHeaterTime_Click(object sender, RoutedEventArgs e)
        {
            //설정 (1~250), (plus), step = 1
            string rangeToolTip = string.Format("{0}:1~250{1}", this.Res2Str("range"), this.Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(this.Res2Str("alarm_time_heating"), this.txtSetupHeaterTime.Text
                                                    , this.Res2Str("sec")
                                                    , 221, 1, rangeToolTip, 1, 250
                                                    , true, 0, this.Res2Str("unused")
                                                    , controller.recent_data[21] == 0);
        }
        private void btnSetupHumidTime_Click(object sender, RoutedEventArgs e)
        {
            //설정 (1~250), (plus), step = 1
            string rangeToolTip = string.Format("{0}:1~250{1}", this.Res2Str("range"), this.Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(this.Res2Str("humidify_alarm_time"), this.txtSetupHumidTime.Text
                                                    , this.Res2Str("sec")
                                                    , 222, 1, rangeToolTip, 1, 250
                                                    , true, 0, this.Res2Str("unused")
                                                    , controller.recent_data[22] == 0);
        }

        private void btnSetupWaterLeak_Click(object sender, RoutedEventArgs e)
        {
            //설정 (1~250), (plus), step = 1
            string rangeToolTip = string.Format("{0}:1~250{1}", this.Res2Str("range"), this.Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(this.Res2Str("alarm_time_wl"), this.txtSetupWaterLeak.Text
                                                    , this.Res2Str("sec")
                                                    , 223, 1, rangeToolTip, 1, 250
                                                    , true, 0, this.Res2Str("unused")
                                                    , controller.recent_data[23] == 0);
        }

        private void btnSetupHighTemper_Click(object sender, RoutedEventArgs e)
        {
            string rangeToolTip = string.Format("{0}:-20.0~80.0℃", this.Res2Str("range"));
            // The special value -201 matches UpdateUI's "unused" marker for address 247. The lower
            // bound -20.1 at scale 10 is raw -201, the same number.
            SetupControllerValue_SingleMatchedValue(this.Res2Str("alarm_high_temper"), this.txtSetupHighTemper.Text
                                                    , "℃"
                                                    , 247, 10, rangeToolTip, -20.1, 80
                                                    , true, -201, this.Res2Str("unused")
                                                    , controller.recent_data[47] == -201);
        }

        private void btnSetupLowTemper_Click(object sender, RoutedEventArgs e)
        {
            string rangeToolTip = string.Format("{0}:-20.0~80.0℃", this.Res2Str("range"));
            SetupControllerValue_SingleMatchedValue(this.Res2Str("alarm_low_temper"), this.txtSetupLowTemper.Text
                                                    , "℃"
                                                    , 249, 10, rangeToolTip, -20.1, 80
                                                    , true, -201, this.Res2Str("unused")
                                                    , controller.recent_data[49] == -201);
        }

        private void btnSetupHighHumid_Click(object sender, RoutedEventArgs e)
        {
            string rangeToolTip = string.Format("{0}:0.1~99.9%", this.Res2Str("range"));
            // The humidity alarms use 0 as their "unused" value, with a range of 0.1–99.9 at scale
            // 10.
            SetupControllerValue_SingleMatchedValue(this.Res2Str("high_humi_alarm"), this.txtSetupHighHumid.Text
                                                    , "%"
                                                    , 248, 10, rangeToolTip, 0.1, 99.9
                                                    , true, 0, this.Res2Str("unused")
                                                    , controller.recent_data[48] == 0);
        }

        private void btnSetupLowHumid_Click(object sender, RoutedEventArgs e)
        {
            string rangeToolTip = string.Format("{0}:0.1~99.9%", this.Res2Str("range"));
            SetupControllerValue_SingleMatchedValue(this.Res2Str("low_humi_alarm"), this.txtSetupLowHumid.Text
                                                    , "%"
                                                    , 250, 10, rangeToolTip, 0.1, 99.9
                                                    , true, 0, this.Res2Str("unused")
                                                    , controller.recent_data[50] == 0);
        }

        private void btnSetupVoltage_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems listValue = new ListValueItems();
            listValue.Add(0, "220V");
            listValue.Add(1, "380V");
            listValue.Add(2, "400V");
            listValue.Add(3, "440V");
            // Codes 0–3 for the four supply voltages, the same pairs UpdateUI decodes at address
            // 225.
            SetupControllerListValue(this.Res2Str("set_volt"), controller.recent_data[25], 225, true, listValue);        
        }

        private void btnSetupCapacity_Click(object sender, RoutedEventArgs e)
        {
            string rangeToolTip = string.Format("{0}:2~45Kg", this.Res2Str("range"));
            // Capacity is written unscaled (scale 1) within 2–45, matching the raw byte UpdateUI
            // shows as Kg.
            ParameterSetupControllerValue(this.Res2Str("set_capacity"), this.txtSetupCapacity.Text
                                                    , "Kg"
                                                    , 226, 1, rangeToolTip, 2, 45);
        }

        private void btnSetupDrainCount_Click(object sender, RoutedEventArgs e)
        {
            string rangeToolTip = string.Format("{0}:7~15{1}", this.Res2Str("range"), this.Res2Str("count"));
            // Drain count is unscaled within 7–15.
            ParameterSetupControllerValue(this.Res2Str("drain_count"), this.txtSetupDrainCount.Text
                                                    , this.Res2Str("count")
                                                    , 227, 1, rangeToolTip, 7, 15);
        }

        private void btnSetupTemperCorrection_Click(object sender, RoutedEventArgs e)
        {
            string rangeToolTip = string.Format("{0}:-10.0~10.0℃", this.Res2Str("range"));
            // The corrections are signed with scale 10, so -10.0 to 10.0 is raw -100 to 100 at
            // address 213.
            ParameterSetupControllerValue(this.Res2Str("temper_cal"), this.txtSetupTemperCorrection.Text
                                                    , "℃"
                                                    , 213, 10, rangeToolTip, -10, 10);
        }

        private void btnSetupHumidCorrection_Click(object sender, RoutedEventArgs e)
        {
            string rangeToolTip = string.Format("{0}:-10.0~10.0%", this.Res2Str("range"));
            ParameterSetupControllerValue(this.Res2Str("humi_cal"), this.txtSetupHumidCorrection.Text
                                                    , "%"
                                                    , 214, 10, rangeToolTip, -10, 10);
        }

        private void btnSetupAmperCorrection_Click(object sender, RoutedEventArgs e)
        {
            string rangeToolTip = string.Format("{0}:-20.0~20.0A", this.Res2Str("range"));
            ParameterSetupControllerValue(this.Res2Str("current_cal"), this.txtSetupAmperCorrection.Text
                                                    , "A"
                                                    , 215, 10, rangeToolTip, -20, 20);
        }

        private void btnSetupAo1_Click(object sender, RoutedEventArgs e)
        {
            // When the controller's ProtocolKey equals this key literal, all six AO source codes
            // 0–5 are offered. Any other key gets only codes 0–2.
            if (this.controller.ProtocolKey.Equals("ACDDC400RV334001"))
            {
                ListValueItems listValue = new ListValueItems();
                listValue.Add(0, Res2Str("cooling_prop"));
                listValue.Add(1, Res2Str("heating_prop"));
                listValue.Add(2, Res2Str("humi_prop"));
                listValue.Add(3, Res2Str("air_blow_prop"));
                listValue.Add(4, Res2Str("temper_prop"));
                listValue.Add(5, Res2Str("humidity_prop"));
                SetupControllerListValue("AO1", controller.recent_data[35], 235, true, listValue);
            }
            else
            {
                // Three-choice list for other protocol keys. It writes to the same address 235 and
                // reads the same recent_data[35].
                ListValueItems listValue = new ListValueItems();
                listValue.Add(0, Res2Str("cooling_prop"));
                listValue.Add(1, Res2Str("heating_prop"));
                listValue.Add(2, Res2Str("humi_prop"));
                SetupControllerListValue("AO1", controller.recent_data[35], 235, true, listValue);
            }
         }

        private void btnSetupAo2_Click(object sender, RoutedEventArgs e)
        {
            // Same key test and lists as AO1, for address 236.
            if (this.controller.ProtocolKey.Equals("ACDDC400RV334001"))
            {
                ListValueItems listValue = new ListValueItems();
                listValue.Add(0, Res2Str("cooling_prop"));
                listValue.Add(1, Res2Str("heating_prop"));
                listValue.Add(2, Res2Str("humi_prop"));
                listValue.Add(3, Res2Str("air_blow_prop"));
                listValue.Add(4, Res2Str("temper_prop"));
                listValue.Add(5, Res2Str("humidity_prop"));
                SetupControllerListValue("AO2", controller.recent_data[36], 236, true, listValue);
            }
            else
            {
                ListValueItems listValue = new ListValueItems();
                listValue.Add(0, Res2Str("cooling_prop"));
                listValue.Add(1, Res2Str("heating_prop"));
                listValue.Add(2, Res2Str("humi_prop"));
                SetupControllerListValue("AO2", controller.recent_data[36], 236, true, listValue);
            }

        }

        private void btnSetupAo3_Click(object sender, RoutedEventArgs e)
        {
            // Same key test and lists as AO1, for address 237.
            if (this.controller.ProtocolKey.Equals("ACDDC400RV334001"))
            {
                ListValueItems listValue = new ListValueItems();
                listValue.Add(0, Res2Str("cooling_prop"));
                listValue.Add(1, Res2Str("heating_prop"));
                listValue.Add(2, Res2Str("humi_prop"));
                listValue.Add(3, Res2Str("air_blow_prop"));
                listValue.Add(4, Res2Str("temper_prop"));
                listValue.Add(5, Res2Str("humidity_prop"));
                SetupControllerListValue("AO3", controller.recent_data[37], 237, true, listValue);
            }
            else
            {
                ListValueItems listValue = new ListValueItems();
                listValue.Add(0, Res2Str("cooling_prop"));
                listValue.Add(1, Res2Str("heating_prop"));
                listValue.Add(2, Res2Str("humi_prop"));
                SetupControllerListValue("AO3", controller.recent_data[37], 237, true, listValue);
            }
        }
        #endregion

        #region FLICKER
        // Air conditioner state change (ON / OFF)
        private void SetAirConState(Border bd, bool bAirContate)
        {
            //델리게이트로 처리
            bd.Dispatcher.BeginInvoke(new SetAirConStateDelegate(SetAirConStateCall), new object[] { bd, bAirContate });
        }


        //델리게이트 매서드
        private void SetAirConStateCall(Border bd, bool bAirContate)
        {
            // Swaps between the two styles loaded in Init. Because SetAirConState queues this
            // through the border's dispatcher, it is always applied on the border's own thread.
            if (bAirContate == true)
            {
                bd.Style = AirConOnStyle;
            }
            else
            {
                bd.Style = AirConOffStyle;
            }
        }

        /// <summary>
        /// Each one-second tick flips the notice between visible and hidden. UpdateUI hides it when
        /// it stops the timer, so the blink always ends hidden.
        /// </summary>
        private void tFlickerRemoteStop_Tick(object sender, EventArgs e)
        {
            if (txtRemoteStop.Visibility == System.Windows.Visibility.Visible)
                ShowControl(txtRemoteStop, false);
            else
                ShowControl(txtRemoteStop, true);
        }
        /// <summary>
        /// Same blinking for the halon-stop notice, driven by address 277 through
        /// tFlickerHaronStop.
        /// </summary>
        private void tFlickerHaronStop_Tick(object sender, EventArgs e)
        {
            if (txtHaronStop.Visibility == System.Windows.Visibility.Visible)
                ShowControl(txtHaronStop, false);
            else
                ShowControl(txtHaronStop, true);
        }
        #endregion

        #region INIT_UI
        /// <summary>
        /// Puts the view back into a blank state: animations stopped, mode borders off, all
        /// readings and setup texts empty, output and warning LEDs given value 0, and the power
        /// image reset. The next UpdateUI fills everything in again.
        /// </summary>
        public override void InitializeUI()
        {
            // Stops all animations at once. UpdateUI later turns them back on one by one by name.
            RunAnimation(this.ani, false);

            // Goes through the same dispatcher path as UpdateUI, so the off styles are applied on
            // each border's own thread.
            SetAirConState(this.bdCooing, false);
            SetAirConState(this.bdHeating, false);
            SetAirConState(this.bdHumid, false);
            SetAirConState(this.bdDeHumid, false);
            
            // Live readings are cleared so that an old temperature or humidity is not shown while
            // there is no data.
            UpdateTextBlock(this.curTemper, "");
            UpdateTextBlock(this.curHumid, "");
            UpdateTextBlock(this.curHumidCurrent, "");
            
            // Output LEDs get value 0 with mask 0, so no bit is set for any of them.
            SetLEDForSystem(0, 0, imgOutputComp1);
            SetLEDForSystem(0, 0, imgOutputSol1);
            SetLEDForSystem(0, 0, imgOutputComp2);
            SetLEDForSystem(0, 0, imgOutputSol2);
            SetLEDForSystem(0, 0, imgOutputHeater1);
            SetLEDForSystem(0, 0, imgOutputHeater2);
            SetLEDForSystem(0, 0, imgOutputHeater3);
            SetLEDForSystem(0, 0, imgOutputHeater4);
            SetLEDForSystem(0, 0, imgOutputHeater5);
            SetLEDForSystem(0, 0, imgOutputAirBlower);
            SetLEDForSystem(0, 0, imgOutputHumid1);
            SetLEDForSystem(0, 0, imgOutputHumid2);
            SetLEDForSystem(0, 0, imgOutputWaterSupply);
            SetLEDForSystem(0, 0, imgOutputDrain);


            UpdateTextBlock(txtComp1AccumTime, "");
            UpdateTextBlock(txtComp2AccumTime, "");
            UpdateTextBlock(txtHeater1AccumTime, "");
            UpdateTextBlock(txtHeater2AccumTime, "");
            UpdateTextBlock(txtHeater3AccumTime, "");
            UpdateTextBlock(txtHeater4AccumTime, "");
            UpdateTextBlock(txtHeater5AccumTime, "");
            UpdateTextBlock(txtHumid1AccumTime, "");
            UpdateTextBlock(txtHumid2AccumTime, "");

            UpdateTextBlock(this.txtSetupTemper, "");
            UpdateTextBlock(this.txtSetupHumid, "");
            UpdateTextBlock(this.txtSetupCoolingDeviation, "");
            UpdateTextBlock(this.txtSetupHeatingDeviation, "");
            UpdateTextBlock(this.txtSetupHumidifyDeviation, "");
            UpdateTextBlock(this.txtSetupDehumidifyDeviation, "");
            UpdateTextBlock(this.txtSetupPowerCutReturn, "");
            UpdateTextBlock(this.txtSetupStopDelay, "");
            UpdateTextBlock(this.txtSetupCoolingDelay, "");
            UpdateTextBlock(this.txtSetupHeatingDelay, "");
            UpdateTextBlock(this.txtSetupHumiDelay, "");
            UpdateTextBlock(this.txtSetupPumpDown, "");
            UpdateTextBlock(this.txtSetupDehumidHighTemper, "");
            UpdateTextBlock(this.txtSetupHumidType, "");
            UpdateTextBlock(this.txtSetupCoolingStep, "");
            UpdateTextBlock(this.txtSetupHeatingStep, "");
            UpdateTextBlock(this.txtSetupHumidStep, "");
            UpdateTextBlock(this.txtSetupDehumidType, "");
            UpdateTextBlock(this.txtSetupDehumidStep, "");
            UpdateTextBlock(this.txtSetupCoolingSwitching, "");
            UpdateTextBlock(this.txtSetupHeatingSwitching, "");
            UpdateTextBlock(this.txtSetupHumidSwitching, "");
            UpdateTextBlock(this.txtSetupCoolingHumid, "");
            UpdateTextBlock(this.txtSetupAirblowTime, "");
            UpdateTextBlock(this.txtSetupComp1Time, "");
            UpdateTextBlock(this.txtSetupComp2Time, "");
            UpdateTextBlock(this.txtSetupHeaterTime, "");
            UpdateTextBlock(this.txtSetupHumidTime, "");
            UpdateTextBlock(this.txtSetupWaterLeak, "");
            UpdateTextBlock(this.txtSetupHighTemper, "");
            UpdateTextBlock(this.txtSetupLowTemper, "");
            UpdateTextBlock(this.txtSetupHighHumid, "");
            UpdateTextBlock(this.txtSetupLowHumid, "");

            // The warning images are reset through SetLEDForSystem with 0 and 0, even though
            // UpdateUI drives them through SetLEDForWarning.
            SetLEDForSystem(0, 0, imgWarnAirBlower);
            SetLEDForSystem(0, 0, imgWarnComp1);
            SetLEDForSystem(0, 0, imgWarnComp2);
            SetLEDForSystem(0, 0, imgWarnTemperSensor);
            SetLEDForSystem(0, 0, imgWarnHumidSensor);
            SetLEDForSystem(0, 0, imgWarnWaterLeakCheck);
            SetLEDForSystem(0, 0, imgWarnLowTemper);
            SetLEDForSystem(0, 0, imgWarnHighTemper);
            SetLEDForSystem(0, 0, imgWarnLowHumid);
            SetLEDForSystem(0, 0, imgWarnHighHumid);
            SetLEDForSystem(0, 0, imgWarnHeater);
            SetLEDForSystem(0, 0, imgWarnAmpereLack);
            SetLEDForSystem(0, 0, imgWarnDrainCheck);
            SetLEDForSystem(0, 0, imgWarnOverAmpereCheck);
            SetLEDForSystem(0, 0, imgWarnWaterSupplyP);
            SetLEDForSystem(0, 0, imgWarnWaterLevelConnectCheck);
            SetLEDForSystem(0, 0, imgWarnWaterSupplyE);
            SetLEDForSystem(0, 0, imgWarnWaterHumid);


            UpdateTextBlock(this.txtSetupVoltage, "");
            UpdateTextBlock(this.txtSetupCapacity, "");
            UpdateTextBlock(this.txtSetupDrainCount, "");
            UpdateTextBlock(this.txtSetupTemperCorrection, "");
            UpdateTextBlock(this.txtSetupHumidCorrection, "");
            UpdateTextBlock(this.txtSetupAmperCorrection, "");
            UpdateTextBlock(this.txtSetupAo1, "");
            UpdateTextBlock(this.txtSetupAo2, "");
            UpdateTextBlock(this.txtSetupAo3, "");
            UpdateTextBlock(this.txtAO1, "");
            UpdateTextBlock(this.txtAO2, "");
            UpdateTextBlock(this.txtAO3, "");

            UpdateTextBlock(this.txtSetupMode, "");
            UpdateTextBlock(this.txtSetupAirblowOut, "");

            // Value 0 and bit 0 reset the power image, the same call UpdateUI makes with the
            // status byte and bit 1.
            SetImagePowerButton(this.imgPower, 0, 0);
        }
        #endregion
        #endregion // USER_CODE
    }
}
