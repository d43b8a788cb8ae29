using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;

using Microsoft.Research.DynamicDataDisplay;
using Microsoft.Research.DynamicDataDisplay.DataSources;
using Microsoft.Research.DynamicDataDisplay.ViewportRestrictions;

using Util;

namespace XProtocol.DetailView
{
    /// <summary>
    /// DV_AIRCON_V112.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class DV_AIRCON_V112 : BaseDetailView
    {
        /// <summary>
        /// Temperature points for the first graph line. UpdateRealtimeGraphCall is the only code
        /// here that changes it: it runs on the plotter's dispatcher, trims points older than the
        /// configured graph width from the front and appends new ones at the back, so items stay in
        /// time order.
        /// </summary>
        private ObservableCollection<RealtimeGraphItem> rtgraph_col1;
        /// <summary>
        /// Humidity points for the second graph line. Every append gives it the same timestamp as
        /// rtgraph_col1, and a skipped sample skips both, so the two collections hold matching
        /// dates.
        /// </summary>
        private ObservableCollection<RealtimeGraphItem> rtgraph_col2;
        /// <summary>
        /// Colours for the two graph lines. Index 0 belongs to the line fed from rtgraph_col1 and
        /// index 1 to the line fed from rtgraph_col2, as Init passes them.
        /// </summary>
        private Color[] rt_colors = null;


        /// <summary>
        /// Styles that SetAirConStateCall applies to the cooling, heating, humidify and dehumidify
        /// borders. Init loads them once from the view's resources, and each is null if its key is
        /// absent or is not a Style.
        /// </summary>
        System.Windows.Style AirConOnStyle = null;
        System.Windows.Style AirConOffStyle = null;
        /// <summary>
        /// Toggles txtRemoteStop once per second while register 214 (second byte) is nonzero.
        /// UpdateUI enables and disables it, and the Unloaded handler stops it.
        /// </summary>
        DispatcherTimer tFlickerRemoteStop = null;
        /// <summary>
        /// The same one-second blink for txtHaronStop, driven by register 215 (second byte).
        /// </summary>
        DispatcherTimer tFlickerHaronStop = null;

        /// <summary>
        /// Added to most register addresses that UpdateUI reads. It is 0 in this class, so those
        /// addresses are used as written. The reads of registers 244, 207 and 275 never add it, so
        /// they would keep their fixed positions even with a nonzero offset.
        /// </summary>
        int nOffset = 0;
        /// <summary>
        /// Dehumidify type last decoded from register 281. btnSetupDehumidStep_Click reads it to
        /// choose between the 0–3 and 0–6 step lists. It starts as COOLING, so a click before the
        /// first frame offers the cooling list.
        /// </summary>
        MODE bMode = MODE.COOLING;

        /// <summary>
        /// Values UpdateUI assigns from register 281's second byte: 0 gives UNUSERD, 1 gives
        /// COOLING and 2 gives HEATING. Other byte values leave bMode unchanged.
        /// </summary>
        enum MODE
        {
            COOLING,
            HEATING,
            UNUSERD
        };
        

        /// <summary>
        /// Parameterless form. It assigns no controller, so imgPower_MouseUp shows its error box
        /// until a controller is supplied some other way.
        /// </summary>
        public DV_AIRCON_V112()
        {
            InitializeComponent();

            Init();
        }

        /// <summary>
        /// Binds the view to a controller and shows its name. Most setup handlers read
        /// controller.recent_data directly, so they expect the controller set here.
        /// </summary>
        public DV_AIRCON_V112(Common.Controller ctrl, string controllerName)
        {
            InitializeComponent();

            controller = ctrl;
            UpdateTextBlock(txtDetailController, controllerName);

            Init();
        }
        /// <summary>
        /// Shared setup for both constructors: the two blink timers, the two graph lines and the
        /// on/off border styles. It has to run after InitializeComponent, because it uses
        /// realtimePlotter, dateAxis and this.Resources, which come from the XAML.
        /// </summary>
        private void Init()
        {
            // A new DispatcherTimer starts disabled, so no label blinks until UpdateUI sees its
            // flag set.
            tFlickerRemoteStop = new DispatcherTimer();
            // TimeSpan(0, 0, 1) is hours, minutes and seconds, so each tick comes one second after
            // the last. A full on-off blink cycle therefore takes two seconds.
            tFlickerRemoteStop.Interval = new TimeSpan(0, 0, 1);
            tFlickerRemoteStop.Tick += new EventHandler(tFlickerRemoteStop_Tick);
            // Stops the timer when the view leaves the visual tree, so it no longer toggles a
            // detached label. A later UpdateUI call with the flag set would enable it again.
            Unloaded += (s, e) => tFlickerRemoteStop.Stop();

            tFlickerHaronStop = new DispatcherTimer();
            tFlickerHaronStop.Interval = new TimeSpan(0, 0, 1);
            tFlickerHaronStop.Tick += new EventHandler(tFlickerHaronStop_Tick);
            Unloaded += (s, e) => tFlickerHaronStop.Stop();

            // Two colours, one per series added below: the first for temperature and the second
            // for humidity.
            rt_colors = new Color[2];
            rt_colors[0] = Color.FromRgb(255, 161, 0);
            rt_colors[1] = Color.FromRgb(75, 250, 6);

            rtgraph_col1 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col2 = new ObservableCollection<RealtimeGraphItem>();

            // Line order sets colour and legend text: the first line reads rtgraph_col1 under the
            // temperature label, and the second reads rtgraph_col2 under the humidity label. Both
            // lines are drawn 2 pixels wide.
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col1), rt_colors[0], 2, Res2Str("temper"));
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col2), rt_colors[1], 2, Res2Str("humi"));
            // Places the plot legend at the right edge.
            realtimePlotter.NewLegend.HorizontalAlignment = System.Windows.HorizontalAlignment.Right;

            // The as-casts give null when the resource is not a Style. SetAirConStateCall then
            // assigns null, and the border falls back to its default look.
            AirConOnStyle = this.Resources["AirConStateON"] as System.Windows.Style;
            AirConOffStyle = this.Resources["AirConStateOFF"] as System.Windows.Style;
        }

        /// <summary>
        /// Wraps a point collection for the plotter. The X value comes from each item's Date
        /// converted by dateAxis, so points line up with the time axis, and the Y value is Rate as
        /// stored, without further scaling.
        /// </summary>
        protected EnumerableDataSource<RealtimeGraphItem> CreateRealtimeGraphDataSource(ObservableCollection<RealtimeGraphItem> rates)
        {
            EnumerableDataSource<RealtimeGraphItem> ds = new EnumerableDataSource<RealtimeGraphItem>(rates);
            ds.SetXMapping(ci => dateAxis.ConvertToDouble(ci.Date));
            ds.SetYMapping(ci => ci.Rate);

            return ds;
        }

        private delegate void ShowButtonDelegate(RowDefinition control, bool b);
        /// <summary>
        /// Sets a grid row's height to 40 pixels to show it or 0 to hide it. On another thread,
        /// CheckAccess fails and the call is posted to the row's dispatcher with BeginInvoke. It
        /// then runs again there, so the change happens asynchronously, after the caller has
        /// returned.
        /// </summary>
        private void ShowGrid(RowDefinition control, bool b)
        {
            if (control.CheckAccess())
            {
                if (b)
                    control.Height = new GridLength(40);
                else
                    control.Height = new GridLength(0);
            }
            else
            {
                // The arguments go in an object array in the delegate's parameter order (row
                // first, then flag). A wrong order or count would fail when the posted call runs,
                // not here.
                control.Dispatcher.BeginInvoke(new ShowButtonDelegate(ShowGrid), new Object[] { control, b });
            }
        }

        delegate void ResizeCurValuesPanelDelegate(Boolean bShow);
        private delegate void ShowHumidCurrentInCurValuesPanelDelegate(Boolean bShow);
        /// <summary>
        /// Same thread pattern as ShowGrid for HumidCurrentInCurValuesPanel. On the panel's thread
        /// it resizes at once; otherwise it queues the worker method with the flag.
        /// </summary>
        private void ShowHumidCurrentInCurValuesPanel(Boolean bShow)
        {
            if (HumidCurrentInCurValuesPanel.CheckAccess())
                ShowHumidCurrentInCurValuesPanelCall(bShow);
            else
                HumidCurrentInCurValuesPanel.Dispatcher.BeginInvoke(new ShowHumidCurrentInCurValuesPanelDelegate(ShowHumidCurrentInCurValuesPanelCall), bShow);
        }
        /// <summary>
        /// Does the actual resize: 45 pixels when shown and 0 when hidden. Call it only on the
        /// panel's dispatcher thread, as ShowHumidCurrentInCurValuesPanel ensures.
        /// </summary>
        private void ShowHumidCurrentInCurValuesPanelCall(Boolean bShow)
        {
            if (bShow)
                HumidCurrentInCurValuesPanel.Height = new GridLength(45);
            else
                HumidCurrentInCurValuesPanel.Height = new GridLength(0);
        }

        /// <summary>
        /// Hides bdParameterPanel when value shares any set bit with compare, and shows it when
        /// they share none. For example, value 0x06 with compare 0x04 hides the panel, while value
        /// 0x02 with compare 0x04 shows it.
        /// </summary>
        private void ShowParameterSetup(byte value, byte compare)
        {
            if ((value & compare) > 0)
            {
                ShowControl(bdParameterPanel, false);
            }
            else
            {
                ShowControl(bdParameterPanel, true);
            }
        }

        /// <summary>
        /// Decodes one full frame into the display. Null or empty frames return at once. Any other
        /// frame must be long enough for every position mGetConverterAddressPos returns here, plus
        /// one for second-byte reads. The order is: settings and alarm times, accumulated hours,
        /// alarm limits, run flags, warnings, outputs and animations, live readings, blink flags,
        /// remaining settings, contact types, and last the graph point.
        /// </summary>
        public override void UpdateUI(byte[] data)
        {
            if (data == null)
                return;

            if (data.Length == 0)
                return;

            // Scratch buffer reused by every 16-bit field. mSet2ByteData refills it before each
            // BitConverter read, so no value carries over between fields.
            byte[] buff = new byte[2];

            // curval takes signed 16-bit readings and time takes unsigned ones, whatever the field
            // is. dvalue holds the scaled number that is formatted, and txtValue holds the text
            // sent to the next UpdateTextBlock.
            Int16 curval = 0;
            UInt16 time = 0;
            double dvalue = 0;
            string txtValue;

            //===============================================================================================================
            int i = 0;
            // Temperature set point is signed 16-bit in tenths of a degree. A raw 235 shows as
            // 23.5℃, and a raw -50 shows as -5℃, since ToString drops the trailing zero.
            i = Util.CalAddress.mGetConverterAddressPos(246 + nOffset);
            Util.CalAddress.mSet2ByteData(data, buff, i);
            // BitConverter reads buff in the machine's byte order, so the value depends on how
            // mSet2ByteData arranged the two bytes.
            curval = BitConverter.ToInt16(buff, 0);
            dvalue = (double)curval * 0.1;
            // double.ToString uses the current culture, so the decimal separator may be a comma on
            // some systems.
            txtValue = dvalue.ToString() + "℃";
            UpdateTextBlock(txtSetupTemper, txtValue);

            //===============================================================================================================
            i = Util.CalAddress.mGetConverterAddressPos(247 + nOffset);
            // Humidity set point is read as unsigned, also in tenths, so a raw 455 shows as 45.5%.
            // The setup side limits it to 0–99.9%.
            Util.CalAddress.mSet2ByteData(data, buff, i);
            time = BitConverter.ToUInt16(buff, 0);
            dvalue = (double)time * 0.1;
            txtValue = dvalue.ToString() + "%";
            UpdateTextBlock(txtSetupHumid, txtValue);

            //===============================================================================================================
            i = Util.CalAddress.mGetConverterAddressPos(248 + nOffset) + 1;
            // Single-byte settings use the byte after the register's position (+1), and the other
            // byte of the register is not read. The deviation is in tenths, so a byte of 15 shows
            // as 1.5℃.
            dvalue = (double)data[i] * 0.1;
            txtValue = dvalue.ToString() + "℃";
            UpdateTextBlock(txtSetupCoolingDeviation, txtValue);

            //===============================================================================================================
            i = Util.CalAddress.mGetConverterAddressPos(249 + nOffset) + 1;
            // Heating deviation is a second-byte value in tenths, like cooling. Its setup limit of
            // 9.9 at scale 10 is 99, which fits in that byte.
            dvalue = (double)data[i] * 0.1;
            txtValue = dvalue.ToString() + "℃";
            UpdateTextBlock(txtSetupHeatingDeviation, txtValue);

            //===============================================================================================================
            i = Util.CalAddress.mGetConverterAddressPos(250 + nOffset) + 1;
            // Humidify and dehumidify deviations are single bytes in tenths of a percent.
            dvalue = (double)data[i] * 0.1;
            txtValue = dvalue.ToString() + "%";
            UpdateTextBlock(txtSetupHumidifyDeviation, txtValue);

            //===============================================================================================================
            i = Util.CalAddress.mGetConverterAddressPos(251 + nOffset) + 1;
            dvalue = (double)data[i] * 0.1;
            txtValue = dvalue.ToString() + "%";
            UpdateTextBlock(txtSetupDehumidifyDeviation, txtValue);

            //===============================================================================================================
            i = Util.CalAddress.mGetConverterAddressPos(252 + nOffset) + 1;
            // A delay byte of 0 shows the unused resource text. Any other byte shows whole
            // seconds, so 30 becomes "30" followed by the seconds resource text. The same rule
            // covers the delays that follow.
            if (data[i] == 0)
                txtValue = Res2Str("unused");
            else
                txtValue = data[i].ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupPowerCutReturn, txtValue);

            //===============================================================================================================
            i = Util.CalAddress.mGetConverterAddressPos(253 + nOffset) + 1;
            if (data[i] == 0)
                txtValue = Res2Str("unused");
            else
                txtValue = data[i].ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupStopDelay, txtValue);

            //===============================================================================================================
            i = Util.CalAddress.mGetConverterAddressPos(254 + nOffset) + 1;
            if (data[i] == 0)
                txtValue = Res2Str("unused");
            else
                txtValue = data[i].ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupCoolingDelay, txtValue);

            //===============================================================================================================
            i = Util.CalAddress.mGetConverterAddressPos(255 + nOffset) + 1;
            if (data[i] == 0)
                txtValue = Res2Str("unused");
            else
                txtValue = data[i].ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupHeatingDelay, txtValue);

            //===============================================================================================================
            i = Util.CalAddress.mGetConverterAddressPos(256 + nOffset) + 1;
            if (data[i] == 0)
                txtValue = Res2Str("unused");
            else
                txtValue = data[i].ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupPumpDown, txtValue);

            //===============================================================================================================
            i = Util.CalAddress.mGetConverterAddressPos(257 + nOffset);
            // Dehumidify low-temperature limit: signed tenths, read like the temperature set
            // point.
            Util.CalAddress.mSet2ByteData(data, buff, i);
            curval = BitConverter.ToInt16(buff, 0);
            dvalue = (double)curval * 0.1;
            txtValue = dvalue.ToString() + "℃";
            UpdateTextBlock(txtSetupDehumidLowTemper, txtValue);

            //=============================================================================================================
            i = Util.CalAddress.mGetConverterAddressPos(346 + nOffset);
            // Temperature calibration is signed tenths, so a raw -15 shows as -1.5℃. Its setup
            // handler allows -10.0 to 10.0.
            Util.CalAddress.mSet2ByteData(data, buff, i);
            curval = BitConverter.ToInt16(buff, 0);
            dvalue = (double)curval * 0.1;
            txtValue = dvalue.ToString() + "℃";
            UpdateTextBlock(txtSetupTemperCorrection, txtValue);

            //================================================================================================================
            i = Util.CalAddress.mGetConverterAddressPos(347 + nOffset);
            Util.CalAddress.mSet2ByteData(data, buff, i);
            curval = BitConverter.ToInt16(buff, 0);
            dvalue = (double)curval * 0.1;
            txtValue = dvalue.ToString() + "%";
            UpdateTextBlock(txtSetupHumidCorrection, txtValue);

            //================================================================================================================
            i = Util.CalAddress.mGetConverterAddressPos(261 + nOffset);
            // Current calibration is signed tenths of an ampere, so a raw 12 shows as 1.2A.
            Util.CalAddress.mSet2ByteData(data, buff, i);
            curval = BitConverter.ToInt16(buff, 0);
            dvalue = (double)curval * 0.1;
            txtValue = dvalue.ToString() + "A";
            UpdateTextBlock(txtSetupAmperCorrection, txtValue);

            //===============================================================================================================
            //===============================================================================================================
            i = Util.CalAddress.mGetConverterAddressPos(262 + nOffset);
            // Alarm times are unsigned 16-bit whole seconds, with 0 shown as unused. That is the
            // single matched value the alarm-time setup handlers pass. The same block repeats for
            // registers 263 to 272.
            Util.CalAddress.mSet2ByteData(data, buff, i);
            time = BitConverter.ToUInt16(buff, 0);
            if (time == 0)
                txtValue = Res2Str("unused");
            else
                txtValue = time.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupHalonTime, txtValue);

            //===============================================================================================================
            i = Util.CalAddress.mGetConverterAddressPos(263 + nOffset);
            Util.CalAddress.mSet2ByteData(data, buff, i);
            time = BitConverter.ToUInt16(buff, 0);
            if (time == 0)
                txtValue = Res2Str("unused");
            else
                txtValue = time.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupAirblowTime, txtValue);

            //===============================================================================================================
            i = Util.CalAddress.mGetConverterAddressPos(264 + nOffset);
            Util.CalAddress.mSet2ByteData(data, buff, i);
            time = BitConverter.ToUInt16(buff, 0);
            if (time == 0)
                txtValue = Res2Str("unused");
            else
                txtValue = time.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupComp1Time, txtValue);

            //===============================================================================================================
            i = Util.CalAddress.mGetConverterAddressPos(265 + nOffset);
            Util.CalAddress.mSet2ByteData(data, buff, i);
            time = BitConverter.ToUInt16(buff, 0);
            if (time == 0)
                txtValue = Res2Str("unused");
            else
                txtValue = time.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupLP1Time, txtValue);

            //===============================================================================================================
            i = Util.CalAddress.mGetConverterAddressPos(266 + nOffset);
            Util.CalAddress.mSet2ByteData(data, buff, i);
            time = BitConverter.ToUInt16(buff, 0);
            if (time == 0)
                txtValue = Res2Str("unused");
            else
                txtValue = time.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupHP1Time, txtValue);

            //===============================================================================================================
            i = Util.CalAddress.mGetConverterAddressPos(267 + nOffset);
            Util.CalAddress.mSet2ByteData(data, buff, i);
            time = BitConverter.ToUInt16(buff, 0);
            if (time == 0)
                txtValue = Res2Str("unused");
            else
                txtValue = time.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupComp2Time, txtValue);

            //===============================================================================================================
            i = Util.CalAddress.mGetConverterAddressPos(268 + nOffset);
            Util.CalAddress.mSet2ByteData(data, buff, i);
            time = BitConverter.ToUInt16(buff, 0);
            if (time == 0)
                txtValue = Res2Str("unused");
            else
                txtValue = time.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupLP2Time, txtValue);

            //===============================================================================================================
            i = Util.CalAddress.mGetConverterAddressPos(269 + nOffset);
            Util.CalAddress.mSet2ByteData(data, buff, i);
            time = BitConverter.ToUInt16(buff, 0);
            if (time == 0)
                txtValue = Res2Str("unused");
            else
                txtValue = time.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupHP2Time, txtValue);

            //===============================================================================================================
            i = Util.CalAddress.mGetConverterAddressPos(270 + nOffset);
            Util.CalAddress.mSet2ByteData(data, buff, i);
            time = BitConverter.ToUInt16(buff, 0);
            if (time == 0)
                txtValue = Res2Str("unused");
            else
                txtValue = time.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupHeaterTime, txtValue);

            //===============================================================================================================
            i = Util.CalAddress.mGetConverterAddressPos(271 + nOffset);
            Util.CalAddress.mSet2ByteData(data, buff, i);
            time = BitConverter.ToUInt16(buff, 0);
            if (time == 0)
                txtValue = Res2Str("unused");
            else
                txtValue = time.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupWaterLeak, txtValue);

            //===============================================================================================================
            i = Util.CalAddress.mGetConverterAddressPos(272 + nOffset);
            Util.CalAddress.mSet2ByteData(data, buff, i);
            time = BitConverter.ToUInt16(buff, 0);
            if (time == 0)
                txtValue = Res2Str("unused");
            else
                txtValue = time.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupRemoteTime, txtValue);



            //===============================================================================================================
            i = Util.CalAddress.mGetConverterAddressPos(276 + nOffset) + 1;
            // Voltage code 0–3 maps to the same four labels, in the same order, that
            // btnSetupVoltage_Click offers.
            if (data[i] == 0)
                txtValue = "220V";
            else if (data[i] == 1)
                txtValue = "380V";
            else if (data[i] == 2)
                txtValue = "400V";
            else if (data[i] == 3)
                txtValue = "440V";
            UpdateTextBlock(txtSetupVoltage, txtValue);

            //===============================================================================================================
            i = Util.CalAddress.mGetConverterAddressPos(277 + nOffset) + 1;
            // Capacity and drain count are plain bytes shown without scaling.
            txtValue = data[i].ToString() + "Kg";
            UpdateTextBlock(txtSetupCapacity, txtValue);

            //===============================================================================================================
            i = Util.CalAddress.mGetConverterAddressPos(278 + nOffset) + 1;
            txtValue = data[i].ToString() + Res2Str("count");
            UpdateTextBlock(txtSetupDrainCount, txtValue);

            //===============================================================================================================
            i = Util.CalAddress.mGetConverterAddressPos(279 + nOffset) + 1;
            // Only a byte of 1 gives the electrode label. Every other byte, including 0, gives the
            // heat-type label.
            if (data[i] == 1)
                txtValue = Res2Str("electrode");
            else
                txtValue = Res2Str("heat_type");
            UpdateTextBlock(txtSetupHumidType, txtValue);

            //===============================================================================================================
            i = Util.CalAddress.mGetConverterAddressPos(280 + nOffset) + 1;
            // Cooling step codes: 0 is unused, 1–2 show as a step count (for example 2 plus the
            // step resource text), and 3 is proportional. These match btnSetupCoolingStep_Click's
            // list.
            if (data[i] == 0)
                txtValue = Res2Str("unused");
            else if (data[i] > 0 && data[i] < 3)
                txtValue = data[i].ToString() + Res2Str("step");
            else if (data[i] == 3)
                txtValue = Res2Str("proportion");
            UpdateTextBlock(txtSetupCoolingStep, txtValue);

            //===============================================================================================================
            i = Util.CalAddress.mGetConverterAddressPos(281 + nOffset) + 1;

            // The dehumidify type also sets bMode, so the step dialog offered later matches this
            // type. On 0 the step field is set to unused without reading register 282.
            if (data[i] == 0)
            {
                bMode = MODE.UNUSERD;
                txtValue = Res2Str("unused");
                UpdateTextBlock(txtSetupDehumidType, txtValue);
                UpdateTextBlock(txtSetupDehumidStep, Res2Str("unused"));
            }
            else if (data[i] == 1)
            {
                bMode = MODE.COOLING;
                txtValue = Res2Str("cooling");
                // Cooling dehumidification is shown with the cooling label, but the setup list
                // labels code 1 as cooling_defrost.
                UpdateTextBlock(txtSetupDehumidType, txtValue);

                i = Util.CalAddress.mGetConverterAddressPos(282 + nOffset) + 1;
                // With cooling dehumidification, register 282 uses the 0–3 code set, and any other
                // byte shows the literal text unknown.
                if (data[i] == 0)
                    txtValue = Res2Str("unused");
                else if (data[i] > 0 && data[i] < 3)
                    txtValue = data[i].ToString() + Res2Str("step");
                else if (data[i] == 3)
                    txtValue = Res2Str("proportion");
                else
                    txtValue = "unknown";

                UpdateTextBlock(txtSetupDehumidStep, txtValue);
            }
            else if (data[i] == 2)
            {
                // Heating dehumidification uses the wider 0–6 code set: 1–5 are step counts and 6
                // is proportional, the same as heating step register 283.
                bMode = MODE.HEATING;
                txtValue = Res2Str("heating");

                UpdateTextBlock(txtSetupDehumidType, txtValue);

                i = Util.CalAddress.mGetConverterAddressPos(282 + nOffset) + 1;
                if (data[i] == 0)
                    txtValue = Res2Str("unused");
                else if (data[i] > 0 && data[i] < 6)
                    txtValue = data[i].ToString() + Res2Str("step");
                else if (data[i] == 6)
                    txtValue = Res2Str("proportion");
                UpdateTextBlock(txtSetupDehumidStep, txtValue);
            }
            //===============================================================================================================
            i = Util.CalAddress.mGetConverterAddressPos(283 + nOffset) + 1;
            // Heating steps allow five stages before the proportional code 6, while cooling and
            // humidify steps stop at 3.
            if (data[i] == 0)
                txtValue = Res2Str("unused");
            else if (data[i] > 0 && data[i] < 6)
                txtValue = data[i].ToString() + Res2Str("step");
            else if (data[i] == 6)
                txtValue = Res2Str("proportion");
            UpdateTextBlock(txtSetupHeatingStep, txtValue);

            //===============================================================================================================
            i = Util.CalAddress.mGetConverterAddressPos(284 + nOffset) + 1;
            if (data[i] == 0)
                txtValue = Res2Str("unused");
            else if (data[i] > 0 && data[i] < 3)
                txtValue = data[i].ToString() + Res2Str("step");
            else if (data[i] == 3)
                txtValue = Res2Str("proportion");
            UpdateTextBlock(txtSetupHumidStep, txtValue);

            //===============================================================================================================
            i = Util.CalAddress.mGetConverterAddressPos(285 + nOffset) + 1;
            // Switching method: 0 shows sequential shift and 1 shows integral shift. The cooling,
            // heating and humidify switching fields all use this rule.
            if (data[i] == 0)
                txtValue = Res2Str("seq_shift");
            else if (data[i] == 1)
                txtValue = Res2Str("integral_shift");
            UpdateTextBlock(txtSetupCoolingSwitching, txtValue);

            //===============================================================================================================
            i = Util.CalAddress.mGetConverterAddressPos(286 + nOffset) + 1;
            if (data[i] == 0)
                txtValue = Res2Str("seq_shift");
            else if (data[i] == 1)
                txtValue = Res2Str("integral_shift");
            UpdateTextBlock(txtSetupHeatingSwitching, txtValue);

            //===============================================================================================================
            i = Util.CalAddress.mGetConverterAddressPos(287 + nOffset) + 1;
            // The zero case is tested on the 16-bit value in time, while codes 1–5 are matched on
            // the single byte data[i]. The labels follow the 0–5 list that the four AO setup
            // handlers offer.
            Util.CalAddress.mSet2ByteData(data, buff, i);
            time = BitConverter.ToUInt16(buff, 0);
            if (time == 0)
                txtValue = Res2Str("cooling_prop");
            else if (data[i] == 1)
                txtValue = Res2Str("heating_prop");
            else if (data[i] == 2)
                txtValue = Res2Str("humi_prop");
            else if (data[i] == 3)
                txtValue = Res2Str("air_blow_prop");
            else if (data[i] == 4)
                txtValue = Res2Str("temper_prop");
            else if (data[i] == 5)
                txtValue = Res2Str("humidity_prop");

            UpdateTextBlock(txtSetupAo1, txtValue);

            //===============================================================================================================
            i = Util.CalAddress.mGetConverterAddressPos(288 + nOffset) + 1;
            Util.CalAddress.mSet2ByteData(data, buff, i);
            time = BitConverter.ToUInt16(buff, 0);
            if (time == 0)
                txtValue = Res2Str("cooling_prop");
            else if (data[i] == 1)
                txtValue = Res2Str("heating_prop");
            else if (data[i] == 2)
                txtValue = Res2Str("humi_prop");
            else if (data[i] == 3)
                txtValue = Res2Str("air_blow_prop");
            else if (data[i] == 4)
                txtValue = Res2Str("temper_prop");
            else if (data[i] == 5)
                txtValue = Res2Str("humidity_prop");

            UpdateTextBlock(txtSetupAo2, txtValue);

            //===============================================================================================================
            i = Util.CalAddress.mGetConverterAddressPos(289 + nOffset) + 1;
            Util.CalAddress.mSet2ByteData(data, buff, i);
            time = BitConverter.ToUInt16(buff, 0);
            if (time == 0)
                txtValue = Res2Str("cooling_prop");
            else if (data[i] == 1)
                txtValue = Res2Str("heating_prop");
            else if (data[i] == 2)
                txtValue = Res2Str("humi_prop");
            else if (data[i] == 3)
                txtValue = Res2Str("air_blow_prop");
            else if (data[i] == 4)
                txtValue = Res2Str("temper_prop");
            else if (data[i] == 5)
                txtValue = Res2Str("humidity_prop");
            UpdateTextBlock(txtSetupAo3, txtValue);

            //===============================================================================================================
            i = Util.CalAddress.mGetConverterAddressPos(290 + nOffset) + 1;
            Util.CalAddress.mSet2ByteData(data, buff, i - 1);
            time = BitConverter.ToUInt16(buff, 0);
            if (time == 0)
                txtValue = Res2Str("cooling_prop");
            else if (data[i] == 1)
                txtValue = Res2Str("heating_prop");
            else if (data[i] == 2)
                txtValue = Res2Str("humi_prop");
            else if (data[i] == 3)
                txtValue = Res2Str("air_blow_prop");
            else if (data[i] == 4)
                txtValue = Res2Str("temper_prop");
            else if (data[i] == 5)
                txtValue = Res2Str("humidity_prop");

            UpdateTextBlock(txtSetupAo4, txtValue);

            //===============================================================================================================
            i = Util.CalAddress.mGetConverterAddressPos(291 + nOffset);
            // Accumulated run hours are unsigned 16-bit whole numbers, so a counter shows at most
            // 65535 hours. The same block repeats for the two compressors, five heaters and two
            // humidifiers.
            Util.CalAddress.mSet2ByteData(data, buff, i);
            time = BitConverter.ToUInt16(buff, 0);
            txtValue = time.ToString() + Res2Str("hours");
            UpdateTextBlock(txtComp1AccumTime, txtValue);

            //===============================================================================================================
            i = Util.CalAddress.mGetConverterAddressPos(292 + nOffset);
            Util.CalAddress.mSet2ByteData(data, buff, i);
            time = BitConverter.ToUInt16(buff, 0);
            txtValue = time.ToString() + Res2Str("hours");
            UpdateTextBlock(txtComp2AccumTime, txtValue);

            //===============================================================================================================
            i = Util.CalAddress.mGetConverterAddressPos(293 + nOffset);
            Util.CalAddress.mSet2ByteData(data, buff, i);
            time = BitConverter.ToUInt16(buff, 0);
            txtValue = time.ToString() + Res2Str("hours");
            UpdateTextBlock(txtHeater1AccumTime, txtValue);

            //===============================================================================================================
            i = Util.CalAddress.mGetConverterAddressPos(294 + nOffset);
            Util.CalAddress.mSet2ByteData(data, buff, i);
            time = BitConverter.ToUInt16(buff, 0);
            txtValue = time.ToString() + Res2Str("hours");
            UpdateTextBlock(txtHeater2AccumTime, txtValue);

            //===============================================================================================================
            i = Util.CalAddress.mGetConverterAddressPos(295 + nOffset);
            Util.CalAddress.mSet2ByteData(data, buff, i);
            time = BitConverter.ToUInt16(buff, 0);
            txtValue = time.ToString() + Res2Str("hours");
            UpdateTextBlock(txtHeater3AccumTime, txtValue);

            //===============================================================================================================
            i = Util.CalAddress.mGetConverterAddressPos(296 + nOffset);
            Util.CalAddress.mSet2ByteData(data, buff, i);
            time = BitConverter.ToUInt16(buff, 0);
            txtValue = time.ToString() + Res2Str("hours");
            UpdateTextBlock(txtHeater4AccumTime, txtValue);

            //===============================================================================================================
            i = Util.CalAddress.mGetConverterAddressPos(297 + nOffset);
            Util.CalAddress.mSet2ByteData(data, buff, i);
            time = BitConverter.ToUInt16(buff, 0);
            txtValue = time.ToString() + Res2Str("hours");
            UpdateTextBlock(txtHeater5AccumTime, txtValue);

            //===============================================================================================================
            i = Util.CalAddress.mGetConverterAddressPos(298 + nOffset);
            Util.CalAddress.mSet2ByteData(data, buff, i);
            time = BitConverter.ToUInt16(buff, 0);
            txtValue = time.ToString() + Res2Str("hours");
            UpdateTextBlock(txtHumid1AccumTime, txtValue);

            //===============================================================================================================
            i = Util.CalAddress.mGetConverterAddressPos(299 + nOffset);
            Util.CalAddress.mSet2ByteData(data, buff, i);
            time = BitConverter.ToUInt16(buff, 0);
            txtValue = time.ToString() + Res2Str("hours");
            UpdateTextBlock(txtHumid2AccumTime, txtValue);

            //===============================================================================================================
            i = Util.CalAddress.mGetConverterAddressPos(300 + nOffset);
            Util.CalAddress.mSet2ByteData(data, buff, i);
            curval = BitConverter.ToInt16(buff, 0);

            // A raw -201 marks the high-temperature alarm as unused. That is one tenth below
            // -20.0, and btnSetupHighTemper_Click passes the same -201 as its matched value, with
            // a minimum of -20.1, which is -201 at scale 10.
            if (curval == -201)
                txtValue = Res2Str("unused");
            else
            {
                dvalue = (double)curval * 0.1;
                txtValue = dvalue.ToString() + "℃";
            }

            // Any other raw value shows in tenths, so 350 becomes 35℃.
            UpdateTextBlock(txtSetupHighTemper, txtValue);

            //===============================================================================================================
            i = Util.CalAddress.mGetConverterAddressPos(301 + nOffset);
            Util.CalAddress.mSet2ByteData(data, buff, i);
            curval = BitConverter.ToInt16(buff, 0);

            // Humidity alarms use 0 as the unused marker instead of -201. Otherwise they are
            // tenths, so a raw 805 shows as 80.5%.
            if (curval == 0)
                txtValue = Res2Str("unused");
            else
            {
                dvalue = (double)curval * 0.1;
                txtValue = dvalue.ToString() + "%";
            }

            UpdateTextBlock(txtSetupHighHumid, txtValue);

            //===============================================================================================================
            i = Util.CalAddress.mGetConverterAddressPos(302 + nOffset);
            Util.CalAddress.mSet2ByteData(data, buff, i);
            curval = BitConverter.ToInt16(buff, 0);

            // The low-temperature alarm uses the same -201 unused marker as the high one, and
            // btnSetupLowTemper_Click mirrors it.
            if (curval == -201)
                txtValue = Res2Str("unused");
            else
            {
                dvalue = (double)curval * 0.1;
                txtValue = dvalue.ToString() + "℃";
            }

            UpdateTextBlock(txtSetupLowTemper, txtValue);

            //===============================================================================================================
            i = Util.CalAddress.mGetConverterAddressPos(303 + nOffset);
            Util.CalAddress.mSet2ByteData(data, buff, i);
            curval = BitConverter.ToInt16(buff, 0);

            if (curval == 0)
                txtValue = Res2Str("unused");
            else
            {
                dvalue = (double)curval * 0.1;
                txtValue = dvalue.ToString() + "%";
            }

            UpdateTextBlock(txtSetupLowHumid, txtValue);

            //===============================================================================================================
            i = Util.CalAddress.mGetConverterAddressPos(304 + nOffset) + 1;
            // Inverted code: 0 shows used and 1 shows unused, matching the order of
            // btnSetupCoolingHumid_Click's list.
            if (data[i] == 0)
                txtValue = Res2Str("used");
            else if (data[i] == 1)
                txtValue = Res2Str("unused");

            UpdateTextBlock(txtSetupCoolingHumid, txtValue);

            //===============================================================================================================
            i = Util.CalAddress.mGetConverterAddressPos(306 + nOffset) + 1;
            if (data[i] == 0)
                txtValue = Res2Str("seq_shift");
            else if (data[i] == 1)
                txtValue = Res2Str("integral_shift");
            UpdateTextBlock(txtSetupHumidSwitching, txtValue);

            //===============================================================================================================
            i = Util.CalAddress.mGetConverterAddressPos(307 + nOffset);
            // Humidify delay is whole seconds with 0 shown as unused, like the other delays, but
            // it is read as a 16-bit value instead of a single byte.
            Util.CalAddress.mSet2ByteData(data, buff, i);
            time = BitConverter.ToUInt16(buff, 0);
            if (time == 0)
                txtValue = Res2Str("unused");
            else
                txtValue = time.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupHumiDelay, txtValue);

            //===============================================================================================================
            i = Util.CalAddress.mGetConverterAddressPos(308 + nOffset);
            // Dehumidify high-temperature limit: signed tenths, edited through
            // ParameterSetupControllerValue with the same limits as the low one.
            Util.CalAddress.mSet2ByteData(data, buff, i);
            curval = BitConverter.ToInt16(buff, 0);
            dvalue = (double)curval * 0.1;
            txtValue = dvalue.ToString() + "℃";
            UpdateTextBlock(txtSetupDehumidHighTemper, txtValue);

            // Register 244 holds run flags in its second byte, and it is read without nOffset.
            // SetImagePowerButton tests mask 1, and masks 4, 8, 16 and 32 light the cooling,
            // heating, humidify and dehumidify borders. For example, a byte of 0x15 means power,
            // cooling and humidify are on.
            int bitpos = 0;
            bitpos = Util.CalAddress.mGetConverterAddressPos(244);
            SetImagePowerButton(imgPower, data[bitpos + 1], 1);
            // Each border gets an explicit on or off call on every frame, so a flag that clears
            // turns its border off on the next frame.
            if ((data[bitpos + 1] & 4) > 0)
                SetAirConState(bdCooing, true);
            else
                SetAirConState(bdCooing, false);

            if ((data[bitpos + 1] & 8) > 0)
                SetAirConState(bdHeating, true);
            else
                SetAirConState(bdHeating, false);

            if ((data[bitpos + 1] & 16) > 0)
                SetAirConState(bdHumid, true);
            else
                SetAirConState(bdHumid, false);

            if ((data[bitpos + 1] & 32) > 0)
                SetAirConState(bdDeHumid, true);
            else
                SetAirConState(bdDeHumid, false);

            //===============================================================================================================
            i = Util.CalAddress.mGetConverterAddressPos(242 + nOffset) + 1;
            // Warning flags in register 242, second byte. Each SetLEDForWarning call tests one
            // mask against the byte: 1 is the blower, 2 and 4 the compressors, 8 and 16 the
            // sensors, and 32 the water-leak check.
            SetLEDForWarning(data[i], 1, imgWarnAirBlower);
            SetLEDForWarning(data[i], 2, imgWarnComp1);
            SetLEDForWarning(data[i], 4, imgWarnComp2);
            SetLEDForWarning(data[i], 8, imgWarnTemperSensor);
            SetLEDForWarning(data[i], 16, imgWarnHumidSensor);
            SetLEDForWarning(data[i], 32, imgWarnWaterLeakCheck);

            //===============================================================================================================
            i = Util.CalAddress.mGetConverterAddressPos(242 + nOffset);
            // First byte of register 242, holding the temperature, humidity and LP-unstable
            // warnings. Masks 4 and 32 are not mapped to any LED here.
            SetLEDForWarning(data[i], 1, imgWarnHighTemper);
            SetLEDForWarning(data[i], 2, imgWarnLowTemper);
            SetLEDForWarning(data[i], 8, imgWarnLowHumid);
            SetLEDForWarning(data[i], 16, imgWarnHighHumid);
            SetLEDForWarning(data[i], 64, imgWarnLP1unstable);
            SetLEDForWarning(data[i], 128, imgWarnLP2unstable);

            //===============================================================================================================
            i = Util.CalAddress.mGetConverterAddressPos(243 + nOffset) + 1;
            // Register 243, second byte: all eight bits are used for pressure switch checks,
            // heater, current lack, drain and over-current warnings.
            SetLEDForWarning(data[i], 1, imgWarnLP1Ckeck);
            SetLEDForWarning(data[i], 2, imgWarnHP1Ckeck);
            SetLEDForWarning(data[i], 4, imgWarnLP2Ckeck);
            SetLEDForWarning(data[i], 8, imgWarnHP2Ckeck);
            SetLEDForWarning(data[i], 16, imgWarnHeater);
            SetLEDForWarning(data[i], 32, imgWarnAmpereLack);
            SetLEDForWarning(data[i], 64, imgWarnDrainCheck);
            SetLEDForWarning(data[i], 128, imgWarnOverAmpereCheck);

            //===============================================================================================================
            i = Util.CalAddress.mGetConverterAddressPos(243 + nOffset);
            // First byte of register 243: masks 1 to 8 cover the water supply and water level
            // warnings.
            SetLEDForWarning(data[i], 1, imgWarnWaterSupplyP);
            SetLEDForWarning(data[i], 2, imgWarnWaterLevelConnectCheck);
            SetLEDForWarning(data[i], 4, imgWarnWaterSupplyE);
            SetLEDForWarning(data[i], 8, imgWarnWaterHumid);

            //===============================================================================================================
            //===============================================================================================================
            //===============================================================================================================
            bitpos = Util.CalAddress.mGetConverterAddressPos(207);
            // Output relays in register 207, read without nOffset. The second byte holds the air
            // blower, solenoids 1–2, compressors 1–2 and heaters 1–2. The first byte holds heaters
            // 3–5, humidifiers 1–2, water supply and drain.
            SetLEDForSystem(data[bitpos + 1], 1, imgOutputAirBlower);
            SetLEDForSystem(data[bitpos + 1], 2, imgOutputSol1);
            SetLEDForSystem(data[bitpos + 1], 4, imgOutputComp1);
            SetLEDForSystem(data[bitpos + 1], 8, imgOutputSol2);
            SetLEDForSystem(data[bitpos + 1], 16, imgOutputComp2);
            SetLEDForSystem(data[bitpos + 1], 32, imgOutputHeater1);
            SetLEDForSystem(data[bitpos + 1], 64, imgOutputHeater2);
            // Heaters 3 to 5 continue in the first byte at masks 1, 2 and 4, so one heater group
            // spans both bytes.
            SetLEDForSystem(data[bitpos], 1, imgOutputHeater3);
            SetLEDForSystem(data[bitpos], 2, imgOutputHeater4);
            SetLEDForSystem(data[bitpos], 4, imgOutputHeater5);
            SetLEDForSystem(data[bitpos], 8, imgOutputHumid1);
            SetLEDForSystem(data[bitpos], 16, imgOutputHumid2);
            SetLEDForSystem(data[bitpos], 32, imgOutputWaterSupply);
            SetLEDForSystem(data[bitpos], 64, imgOutputDrain);


            // The steam animation runs while either humidifier output is on (first byte, mask 8 or
            // 16).
            if ((data[bitpos] & 8) > 0 || (data[bitpos] & 16) > 0)
                UpdateAnimation(ani, "Stream", true);
            else
                UpdateAnimation(ani, "Stream", false);

            // The blower bit drives the blower, exhaust and intake animations together, so all
            // three always show the same state.
            if ((data[bitpos + 1] & 1) > 0)
            {
                UpdateAnimation(ani, "AirBlower", true); ;
                UpdateAnimation(ani, "AirExhaust", true);
                UpdateAnimation(ani, "AirIntake", true);
            }
            else
            {
                UpdateAnimation(ani, "AirBlower", false); ;
                UpdateAnimation(ani, "AirExhaust", false);
                UpdateAnimation(ani, "AirIntake", false);
            }

            // The evaporator runs when solenoid 1, compressor 1, solenoid 2 or compressor 2 is on.
            // For example, a second byte of 0x06 (Sol1 and Comp1) turns on Evaporator, Cycle1Pipe,
            // Cycle1SolenoidValve and the Cycle1 compressor group, and leaves every Cycle2
            // animation off.
            if ((data[bitpos + 1] & 2) > 0 || (data[bitpos + 1] & 4) > 0 || (data[bitpos + 1] & 8) > 0 || (data[bitpos + 1] & 16) > 0)
                UpdateAnimation(ani, "Evaporator", true);
            else
                UpdateAnimation(ani, "Evaporator", false);

            // Each refrigeration cycle's pipe animates when either its solenoid or its compressor
            // output is on: masks 2 and 4 for cycle 1, and 8 and 16 for cycle 2.
            if ((data[bitpos + 1] & 2) > 0 || (data[bitpos + 1] & 4) > 0)
                UpdateAnimation(ani, "Cycle1Pipe", true);
            else
                UpdateAnimation(ani, "Cycle1Pipe", false);

            if ((data[bitpos + 1] & 8) > 0 || (data[bitpos + 1] & 16) > 0)
                UpdateAnimation(ani, "Cycle2Pipe", true);
            else
                UpdateAnimation(ani, "Cycle2Pipe", false);

            if ((data[bitpos + 1] & 2) > 0)
                UpdateAnimation(ani, "Cycle1SolenoidValve", true);
            else
                UpdateAnimation(ani, "Cycle1SolenoidValve", false);

            if ((data[bitpos + 1] & 8) > 0)
                UpdateAnimation(ani, "Cycle2SolenoidValve", true);
            else
                UpdateAnimation(ani, "Cycle2SolenoidValve", false);

            // Each compressor bit drives its cycle's compressor, condenser and condenser fan
            // animations as one group.
            if ((data[bitpos + 1] & 4) > 0)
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

            if ((data[bitpos + 1] & 16) > 0)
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

            // The heater animation combines all five heater outputs across both bytes, so any
            // single heater turns it on.
            if ((data[bitpos + 1] & 32) > 0 || (data[bitpos + 1] & 64) > 0 || (data[bitpos] & 1) > 0 || (data[bitpos] & 2) > 0 || (data[bitpos] & 4) > 0)
                UpdateAnimation(ani, "Heater", true);
            else
                UpdateAnimation(ani, "Heater", false);

            //===============================================================================================================
            i = Util.CalAddress.mGetConverterAddressPos(211 + nOffset);
            // Current temperature and humidity are signed tenths. curDValue1 and curDValue2 keep
            // these two values for the graph point queued at the end of this method.
            Util.CalAddress.mSet2ByteData(data, buff, i);
            curval = BitConverter.ToInt16(buff, 0);
            double curDValue1 = dvalue = (double)curval * 0.1;
            txtValue = dvalue.ToString() + "℃";
            UpdateTextBlock(curTemper, txtValue);

            //===============================================================================================================
            i = Util.CalAddress.mGetConverterAddressPos(212 + nOffset);
            Util.CalAddress.mSet2ByteData(data, buff, i);
            curval = BitConverter.ToInt16(buff, 0);
            double curDValue2 = dvalue = (double)curval * 0.1;
            txtValue = dvalue.ToString() + "%";
            UpdateTextBlock(curHumid, txtValue);

            //===============================================================================================================
            i = Util.CalAddress.mGetConverterAddressPos(213 + nOffset);
            // Humidifier current is signed tenths of an ampere.
            Util.CalAddress.mSet2ByteData(data, buff, i);
            curval = BitConverter.ToInt16(buff, 0);
            dvalue = (double)curval * 0.1;
            txtValue = dvalue.ToString() + "A";
            UpdateTextBlock(curHumidCurrent, txtValue);

            //===============================================================================================================
            i = Util.CalAddress.mGetConverterAddressPos(222 + nOffset) + 1;
            // Analog output levels are whole-percent bytes without scaling, so a byte of 75 shows
            // as 75%.
            txtValue = data[i].ToString() + "%";
            UpdateTextBlock(txtAO1, txtValue);

            //===============================================================================================================
            i = Util.CalAddress.mGetConverterAddressPos(223 + nOffset) + 1;
            txtValue = data[i].ToString() + "%";
            UpdateTextBlock(txtAO2, txtValue);

            //===============================================================================================================
            i = Util.CalAddress.mGetConverterAddressPos(224 + nOffset) + 1;
            txtValue = data[i].ToString() + "%";
            UpdateTextBlock(txtAO3, txtValue);

            //===============================================================================================================
            i = Util.CalAddress.mGetConverterAddressPos(225 + nOffset) + 1;
            txtValue = data[i].ToString() + "%";
            UpdateTextBlock(txtAO4, txtValue);

            //===============================================================================================================
            i = Util.CalAddress.mGetConverterAddressPos(214 + nOffset) + 1;
            // When the remote-stop flag is nonzero, the timer is enabled only if it is not already
            // running, so repeated frames leave an active blink alone. When the flag is zero, the
            // timer stops and the label is hidden, so it never stays in its visible phase.
            if (data[i] > 0)
            {
                if (!tFlickerRemoteStop.IsEnabled)
                    tFlickerRemoteStop.IsEnabled = true;
            }
            else
            {
                tFlickerRemoteStop.IsEnabled = false;
                ShowControl(txtRemoteStop, false);
            }
            //===============================================================================================================


            //===============================================================================================================
            i = Util.CalAddress.mGetConverterAddressPos(215 + nOffset) + 1;
            // The halon-stop flag and its label are handled the same way as remote stop.
            if (data[i] > 0)
            {
                if (!tFlickerHaronStop.IsEnabled)
                    tFlickerHaronStop.IsEnabled = true;
            }
            else
            {
                tFlickerHaronStop.IsEnabled = false;
                ShowControl(txtHaronStop, false);
            }


            //===============================================================================================================
            i = Util.CalAddress.mGetConverterAddressPos(309 + nOffset) + 1;
            // Operating mode codes 0–4 give the same labels, in the same order, as
            // btnSetupMode_Click's list.
            if (data[i] == 0)
            {
                txtValue = Res2Str("isothermal_isohumidity");
            }
            else if (data[i] == 1)
            {
                txtValue = Res2Str("cooling_mode");
            }
            else if (data[i] == 2)
            {
                txtValue = Res2Str("heating_mode");
            }
            else if (data[i] == 3)
            {
                txtValue = Res2Str("dehumi_mode");
            }
            else if (data[i] == 4)
            {
                txtValue = Res2Str("air_blow_mode");
            }
            UpdateTextBlock(txtSetupMode, txtValue);

            //===============================================================================================================
            i = Util.CalAddress.mGetConverterAddressPos(310 + nOffset) + 1;
            // Blower output is a whole-percent byte, set through btnSetupAirblowOut_Click at scale
            // 1.
            txtValue = data[i].ToString() + "%";
            UpdateTextBlock(txtSetupAirblowOut, txtValue);

            //===============================================================================================================
            i = Util.CalAddress.mGetConverterAddressPos(313 + nOffset);
            // The schedule flag is a signed 16-bit value. 0 hides bdSchedule and shows unused, and
            // any other value, including negatives, shows the panel and the used text.
            Util.CalAddress.mSet2ByteData(data, buff, i);
            curval = BitConverter.ToInt16(buff, 0);
            if (curval == 0)
            {
                txtValue = Res2Str("unused");
                ShowControl(bdSchedule, false);
            }
            else
            {
                txtValue = Res2Str("used");
                ShowControl(bdSchedule, true);
            }
            UpdateTextBlock(txtSchedule, txtValue);



            //===============================================================================================================
            i = Util.CalAddress.mGetConverterAddressPos(348 + nOffset) + 1;
            // Compressor hunting count is a plain byte with a literal unit suffix rather than a
            // resource string, matching the unit its setup handler passes.
            txtValue = data[i].ToString() + "회";
            UpdateTextBlock(txtSetupCompHunting, txtValue);

            //===============================================================================================================
            i = Util.CalAddress.mGetConverterAddressPos(216 + nOffset) + 1;
            // Remaining time and remaining delay time are whole-second bytes with no unused case,
            // so 0 shows as 0 seconds.
            txtValue = data[i].ToString() + Res2Str("sec");
            UpdateTextBlock(txtremainingtime, txtValue);

            //===============================================================================================================
            i = Util.CalAddress.mGetConverterAddressPos(217 + nOffset) + 1;
            txtValue = data[i].ToString() + Res2Str("sec");
            UpdateTextBlock(txtremainingdelaytime, txtValue);

            //===============================================================================================================
            i = Util.CalAddress.mGetConverterAddressPos(350 + nOffset) + 1;
            // Compressor delay shows 0 as unused, like the other single-byte delays.
            if (data[i] == 0)
                txtValue = Res2Str("unused");
            else
                txtValue = data[i].ToString() + Res2Str("sec");
            UpdateTextBlock(txtcompdelay, txtValue);

            //===============================================================================================================
            i = Util.CalAddress.mGetConverterAddressPos(349 + nOffset) + 1;
            // DI11 input mode: 0 shows remote and 1 shows humidify, matching btnDI11Input_Click.
            if (data[i] == 0)
                txtValue = Res2Str("remote");
            else if (data[i] == 1)
                txtValue = Res2Str("humidify");
            UpdateTextBlock(txtSetupDI11InPut, txtValue);

            //===============================================================================================================
            i = Util.CalAddress.mGetConverterAddressPos(351 + nOffset);
            // AO corrections are signed whole percent, not tenths, so a raw -5 shows as -5%. This
            // fits the scale of 1 and the -20 to 20 range of the matching setup handlers.
            Util.CalAddress.mSet2ByteData(data, buff, i);
            curval = BitConverter.ToInt16(buff, 0);
            dvalue = (double)curval;
            txtValue = dvalue.ToString() + "%";
            UpdateTextBlock(txtSetupcorAO1, txtValue);

            //===============================================================================================================
            i = Util.CalAddress.mGetConverterAddressPos(352 + nOffset);
            Util.CalAddress.mSet2ByteData(data, buff, i);
            curval = BitConverter.ToInt16(buff, 0);
            dvalue = (double)curval;
            txtValue = dvalue.ToString() + "%";
            UpdateTextBlock(txtSetupcorAO2, txtValue);

            //===============================================================================================================
            i = Util.CalAddress.mGetConverterAddressPos(353 + nOffset);
            Util.CalAddress.mSet2ByteData(data, buff, i);
            curval = BitConverter.ToInt16(buff, 0);
            dvalue = (double)curval;
            txtValue = dvalue.ToString() + "%";
            UpdateTextBlock(txtSetupcorAO3, txtValue);

            //===============================================================================================================
            i = Util.CalAddress.mGetConverterAddressPos(354 + nOffset);
            Util.CalAddress.mSet2ByteData(data, buff, i);
            curval = BitConverter.ToInt16(buff, 0);
            dvalue = (double)curval;
            txtValue = dvalue.ToString() + "%";
            UpdateTextBlock(txtSetupcorAO4, txtValue);

            //===============================================================================================================
            i = Util.CalAddress.mGetConverterAddressPos(355 + nOffset) + 1;
            // Output type byte: 0 gives 0V/0mA and 1 gives 2V/4mA, the two choices the output
            // setup handlers list.
            if (data[i] == 0)
                txtValue = "0V/0mA";
            else if (data[i] == 1)
                txtValue = "2V/4mA";
            UpdateTextBlock(txtOutputAO1, txtValue);

            //===============================================================================================================
            i = Util.CalAddress.mGetConverterAddressPos(356 + nOffset) + 1;
            if (data[i] == 0)
                txtValue = "0V/0mA";
            else if (data[i] == 1)
                txtValue = "2V/4mA";
            UpdateTextBlock(txtOutputAO2, txtValue);

            //===============================================================================================================
            i = Util.CalAddress.mGetConverterAddressPos(357 + nOffset) + 1;
            if (data[i] == 0)
                txtValue = "0V/0mA";
            else if (data[i] == 1)
                txtValue = "2V/4mA";
            UpdateTextBlock(txtOutputAO3, txtValue);

            //===============================================================================================================
            i = Util.CalAddress.mGetConverterAddressPos(358 + nOffset) + 1;
            if (data[i] == 0)
                txtValue = "0V/0mA";
            else if (data[i] == 1)
                txtValue = "2V/4mA";
            UpdateTextBlock(txtOutputAO4, txtValue);

            //===============================================================================================================
            i = Util.CalAddress.mGetConverterAddressPos(359 + nOffset);
            // Damper outputs are signed whole percent, and their setup handlers allow 0 to 100.
            Util.CalAddress.mSet2ByteData(data, buff, i);
            curval = BitConverter.ToInt16(buff, 0);
            dvalue = (double)curval;
            txtValue = dvalue.ToString() + "%";
            UpdateTextBlock(txtDamper1, txtValue);

            //===============================================================================================================
            i = Util.CalAddress.mGetConverterAddressPos(360 + nOffset);
            Util.CalAddress.mSet2ByteData(data, buff, i);
            curval = BitConverter.ToInt16(buff, 0);
            dvalue = (double)curval;
            txtValue = dvalue.ToString() + "%";
            UpdateTextBlock(txtDamper2, txtValue);

            //===============================================================================================================
            i = Util.CalAddress.mGetConverterAddressPos(361 + nOffset);
            Util.CalAddress.mSet2ByteData(data, buff, i);
            curval = BitConverter.ToInt16(buff, 0);
            dvalue = (double)curval;
            txtValue = dvalue.ToString() + "%";
            UpdateTextBlock(txtDamper3, txtValue);

            //===============================================================================================================
            i = Util.CalAddress.mGetConverterAddressPos(362 + nOffset);
            Util.CalAddress.mSet2ByteData(data, buff, i);
            curval = BitConverter.ToInt16(buff, 0);
            dvalue = (double)curval;
            txtValue = dvalue.ToString() + "%";
            UpdateTextBlock(txtDamper4, txtValue);

            //===============================================================================================================
            i = Util.CalAddress.mGetConverterAddressPos(363 + nOffset) + 1;
            // Damper delay uses the 0-is-unused rule for single-byte delays.
            if (data[i] == 0)
                txtValue = Res2Str("unused");
            else
                txtValue = data[i].ToString() + Res2Str("sec");
            UpdateTextBlock(txtdamperdelay, txtValue);


            //===============================================================================================================
            i = Util.CalAddress.mGetConverterAddressPos(275);
            // Contact types in register 275, read without nOffset: a set bit shows N.C and a clear
            // bit N.O. The second byte holds eight contacts and the first byte three more.
            UpdateTextBlock(txtCPHalon, (data[i + 1] & 0x01) > 0 ? "N.C" : "N.O");
            UpdateTextBlock(txtCPAirblower, (data[i + 1] & 0x02) > 0 ? "N.C" : "N.O");
            UpdateTextBlock(txtCPComp1, (data[i + 1] & 0x04) > 0 ? "N.C" : "N.O");
            UpdateTextBlock(txtLP1, (data[i + 1] & 0x08) > 0 ? "N.C" : "N.O");
            UpdateTextBlock(txtHP1, (data[i + 1] & 0x10) > 0 ? "N.C" : "N.O");
            UpdateTextBlock(txtCPComp2, (data[i + 1] & 0x20) > 0 ? "N.C" : "N.O");
            UpdateTextBlock(txtLP2, (data[i + 1] & 0x40) > 0 ? "N.C" : "N.O");
            UpdateTextBlock(txtHP2, (data[i + 1] & 0x80) > 0 ? "N.C" : "N.O");
            UpdateTextBlock(txtCPHeating, (data[i] & 0x01) > 0 ? "N.C" : "N.O");
            UpdateTextBlock(txtCPWL, (data[i] & 0x02) > 0 ? "N.C" : "N.O");
            UpdateTextBlock(txtCPHumi, (data[i] & 0x04) > 0 ? "N.C" : "N.O");

            // Queued last, so the graph receives the temperature and humidity decoded from this
            // same frame.
            UpdateRealtimeGraph(curDValue1, curDValue2);
        }
        private delegate void UpdateRealtimGraphDelegate(double value1, double value2);
        /// <summary>
        /// Posts through BeginInvoke every time, even from the UI thread. The point is therefore
        /// appended after the current call returns, and the collections are only changed on the
        /// plotter's dispatcher.
        /// </summary>
        private void UpdateRealtimeGraph(double value1, double value2)
        {
            realtimePlotter.Dispatcher.BeginInvoke(new UpdateRealtimGraphDelegate(UpdateRealtimeGraphCall), value1, value2);
        }
        /// <summary>
        /// Keeps a sliding window of points. Entries older than RealtimeGraphWidth × 60 seconds are
        /// dropped from the front; with a width of 10, points more than 600 seconds old are
        /// removed. A new pair is then appended unless the clock has not moved past the last stored
        /// point.
        /// </summary>
        private void UpdateRealtimeGraphCall(double value1, double value2)
        {
            try
            {
                DateTime cur = DateTime.Now;
                // Trims oldest first and stops at the first recent item, which only works because
                // appends keep the items in time order. The two lists are trimmed separately, but
                // since they share timestamps they end up the same length.
                while (rtgraph_col1.Count > 0)
                {
                    RealtimeGraphItem item = rtgraph_col1[0];
                    // RealtimeGraphWidth is read on every loop pass, so a changed width takes
                    // effect on the next sample.
                    if ((DateTime.Now - item.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                        rtgraph_col1.RemoveAt(0);
                    else
                        break;
                }

                while (rtgraph_col2.Count > 0)
                {
                    RealtimeGraphItem item = rtgraph_col2[0];
                    if ((DateTime.Now - item.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                        rtgraph_col2.RemoveAt(0);
                    else
                        break;
                }

                // Only rtgraph_col1's last date is checked, because both collections always get
                // points together, so it stands for both. A timestamp equal to or earlier than the
                // last one, such as the same clock tick or a clock set back, drops this sample.
                if (rtgraph_col1.Count > 0)
                {
                    RealtimeGraphItem item = rtgraph_col1[rtgraph_col1.Count - 1];
                    if (cur <= item.Date)
                        return;
                }

                // Both points use the same captured time cur, so the temperature and humidity
                // lines stay aligned point for point.
                rtgraph_col1.Add(new RealtimeGraphItem()
                {
                    Date = cur,
                    Rate = value1
                });

                rtgraph_col2.Add(new RealtimeGraphItem()
                {
                    Date = cur,
                    Rate = value2
                });
            }
            catch (Exception e)
            {
                // Any exception from the collections or the plotter is logged with its stack
                // trace, and the sample is dropped. The exception does not leave the dispatcher
                // callback.
                Util.Logging.PrintLog("DV_AIRCON_V112::UpdateRealtimeGraphCall() : " + e.Message + "\n" + e.StackTrace);
            }
        }





        //======================================================================================
        private void imgPower_MouseUp(object sender, MouseButtonEventArgs e)
        {
            // Power toggle. It passes register 244 and mask 1, the same bit UpdateUI shows on the
            // power image, together with the cached value at recent_data[44]. Without a controller
            // it shows an error box and sends nothing.
            if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }

            ushort address = 244;
            ushort value = (ushort)controller.recent_data[44];
            ushort mask = 1;
            SetupChangePowerValue(address, value, mask);
        }

        //======================================================================================
        private void btnSetupTemper_Click(object sender, RoutedEventArgs e)
        {
            // Arguments are: title, current display text, unit, register address, scale, range
            // text, and lower and upper limits. Scale 10 is the inverse of the 0.1 factor UpdateUI
            // applies to register 246, so 23.5℃ corresponds to a raw 235.
            string strRange = string.Format("{0}:-20.0~85.0℃", Res2Str("range"));
            SetupControllerValue(Res2Str("set_temp"), txtSetupTemper.Text, "℃", 246, 10, strRange, -20.0, 85.0);
        }
        private void btnSetupHumid_Click(object sender, RoutedEventArgs e)
        {
            // Humidity set point: register 247 at scale 10, with limits 0–99.9, which is raw 0 to
            // 999.
            string strRange = string.Format("{0}:0~99.9%", Res2Str("range"));
            SetupControllerValue(Res2Str("set_humi"), txtSetupHumid.Text, "%", 247, 10, strRange, 0.0, 99.9);
        }
        private void btnSetupCoolingDeviation_Click(object sender, RoutedEventArgs e)
        {
            // Deviations use scale 10 with limits 0.1–9.9, which is raw 1 to 99, so the value fits
            // the single byte UpdateUI reads.
            string strRange = string.Format("{0}:0.1~9.9℃", Res2Str("range"));
            SetupControllerValue(Res2Str("cooling_dev"), txtSetupCoolingDeviation.Text, "℃", 248, 10, strRange, 0.1, 9.9);
        }
        private void btnSetupHeatingDeviation_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0}:0.1~9.9℃", Res2Str("range"));
            SetupControllerValue(Res2Str("heating_dev"), txtSetupHeatingDeviation.Text, "℃", 249, 10, strRange, 0.1, 9.9);
        }
        private void btnSetupHumidifyDeviation_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0}:0.1~9.9%", Res2Str("range"));
            SetupControllerValue(Res2Str("humidifi_dev"), txtSetupHumidifyDeviation.Text, "%", 250, 10, strRange, 0.1, 9.9);
        }
        private void btnSetupDehumidifyDeviation_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0}:0.1~9.9%", Res2Str("range"));
            SetupControllerValue(Res2Str("dehumidifi_dev"), txtSetupDehumidifyDeviation.Text, "%", 251, 10, strRange, 0.1, 9.9);
        }

        /// <summary>
        /// Mode list codes 0–4 match the labels UpdateUI decodes from register 309. The current
        /// code comes from recent_data[109].
        /// </summary>
        private void btnSetupMode_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems valueitems = new XProtocol.SetupWindows.ListValueItems();
            valueitems.Add(0, Res2Str("isothermal_isohumidity"));
            valueitems.Add(1, Res2Str("cooling_mode"));
            valueitems.Add(2, Res2Str("heating_mode"));
            valueitems.Add(3, Res2Str("dehumi_mode"));
            valueitems.Add(4, Res2Str("air_blow_mode"));
            SetupControllerListValue(Res2Str("set_mode"), controller.recent_data[109], 309, true, valueitems);
        }

        private void btnSetupPowerCutReturn_Click(object sender, RoutedEventArgs e)
        {
            // Delays allow 1–250 seconds, with 0 as the single matched value labelled unused; 250
            // fits the single byte UpdateUI reads. The last argument is true when the cached
            // register (recent_data[52] for register 252) currently holds 0.
            string strRange = string.Format("{0}:1~250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("outage_recovery"),
                                    txtSetupPowerCutReturn.Text, Res2Str("sec"), 252, 1, strRange,
                                    1, 250, true, 0, Res2Str("unused"), (controller.recent_data[52] == 0 ? true : false));
        }
        private void btnSetupStopDelay_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0}:1~250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("stop_delay"),
                                    txtSetupStopDelay.Text, Res2Str("sec"), 253, 1, strRange,
                                    1, 250, true, 0, Res2Str("unused"), (controller.recent_data[53] == 0 ? true : false));
        }
        private void btnSetupCoolingDelay_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0}:1~250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("cooling_delay"),
                                    txtSetupCoolingDelay.Text, Res2Str("sec"), 254, 1, strRange,
                                    1, 250, true, 0, Res2Str("unused"), (controller.recent_data[54] == 0 ? true : false));
        }
        private void btnSetupHeatingDelay_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0}:1~250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("heating_delay"),
                                    txtSetupHeatingDelay.Text, Res2Str("sec"), 255, 1, strRange,
                                    1, 250, true, 0, Res2Str("unused"), (controller.recent_data[55] == 0 ? true : false));
        }
        /// <summary>
        /// Humidify delay follows the same pattern, at register 307 and recent_data[107].
        /// </summary>
        private void btnSetupHumiDelay_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0}:1~250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("humi_delay"),
                                    txtSetupHumiDelay.Text, Res2Str("sec"), 307, 1, strRange,
                                    1, 250, true, 0, Res2Str("unused"), (controller.recent_data[107] == 0 ? true : false));
        }
        private void btnSetupPumpDown_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0}:1~250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("pump_down"),
                                    txtSetupPumpDown.Text, Res2Str("sec"), 256, 1, strRange,
                                    1, 250, true, 0, Res2Str("unused"), (controller.recent_data[56] == 0 ? true : false));
        }
        /// <summary>
        /// Dehumidify temperature limits go through ParameterSetupControllerValue with the same
        /// scale and limits as the temperature set point.
        /// </summary>
        private void btnSetupDehumidLowTemper_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0}:-20.0~85.0℃", Res2Str("range"));
            ParameterSetupControllerValue(Res2Str("dehumi_low_temper"), txtSetupDehumidLowTemper.Text, "℃", 257, 10, strRange, -20.0, 85.0);
        }

        private void btnSetupDehumidHighTemper_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0}:-20.0~85.0℃", Res2Str("range"));
            ParameterSetupControllerValue(Res2Str("dehumi_high_temper"), txtSetupDehumidHighTemper.Text, "℃", 308, 10, strRange, -20.0, 85.0);
        }
        /// <summary>
        /// Humidifier type offers codes 1 and 2. UpdateUI treats every byte other than 1 as the
        /// heat type.
        /// </summary>
        private void btnSetupHumidType_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems valueitems = new XProtocol.SetupWindows.ListValueItems();
            valueitems.Add(1, Res2Str("electrode"));
            valueitems.Add(2, Res2Str("heat_type"));

            SetupControllerListValue(Res2Str("humidifier_type"), controller.recent_data[79], 279, true, valueitems);
        }
        private void btnSetupCoolingStep_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems valueitems = new XProtocol.SetupWindows.ListValueItems();
            valueitems.Add(0, Res2Str("unused"));
            valueitems.Add(1, Res2Str("step1"));
            valueitems.Add(2, Res2Str("step2"));
            valueitems.Add(3, Res2Str("proportion"));
            SetupControllerListValue(Res2Str("cooling_step"), controller.recent_data[80], 280, true, valueitems);
        }
        /// <summary>
        /// Heating step codes 0–6, with 6 proportional, match what UpdateUI decodes from register
        /// 283.
        /// </summary>
        private void btnSetupHeatingStep_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems valueitems = new XProtocol.SetupWindows.ListValueItems();
            valueitems.Add(0, Res2Str("unused"));
            valueitems.Add(1, Res2Str("step1"));
            valueitems.Add(2, Res2Str("step2"));
            valueitems.Add(3, Res2Str("step3"));
            valueitems.Add(4, Res2Str("step4"));
            valueitems.Add(5, Res2Str("step5"));
            valueitems.Add(6, Res2Str("proportion"));
            SetupControllerListValue(Res2Str("heating_step"), controller.recent_data[83], 283, true, valueitems);
        }
        private void btnSetupHumidStep_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems valueitems = new XProtocol.SetupWindows.ListValueItems();
            valueitems.Add(0, Res2Str("unused"));
            valueitems.Add(1, Res2Str("step1"));
            valueitems.Add(2, Res2Str("step2"));
            valueitems.Add(3, Res2Str("proportion"));
            SetupControllerListValue(Res2Str("humi_step"), controller.recent_data[84], 284, true, valueitems);
        }
        /// <summary>
        /// Dehumidify type codes 0–2. UpdateUI sets bMode from this register on each frame, and
        /// bMode decides which list btnSetupDehumidStep_Click offers.
        /// </summary>
        private void btnSetupDehumidType_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems valueitems = new XProtocol.SetupWindows.ListValueItems();
            valueitems.Add(0, Res2Str("unused"));
            valueitems.Add(1, Res2Str("cooling_defrost"));
            valueitems.Add(2, Res2Str("heating_defrost"));
            SetupControllerListValue(Res2Str("dehumi_type"), controller.recent_data[81], 281, true, valueitems);
        }
        private void btnSetupDehumidStep_Click(object sender, RoutedEventArgs e)
        {
            // Offers codes 0–3 when bMode is COOLING and 0–6 when it is HEATING. Both lists write
            // register 282. When bMode is UNUSERD, neither branch runs and the click does nothing.
            if (bMode == MODE.COOLING)
            {
                XProtocol.SetupWindows.ListValueItems valueitems = new XProtocol.SetupWindows.ListValueItems();
                valueitems.Add(0, Res2Str("unused"));
                valueitems.Add(1, Res2Str("step1"));
                valueitems.Add(2, Res2Str("step2"));
                valueitems.Add(3, Res2Str("proportion"));
                SetupControllerListValue(Res2Str("dehumi_step"), controller.recent_data[82], 282, true, valueitems);
            }
            else if (bMode == MODE.HEATING)
            {
                XProtocol.SetupWindows.ListValueItems valueitems = new XProtocol.SetupWindows.ListValueItems();
                valueitems.Add(0, Res2Str("unused"));
                valueitems.Add(1, Res2Str("step1"));
                valueitems.Add(2, Res2Str("step2"));
                valueitems.Add(3, Res2Str("step3"));
                valueitems.Add(4, Res2Str("step4"));
                valueitems.Add(5, Res2Str("step5"));
                valueitems.Add(6, Res2Str("proportion"));
                SetupControllerListValue(Res2Str("dehumi_step"), controller.recent_data[82], 282, true, valueitems);
            }
        }
        private void btnSetupCoolingSwitching_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems valueitems = new XProtocol.SetupWindows.ListValueItems();
            valueitems.Add(0, Res2Str("seq_shift"));
            valueitems.Add(1, Res2Str("integral_shift"));
            // Switching lists offer 0 for sequential and 1 for integral, at registers 285, 286 and
            // 306.
            SetupControllerListValue(Res2Str("cooling_shift"), controller.recent_data[85], 285, true, valueitems);
        }
        private void btnSetupHeatingSwitching_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems valueitems = new XProtocol.SetupWindows.ListValueItems();
            valueitems.Add(0, Res2Str("seq_shift"));
            valueitems.Add(1, Res2Str("integral_shift"));
            SetupControllerListValue(Res2Str("heating_shift"), controller.recent_data[86], 286, true, valueitems);
        }
        private void btnSetupHumidSwitching_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems valueitems = new XProtocol.SetupWindows.ListValueItems();
            valueitems.Add(0, Res2Str("seq_shift"));
            valueitems.Add(1, Res2Str("integral_shift"));
            SetupControllerListValue(Res2Str("humidify_shift"), controller.recent_data[106], 306, true, valueitems);
        }

        /// <summary>
        /// Codes are inverted here (0 used, 1 unused) to match register 304 as UpdateUI decodes it.
        /// </summary>
        private void btnSetupCoolingHumid_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems valueitems = new XProtocol.SetupWindows.ListValueItems();
            valueitems.Add(0, Res2Str("used"));
            valueitems.Add(1, Res2Str("unused"));
            SetupControllerListValue(Res2Str("set_humi_in_cooling"), controller.recent_data[104], 304, true, valueitems);
        }
        /// <summary>
        /// Blower output in whole percent at scale 1, limits 0 to 100.
        /// </summary>
        private void btnSetupAirblowOut_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0}:0~100%", Res2Str("range"));
            SetupControllerValue(Res2Str("airblow_out"), txtSetupAirblowOut.Text, "%", 310, 1, strRange, 0, 100);
        }
        private void btnSetupCompHunting_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0}:0~20회", Res2Str("range"));
            // Compressor hunting count, 0–20 at scale 1, at register 348.
            SetupControllerValue("콤프 헌팅", txtSetupCompHunting.Text, "회", 348, 1, strRange, 0, 20);
        }

        private void btnDI11Input_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems valueitems = new XProtocol.SetupWindows.ListValueItems();
            valueitems.Add(0, Res2Str("remote"));
            valueitems.Add(1, Res2Str("humidify"));
            // DI11 input mode: codes 0 and 1, with the current value from recent_data[149].
            SetupControllerListValue("DI11 입력모드", controller.recent_data[149], 349, true, valueitems);
        }

        /// <summary>
        /// Compressor delay at register 350, cached at recent_data[150], with 0 as the unused
        /// value.
        /// </summary>
        private void btnCompDelay_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0}:1~250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("comp_delay"),
                                    txtcompdelay.Text, Res2Str("sec"), 350, 1, strRange,
                                    0, 250, true, 0, Res2Str("unused"), (controller.recent_data[150] == 0 ? true : false));
        }

        private void btnSetupHalonTime_Click(object sender, RoutedEventArgs e)
        {
            // Alarm times allow up to 600 seconds, which the 16-bit registers 262–272 can hold,
            // and 0 is the unused value. Each handler tests its own cached slot, such as
            // recent_data[62] for register 262.
            string strRange = string.Format("{0}:1~600{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_time_halon"), 
                                    txtSetupHalonTime.Text, Res2Str("sec"), 262, 1, strRange,
                                    0, 600, true, 0, Res2Str("unused"), (controller.recent_data[62] == 0 ? true : false));
        }
        private void btnSetupAirblowTime_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0}:1~600{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_time_air_blower"),
                                    txtSetupAirblowTime.Text, Res2Str("sec"), 263, 1, strRange,
                                    0, 600, true, 0, Res2Str("unused"), (controller.recent_data[63] == 0 ? true : false));
        }
        private void btnSetupComp1Time_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0}:1~600{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("comp1_alarm_time"),
                                    txtSetupComp1Time.Text, Res2Str("sec"), 264, 1, strRange,
                                    0, 600, true, 0, Res2Str("unused"), (controller.recent_data[64] == 0 ? true : false));
        }
        private void btnSetupLP1Time_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0}:1~600{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_time_heating"),
                                    txtSetupLP1Time.Text, Res2Str("sec"), 265, 1, strRange,
                                    0, 600, true, 0, Res2Str("unused"), (controller.recent_data[65] == 0 ? true : false));
        }
        private void btnSetupHP1Time_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0}:1~600{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_time_heating"),
                                    txtSetupHP1Time.Text, Res2Str("sec"), 266, 1, strRange,
                                    0, 600, true, 0, Res2Str("unused"), (controller.recent_data[66] == 0 ? true : false));
        }
        private void btnSetupComp2Time_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0}:1~600{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("comp2_alarm_time"),
                                    txtSetupComp2Time.Text, Res2Str("sec"), 267, 1, strRange,
                                    0, 600, true, 0, Res2Str("unused"), (controller.recent_data[67] == 0 ? true : false));
        }
        private void btnSetupLP2Time_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0}:1~600{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_time_heating"),
                                    txtSetupLP2Time.Text, Res2Str("sec"), 268, 1, strRange,
                                    0, 600, true, 0, Res2Str("unused"), (controller.recent_data[68] == 0 ? true : false));
        }
        private void btnSetupHP2Time_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0}:1~600{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_time_heating"),
                                    txtSetupHP2Time.Text, Res2Str("sec"), 269, 1, strRange,
                                    0, 600, true, 0, Res2Str("unused"), (controller.recent_data[69] == 0 ? true : false));
        }
        private void btnSetupHeaterTime_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0}:1~600{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_time_heating"),
                                    txtSetupHeaterTime.Text, Res2Str("sec"), 270, 1, strRange,
                                    0, 600, true, 0, Res2Str("unused"), (controller.recent_data[70] == 0 ? true : false));
        }
        private void btnSetupWaterLeak_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0}:1~600{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_time_wl"),
                                    txtSetupWaterLeak.Text, Res2Str("sec"), 271, 1, strRange,
                                    0, 600, true, 0, Res2Str("unused"), (controller.recent_data[71] == 0 ? true : false));
        }

        /// <summary>
        /// Temperature alarms use -201 both as the single matched value and as the minimum -20.1 at
        /// scale 10, the value UpdateUI shows as unused. The last argument tests recent_data[100]
        /// for it.
        /// </summary>
        private void btnSetupHighTemper_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0}:-20.0~80.0℃", Res2Str("range"));
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_high_temper"),
                                    txtSetupHighTemper.Text, "℃", 300, 10, strRange,
                                    -20.1, 80, true, -201, Res2Str("unused"), (controller.recent_data[100] == -201 ? true : false));
        }

        private void btnSetupLowTemper_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0}:-20.0~80.0℃", Res2Str("range"));
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_low_temper"),
                                    txtSetupLowTemper.Text, "℃", 302, 10, strRange,
                                    -20.1, 80, true, -201, Res2Str("unused"), (controller.recent_data[102] == -201 ? true : false));
        }
        /// <summary>
        /// Humidity alarms use 0 as the unused marker and 0.1–99.9% as the real range at scale 10.
        /// </summary>
        private void btnSetupHighHumid_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0}:0.1~99.9%", Res2Str("range"));
            SetupControllerValue_SingleMatchedValue(Res2Str("high_humi_alarm"),
                                    txtSetupHighHumid.Text, "%", 301, 10, strRange,
                                    0.1, 99.9, true, 0, Res2Str("unused"), (controller.recent_data[101] == 0 ? true : false));
        }
        private void btnSetupLowHumid_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0}:0.1~99.9%", Res2Str("range"));
            SetupControllerValue_SingleMatchedValue(Res2Str("low_humi_alarm"),
                                    txtSetupLowHumid.Text, "%", 303, 10, strRange,
                                    0.1, 99.9, true, 0, Res2Str("unused"), (controller.recent_data[103] == 0 ? true : false));
        }
        private void btnSetupRemoteTime_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0}:1~600{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_time_remote"),
                                    txtSetupRemoteTime.Text, Res2Str("sec"), 272, 1, strRange,
                                    0, 600, true, 0, Res2Str("unused"), (controller.recent_data[72] == 0 ? true : false));
        }

        /// <summary>
        /// Voltage codes 0–3, in the same order UpdateUI decodes register 276.
        /// </summary>
        private void btnSetupVoltage_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems valueitems = new XProtocol.SetupWindows.ListValueItems();
            valueitems.Add(0, "220V");
            valueitems.Add(1, "380V");
            valueitems.Add(2, "400V");
            valueitems.Add(3, "440V");
            SetupControllerListValue(Res2Str("set_volt"), controller.recent_data[76], 276, true, valueitems);
        }
        /// <summary>
        /// Capacity in whole kilograms, 2–45 at scale 1. The value is set through
        /// ParameterSetupControllerValue.
        /// </summary>
        private void btnSetupCapacity_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0}:2~45Kg", Res2Str("range"));
            ParameterSetupControllerValue(Res2Str("set_capacity"), txtSetupCapacity.Text, "Kg", 277, 1, strRange, 2, 45);
        }
        /// <summary>
        /// Drain count is 7–15 at scale 1, register 278.
        /// </summary>
        private void btnSetupDrainCount_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0}:7~15{1}", Res2Str("range"), Res2Str("count")); ;
            ParameterSetupControllerValue(Res2Str("drain_count"), txtSetupDrainCount.Text, Res2Str("count"), 278, 1, strRange, 7, 15);
        }
        /// <summary>
        /// Calibration offsets use scale 10, so limits of -10.0 to 10.0 cover raw -100 to 100.
        /// Current calibration uses -9.9 to 9.9.
        /// </summary>
        private void btnSetupTemperCorrection_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0}:-10.0~10.0℃", Res2Str("range"));
            ParameterSetupControllerValue(Res2Str("temper_cal"), txtSetupTemperCorrection.Text, "℃", 346, 10, strRange, -10.0, 10.0);
        }
        private void btnSetupHumidCorrection_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0}:-10.0~10.0%", Res2Str("range"));
            ParameterSetupControllerValue(Res2Str("humi_cal"), txtSetupHumidCorrection.Text, "%", 347, 10, strRange, -10.0, 10.0);
        }
        private void btnSetupAmperCorrection_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0}:-9.9~9.9A", Res2Str("range"));
            ParameterSetupControllerValue(Res2Str("current_cal"), txtSetupAmperCorrection.Text, "A", 261, 10, strRange, -9.9, 9.9);
        }
        /// <summary>
        /// Analog output assignment codes 0–5. The four AO handlers share this list and differ only
        /// in register 287–290 and cached slot 87–90.
        /// </summary>
        private void btnSetupAo1_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems valueitems = new XProtocol.SetupWindows.ListValueItems();
            valueitems.Add(0, Res2Str("cooling_prop"));
            valueitems.Add(1, Res2Str("heating_prop"));
            valueitems.Add(2, Res2Str("humi_prop"));
            valueitems.Add(3, Res2Str("air_blow_prop"));
            valueitems.Add(4, Res2Str("temper_prop"));
            valueitems.Add(5, Res2Str("humidity_prop"));
            SetupControllerListValue("AO1", controller.recent_data[87], 287, true, valueitems);
        }
        private void btnSetupAo2_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems valueitems = new XProtocol.SetupWindows.ListValueItems();
            valueitems.Add(0, Res2Str("cooling_prop"));
            valueitems.Add(1, Res2Str("heating_prop"));
            valueitems.Add(2, Res2Str("humi_prop"));
            valueitems.Add(3, Res2Str("air_blow_prop"));
            valueitems.Add(4, Res2Str("temper_prop"));
            valueitems.Add(5, Res2Str("humidity_prop"));
            SetupControllerListValue("AO2", controller.recent_data[88], 288, true, valueitems);
        }
        private void btnSetupAo3_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems valueitems = new XProtocol.SetupWindows.ListValueItems();
            valueitems.Add(0, Res2Str("cooling_prop"));
            valueitems.Add(1, Res2Str("heating_prop"));
            valueitems.Add(2, Res2Str("humi_prop"));
            valueitems.Add(3, Res2Str("air_blow_prop"));
            valueitems.Add(4, Res2Str("temper_prop"));
            valueitems.Add(5, Res2Str("humidity_prop"));
            SetupControllerListValue("AO3", controller.recent_data[89], 289, true, valueitems);
        }
        private void btnSetupAo4_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems valueitems = new XProtocol.SetupWindows.ListValueItems();
            valueitems.Add(0, Res2Str("cooling_prop"));
            valueitems.Add(1, Res2Str("heating_prop"));
            valueitems.Add(2, Res2Str("humi_prop"));
            valueitems.Add(3, Res2Str("air_blow_prop"));
            valueitems.Add(4, Res2Str("temper_prop"));
            valueitems.Add(5, Res2Str("humidity_prop"));
            SetupControllerListValue("AO4", controller.recent_data[90], 290, true, valueitems);
        }
        /// <summary>
        /// AO correction in whole percent at scale 1, registers 351–354, with limits -20 to 20.
        /// </summary>
        private void btnSetupcorAO1_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0}:-20~20%", Res2Str("range"));
            SetupControllerValue("AO1보정", txtSetupcorAO1.Text, "%", 351, 1, strRange, -20, 20);
        }
        private void btnSetupcorAO2_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0}:-20~20%", Res2Str("range"));
            SetupControllerValue("AO2보정", txtSetupcorAO2.Text, "%", 352, 1, strRange, -20, 20);
        }
        private void btnSetupcorAO3_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0}:-20~20%", Res2Str("range"));
            SetupControllerValue("AO3보정", txtSetupcorAO3.Text, "%", 353, 1, strRange, -20, 20);
        }
        private void btnSetupcorAO4_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0}:-20~20%", Res2Str("range"));
            SetupControllerValue("AO4보정", txtSetupcorAO4.Text, "%", 354, 1, strRange, -20, 20);
        }
        /// <summary>
        /// Output type list with codes 0 and 1. AO1 to AO4 use registers 355–358 and cached slots
        /// 155–158.
        /// </summary>
        private void btnOutputAo1_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems valueitems = new XProtocol.SetupWindows.ListValueItems();
            valueitems.Add(0, "0V/0mA");
            valueitems.Add(1, "2V/4mA");
            SetupControllerListValue("AO1 출력", controller.recent_data[155], 355, true, valueitems);
        }
        private void btnOutputAo2_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems valueitems = new XProtocol.SetupWindows.ListValueItems();
            valueitems.Add(0, "0V/0mA");
            valueitems.Add(1, "2V/4mA");
            SetupControllerListValue("AO2 출력", controller.recent_data[156], 356, true, valueitems);
        }
        private void btnOutputAo3_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems valueitems = new XProtocol.SetupWindows.ListValueItems();
            valueitems.Add(0, "0V/0mA");
            valueitems.Add(1, "2V/4mA");
            SetupControllerListValue("AO3 출력", controller.recent_data[157], 357, true, valueitems);
        }
        private void btnOutputAo4_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems valueitems = new XProtocol.SetupWindows.ListValueItems();
            valueitems.Add(0, "0V/0mA");
            valueitems.Add(1, "2V/4mA");
            SetupControllerListValue("AO4 출력", controller.recent_data[158], 358, true, valueitems);
        }

        /// <summary>
        /// Damper outputs 0–100% at scale 1, registers 359–362.
        /// </summary>
        private void btndamper1_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0}:0~100%", Res2Str("range"));
            SetupControllerValue("댐퍼1 출력", txtDamper1.Text, "%", 359, 1, strRange, 0, 100);
        }

        private void btndamper2_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0}:0~100%", Res2Str("range"));
            SetupControllerValue("댐퍼2 출력", txtDamper2.Text, "%", 360, 1, strRange, 0, 100);
        }

        private void btndamper3_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0}:0~100%", Res2Str("range"));
            SetupControllerValue("댐퍼3 출력", txtDamper3.Text, "%", 361, 1, strRange, 0, 100);
        }

        private void btndamper4_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0}:0~100%", Res2Str("range"));
            SetupControllerValue("댐퍼4 출력", txtDamper4.Text, "%", 362, 1, strRange, 0, 100);
        }

        /// <summary>
        /// Damper delay 1–250 seconds with 0 as unused, cached at recent_data[163].
        /// </summary>
        private void btndamperDelay_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0}:1~250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue("댐퍼 지연",
                                    txtdamperdelay.Text, Res2Str("sec"), 363, 1, strRange,
                                    1, 250, true, 0, Res2Str("unused"), (controller.recent_data[163] == 0 ? true : false));
        }
        //======================================================================================
        private void btnInputContact1_Click(object sender, RoutedEventArgs e)
        {
            // Each contact button passes register 275 and a single-bit mask. The value equals the
            // mask, and the labels N.C and N.O are the ones UpdateUI shows for a set bit and a
            // clear bit.
            ushort address = 275;
            ushort mask = 0x01;
            ushort value = mask;
            SettingBitValue2(sender, address, value, mask, "N.C", "N.O");
        }
        private void btnInputContact2_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 275;
            ushort mask = 0x02;
            ushort value = mask;
            SettingBitValue2(sender, address, value, mask, "N.C", "N.O");
        }
        private void btnInputContact3_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 275;
            ushort mask = 0x04;
            ushort value = mask;
            SettingBitValue2(sender, address, value, mask, "N.C", "N.O");
        }
        private void btnInputContact4_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 275;
            ushort mask = 0x08;
            ushort value = mask;
            SettingBitValue2(sender, address, value, mask, "N.C", "N.O");
        }
        private void btnInputContact5_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 275;
            ushort mask = 0x10;
            ushort value = mask;
            SettingBitValue2(sender, address, value, mask, "N.C", "N.O");
        }
        private void btnInputContact6_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 275;
            ushort mask = 0x20;
            ushort value = mask;
            SettingBitValue2(sender, address, value, mask, "N.C", "N.O");
        }
        private void btnInputContact7_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 275;
            ushort mask = 0x40;
            ushort value = mask;
            SettingBitValue2(sender, address, value, mask, "N.C", "N.O");
        }
        private void btnInputContact8_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 275;
            ushort mask = 0x80;
            ushort value = mask;
            SettingBitValue2(sender, address, value, mask, "N.C", "N.O");
        }
        private void btnInputContact9_Click(object sender, RoutedEventArgs e)
        {
            // Masks 0x100, 0x200 and 0x400 are bits 8–10 of the 16-bit register, the three
            // contacts beyond the first eight.
            ushort address = 275;
            ushort mask = 0x100;
            ushort value = mask;
            SettingBitValue2(sender, address, value, mask, "N.C", "N.O");
        }
        private void btnInputContact10_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 275;
            ushort mask = 0x200;
            ushort value = mask;
            SettingBitValue2(sender, address, value, mask, "N.C", "N.O");
        }
        private void btnInputContact11_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 275;
            ushort mask = 0x400;
            ushort value = mask;
            SettingBitValue2(sender, address, value, mask, "N.C", "N.O");
        }
        //======================================================================================
        private void btnSetupSchedule_Click(object sender, RoutedEventArgs e)
        {
            // Schedule use: 0 unused, 1 used. UpdateUI shows bdSchedule whenever register 313 is
            // nonzero.
            XProtocol.SetupWindows.ListValueItems valueitems = new XProtocol.SetupWindows.ListValueItems();
            valueitems.Add(0, Res2Str("unused"));
            valueitems.Add(1, Res2Str("used"));
            SetupControllerListValue("스케줄 사용유무", controller.recent_data[113], 313, true, valueitems);

        }
        //======================================================================================
        private delegate void SetAirConStateDelegate(Border bd, Boolean bHVACState);
        /// <summary>
        /// Queues the style change with BeginInvoke on the border's dispatcher every time, even on
        /// the UI thread. Calls from UpdateUI and InitializeUI therefore apply later, in the order
        /// they were queued.
        /// </summary>
        private void SetAirConState(Border bd, Boolean bAirContate)
        {
            bd.Dispatcher.BeginInvoke(new SetAirConStateDelegate(SetAirConStateCall), bd, bAirContate);
        }
        
        /// <summary>
        /// Applies the on or off style loaded in Init. It must run on the border's thread, which
        /// SetAirConState ensures.
        /// </summary>
        private void SetAirConStateCall(Border bd, Boolean bAirContate)
        {
            if (bAirContate)
                bd.Style = AirConOnStyle;
            else
                bd.Style = AirConOffStyle;
        }
        /// <summary>
        /// Each tick inverts the label's visibility, giving one second shown and one second hidden.
        /// UpdateUI hides the label when the flag clears, so it does not stay visible.
        /// </summary>
        private void tFlickerRemoteStop_Tick(object sender, EventArgs e)
        {
            if (txtRemoteStop.Visibility == Visibility.Visible)
                ShowControl(txtRemoteStop, false);
            else
                ShowControl(txtRemoteStop, true);
        }
        private void tFlickerHaronStop_Tick(object sender, EventArgs e)
        {
            if (txtHaronStop.Visibility == Visibility.Visible)
                ShowControl(txtHaronStop, false);
            else
                ShowControl(txtHaronStop, true);
        }

        /// <summary>
        /// Opens the schedule window modally over the main window and hands it this view's
        /// controller. The handler returns only after the dialog closes.
        /// </summary>
        private void btnScheduleSetting_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.AIRCONCOTRAN_V100.SetupWnd_AIRCON_RALVITIX_V100 dlg = new XProtocol.SetupWindows.AIRCONCOTRAN_V100.SetupWnd_AIRCON_RALVITIX_V100();
            dlg.Owner = Application.Current.MainWindow;
            dlg.controller = this.controller;
            dlg.ShowDialog();
        }


        //======================================================================================
        public override void InitializeUI()
        {
            // Resets the view to a blank state: animations stop, mode borders turn off, LEDs are
            // cleared with value and mask 0, and text fields are emptied. Graph points, bMode and
            // the blink timers are not touched.
            RunAnimation(ani, false);

            // These resets go through the same BeginInvoke path as UpdateUI, so they are queued,
            // not applied immediately.
            SetAirConState(bdCooing, false);
            SetAirConState(bdHeating, false);
            SetAirConState(bdHumid, false);
            SetAirConState(bdDeHumid, false);

            UpdateTextBlock(curTemper, "");
            UpdateTextBlock(curHumid, "");
            UpdateTextBlock(curHumidCurrent, "");

            // Output LEDs are reset with a zero value and a zero mask.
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

            // Warning LEDs are cleared through SetLEDForSystem with zero value and mask, not
            // through SetLEDForWarning.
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

            SetLEDForSystem(0, 0, imgWarnLP1unstable);
            SetLEDForSystem(0, 0, imgWarnLP2unstable);
            SetLEDForSystem(0, 0, imgWarnLP1Ckeck);
            SetLEDForSystem(0, 0, imgWarnHP1Ckeck);
            SetLEDForSystem(0, 0, imgWarnLP2Ckeck);
            SetLEDForSystem(0, 0, imgWarnHP2Ckeck);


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
            UpdateTextBlock(txtCPHeating, "");
            UpdateTextBlock(txtCPHumi, "");
            UpdateTextBlock(txtCPWL, "");

            UpdateTextBlock(txtLP1, "");
            UpdateTextBlock(txtHP1, "");
            UpdateTextBlock(txtLP2, "");
            UpdateTextBlock(txtHP2, "");



            UpdateTextBlock(txtSetupMode, "");
            UpdateTextBlock(txtSetupAirblowOut, "");
            UpdateTextBlock(txtSetupCompHunting, "");
            UpdateTextBlock(txtremainingtime, "");
            UpdateTextBlock(txtremainingdelaytime, "");
            UpdateTextBlock(txtcompdelay, "");
            UpdateTextBlock(txtSetupcorAO1, "");
            UpdateTextBlock(txtSetupcorAO2, "");
            UpdateTextBlock(txtSetupcorAO3, "");
            UpdateTextBlock(txtSetupcorAO4, "");
            UpdateTextBlock(txtOutputAO1, "");
            UpdateTextBlock(txtOutputAO2, "");
            UpdateTextBlock(txtOutputAO3, "");
            UpdateTextBlock(txtOutputAO4, "");
            UpdateTextBlock(txtDamper1, "");
            UpdateTextBlock(txtDamper2, "");
            UpdateTextBlock(txtDamper3, "");
            UpdateTextBlock(txtDamper4, "");
            UpdateTextBlock(txtdamperdelay, "");
            UpdateTextBlock(txtSetupDI11InPut, "");

            // The power image is reset with value and mask 0, the same call shape as the LED
            // resets above.
            SetImagePowerButton(imgPower, 0, 0);
        }









    }
}
