/*
 * Shows a heat-pump controller's live state in a WPF detail view and sends setting changes back to
 * that controller. UpdateUI takes one raw register block and decodes 16-bit values, mostly at
 * addresses 200 to 263, through Util.CalAddress. It scales most of them by 0.1 and writes them to
 * text blocks, LEDs, state borders and named animations, then queues the current temperature and
 * humidity into two time-windowed graph collections. UI changes from other threads go through
 * Dispatcher.BeginInvoke, and two one-second DispatcherTimers blink the remote-stop and Haron-stop
 * labels while their flags are active. Click handlers open a setup dialog for one address each,
 * using controller.recent_data[address - 200] as the current value.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

using System.Windows.Threading;

using System.Diagnostics;

using System.Windows.Media.Animation;


using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.IO;
using Common;
using Microsoft.Research.DynamicDataDisplay.Filters;
using Microsoft.Research.DynamicDataDisplay;
using Microsoft.Research.DynamicDataDisplay.DataSources;
using Microsoft.Research.DynamicDataDisplay.ViewportRestrictions;
using Microsoft.Research.DynamicDataDisplay.Charts;
using Microsoft.Research.DynamicDataDisplay.Common;
using XControls;
using Util;


namespace XProtocol.DetailView
{
    public partial class DV_HeatPumpSylenixV422 : BaseDetailView
    {
        /// <summary>
        /// Backing series for the two plotted lines: col1 holds the temperature read from address
        /// 261 and col2 the humidity from address 262. Both are written only on the dispatcher
        /// thread by UpdateRealtimeGraphCall, always in pairs that share one timestamp.
        /// </summary>
        ObservableCollection<RealtimeGraphItem> rtgraph_col1;
        ObservableCollection<RealtimeGraphItem> rtgraph_col2;
        /// <summary>
        /// Blink timers for the txtRemoteStop and txtHaronStop labels. UpdateUI enables and
        /// disables them from status flags, and each tick flips the label's visibility.
        /// </summary>
        private DispatcherTimer tFlickerRemoteStop;
        private DispatcherTimer tFlickerHaronStop;


        /// <summary>
        /// Line colours indexed in the same order as the graphs are added in Init: index 0 for the
        /// rtgraph_col1 line and index 1 for the rtgraph_col2 line.
        /// </summary>
        private System.Windows.Media.Color[] rt_colors = null;

        #region (protected) Constructors & Initializer
        /// <summary>
        /// Parameterless constructor. It leaves controller unset, so imgPower_MouseUp shows its
        /// invalid-controller message until a controller is assigned.
        /// </summary>
        public DV_HeatPumpSylenixV422()
        {
            InitializeComponent();
            Init();
        }

        /// <summary>
        /// Stores the controller before Init runs, so click handlers can read
        /// controller.recent_data. The display name is written straight into the header text block.
        /// </summary>
        public DV_HeatPumpSylenixV422(Controller ctrl, string controllerName)
        {
            InitializeComponent();
            controller = ctrl;
            UpdateTextBlock(txtDetailController, controllerName);

            Init();
        }

        /// <summary>
        /// Shared setup for both constructors. It must run after InitializeComponent because it
        /// uses realtimePlotter, dateAxis and the Resources dictionary defined in XAML.
        /// </summary>
        private void Init()
        {
            // A 1-second interval means a full visible/hidden blink cycle takes 2 seconds, because
            // each tick only toggles visibility once.
            tFlickerRemoteStop = new DispatcherTimer();
            tFlickerRemoteStop.Interval = new TimeSpan(0, 0, 1);
            tFlickerRemoteStop.Tick += new EventHandler(tFlickerRemoteStop_Tick);
            // Stopping on Unloaded keeps a timer from ticking against a view that has left the
            // visual tree. Both timers can still be re-enabled by a later UpdateUI call.
            Unloaded += (s, e) => tFlickerRemoteStop.Stop();

            tFlickerHaronStop = new DispatcherTimer();
            tFlickerHaronStop.Interval = new TimeSpan(0, 0, 1);
            tFlickerHaronStop.Tick += new EventHandler(tFlickerHaronStop_Tick);
            Unloaded += (s, e) => tFlickerHaronStop.Stop();

            // Colours are set before the line graphs are created because AddLineGraph takes them
            // by value at creation time.
            rt_colors = new System.Windows.Media.Color[2];
            rt_colors[0] = Color.FromRgb(255, 161, 0);
            rt_colors[1] = Color.FromRgb(75, 250, 6);

            // Both collections are created empty and wrapped by data sources right away. Later Add
            // and RemoveAt calls on them are what the plotted lines show; nothing else feeds the
            // graphs.
            rtgraph_col1 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col2 = new ObservableCollection<RealtimeGraphItem>();

            // create graph 1
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col1), rt_colors[0], 2,
                Res2Str("temper")
            );
            // create graph 2
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col2), rt_colors[1], 2,
                Res2Str("humi")
            );

            // Puts the legend holding the two line labels on the right edge of the plot.
            realtimePlotter.NewLegend.HorizontalAlignment = HorizontalAlignment.Right;

            // The "as" casts yield null if a resource key is missing or is not a Style.
            // SetAirConStateCall would then assign a null Style, which makes the border fall back
            // to its default look.
            AirConOnStyle = Resources["AirConStateON"] as Style;
            AirConOffStyle = Resources["AirConStateOFF"] as Style;
        }

        /// <summary>
        /// Maps each item to a plot point: X is its Date converted by dateAxis, so the horizontal
        /// axis is real time, and Y is its Rate unscaled. Because it wraps the live collection, the
        /// plot follows additions and trims made by UpdateRealtimeGraphCall.
        /// </summary>
        protected EnumerableDataSource<RealtimeGraphItem> CreateRealtimeGraphDataSource(ObservableCollection<RealtimeGraphItem> rates)
        {
            EnumerableDataSource<RealtimeGraphItem> currencyDataSource = new EnumerableDataSource<RealtimeGraphItem>(rates);
            currencyDataSource.SetXMapping(ci => dateAxis.ConvertToDouble(ci.Date));
            currencyDataSource.SetYMapping(ci => ci.Rate);
            return currencyDataSource;
        }

        #endregion


        private delegate void ResizeCurValuesPanelDelegate(bool bShow);
        private delegate void ShowHumidCurrentInCurValuesPanelDelegate(bool bShow);
        /// <summary>
        /// Marshals to the panel's dispatcher when called off the UI thread; on the UI thread it
        /// applies the change synchronously instead of queueing it.
        /// </summary>
        private void ShowHumidCurrentInCurValuesPanel(bool bShow)
        {
            if (HumidCurrentInCurValuesPanel.CheckAccess())
                ShowHumidCurrentInCurValuesPanelCall(bShow);
            else
                HumidCurrentInCurValuesPanel.Dispatcher.BeginInvoke(new ShowHumidCurrentInCurValuesPanelDelegate(ShowHumidCurrentInCurValuesPanelCall), bShow);
        }

        /// <summary>
        /// The panel is a grid row, so showing or hiding means switching its height between a fixed
        /// 45 units and 0, which collapses the row without removing its contents.
        /// </summary>
        private void ShowHumidCurrentInCurValuesPanelCall(bool bShow)
        {
            if (bShow)
            {
                HumidCurrentInCurValuesPanel.Height = new System.Windows.GridLength(45);
            }
            else
            {
                HumidCurrentInCurValuesPanel.Height = new System.Windows.GridLength(0);
            }
        }


        /// <summary>
        /// The parameter panel is hidden when any bit of compare is set in value and shown
        /// otherwise. For example, value 0x05 with compare 0x04 hides it, and value 0x01 with the
        /// same compare shows it.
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

        #region override UpdateUI

        /// <summary>
        /// Set once in Init from the XAML resources and then shared by every SetAirConStateCall.
        /// They stay null if SetAirConState is ever called before Init.
        /// </summary>
        private Style AirConOnStyle = null;
        private Style AirConOffStyle = null;

        /// <summary>
        /// Decodes one full register block in a fixed order: setup values, power and mode flags,
        /// warnings, outputs, animations, sensors, blink flags, then the graph. Any earlier section
        /// that throws stops the graph from being updated for that block. Temperatures and
        /// humidities are signed and scaled by 0.1, while times and step counts are unsigned raw
        /// counts.
        /// </summary>
        public override void UpdateUI(Byte[] data)
        {
            // Null and empty buffers are ignored, so the display keeps its previous values rather
            // than being blanked; blanking is what InitializeUI does.
            if (data == null) return;
            if (data.Length == 0) return;

            Byte[] bShort = new Byte[2];

            Int16 i16; UInt16 u16; String str; double temper; double humid;
            int pos = 0;


            #region (Left Panel) Info.

            //00-200-01 온도 설정값 (화1씨25)
            i16 = Util.CalAddress.mGetConverterAddrToInt16(data, 200);
            // Signed tenths: for example, a raw value of 253 shows as "25.3℃" and a raw value of
            // -15 shows as "-1.5℃".
            UpdateTextBlock(txtSetupTemper, String.Format("{0:F1}℃", i16 * 0.1));
            //00-201-02 습도 설정값 (화0%)
            i16 = Util.CalAddress.mGetConverterAddrToInt16(data, 201);
            UpdateTextBlock(txtSetupHumid, String.Format("{0:F1}%", i16 * 0.1));
            //00-202-03 정전복구후 시동지연 (화0초)
            u16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 202);
            // Unsigned whole seconds, shown as the raw count with the localized unit, so a raw
            // value of 30 becomes "30" followed by the "sec" string.
            UpdateTextBlock(txtSetupPowerCutReturn, String.Format("{0}{1}", u16, Res2Str("sec")));
            //00-203-04 정지 명령후 운전지연시간 (화0초)
            u16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 203);
            UpdateTextBlock(txtSetupStopDelay, String.Format("{0}{1}", u16, Res2Str("sec")));
            //00-204-05 팬보호 기능 (화0초)
            u16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 204);
            // Zero has its own meaning here and is shown as the localized "unused" text instead of
            // "0 sec". Addresses 208, 212, 213, 214 and 263 follow the same rule.
            if (u16 == 0)
                str = Res2Str("unused");
            else
                str = string.Format("{0}{1}", u16, Res2Str("sec"));
            UpdateTextBlock(txtSetupCompAlarm, str);

            //00-206-07 온도 편차 설정
            i16 = Util.CalAddress.mGetConverterAddrToInt16(data, 206);
            UpdateTextBlock(txtSetupTemperDev, String.Format("{0:F1}℃", i16 * 0.1));

            //00-207-08 습도 편차 설정
            i16 = Util.CalAddress.mGetConverterAddrToInt16(data, 207);
            UpdateTextBlock(txtSetupHumiDev, String.Format("{0:F1}%", i16 * 0.1));
            //00-208-09 운전모드 절환시간
            u16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 208);
            if (u16 == 0)
                str = Res2Str("unused");
            else
                str = string.Format("{0}{1}", u16, Res2Str("sec"));
            UpdateTextBlock(txtSetupSwitchoverDelay, str);

            //00-212-11 압축기 운전지연시간
            u16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 212);
            if (u16 == 0)
                str = Res2Str("unused");
            else
                str = string.Format("{0}{1}", u16, Res2Str("sec"));
            UpdateTextBlock(txtSetupCompDelay, str);


            //00-213 heating delay
            u16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 213);
            if (u16 == 0)
                str = Res2Str("unused");
            else
                str = string.Format("{0}{1}", u16, Res2Str("sec"));
            UpdateTextBlock(txtSetupHeatingDelay, str);

            //00-214-12 송풍기 지연시간
            u16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 214);
            if (u16 == 0)
                str = Res2Str("unused");
            else
                str = string.Format("{0}{1}", u16, Res2Str("sec"));
            UpdateTextBlock(txtSetupPumpDown, str);

            //00-215-13 heater step
            u16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 215);
            // Step counts use the same zero-means-unused rule, with the "step" unit for any
            // nonzero value. The matching setup dialogs offer only the values 0, 1 and 2.
            if (u16 == 0) str = Res2Str("unused");
            else str = String.Format("{0}{1}", u16, Res2Str("step"));
            UpdateTextBlock(txtSetupHeaterStep, str);

            //00-216-14 cooling step
            u16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 216);
            if (u16 == 0) str = Res2Str("unused");
            else str = String.Format("{0}{1}", u16, Res2Str("step"));
            UpdateTextBlock(txtSetupCoolingStep, str);

            //00-217-15 de-humid step
            u16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 217);
            if (u16 == 0) str = Res2Str("unused");
            else str = String.Format("{0}{1}", u16, Res2Str("step"));
            UpdateTextBlock(txtSetupDehumidStep, str);

            //00-218-16 heating step
            u16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 218);
            if (u16 == 0) str = Res2Str("unused");
            else str = String.Format("{0}{1}", u16, Res2Str("step"));
            UpdateTextBlock(txtSetupHeatingStep, str);

            //00-219-17 humiditer step
            u16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 219);
            if (u16 == 0) str = Res2Str("unused");
            else str = String.Format("{0}{1}", u16, Res2Str("step"));
            UpdateTextBlock(txtSetupHumidStep, str);

            //00-220-18 냉각강제 온도차 설정
            i16 = Util.CalAddress.mGetConverterAddrToInt16(data, 220);
            UpdateTextBlock(txtSetupCoolingDeviation, String.Format("{0:F1}℃", i16 * 0.1));

            //00-221-19 가열강제 온도차 설정값
            i16 = Util.CalAddress.mGetConverterAddrToInt16(data, 221);
            UpdateTextBlock(txtSetupHeatingDeviation, String.Format("{0:F1}℃", i16 * 0.1));

            //00-222-20 가습강제 습도차 설정값
            i16 = Util.CalAddress.mGetConverterAddrToInt16(data, 222);
            UpdateTextBlock(txtSetupHumidifyDeviation, String.Format("{0:F1}%", i16 * 0.1));


            //00-223-21 제습강제  습도차 설정값
            i16 = Util.CalAddress.mGetConverterAddrToInt16(data, 223);
            UpdateTextBlock(txtSetupDehumidifyDeviation, String.Format("{0:F1}%", i16 * 0.1));

            //00-224-22 보조히터 온도차 설정값
            i16 = Util.CalAddress.mGetConverterAddrToInt16(data, 224);
            UpdateTextBlock(txtSetupHeaterDeviation, String.Format("{0:F1}℃", i16 * 0.1));

            //00-225-23 압축기1 누적시간
            u16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 225);
            UpdateTextBlock(txtComp1AccumTime, String.Format("{0}{1}", u16, Res2Str("time")));

            //00-226-24 압축기2 누적시간
            u16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 226);
            UpdateTextBlock(txtComp2AccumTime, String.Format("{0}{1}", u16, Res2Str("time")));

            //00-227-25 가열1 누적시간
            u16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 227);
            UpdateTextBlock(txtHeating1AccumTime, String.Format("{0}{1}", u16, Res2Str("time")));

            //00-228-26 가열2 누적시간
            u16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 228);
            UpdateTextBlock(txtHeating2AccumTime, String.Format("{0}{1}", u16, Res2Str("time")));

            //00-229-27 보조히터1 누적시간
            u16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 229);
            UpdateTextBlock(txtHeater1AccumTime, String.Format("{0}{1}", u16, Res2Str("time")));

            //00-230-28 보조히터2 누적시간
            u16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 230);
            UpdateTextBlock(txtHeater2AccumTime, String.Format("{0}{1}", u16, Res2Str("time")));

            //00-232-29 가습1 누적시간
            u16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 232);
            UpdateTextBlock(txtHumid1AccumTime, String.Format("{0}{1}", u16, Res2Str("time")));

            //00-233-30 가습2 누적시간
            u16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 233);
            UpdateTextBlock(txtHumid2AccumTime, String.Format("{0}{1}", u16, Res2Str("time")));

            //00-234-31 보조히터 알람사용 온도차설정
            i16 = Util.CalAddress.mGetConverterAddrToInt16(data, 234);
            UpdateTextBlock(txtSetupHighTemper, String.Format("{0:F1}℃", i16 * 0.1));

            //00-235-35 보조히터 구동방식
            u16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 235);
            // Only raw values 0 and 1 have labels. Any other value leaves str holding the text
            // from the previous field.
            if (u16 == 0)
                str = Res2Str("a_cp");
            if (u16 == 1)
                str = Res2Str("b_cp");
            UpdateTextBlock(txtSetupHalon, str);

            //00-236-36 보조히터 On 제습 온도차 설정값
            i16 = Util.CalAddress.mGetConverterAddrToInt16(data, 236);
            // Signed tenths again, but zero shows as "unused", so a raw value of 5 becomes "0.5℃"
            // and a raw value of 0 becomes the unused text.
            if (i16 == 0)
                str = Res2Str("unused");
            else
                str = String.Format("{0:F1}℃", i16 * 0.1);
            UpdateTextBlock(txtSetupDehumidTemper, str);

            //00-237-37 냉각 ON시 동작모드
            u16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 237);
            if (u16 == 0)
                str = Res2Str("unused");
            if (u16 == 1)
                str = Res2Str("used");
            UpdateTextBlock(txtSetupCoolingHumid, str);
            #endregion

            #region (Left Panel) OnOff
            // Flag registers are read one byte at a time: this is the byte after the start
            // position of address 239. Bit 0x01 drives the power image, and bits 0x02 through 0x20
            // drive the fan, cooling, heating, humidify and dehumidify borders in that order.
            pos = Util.CalAddress.mGetConverterAddressPos(239) + 1;
            // The raw byte and mask 1 are passed through, so the power image reflects bit 0x01 of
            // this byte.
            SetImagePowerButton(imgPower, data[pos], 1);

            // Each border gets either the ON style or the OFF style, so every border is refreshed
            // on every update rather than only when its bit changes.
            if ((data[pos] & 0x02) > 0) SetAirConState(bdFan, true);
            else SetAirConState(bdFan, false);

            if ((data[pos] & 0x04) > 0) SetAirConState(bdCooing, true);
            else SetAirConState(bdCooing, false);

            if ((data[pos] & 0x08) > 0) SetAirConState(bdHeating, true);
            else SetAirConState(bdHeating, false);

            if ((data[pos] & 0x10) > 0) SetAirConState(bdHumid, true);
            else SetAirConState(bdHumid, false);

            if ((data[pos] & 0x20) > 0) SetAirConState(bdDeHumid, true);
            else SetAirConState(bdDeHumid, false);
            #endregion

            #region (Right Panel : Warning)

            // Warning LEDs come from both bytes of address 241. The second byte holds bits 1, 2,
            // 4, 8, 16 and 64; bit 32 is not shown here.
            pos = Util.CalAddress.mGetConverterAddressPos(241) + 1;
            SetLEDForWarning(data[pos], 1, imgWarnAirBlower);
            SetLEDForWarning(data[pos], 2, imgWarnComp1);
            SetLEDForWarning(data[pos], 4, imgWarnComp2);
            SetLEDForWarning(data[pos], 8, imgWarnTemperSensor);
            SetLEDForWarning(data[pos], 16, imgWarnHumidSensor);
            SetLEDForWarning(data[pos], 64, imgWarnWaterLeakCheck);
            // Steps back to the first byte of the same address, where only bit 0x02 is used, for
            // the high-temperature warning.
            pos--;
            SetLEDForWarning(data[pos], 2, imgWarnHighTemper);

            // Address 240 adds two more warnings from its second byte: bit 16 for water supply and
            // bit 32 for the water-level connection check.
            pos = Util.CalAddress.mGetConverterAddressPos(240) + 1;
            SetLEDForWarning(data[pos], 16, imgWarnWaterSupply);
            SetLEDForWarning(data[pos], 32, imgWarnWaterLevelConnectCheck);

            // The humidifier current is signed tenths of an ampere, so a raw value of 42 shows as
            // "4.2A".
            i16 = Util.CalAddress.mGetConverterAddrToInt16(data, 249);
            UpdateTextBlock(curHumidCurrent, String.Format("{0:F1}A", i16 * 0.1));

            #endregion

            #region (Right Panel : Output)
            // Output LEDs span two addresses: the second byte of 257 carries eight outputs in bits
            // 1 to 128, and the second byte of 258 carries six more in bits 1 to 32.
            pos = Util.CalAddress.mGetConverterAddressPos(257) + 1;
            SetLEDForSystem(data[pos], 1, imgOutputAirBlower);
            SetLEDForSystem(data[pos], 2, imgOutputSol1);
            SetLEDForSystem(data[pos], 4, imgOutputComp1);
            SetLEDForSystem(data[pos], 8, imgOutputSol2);
            SetLEDForSystem(data[pos], 16, imgOutputComp2);
            SetLEDForSystem(data[pos], 32, imgOutputHeating1Sol);
            SetLEDForSystem(data[pos], 64, imgOutputHeating1Comp);
            SetLEDForSystem(data[pos], 128, imgOutputHeating2Sol);
            // The 258 byte continues the list from address 257: bit 1 of this byte is the output
            // that follows bit 128 of the previous byte.
            pos = Util.CalAddress.mGetConverterAddressPos(258) + 1;
            SetLEDForSystem(data[pos], 1, imgOutputHeating2Comp);
            SetLEDForSystem(data[pos], 2, imgOutputHeater1);
            SetLEDForSystem(data[pos], 4, imgOutputHeater2);
            SetLEDForSystem(data[pos], 8, imgOutputHumid1);
            SetLEDForSystem(data[pos], 16, imgOutputHumid2);
            SetLEDForSystem(data[pos], 32, imgOutputWaterSupply);
            #endregion


            #region (Middle 2 : Animation)

            // 00-118-57 *외부공조기 팬 RUN
            if ((data[118] & 0x0001) > 0)
            {
                // Reads data[118] by raw buffer index rather than through CalAddress. Bit 0x01
                // starts or stops the blower, exhaust and intake animations together so they never
                // disagree.
                UpdateAnimation(ani, "AirBlower", true);
                UpdateAnimation(ani, "AirExhaust", true);
                UpdateAnimation(ani, "AirIntake", true);
            }
            else
            {
                // Every animation is driven on each update, running or stopped, so a cleared bit
                // always stops an animation started by an earlier block.
                UpdateAnimation(ani, "AirBlower", false);
                UpdateAnimation(ani, "AirExhaust", false);
                UpdateAnimation(ani, "AirIntake", false);
            }
            // 00-118-57 증발기 팬 RUN
            if ((data[118] & 0x0002) > 0 || (data[118] & 0x0004) > 0 || (data[118] & 0x0008) > 0 || (data[118] & 0x0010) > 0)
                UpdateAnimation(ani, "Evaporator", true);
            else
                UpdateAnimation(ani, "Evaporator", false);

            // 00-118-57 Cycle 1
            if ((data[118] & 0x0002) > 0 ||
                (data[118] & 0x0004) > 0)
                UpdateAnimation(ani, "Cycle1Pipe", true);
            else
                UpdateAnimation(ani, "Cycle1Pipe", false);

            // 00-118-57 Cycle 2
            if ((data[118] & 0x0008) > 0 ||
                (data[118] & 0x0010) > 0)
                UpdateAnimation(ani, "Cycle2Pipe", true);
            else
                UpdateAnimation(ani, "Cycle2Pipe", false);

            /////////////////////////////////////////////////
            // 00-118-57 Cycle 1 solenoid valve
            if ((data[118] & 0x0002) > 0)
                UpdateAnimation(ani, "Cycle1SolenoidValve", true);
            else
                UpdateAnimation(ani, "Cycle1SolenoidValve", false);

            // 00-118-57 Cycle 2 solenoid valve
            if ((data[118] & 0x0008) > 0)
                UpdateAnimation(ani, "Cycle2SolenoidValve", true);
            else
                UpdateAnimation(ani, "Cycle2SolenoidValve", false);

            /////////////////////////////////////////////////

            // 00-118-57 압축기 RUN
            if ((data[118] & 0x04) > 0)
            {
                // Cycle 1's compressor, condenser and condenser fan follow bit 0x04 alone, while
                // Cycle1Pipe runs on bit 0x02 or 0x04. So a byte with only 0x02 set animates the
                // pipe and solenoid valve but not the compressor.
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

            // 00-118-57 압축기 RUN
            if ((data[118] & 0x10) > 0)
            {
                // Cycle 2 mirrors cycle 1 one bit higher: bit 0x10 drives the compressor group,
                // while bit 0x08 or 0x10 drives the pipe. For example, 0x08 alone animates the
                // pipe and solenoid valve only.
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

            // 00-120-59 가열 히터 RUN
            if ((data[120] & 0x0002) > 0 ||
                (data[120] & 0x0004) > 0)
                UpdateAnimation(ani, "Heater", true);
            else
                UpdateAnimation(ani, "Heater", false);

            
            // 00-120-59 가습 램프 RUN
            if ((data[120] & 0x0008) > 0 ||
                (data[120] & 0x0010) > 0)
                UpdateAnimation(ani, "Stream", true);
            else
                UpdateAnimation(ani, "Stream", false);
            

            #endregion

            #region (Bottom : Sensor)
            // 00-261 추기온도
            i16 = Util.CalAddress.mGetConverterAddrToInt16(data, 261);
            // The scaled value is kept in temper because the same number is passed to the graph at
            // the end of this method, after it has been shown here.
            temper = i16 * 0.1;
            UpdateTextBlock(curTemper, String.Format("{0:F1}℃", temper));

            // 00-262 추기습도
            i16 = Util.CalAddress.mGetConverterAddrToInt16(data, 262);
            // humid is kept for the graph in the same way; a raw value of 455 is shown as "45.5%"
            // and plotted as 45.5.
            humid = i16 * 0.1;
            UpdateTextBlock(curHumid, String.Format("{0:F1}%", humid));
            #endregion



            // The second byte of address 260 holds the blink flags. pos keeps this value for the
            // Haron check further down, even though u16 is reloaded in between.
            pos = Util.CalAddress.mGetConverterAddressPos(260) + 1;
            if ((data[pos] & 0x01) > 0)
            {
                // IsEnabled is checked first so that a timer which is already blinking is left as
                // it is on every update while the flag stays set.
                if (!tFlickerRemoteStop.IsEnabled) tFlickerRemoteStop.IsEnabled = true;
            }
            else
            {
                // The label is hidden explicitly when blinking stops, because stopping the timer
                // could otherwise freeze it in its visible phase.
                tFlickerRemoteStop.IsEnabled = false;
                ShowControl(txtRemoteStop, false);
            }


            // 00-235 보조히터 구동방식
            u16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 235);

            // Because > binds tighter than ==, this compares two booleans: flag 0x02 is set and
            // the mode at address 235 is nonzero, or flag 0x02 is clear and the mode is 0. In
            // either case the label blinks. For example, flag clear with mode 0 blinks, and flag
            // set with mode 0 hides the label.
            if ((data[pos] & 0x02) > 0 == u16 > 0)
            {
                // As with the remote-stop timer, an already running timer is left untouched so the
                // blink rhythm is not disturbed.
                if (!tFlickerHaronStop.IsEnabled) tFlickerHaronStop.IsEnabled = true;
            }
            else
            {
                // When the flag and mode disagree, blinking stops and the label is forced hidden.
                tFlickerHaronStop.IsEnabled = false;
                ShowControl(txtHaronStop, false);
            }



            // 00-209 운전모드절환방식
            u16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 209);
            
            // Any nonzero value is shown as integral shift, not only 1. The matching dialog offers
            // just 0 and 1.
            if (u16 == 0)
                str = Res2Str("seq_shift");
            else
                str = Res2Str("integral_shift");
            UpdateTextBlock(txtSetupCompSwitching, str);

            // 00-263 히팅 보호기능 동작시간(초설정)
            u16 = Util.CalAddress.mGetConverterAddrToUInt16(data, 263);
            // Address 263 follows the zero-means-unused rule; its dialog offers 0 as the unused
            // value next to the range of 1 to 250 seconds.
            if (u16 == 0)
                str = Res2Str("unused");
            else
                str = string.Format("{0}{1}", u16, Res2Str("sec"));
            UpdateTextBlock(txtSetupHeatingAlarm, str);

            // Runs last, so the graph gets a point only if every earlier decode step succeeded for
            // this block.
            UpdateRealtimeGraph(temper, humid);
        }

        #endregion

        #region RealGraph
        /// <summary>
        /// Always queues the work with BeginInvoke, even when already on the UI thread. Points are
        /// therefore appended asynchronously, in the order UpdateUI produced them.
        /// </summary>
        private void UpdateRealtimeGraph(double value1, double value2)
        {
            // The two values are boxed into the BeginInvoke argument array and unpacked into
            // UpdateRealtimeGraphCall's parameters.
            realtimePlotter.Dispatcher.BeginInvoke(new UpdateRealtimGraphDelegate(UpdateRealtimeGraphCall), value1, value2);
        }

        private delegate void UpdateRealtimGraphDelegate(double value1, double value2);
        /// <summary>
        /// Trims each series from its oldest end, then appends one paired point. Any exception is
        /// logged rather than thrown, so a failure loses that point but not the dispatcher loop.
        /// </summary>
        private void UpdateRealtimeGraphCall(double value1, double value2)
        {
            // The timestamp is taken once, so both series get the same Date for this pair.
            DateTime time = DateTime.Now;
            try
            {
                RealtimeGraphItem i;
                // Items are appended in time order, so the oldest one is always at index 0. The
                // loop stops at the first item still inside the window. For example, with
                // RealtimeGraphWidth set to 10, anything older than 600 seconds is dropped.
                while (true)
                {
                    if (rtgraph_col1.Count > 0)
                    {
                        i = rtgraph_col1[0];
                        // RealtimeGraphWidth is read on every check, so changing it takes effect
                        // on the next update. A smaller width drops the extra old points in one
                        // pass.
                        if ((DateTime.Now - i.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                            rtgraph_col1.RemoveAt(0);
                        else
                            break;
                    }
                    else
                    {
                        break;
                    }
                }

                while (true)
                {
                    if (rtgraph_col2.Count > 0)
                    {
                        i = rtgraph_col2[0];
                        if ((DateTime.Now - i.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                            rtgraph_col2.RemoveAt(0);
                        else
                            break;
                    }
                    else
                    {
                        break;
                    }
                }

                // Only col1's last item is checked. The two series are always appended together
                // with the same time, so col1 stands for both.
                if (rtgraph_col1.Count > 0)
                {
                    i = rtgraph_col1[rtgraph_col1.Count - 1];
                    // A point whose time is not later than the last one is skipped. This keeps X
                    // values strictly increasing when two queued updates land on the same clock
                    // reading.
                    if (time <= i.Date) return;
                }

                // Both adds happen together so the two series stay the same length and keep
                // matching timestamps.
                rtgraph_col1.Add(new RealtimeGraphItem { Date = time, Rate = value1 });
                rtgraph_col2.Add(new RealtimeGraphItem { Date = time, Rate = value2 });
            }
            catch (Exception e)
            {
                // The class name is written into the message so log lines can be traced back to
                // this view.
                Util.Logging.PrintLog("DV_HeatPumpSylenixV422::UpdateRealtimeGraphCall() : " + e.Message + "\n" + e.StackTrace);
            }

        }
        #endregion

        #region Event Controller
        #region (Left Panel) Power
        /// <summary>
        /// Toggles the controller's power through address 239, using the last received value of
        /// that register as the current state.
        /// </summary>
        private void imgPower_MouseUp(object sender, MouseButtonEventArgs e)
        {
            // Without a controller there is no recent_data to read, so the user gets an error box
            // and nothing is sent.
            if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }
            // recent_data[39] is the cached value of address 239. The same
            // index-equals-address-minus-200 mapping is used by every handler below.
            SetupChangePowerValue(239, (ushort)controller.recent_data[39], 1);
        }
        #endregion

        #region (Left Panel) Parameter Setup
        #region (Normal)
        /// <summary>
        /// These handlers all pass 10.0, which pairs with the ×0.1 scaling UpdateUI uses when
        /// showing the same address. The two bounds are the values shown to the user, and the range
        /// text repeats them for the dialog.
        /// </summary>
        private void btnSetupTemper_Click(object sender, RoutedEventArgs e)
        {
            // For example, 25.0℃ at address 200 corresponds to a raw value of 250, which is shown
            // back as "25.0℃".
            SetupControllerValue(sender, "℃", 200, 10.0, String.Format("{0}:-40.0~70.0℃", Res2Str("range")), -40.0, 70.0);
        }

        private void btnSetupHumid_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender, "%", 201, 10.0, String.Format("{0}:0.1~99.9%", Res2Str("range")), 0.1, 99.9);
        }

        private void btnSetupCoolingDeviation_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender, "℃", 220, 10.0, String.Format("{0}:0.1~20.0℃", Res2Str("range")), 0.1, 20.0);
        }

        private void btnSetupHeatingDeviation_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender, "℃", 221, 10.0, String.Format("{0}:0.1~20.0℃", Res2Str("range")), 0.1, 20.0);
        }

        private void btnSetupHumidifyDeviation_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender, "%", 222, 10.0, String.Format("{0}:1.0~20.0%", Res2Str("range")), 1.0, 20.0);
        }

        private void btnSetupDehumidifyDeviation_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender, "%", 223, 10.0, String.Format("{0}:1.0~20.0%", Res2Str("range")), 1.0, 20.0);
        }

        private void btnSetupHeaterDeviation_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender, "℃", 224, 10.0, String.Format("{0}:0.1~20.0℃", Res2Str("range")), 0.1, 20.0);
        }
        #endregion

        #region (Parameter Setup)
        private void btnSetupPowerCutReturn_Click(object sender, RoutedEventArgs e)
        {
            // Whole-second parameters pass a factor of 1, so the entered number is the raw
            // register value: 30 seconds is stored as 30.
            ParameterSetupControllerValue(sender, Res2Str("sec"), 202, 1, String.Format("{0}:1~250{1}", Res2Str("range"), Res2Str("sec")), 1.0, 250.0);
        }

        private void btnSetupStopDelay_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, Res2Str("sec"), 203, 1, String.Format("{0}:1~250{1}", Res2Str("range"), Res2Str("sec")), 1.0, 250.0);
        }

        private void btnSetupCompAlarm_Click(object sender, RoutedEventArgs e)
        {
            string msg = String.Format("{0}:1~250{1}", Res2Str("range"), Res2Str("sec"));
            // Offers 0 as a single extra value labelled unused alongside the 1 to 250 range,
            // matching UpdateUI's display of a raw 0. The last argument tells the dialog whether
            // the current cached value of address 204 is that 0.
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 204, 1, msg, 1.0, 250.0, true, 0.0, Res2Str("unused"), (controller.recent_data[4] == 0));
        }

        private void btnSetupTemperDev_Click(object sender, RoutedEventArgs e)
        {
            // The deviation range is symmetric around zero. With the factor of 10, -9.9℃
            // corresponds to a raw value of -99.
            ParameterSetupControllerValue(sender, "℃", 206, 10.0, String.Format("{0}:-9.9~9.9℃", Res2Str("range")), -9.9, 9.9);
        }

        private void btnSetupHumiDev_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "%", 207, 10.0, String.Format("{0}:-12.0~12.0%", Res2Str("range")), -12.0, 12.0);
        }

        private void btnSetupSwitchoverDelay_Click(object sender, RoutedEventArgs e)
        {
            string msg = String.Format("{0}:1~240{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 208, 1, msg, 1.0, 240.0, true, 0.0, Res2Str("unused"), (controller.recent_data[8] == 0));
        }

        private void btnSetupCompDelay_Click(object sender, RoutedEventArgs e)
        {
            string msg = String.Format("{0}:1~250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 212, 1, msg, 1.0, 250.0, true, 0.0, Res2Str("unused"), (controller.recent_data[12] == 0));
        }

        private void btnSetupHeatingDelay_Click(object sender, RoutedEventArgs e)
        {
            string msg = String.Format("{0}:1~250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 213, 1, msg, 1.0, 250.0, true, 0.0, Res2Str("unused"), (controller.recent_data[13] == 0));
        }

        private void btnSetupPumpDown_Click(object sender, RoutedEventArgs e)
        {
            string msg = String.Format("{0}:1~250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 214, 1, msg, 1.0, 250.0, true, 0.0, Res2Str("unused"), (controller.recent_data[14] == 0));
        }

        private void btnSetupHeaterStep_Click(object sender, RoutedEventArgs e)
        {
            // The list keys are the raw values written to the register and the labels are what
            // UpdateUI shows for them. Zero keeps the same unused meaning that the display gives
            // it.
            XProtocol.SetupWindows.ListValueItems li = new XProtocol.SetupWindows.ListValueItems();
            li.Add(0, Res2Str("unused"));
            li.Add(1, Res2Str("step1"));
            li.Add(2, Res2Str("step2"));
            // recent_data[15] preselects the current entry for address 215, following the same
            // address-minus-200 indexing as the numeric handlers.
            SetupControllerListValue(sender, controller.recent_data[15], 215, true, li);
        }

        private void btnSetupCoolingStep_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems li = new XProtocol.SetupWindows.ListValueItems();
            li.Add(0, Res2Str("unused"));
            li.Add(1, Res2Str("step1"));
            li.Add(2, Res2Str("step2"));
            SetupControllerListValue(sender, controller.recent_data[16], 216, true, li);
        }

        private void btnSetupHeatingStep_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems li = new XProtocol.SetupWindows.ListValueItems();
            li.Add(0, Res2Str("unused"));
            li.Add(1, Res2Str("step1"));
            li.Add(2, Res2Str("step2"));
            SetupControllerListValue(sender, controller.recent_data[18], 218, true, li);
        }

        private void btnSetupHumidStep_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems li = new XProtocol.SetupWindows.ListValueItems();
            li.Add(0, Res2Str("unused"));
            li.Add(1, Res2Str("step1"));
            li.Add(2, Res2Str("step2"));
            SetupControllerListValue(sender, controller.recent_data[19], 219, true, li);
        }

        private void btnSetupDehumidStep_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems li = new XProtocol.SetupWindows.ListValueItems();
            li.Add(0, Res2Str("unused"));
            li.Add(1, Res2Str("step1"));
            li.Add(2, Res2Str("step2"));
            // Dehumidify uses index 17 for address 217, even though its handler is listed after
            // the humidify handler for 219.
            SetupControllerListValue(sender, controller.recent_data[17], 217, true, li);
        }

        private void btnSetupCoolingHumid_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems li = new XProtocol.SetupWindows.ListValueItems();
            li.Add(0, Res2Str("unused"));
            li.Add(1, Res2Str("used"));
            SetupControllerListValue(sender, controller.recent_data[37], 237, true, li);
        }

        private void btnSetupHighTemper_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", 234, 10.0, String.Format("{0}:-45.0~99.9℃", Res2Str("range")), -45.0, 99.9);
        }

        private void btnSetupHalon_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems li = new XProtocol.SetupWindows.ListValueItems();
            li.Add(0, Res2Str("a_cp"));
            li.Add(1, Res2Str("b_cp"));
            // The labels match the two cases UpdateUI decodes for address 235. The same address
            // also feeds the Haron-stop blink test.
            SetupControllerListValue(sender, controller.recent_data[35], 235, true, li);
        }

        private void btnSetupDehumidTemper_Click(object sender, RoutedEventArgs e)
        {
            string msg = String.Format("{0}:0.1~10.0℃", Res2Str("range"));
            SetupControllerValue_SingleMatchedValue(sender, "℃", 236, 10.0, msg, 0.1, 10.0, true, 0.0, Res2Str("unused"), (controller.recent_data[36] == 0));
        }

        private void btnSetupCompSwitching_Click(object sender, RoutedEventArgs e)
        {
            XProtocol.SetupWindows.ListValueItems li = new XProtocol.SetupWindows.ListValueItems();
            li.Add(0, Res2Str("seq_shift"));
            li.Add(1, Res2Str("integral_shift"));
            // Only 0 and 1 are offered, while UpdateUI shows any nonzero value at address 209 as
            // integral shift.
            SetupControllerListValue(sender, controller.recent_data[9], 209, true, li);
        }

        private void btnSetupHeatingAlarm_Click(object sender, RoutedEventArgs e)
        {
            string msg = String.Format("{0}:1~250{1}", Res2Str("range"), Res2Str("sec"));
            // Address 263 is read from recent_data[63], so 263 still maps to index address minus
            // 200 even though it lies past the 200 to 241 block.
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 263, 1, msg, 1.0, 250.0, true, 0.0, Res2Str("unused"), (controller.recent_data[63] == 0));
        }


        #endregion
        #endregion
        #endregion

        #region ETC. Functions

        private delegate void SetAirConStateDelegate(Border bd, bool bHVACState);
        /// <summary>
        /// Always queued through the border's dispatcher, so it can be called from any thread.
        /// Styles are applied later, in call order.
        /// </summary>
        private void SetAirConState(Border bd, bool bAirContate)
        {
            // The border and the flag are passed as BeginInvoke arguments rather than captured,
            // and the delegate type fixes the parameter order.
            bd.Dispatcher.BeginInvoke(new SetAirConStateDelegate(SetAirConStateCall), bd, bAirContate);
        }


        /// <summary>
        /// Switches between the two shared styles loaded in Init; the border's look comes entirely
        /// from those resources.
        /// </summary>
        private void SetAirConStateCall(Border bd, bool bAirContate)
        {
            if (bAirContate)
                bd.Style = AirConOnStyle;
            else
                bd.Style = AirConOffStyle;
        }

        /// <summary>
        /// Each tick inverts the label's current visibility, so the label alternates shown and
        /// hidden once per second while the timer runs.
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

        #endregion

        #region (public) InitializeUI 구현

        /// <summary>
        /// Returns the view to a blank, all-off state. The graph collections and the blink timers
        /// are left as they are.
        /// </summary>
        public override void InitializeUI()
        {
            // Stops all animations in ani at once instead of naming each one as UpdateUI does.
            RunAnimation(ani, false);

            SetAirConState(bdFan, false);
            SetAirConState(bdCooing, false);
            SetAirConState(bdHeating, false);
            SetAirConState(bdHumid, false);
            SetAirConState(bdDeHumid, false);

            UpdateTextBlock(curTemper, "");
            UpdateTextBlock(curHumid, "");

            UpdateTextBlock(curHumidCurrent, "");

            // Value and mask are both 0, so no bit can test as set and every output LED is driven
            // to its unset state. The warning LEDs are reset through this same call.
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

            // Clears the accumulated-time fields so no value from a previous connection is left on
            // screen.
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

            // Value 0 with mask 0 puts the power image into its unset state, the same way the LEDs
            // above are cleared.
            SetImagePowerButton(imgPower, 0, 0);
        }

        #endregion
    }
}
