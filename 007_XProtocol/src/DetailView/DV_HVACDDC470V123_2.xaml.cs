/*
 * Shows the live state of one HVAC controller and lets the user change its settings. UpdateUI
 * takes a raw byte frame and reads fixed byte offsets, mostly as two-byte values with the high
 * byte at the lower offset and often scaled by 0.1. It writes the results into text blocks, LED
 * images, HVAC state borders and animation values, then queues eight temperature and humidity
 * readings to a rolling line chart built in Init. A one-second timer blinks two stop notices using
 * flags that UpdateUI sets. Click handlers pass a number, a scale and an allowed range to setup
 * helpers, reading current values from controller.recent_data; the schedule handler builds and
 * sends its own eight-byte frames with a CRC.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;
using System.Collections.ObjectModel;

using Microsoft.Research.DynamicDataDisplay;
using Microsoft.Research.DynamicDataDisplay.Charts;
using Microsoft.Research.DynamicDataDisplay.DataSources;

using System.Drawing;

using Common;

using Facilities;

using XProtocol.SetupWindows;
using System.Windows.Media;
using System.Windows.Media.Effects;
using System.Windows.Controls.Primitives;

namespace XProtocol.DetailView
{
    /// <summary> DV_HVACDDC470V123_2.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class DV_HVACDDC470V123_2 : BaseDetailView
    {
        /// <summary>
        /// The eight series behind the realtime chart. Init wraps each in a data source, and
        /// UpdateRealtimeGraphCall prunes and appends to them. Every append gives all eight
        /// collections a point with the same timestamp, so they normally hold matching points.
        /// </summary>
        ObservableCollection<RealtimeGraphItem> rtgraph_col1;
        ObservableCollection<RealtimeGraphItem> rtgraph_col2;
        ObservableCollection<RealtimeGraphItem> rtgraph_col3;
        ObservableCollection<RealtimeGraphItem> rtgraph_col4;
        ObservableCollection<RealtimeGraphItem> rtgraph_col5;
        ObservableCollection<RealtimeGraphItem> rtgraph_col6;
        ObservableCollection<RealtimeGraphItem> rtgraph_col7;
        ObservableCollection<RealtimeGraphItem> rtgraph_col8;
        /// <summary>
        /// Line colours for the eight series. Index 0 goes with rtgraph_col1, index 1 with
        /// rtgraph_col2, and so on, as paired in Init.
        /// </summary>
        System.Windows.Media.Color[] rt_colors = null;

        /// <summary>
        /// Border styles looked up from this control's resources in Init and applied by
        /// SetHVACStateCall. The `as Style` cast leaves a field null if its resource entry is
        /// missing or is not a Style.
        /// </summary>
        Style hvacOnStyle = null;
        Style hvacOffStyle = null;
        /// <summary>
        /// Blink flags written by UpdateUI on every frame and read by stopFlickerTimer_Tick. While
        /// one is true, the matching stop notice toggles on each tick; while false, it is kept
        /// hidden.
        /// </summary>
        bool bHaronStop = false;
        bool bRemoteStop = false;
        /// <summary>
        /// The timer that drives the blinking of the two stop notices. Init creates it with a
        /// one-second interval.
        /// </summary>
        DispatcherTimer stopFlickerTimer = null;

        /// <summary>
        /// Leaves controller unassigned. imgPower_MouseUp checks for that; the other click handlers
        /// read controller.recent_data or controller.ID directly.
        /// </summary>
        public DV_HVACDDC470V123_2()
        {
            InitializeComponent();

            Init();
        }

        /// <summary>
        /// Writes the controller name first, then stores the controller that the click handlers use
        /// for recent_data and ID, and only then builds the chart and timer in Init.
        /// </summary>
        public DV_HVACDDC470V123_2(Common.Controller ctrl, string controllerName)
        {
            InitializeComponent();

            UpdateTextBlock(txtDetailController, controllerName);

            controller = ctrl;
           
            Init();
        }

        /// <summary>
        /// Builds everything UpdateUI later relies on: the colour table, the eight collections and
        /// their chart series, the two HVAC styles, the blink timer, and the initial hidden state
        /// of the damper and fan drawings.
        /// </summary>
        private void Init()
        {
            // Eight colours, one per chart series; the array size must match the eight
            // AddLineGraph calls below.
            rt_colors = new System.Windows.Media.Color[8];

            rt_colors[0] = System.Windows.Media.Color.FromRgb(255, 0, 0);
            rt_colors[1] = System.Windows.Media.Color.FromRgb(0, 255, 54);
            rt_colors[2] = System.Windows.Media.Color.FromRgb(42, 0, 255);
            rt_colors[3] = System.Windows.Media.Color.FromRgb(167, 150, 255);
            rt_colors[4] = System.Windows.Media.Color.FromRgb(75, 95, 95);
            rt_colors[5] = System.Windows.Media.Color.FromRgb(90, 170, 107);
            rt_colors[6] = System.Windows.Media.Color.FromRgb(255, 186, 0);
            rt_colors[7] = System.Windows.Media.Color.FromRgb(120, 88, 0);

            // The collections must exist before AddLineGraph, because each data source wraps the
            // collection object itself. Replacing a collection later would leave the chart drawing
            // the old one.
            rtgraph_col1 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col2 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col3 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col4 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col5 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col6 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col7 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col8 = new ObservableCollection<RealtimeGraphItem>();

            // Series i pairs rtgraph_col(i), rt_colors[i-1], a 2-pixel line and a legend label
            // from Res2Str. This order must match the argument order of UpdateRealtimeGraph, which
            // UpdateUI calls with temper, humi, oaTemper, oaHumi, eaTemper, eaHumi, mixTemper,
            // mixHumi.
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col1), rt_colors[0], 2, Res2Str("temper"));
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col2), rt_colors[1], 2, Res2Str("humi"));
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col3), rt_colors[2], 2, Res2Str("oa_temper"));
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col4), rt_colors[3], 2, Res2Str("oa_humi"));
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col5), rt_colors[4], 2, Res2Str("ea_temper"));
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col6), rt_colors[5], 2, Res2Str("ea_humi"));
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col7), rt_colors[6], 2, Res2Str("mix_temp"));
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col8), rt_colors[7], 2, Res2Str("mix_humi"));

            // Moves the chart legend to the right edge of the plot.
            realtimePlotter.NewLegend.HorizontalAlignment = System.Windows.HorizontalAlignment.Right;

            // Looked up once here so SetHVACStateCall can switch a border between the two styles
            // without searching resources on every frame.
            hvacOnStyle = this.Resources["HVACStateON"] as Style;
            hvacOffStyle = this.Resources["HVACStateOFF"] as Style;

            // A DispatcherTimer raises Tick on the dispatcher thread, so stopFlickerTimer_Tick can
            // change element visibility directly.
            stopFlickerTimer = new System.Windows.Threading.DispatcherTimer();
            stopFlickerTimer.Tick += new EventHandler(stopFlickerTimer_Tick);
            stopFlickerTimer.Interval = new TimeSpan(0, 0, 1);
            // The timer is started here and again each time Loaded fires, and stopped on Unloaded.
            // Blinking therefore pauses while the view is out of the visual tree and resumes when
            // it is shown again.
            stopFlickerTimer.Start();
            Loaded += (s, e) => stopFlickerTimer.Start();
            Unloaded += (s, e) => stopFlickerTimer.Stop();

            // All damper and fan drawings start hidden. UpdateUI shows a damper only when one of
            // the four AO channels is assigned to it.
            UpdateAnimation(ani, "ShowEAFan", false);
            UpdateAnimation(ani, "ShowRAFan", false);
            UpdateAnimation(ani, "ShowOADamper", false);
            UpdateAnimation(ani, "ShowRADamper", false);
            UpdateAnimation(ani, "ShowEADamper", false);
            UpdateAnimation(ani, "ShowSADamper", false);
        }

        /// <summary>
        /// Produces a one-second-on, one-second-off blink by flipping Visible and Hidden on each
        /// tick while a flag is set. When the flag is clear, the notice is forced to Hidden so it
        /// cannot stay stuck on screen. Hidden keeps the element's layout space, so nearby elements
        /// do not move while it blinks.
        /// </summary>
        private void stopFlickerTimer_Tick(object sender, EventArgs e)
        {
            if (bHaronStop)
            {
                if (txtHaronStop.Visibility == Visibility.Visible)
                    txtHaronStop.Visibility = Visibility.Hidden;
                else
                    txtHaronStop.Visibility = Visibility.Visible;
            }
            else
            {
                // Applied on every tick while bHaronStop is false, whatever the notice's current
                // state.
                txtHaronStop.Visibility = Visibility.Hidden;
            }

            // Same blink rule as above, for the remote-stop notice driven by bRemoteStop.
            if (bRemoteStop)
            {
                if (txtRemoteStop.Visibility == Visibility.Visible)
                    txtRemoteStop.Visibility = Visibility.Hidden;
                else
                    txtRemoteStop.Visibility = Visibility.Visible;
            }
            else
            {
                txtRemoteStop.Visibility = Visibility.Hidden;
            }
        }

        /// <summary>
        /// Wraps the live collection in a chart data source. X comes from each item's Date
        /// converted by dateAxis, and Y from its Rate. Points added to or removed from the
        /// collection afterwards are what the chart shows.
        /// </summary>
        protected EnumerableDataSource<RealtimeGraphItem> CreateRealtimeGraphDataSource(ObservableCollection<RealtimeGraphItem> rates)
        {
            var ds = new EnumerableDataSource<RealtimeGraphItem>(rates);
            // The date axis does the DateTime-to-double conversion, so the X values line up with
            // that axis's scale.
            ds.SetXMapping(ci => dateAxis.ConvertToDouble(ci.Date));
            ds.SetYMapping(ci => ci.Rate);
            return ds;
        }

        /// <summary>
        /// Decodes one controller frame into the whole view. Only null and empty arrays are
        /// rejected. The highest offset read is data[348], so callers must supply at least 349
        /// bytes. Most readings are two bytes with the high byte at the odd offset and the low byte
        /// at the next even one; several are then scaled by 0.1.
        /// </summary>
        public override void UpdateUI(byte[] data)
        {
            //데이터 체크
            if (data == null) return;
            // An empty frame returns here and leaves every display element showing its previous
            // value.
            if (data.Length == 0) return;

            //byte형을 short형으로 변환하기 위해 임시 사용
            byte[] t_data = new byte[2];
            // value16 receives signed two-byte reads, used for temperatures and corrections that
            // can be negative. value32 receives unsigned reads, used for humidity, counts, seconds
            // and hours.
            short value16;
            ushort value32;
            double value;
            string strValue;
            // Values collected for the chart while decoding. Each starts at 0.0 and is passed to
            // UpdateRealtimeGraph in the last step.
            double temper = 0.0;
            double humi = 0.0;
            double oaTemper = 0.0;
            double oaHumi = 0.0;
            double eaTemper = 0.0;
            double eaHumi = 0.0;
            double mixTemper = 0.0;
            double mixHumi = 0.0;
            // These step texts are built once in the step section and written to their text blocks
            // there.
            string DehumiStep = string.Empty;
            string CoolingStep = string.Empty;
            string HeatingStep = string.Empty;
            string HumiStep = string.Empty;

            // Damper visibility flags in the order OA, EA, RA, SA. An AO channel assigned to a
            // damper sets its flag, and the loop after the four AO sections hides every damper
            // whose flag is still false.
            bool[] damperDraw = new bool[4] {false, false, false, false };
            

            //////////////////
            //시스템 출력 정보

            // 팬 1,2 출력정보 
            SetLEDForSystem(data[18], 0x01, imgOutputSupplyFan);
            // Each output LED is driven by one bit. data[18] carries eight outputs, data[20] eight
            // more and data[22] the low three. For example, data[18] = 0x09 lights the supply fan
            // (0x01) and compressor 1 (0x08), and leaves the others off.
            SetLEDForSystem(data[18], 0x02, imgOutputReturnFan);

            // 냉각 솔레노이드, 압축기, 가열 솔레노이드, 압축기, 냉각수 냉각기, 압축기 1,2 출력정보 
            SetLEDForSystem(data[18], 0x04, imgOutputSol1);
            SetLEDForSystem(data[18], 0x08, imgOutputComp1);

            SetLEDForSystem(data[18], 0x10, imgOutputSol2);
            SetLEDForSystem(data[18], 0x20, imgOutputComp2);

            SetLEDForSystem(data[18], 0x40, imgOutputSol3);
            SetLEDForSystem(data[18], 0x80, imgOutputComp3);

            // The fourth solenoid and compressor pair moves on to data[20], whose higher bits
            // continue with the five heaters and the first humidifier.
            SetLEDForSystem(data[20], 0x01, imgOutputSol4);
            SetLEDForSystem(data[20], 0x02, imgOutputComp4);

            //전기히터 출력 정보
            SetLEDForSystem(data[20], 0x04, imgOutputHeater1);
            SetLEDForSystem(data[20], 0x08, imgOutputHeater2);
            SetLEDForSystem(data[20], 0x10, imgOutputHeater3);
            SetLEDForSystem(data[20], 0x20, imgOutputHeater4);
            SetLEDForSystem(data[20], 0x40, imgOutputHeater5);

            // 가습기 1,2, 가변, 급수 출력정보 
            SetLEDForSystem(data[20], 0x80, imgOutputHumi1);
            // data[22] bits 0x01, 0x02 and 0x04 give humidifier 2, the variable output and water
            // supply.
            SetLEDForSystem(data[22], 0x01, imgOutputHumi2);
            SetLEDForSystem(data[22], 0x02, imgOutputVariable);
            SetLEDForSystem(data[22], 0x04, imgOutputWaterSupply);

            // The stop-flag rule is checked on every frame, so turning the feature off in
            // data[216] clears the blinking on the next tick.
            if (data[216] == 0)    //시스템 정지반경 기능을 사용하지 않으면(0 : 사용 안함, 1 : 사용함)
            {
                bHaronStop = false;
            }
            else
            {
                // The halon notice blinks when bit 0x01 of data[28] and bit 0x10 of data[187]
                // agree, either both set or both clear. For example, data[28] = 0x01 with
                // data[187] = 0x10 gives true, while data[28] = 0x01 with data[187] = 0x00 gives
                // false, and the next tick hides the notice.
                bool bHaronOutputLED = ((data[28] & 0x01) > 0);
                bool bHaronInputRx = ((data[187] & 0x10) > 0);
                if (bHaronOutputLED == bHaronInputRx)
                    bHaronStop = true;
                else
                    bHaronStop = false;
            }

            // Remote stop uses the same rule, with data[218] as its feature byte.
            if (data[218] == 0)    //원격운전 기능을 사용하지 않으면(0 : 사용 안함, 1 : 사용함)
            {
                bRemoteStop = false;
            }
            else
            {
                // The remote comparison uses bit 0x02 of data[28] against bit 0x20 of data[187].
                // Equal bits, including both clear, set bRemoteStop.
                bool bRemoteOutputLED = ((data[28] & 0x02) > 0);
                bool bRemoteInputRx = ((data[187] & 0x20) > 0);
                if (bRemoteOutputLED == bRemoteInputRx)
                    bRemoteStop = true;
                else
                    bRemoteStop = false;
            }

            //////////////////
            //현재값
                //현재 온도, 습도
            t_data[0] = data[30];
            t_data[1] = data[29];
            // On a little-endian host, t_data[0] is the low byte, so data[29] is the high byte and
            // data[30] the low one. With data[29] = 0x00 and data[30] = 0xFA, the result is 250
            // and 25.0℃. With 0xFF and 0x9C, ToInt16 is signed and gives -100, shown as -10.0℃.
            value16 = BitConverter.ToInt16(t_data, 0);
            value = value16 * 0.1;
            temper = value;
            // F1 forces one decimal place, so 25.0 prints as "25.0℃". The animation receives the
            // same number without the unit.
            strValue = String.Format("{0:F1}℃", value);
            UpdateTextBlock(curTemper, strValue);
            UpdateAnimation(ani, "Temper", string.Format("{0:F1}", value));

            t_data[0] = data[32];
            t_data[1] = data[31];
            // Humidity is read unsigned. For example, 0x03 and 0xE8 give 1000, shown as 100.0%.
            // Raw values above 32767 stay positive instead of wrapping negative.
            value32 = BitConverter.ToUInt16(t_data, 0);                
            value = value32 * 0.1;
            humi = value;
            strValue = String.Format("{0:F1}%", value);
            UpdateTextBlock(curHumid, strValue);
            UpdateAnimation(ani, "Humi", string.Format("{0:F1}", value));

                // A0 출력 
            t_data[0] = data[34];
            t_data[1] = data[33];
            // The four AO outputs are whole percentages with no 0.1 scaling. For example, 0x00 and
            // 0x4B give "75%". The same string goes to the animation field named for the output's
            // function.
            value32 = BitConverter.ToUInt16(t_data, 0);
            strValue = value32.ToString() + "%";
            UpdateTextBlock(txtAO1, strValue);
            // This "Cooling" animation value always comes from AO1's raw output, whatever function
            // the AO1 setting below assigns to that channel.
            UpdateAnimation(ani, "Cooling", strValue);

                // A1 출력
            t_data[0] = data[36];
            t_data[1] = data[35];
            value32 = BitConverter.ToUInt16(t_data, 0);
            strValue = value32.ToString() + "%";
            UpdateTextBlock(txtAO2, strValue);
            UpdateAnimation(ani, "Heating", strValue);

                // A2 출력
            t_data[0] = data[38];
            t_data[1] = data[37];
            value32 = BitConverter.ToUInt16(t_data, 0);
            strValue = value32.ToString() + "%";
            UpdateTextBlock(txtAO3, strValue);
            UpdateAnimation(ani, "Humidifying", strValue);

                // A3 출력
            t_data[0] = data[40];
            t_data[1] = data[39];
            value32 = BitConverter.ToUInt16(t_data, 0);
            strValue = value32.ToString() + "%";
            UpdateTextBlock(txtAO4, strValue);
            UpdateAnimation(ani, "Dehumidifying", strValue);

                // A4 출력         
            t_data[0] = data[44];
            t_data[1] = data[43];
            // The AI readings are signed tenths. The unit depends on the input type byte: 0 shows
            // the "unused" text, 1 adds ℃, and any other value adds "bar". The same type bytes are
            // shown again as setup text near the end of this method.
            value16 = BitConverter.ToInt16(t_data, 0);
            value = value16 * 0.1;
            // Plain ToString is used here instead of F1. A whole value such as raw 250 therefore
            // shows as "25℃" with no decimal, unlike the current temperature above.
            if (data[302] == 0)
                strValue = Res2Str("unused");
            else if (data[302] == 1)
                strValue = value.ToString() + "℃";
            else
                strValue = value.ToString() + "bar";
            UpdateTextBlock(txtAI1, strValue);

                // A5 출력 
            t_data[0] = data[46];
            t_data[1] = data[45];
            value16 = BitConverter.ToInt16(t_data, 0);
            value = value16 * 0.1;
            if (data[304] == 0)
                strValue = Res2Str("unused");
            else if (data[304] == 1)
                strValue = value.ToString() + "℃";
            else
                strValue = value.ToString() + "bar";
            UpdateTextBlock(txtAI2, strValue);

                // A6 출력 
            t_data[0] = data[48];
            t_data[1] = data[47];
            value16 = BitConverter.ToInt16(t_data, 0);
            value = value16 * 0.1;
            if (data[306] == 0)
                strValue = Res2Str("unused");
            else if (data[306] == 1)
                strValue = value.ToString() + "℃";
            else
                strValue = value.ToString() + "bar";
            UpdateTextBlock(txtAI3, strValue);

                // A7 출력 
            t_data[0] = data[50];
            t_data[1] = data[49];
            value16 = BitConverter.ToInt16(t_data, 0);
            value = value16 * 0.1;
            if (data[308] == 0)
                strValue = Res2Str("unused");
            else if (data[308] == 1)
                strValue = value.ToString() + "℃";
            else
                strValue = value.ToString() + "bar";
            UpdateTextBlock(txtAI4, strValue);

                // 제습 스텝 
            t_data[0] = data[56];
            t_data[1] = data[55];
            // The step counts are unsigned integers followed by the Res2Str "step" text, so a raw
            // 2 shows as "2" plus that text.
            value32 = BitConverter.ToUInt16(t_data, 0);
            DehumiStep = value32.ToString() + Res2Str("step");
            UpdateTextBlock(txtDehumiStep, DehumiStep);

                // 냉각 스텝 
            t_data[0] = data[58];
            t_data[1] = data[57];
            value32 = BitConverter.ToUInt16(t_data, 0);
            CoolingStep = value32.ToString() + Res2Str("step");
            UpdateTextBlock(txtCoolingStep, CoolingStep);

                // 가열 스텝 
            t_data[0] = data[60];
            t_data[1] = data[59];
            value32 = BitConverter.ToUInt16(t_data, 0);
            HeatingStep = value32.ToString() + Res2Str("step");
            UpdateTextBlock(txtHeatingStep, HeatingStep);

                // 가습 스텝 
            t_data[0] = data[62];
            t_data[1] = data[61];
            value32 = BitConverter.ToUInt16(t_data, 0);
            HumiStep = value32.ToString() + Res2Str("step");
            UpdateTextBlock(txtHumiStep, HumiStep);

                // OA 온도
            t_data[0] = data[64];
            t_data[1] = data[63];
            // The outdoor, exhaust and mixed readings are decoded and stored for the chart before
            // the sensor-use byte is checked. The chart therefore still receives the number even
            // when the text shows "-".
            value16 = BitConverter.ToInt16(t_data, 0);
            value = value16 * 0.1;
            oaTemper = value;
            // data[310] is the outdoor sensor-use byte, shown as setup text near the end. Zero
            // shows a dash instead of a reading.
            if (data[310] == 0) strValue = "-";             
            else strValue = value.ToString() + "℃";
            UpdateTextBlock(curOutdoorTemper, strValue);

                // OA 습도
            t_data[0] = data[66];
            t_data[1] = data[65];
            value32 = BitConverter.ToUInt16(t_data, 0);
            value = value32 * 0.1;
            oaHumi = value;
            // Outdoor humidity shares data[310] with outdoor temperature, so both show a dash
            // together.
            if (data[310] == 0) strValue = "-";             
            else strValue = value.ToString() + "%";
            UpdateTextBlock(curOutdoorHumi, strValue);

                // EA 온도
            t_data[0] = data[68];
            t_data[1] = data[67];
            value16 = BitConverter.ToInt16(t_data, 0);
            value = value16 * 0.1;
            eaTemper = value;
            // Exhaust readings are gated by data[312], and mixed readings below by data[314], in
            // the same way.
            if (data[312] == 0) strValue = "-";             
            else strValue = value.ToString() + "℃";
            UpdateTextBlock(curExhaustTemper, strValue);

                // EA 습도
            t_data[0] = data[70];
            t_data[1] = data[69];
            value32 = BitConverter.ToUInt16(t_data, 0);
            value = value32 * 0.1;
            eaHumi = value;
            if (data[312] == 0) strValue = "-";
            else strValue = value.ToString() + "%";
            UpdateTextBlock(curExhaustHumi, strValue);

                // MIX 온도
            t_data[0] = data[72];
            t_data[1] = data[71];
            value16 = BitConverter.ToInt16(t_data, 0);
            value = value16 * 0.1;
            mixTemper = value;
            // The mixed temperature is signed tenths like the other temperatures. For example,
            // 0xFF and 0xCE give -50, shown as -5℃.
            if (data[314] == 0) strValue = "-";             
            else strValue = value.ToString() + "℃";
            UpdateTextBlock(curMixedTemper, strValue);

                // MIX 습도
            t_data[0] = data[74];
            t_data[1] = data[73];
            value32 = BitConverter.ToUInt16(t_data, 0);
            value = value32 * 0.1;
            mixHumi = value;
            if (data[314] == 0) strValue = "-";
            else strValue = value.ToString() + "%";
            UpdateTextBlock(curMixedHumi, strValue);

            //전원 버튼 출력정보 
            SetImagePowerButton(imgPower, data[92], 0x01);

            // 냉각에 대한 HVAC상태의 출력정보 
            if ((data[92] & 0x02) > 0)
                SetHVACState(bdCooing, true);
            else
                SetHVACState(bdCooing, false);

            // 가열에 대한 HVAC상태의 출력정보 
            if ((data[92] & 0x04) > 0)
                SetHVACState(bdHeating, true);
            else
                 SetHVACState(bdHeating, false);
           
            // 가습에 대한 HVAC상태의 출력정보 
            if ((data[92] & 0x08) > 0)
                SetHVACState(bdHumid, true);
            else
                SetHVACState(bdHumid, false);

            // 제습에 대한 HVAC상태의 출력정보 
            if ((data[92] & 0x10) > 0)
                SetHVACState(bdDehumid, true);
            else
                 SetHVACState(bdDehumid, false);

            ////////////////
            // 경보 정보
            SetLEDForWarning(data[94], 0x01, imgWarnSupplyFan);
            // The warning LEDs follow the same one-bit-per-alarm layout as the outputs, spread
            // over data[93] to data[96]. For example, data[94] = 0x03 lights both fan warnings.
            SetLEDForWarning(data[94], 0x02, imgWarnReturnFan);
            SetLEDForWarning(data[94], 0x10, imgWarnAI1Sensor);
            SetLEDForWarning(data[94], 0x20, imgWarnAI2Sensor);
            SetLEDForWarning(data[94], 0x40, imgWarnAI3Sensor);
            SetLEDForWarning(data[94], 0x80, imgWarnAI4Sensor);

            // All eight bits of data[93] are used: the two main sensors, the four compressors, the
            // heater and the humidifier.
            SetLEDForWarning(data[93], 0x01, imgWarnTemperSensor);
            SetLEDForWarning(data[93], 0x02, imgWarnHumiSensor);
            SetLEDForWarning(data[93], 0x04, imgWarnComp1);
            SetLEDForWarning(data[93], 0x08, imgWarnComp2);
            SetLEDForWarning(data[93], 0x10, imgWarnComp3);
            SetLEDForWarning(data[93], 0x20, imgWarnComp4);
            SetLEDForWarning(data[93], 0x40, imgWarnHeater);
            SetLEDForWarning(data[93], 0x80, imgWarnHumidifier);
            

            // data[96] holds the water and range alarms. For example, bit 0x10 lights the
            // high-temperature warning.
            SetLEDForWarning(data[96], 0x01, imgWarnWaterLeak);
            SetLEDForWarning(data[96], 0x02, imgWarnWaterLevelBarConnect);
            SetLEDForWarning(data[96], 0x04, imgWarnLowWaterLevel);
            SetLEDForWarning(data[96], 0x08, imgWarnLowTemper);
            SetLEDForWarning(data[96], 0x10, imgWarnHighTemper);
            SetLEDForWarning(data[96], 0x20, imgWarnLowHumi);
            SetLEDForWarning(data[96], 0x40, imgWarnHighHumi);
            SetLEDForWarning(data[96], 0x80, imgWarnWaterSupply);

            // data[95] holds the differential-pressure alarm and the six outdoor, exhaust and
            // mixed sensor alarms.
            SetLEDForWarning(data[95], 0x01, imgWarnDifferentailPressure);
            SetLEDForWarning(data[95], 0x04, imgWarnOutdoorTemperSensor);
            SetLEDForWarning(data[95], 0x08, imgWarnOutdoorHumiSensor);
            SetLEDForWarning(data[95], 0x10, imgWarnExhaustTemperSensor);
            SetLEDForWarning(data[95], 0x20, imgWarnExhaustHumiSensor);
            SetLEDForWarning(data[95], 0x40, imgWarnMixedTemperSensor);
            SetLEDForWarning(data[95], 0x80, imgWarnMixedHumiSensor);

            ////////////////
            // 설정값
                // 조정 온도 
            t_data[0] = data[122];
            t_data[1] = data[121];
            // Setpoints are stored in tenths. For example, raw 0x00 and 0xFA give 25.0, printed as
            // "25℃". btnSetupTemper_Click offers -20.0 to 80.0 and passes a scale of 10, matching
            // these tenths.
            value16 = BitConverter.ToInt16(t_data, 0);
            value = value16 * 0.1;
            strValue = value.ToString() + "℃";
            UpdateTextBlock(txtSetupTemper, strValue);

                // 조정 습도 
            t_data[0] = data[124];
            t_data[1] = data[123];
            value32 = BitConverter.ToUInt16(t_data, 0);
            value = value32 * 0.1;
            strValue = value.ToString() + "%";
            UpdateTextBlock(txtSetupHumid, strValue);

                // 냉각 편차 
            value = data[126] * 0.1;
            // Each deviation is a single byte in tenths, so it can show 0.0 to 25.5. For example,
            // data[126] = 15 shows 1.5℃. The matching setup buttons limit entry to 0.1 to 9.9.
            strValue = value.ToString() + "℃";
            UpdateTextBlock(txtSetupCoolingDeviation, strValue);

                // 가열 편차 
            value = data[128] * 0.1;
            strValue = value.ToString() + "℃";
            UpdateTextBlock(txtSetupHeatingDeviation, strValue);

                // 가습 편차 
            value = data[130] * 0.1;
            strValue = value.ToString() + "%";
            UpdateTextBlock(txtSetupHumidifyDeviation, strValue);

                // 제습 편차 
            value = data[132] * 0.1;
            strValue = value.ToString() + "%";
            UpdateTextBlock(txtSetupDehumidifyDeviation, strValue);

                // 압축기 1 누적시간 
            t_data[0] = data[232];
            t_data[1] = data[231];
            // Accumulated hours are unsigned, two bytes and unscaled, so the display can show 0 to
            // 65535 hours.
            value32 = BitConverter.ToUInt16(t_data, 0);
            strValue = value32.ToString() + Res2Str("hours");
            UpdateTextBlock(txtComp1AccumTime, strValue);

                // 압축기 2 누적시간  
            t_data[0] = data[234];
            t_data[1] = data[233];
            value32 = BitConverter.ToUInt16(t_data, 0);
            strValue = value32.ToString() + Res2Str("hours");
            UpdateTextBlock(txtComp2AccumTime, strValue);

                // 압축기 3 누적시간 
            t_data[0] = data[236];
            t_data[1] = data[235];
            value32 = BitConverter.ToUInt16(t_data, 0);
            strValue = value32.ToString() + Res2Str("hours");
            UpdateTextBlock(txtComp3AccumTime, strValue);

                // 압축기 4 누적시간
            t_data[0] = data[238];
            t_data[1] = data[237];
            value32 = BitConverter.ToUInt16(t_data, 0);
            strValue = value32.ToString() + Res2Str("hours");
            UpdateTextBlock(txtComp4AccumTime, strValue);

                // 가열 1 누적시간 
            t_data[0] = data[240];
            t_data[1] = data[239];
            value32 = BitConverter.ToUInt16(t_data, 0);
            strValue = value32.ToString() + Res2Str("hours");
            UpdateTextBlock(txtHeating1AccumTime, strValue);

                // 가열 2 누적시간
            t_data[0] = data[242];
            t_data[1] = data[241];
            value32 = BitConverter.ToUInt16(t_data, 0);
            strValue = value32.ToString() + Res2Str("hours");
            UpdateTextBlock(txtHeating2AccumTime, strValue);

                // 가열 3 누적시간 
            t_data[0] = data[244];
            t_data[1] = data[243];
            value32 = BitConverter.ToUInt16(t_data, 0);
            strValue = value32.ToString() + Res2Str("hours");
            UpdateTextBlock(txtHeating3AccumTime, strValue);

                // 가열 4 누적시간
            t_data[0] = data[246];
            t_data[1] = data[245];
            value32 = BitConverter.ToUInt16(t_data, 0);
            strValue = value32.ToString() + Res2Str("hours");
            UpdateTextBlock(txtHeating4AccumTime, strValue);

                // 가열 5 누적시간
            t_data[0] = data[248];
            t_data[1] = data[247];
            value32 = BitConverter.ToUInt16(t_data, 0);
            strValue = value32.ToString() + Res2Str("hours");
            UpdateTextBlock(txtHeating5AccumTime, strValue);

                // 가습 1 누적시간
            t_data[0] = data[250];
            t_data[1] = data[249];
            value32 = BitConverter.ToUInt16(t_data, 0);
            strValue = value32.ToString() + Res2Str("hours");
            UpdateTextBlock(txtHumi1AccumTime, strValue);

                // 가습 2 누적시간
            t_data[0] = data[252];
            t_data[1] = data[251];
            value32 = BitConverter.ToUInt16(t_data, 0);
            strValue = value32.ToString() + Res2Str("hours");
            UpdateTextBlock(txtHumi2AccumTime, strValue);
            
                // 급기팬 회전 애니메이션            
            if ((data[18] & 0x01) > 0)
                UpdateAnimation(ani, "SAFan", true);
            else
                UpdateAnimation(ani, "SAFan", false);

            // The animation flags reuse the output bits already read for the LEDs. The compressor
            // 1 and 2 bits drive Cooling1 and Cooling2, data[20] bits 0x04 to 0x20 drive Heating1
            // to Heating4, and the two humidifier bits drive Steam1 and Steam2.
            if ((data[18] & 0x08) > 0)
                UpdateAnimation(ani, "Cooling1", true);
            else
                UpdateAnimation(ani, "Cooling1", false);

            if ((data[18] & 0x20) > 0)
                UpdateAnimation(ani, "Cooling2", true);
            else
                UpdateAnimation(ani, "Cooling2", false);

            if ((data[20] & 0x04) > 0)
                UpdateAnimation(ani, "Heating1", true);
            else
                UpdateAnimation(ani, "Heating1", false);

            if ((data[20] & 0x08) > 0)
                UpdateAnimation(ani, "Heating2", true);
            else
                UpdateAnimation(ani, "Heating2", false);

            if ((data[20] & 0x10) > 0)
                UpdateAnimation(ani, "Heating3", true);
            else
                UpdateAnimation(ani, "Heating3", false);

            if ((data[20] & 0x20) > 0)
                UpdateAnimation(ani, "Heating4", true);
            else
                UpdateAnimation(ani, "Heating4", false);

            // The Steam1 and Steam2 flags come from the humidifier 1 bit in data[20] and the
            // humidifier 2 bit in data[22].
            if ((data[20] & 0x80) > 0)
                UpdateAnimation(ani, "Steam1", true);
            else
                UpdateAnimation(ani, "Steam1", false);

            if ((data[22] & 0x01) > 0)
                UpdateAnimation(ani, "Steam2", true);
            else
                UpdateAnimation(ani, "Steam2", false);

            //전원 복구(0 : 미사용, 1~250 : sec)
            string sub_string = string.Empty;
            // The delay settings share one format: 0 shows the "unused" text alone, and any other
            // value shows the number followed by the "sec" text. For example, raw 30 shows "30"
            // plus that text.
            t_data[0] = data[100];
            t_data[1] = data[99];
            value32 = BitConverter.ToUInt16(t_data, 0);
            // Zero is the off value here. btnSetupPowerReturn_Click offers 1 to 250 and treats 0
            // as the separate "unused" choice.
            if (value32 == 0)
            {
               strValue = Res2Str("unused");
               sub_string = "";
            }
            else
            {
                strValue = value32.ToString();
                sub_string = Res2Str("sec");
            }
            // sub_string is set in both branches before this append, so the value from the
            // previous setting never carries over.
            strValue += sub_string;
            UpdateTextBlock(txtSetupPowerReturn, strValue);

            //정지 딜레이(0 : 미사용, 1~250 : sec)
            t_data[0] = data[102];
            t_data[1] = data[101];
            value32 = BitConverter.ToUInt16(t_data, 0);
            if (value32 == 0)
            {
               strValue = Res2Str("unused");
               sub_string = "";
            }
            else
            {
                strValue = value32.ToString();
                sub_string = Res2Str("sec");
            }
            strValue += sub_string;
            UpdateTextBlock(txtSetupStopDelay, strValue);

            // 냉각 시간
            t_data[0] = data[104];
            t_data[1] = data[103];
            value32 = BitConverter.ToUInt16(t_data, 0);
            if (value32 == 0)
            {
               strValue = Res2Str("unused");
               sub_string = "";
            }
            else
            {
                strValue = value32.ToString();
                sub_string = Res2Str("sec");
            }
            strValue += sub_string;
            UpdateTextBlock(txtSetupCoolingDelay, strValue);

            // 가열 지연
            t_data[0] = data[106];
            t_data[1] = data[105];
            value32 = BitConverter.ToUInt16(t_data, 0);
            if (value32 == 0)
            {
               strValue = Res2Str("unused");
               sub_string = "";
            }
            else
            {
                strValue = value32.ToString();
                sub_string = Res2Str("sec");
            }
            strValue += sub_string;
            UpdateTextBlock(txtSetupHeatingDelay, strValue);

                // 가습 지연
            t_data[0] = data[108];
            t_data[1] = data[107];
            value32 = BitConverter.ToUInt16(t_data, 0);
            if (value32 == 0)
            {
               strValue = Res2Str("unused");
               sub_string = "";
            }
            else
            {
                strValue = value32.ToString();
                sub_string = Res2Str("sec");
            }
            strValue += sub_string;
            UpdateTextBlock(txtSetupHumidDelay, strValue);

                // Pump Down 시간
            t_data[0] = data[110];
            t_data[1] = data[109];
            value32 = BitConverter.ToUInt16(t_data, 0);
            if (value32 == 0)
            {
               strValue = Res2Str("unused");
               sub_string = "";
            }
            else
            {
                strValue = value32.ToString();
                sub_string = Res2Str("sec");
            }
            strValue += sub_string;
            UpdateTextBlock(txtSetupPumpDown, strValue);

                // 압축기 고온 알람설정 온도
            t_data[0] = data[112];
            t_data[1] = data[111];
            value16 = BitConverter.ToInt16(t_data, 0);
            // -201 marks the alarm as off. Read as tenths it would be -20.1℃, just below the -20.0
            // bottom that btnSetupHighTempAlarm_Click offers, so it cannot collide with a real
            // setting.
            if (value16 == -201)
            {
               strValue = Res2Str("unused");
               sub_string = "";
            }
            else
            {
                value = value16 * 0.1;
                strValue = value.ToString();
                sub_string = "℃";
            }
            strValue += sub_string;
            UpdateTextBlock(txtSetupHighTempAlarm, strValue);

            // 압축기 저온 알람설정 온도
            t_data[0] = data[114];
            t_data[1] = data[113];
            value16 = BitConverter.ToInt16(t_data, 0);
            if (value16 == -201)
            {
               strValue = Res2Str("unused");
               sub_string = "";
            }
            else
            {
                value = value16 * 0.1;
                strValue = value.ToString();
                sub_string = "℃";
            }
            strValue += sub_string;
            UpdateTextBlock(txtSetupLowTempAlarm, strValue);

            // 고습 알람 설정온도
            t_data[0] = data[116];
            t_data[1] = data[115];
            value16 = BitConverter.ToInt16(t_data, 0);
            // The humidity alarms use -1 as their off value instead. Read as tenths it would be
            // -0.1%, below the 0.0 minimum the setup buttons allow.
            if (value16 == -1)
            {
               strValue = Res2Str("unused");
               sub_string = "";
            }
            else
            {
                value = value16 * 0.1;
                strValue = value.ToString();
                sub_string = "%";
            }
            strValue += sub_string;
            UpdateTextBlock(txtSetupHighHumidAlarm, strValue);

            //저습 알람 설정온도
            t_data[0] = data[118];
            t_data[1] = data[117];
            value16 = BitConverter.ToInt16(t_data, 0);
            if (value16 == -1)
            {
               strValue = Res2Str("unused");
               sub_string = "";
            }
            else
            {
                value = value16 * 0.1;
                strValue = value.ToString();
                sub_string = "%";
            }
            strValue += sub_string;
            UpdateTextBlock(txtSetuplowHumidAlarm, strValue);

            // 제습 정지 온도
            t_data[0] = data[120];
            t_data[1] = data[119];
            value16 = BitConverter.ToInt16(t_data, 0);
            // The dehumidify stop temperature has no off value. It is always shown as signed
            // tenths in ℃.
            value = value16 * 0.1;
            strValue = value.ToString() + "℃";
            UpdateTextBlock(txtSetupDeHumidStopTemp, strValue);

            // 냉각 출력 방식
            t_data[0] = data[134];
            t_data[1] = data[133];
            value32 = BitConverter.ToUInt16(t_data, 0);
            // The cooling output mode uses 0 for unused, 1 to 4 for that many steps, 5 for direct
            // proportional and 6 for inverse proportional. These are the same codes
            // btnSetupCoolingStep_Click offers.
            if (value32 == 0) strValue = Res2Str("unused");
            else if (value32 > 0 && value32 < 5) strValue = value32.ToString() + Res2Str("step");
            else if (value32 == 5) strValue = Res2Str("direct_prop");
            else if (value32 == 6) strValue = Res2Str("inverse_prop");
            UpdateTextBlock(txtSetupCoolingStep, strValue);

                // 제습 교번수위
            if (data[136] == 0) strValue = Res2Str("unused");
            else if (data[136] == 1) strValue = Res2Str("cooling");
            else if (data[136] == 2) strValue = Res2Str("heating");
            // The dehumidify alternation comes from the single byte data[136]: 0 for unused, 1 for
            // cooling and 2 for heating, the same choices btnSetupDehumidAlternation_Click offers.
            UpdateTextBlock(txtSetupDehumidAlternation, strValue);

                // 가열 출력 방식
            t_data[0] = data[138];
            t_data[1] = data[137];
            value32 = BitConverter.ToUInt16(t_data, 0);
            // The heating mode allows one more step than cooling: 1 to 5 are steps, 6 is direct
            // proportional and 7 is inverse proportional.
            if (value32 == 0) strValue = Res2Str("unused");
            else if (value32 > 0 && value32 < 6) strValue = value32.ToString() + Res2Str("step");
            else if (value32 == 6) strValue = Res2Str("direct_prop");
            else if (value32 == 7) strValue = Res2Str("inverse_prop");
            UpdateTextBlock(txtSetupHeatingStep, strValue);

            //가습 출력 방식
            t_data[0] = data[140];
            t_data[1] = data[133];
            value32 = BitConverter.ToUInt16(t_data, 0);
            // The humidifier mode also picks which humidifier drawing to show. Mode 0 hides
            // Humidifier2, modes 1 and 2 show the drawing with that number, and both proportional
            // modes show Humidifier1.
            if (value32 == 0)
            {
                strValue = Res2Str("unused");
                UpdateAnimation(ani, "Humidifier2", false);
            }
            else if (value32 > 0 && value32 < 3)
            {
                strValue = value32.ToString() + Res2Str("step");
                // The animation key is built from the value. For example, 2 gives "Humidifier2",
                // so only 1 and 2 can reach this branch.
                UpdateAnimation(ani, "Humidifier" + value32.ToString(), true);
            }
            else if (value32 == 3)
            {
                strValue = Res2Str("direct_prop");
                // The proportional modes 3 and 4 both show only the first humidifier drawing.
                UpdateAnimation(ani, "Humidifier1", true);
            }
            else if (value32 == 4)
            {
                strValue = Res2Str("inverse_prop");
                UpdateAnimation(ani, "Humidifier1", true);
            }
            UpdateTextBlock(txtSetupHumidStep, strValue);

            // 냉각 가습
            if (data[142] == 0) strValue = Res2Str("unused");
            else if (data[142] == 1) strValue = Res2Str("used");
            // The cooling-humidify byte is 0 for unused and 1 for used.
            UpdateTextBlock(txtSetupCoolingHumid, strValue);

            // 급기팬 알람 지연
            t_data[0] = data[192];
            t_data[1] = data[191];
            // Alarm delays are unsigned whole seconds with no off value. The setup handlers accept
            // 0 to 250.
            value32 = BitConverter.ToUInt16(t_data, 0);
            strValue = value32.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupSFAlarm, strValue);

            // 환기팬 알람 지연
            t_data[0] = data[194];
            t_data[1] = data[193];
            value32 = BitConverter.ToUInt16(t_data, 0);
            strValue = value32.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupRFAlarm, strValue);

            // 압축기 알람 지연
            t_data[0] = data[196];
            t_data[1] = data[195];
            value32 = BitConverter.ToUInt16(t_data, 0);
            strValue = value32.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupCompAlarm, strValue);

            // 가열 알람 지연
            t_data[0] = data[204];
            t_data[1] = data[203];
            value32 = BitConverter.ToUInt16(t_data, 0);
            strValue = value32.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupHeatingAlarm, strValue);

            // 가습 알람 지연
            t_data[0] = data[206];
            t_data[1] = data[205];
            value32 = BitConverter.ToUInt16(t_data, 0);
            strValue = value32.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupHumidAlarm, strValue);

            // 누수 알람 지연
            t_data[0] = data[208];
            t_data[1] = data[207];
            value32 = BitConverter.ToUInt16(t_data, 0);
            strValue = value32.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupLeakAlarm, strValue);

            // 차압 알람 지연
            t_data[0] = data[210];
            t_data[1] = data[209];
            value32 = BitConverter.ToUInt16(t_data, 0);
            strValue = value32.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupDPAlarm, strValue);

            // 하론 알람 지연
            t_data[0] = data[216];
            t_data[1] = data[215];
            // The halon alarm delay's low byte, data[216], is the same byte tested earlier as the
            // halon feature switch.
            value32 = BitConverter.ToUInt16(t_data, 0);
            strValue = value32.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupHalonAlarm, strValue);

            // 원격 알람 지연
            t_data[0] = data[218];
            t_data[1] = data[217];
            value32 = BitConverter.ToUInt16(t_data, 0);
            strValue = value32.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupRemoteAlarm, strValue);

            // 조정 계통 온도
            t_data[0] = data[228];
            t_data[1] = data[227];
            // System corrections are signed tenths. For example, 0xFF and 0xF6 give -10, shown as
            // "-1℃".
            value16 = BitConverter.ToInt16(t_data, 0);
            value = value16 * 0.1;
            strValue = value.ToString() + "℃";
            UpdateTextBlock(txtSetupTempCorrection, strValue);

            // 조정 계통 습도
            t_data[0] = data[230];
            t_data[1] = data[229];
            value16 = BitConverter.ToInt16(t_data, 0);
            value = value16 * 0.1;
            strValue = value.ToString() + "%";
            UpdateTextBlock(txtSetupHumidCorrection, strValue);

            ///AO1
            t_data[0] = data[254];
            // The AO function codes are 0 to 8. Codes 0 to 4 only set the label. Codes 5 to 8 also
            // show the OA, EA, RA or SA damper, feed it this channel's output and mark it in
            // damperDraw. For example, data[254] = 6 with output bytes 0x00 and 0x32 gives "EA"
            // and sends "50" to EADamper.
            if (t_data[0] == 0) strValue = Res2Str("cooling");//"냉각";
            else if (t_data[0] == 1) strValue = Res2Str("heating");//"가열";
            else if (t_data[0] == 2) strValue = Res2Str("humidify");//"가습";
            else if (t_data[0] == 3) strValue = Res2Str("temper");//"온도";
            else if (t_data[0] == 4) strValue = Res2Str("humi");//"습도";
            else if (t_data[0] == 5)
            {
                strValue = "OA";
                UpdateAnimation(ani, "ShowOADamper", true);
                // data[34] is the low byte of the AO1 output read near the top of this method, so
                // only that byte is passed as the damper value.
                UpdateAnimation(ani, "OADamper", data[34].ToString());
                damperDraw[0] = true;
            }
            else if (t_data[0] == 6)
            {
                strValue = "EA";
                UpdateAnimation(ani, "ShowEADamper", true);
                UpdateAnimation(ani, "EADamper", data[34].ToString());
                damperDraw[1] = true;
            }
            else if (t_data[0] == 7)
            {
                strValue = "RA";
                UpdateAnimation(ani, "ShowRADamper", true);
                UpdateAnimation(ani, "RADamper", data[34].ToString());
                damperDraw[2] = true;
            }
            else if (t_data[0] == 8)
            {
                strValue = "SA";
                UpdateAnimation(ani, "ShowSADamper", true);
                UpdateAnimation(ani, "SADamper", data[34].ToString());
                damperDraw[3] = true;
            }
            // The label text goes to both the setup field and the animation's AO1 name, so the
            // drawing's label follows the assigned function.
            UpdateTextBlock(txtSetupAO1Output, strValue);
            UpdateAnimation(ani, "AO1Name", strValue);

            //AO2
            t_data[0] = data[256];
            // AO2 repeats the mapping, using data[256] for its function and data[36] as its output
            // low byte. When two channels select the same damper, the later channel's value is the
            // one the damper ends up with.
            if (t_data[0] == 0) strValue = Res2Str("cooling"); //"냉각";
            else if (t_data[0] == 1) strValue = Res2Str("heating");//"가열";
            else if (t_data[0] == 2) strValue = Res2Str("humidify");//"가습";
            else if (t_data[0] == 3) strValue = Res2Str("temper");//"온도";
            else if (t_data[0] == 4) strValue = Res2Str("humi");//"습도";
            else if (t_data[0] == 5)
            {
                strValue = "OA";
                UpdateAnimation(ani, "ShowOADamper", true);
                // This is AO2's own output low byte, not AO1's.
                UpdateAnimation(ani, "OADamper", data[36].ToString());
                damperDraw[0] = true;
            }
            else if (t_data[0] == 6)
            {
                strValue = "EA";
                UpdateAnimation(ani, "ShowEADamper", true);
                UpdateAnimation(ani, "EADamper", data[36].ToString());
                damperDraw[1] = true;
            }
            else if (t_data[0] == 7)
            {
                strValue = "RA";
                UpdateAnimation(ani, "ShowRADamper", true);
                UpdateAnimation(ani, "RADamper", data[36].ToString());
                damperDraw[2] = true;
            }
            else if (t_data[0] == 8)
            {
                strValue = "SA";
                UpdateAnimation(ani, "ShowSADamper", true);
                UpdateAnimation(ani, "SADamper", data[36].ToString());
                damperDraw[3] = true;
            }
            UpdateAnimation(ani, "AO2Name", strValue);
            UpdateTextBlock(txtSetupAO2Output, strValue);

            //AO3
            t_data[0] = data[258];
            // AO3 reads its function from data[258] and its output low byte from data[38].
            if (t_data[0] == 0) strValue = Res2Str("cooling");//"냉각";
            else if (t_data[0] == 1) strValue = Res2Str("heating");//"가열";
            else if (t_data[0] == 2) strValue = Res2Str("humidify");//"가습";
            else if (t_data[0] == 3) strValue = Res2Str("temper");//"온도";
            else if (t_data[0] == 4) strValue = Res2Str("humi");//"습도";
            else if (t_data[0] == 5)
            {
                strValue = "OA";
                UpdateAnimation(ani, "ShowOADamper", true);
                UpdateAnimation(ani, "OADamper", data[38].ToString());
                damperDraw[0] = true;
            }
            else if (t_data[0] == 6)
            {
                strValue = "EA";
                UpdateAnimation(ani, "ShowEADamper", true);
                UpdateAnimation(ani, "EADamper", data[38].ToString());
                damperDraw[1] = true;

            }
            else if (t_data[0] == 7)
            {
                strValue = "RA";
                UpdateAnimation(ani, "ShowRADamper", true);
                UpdateAnimation(ani, "RADamper", data[38].ToString());
                damperDraw[2] = true;
            }
            else if (t_data[0] == 8)
            {
                strValue = "SA";
                UpdateAnimation(ani, "ShowSADamper", true);
                UpdateAnimation(ani, "SADamper", data[38].ToString());
                damperDraw[3] = true;
            }
            UpdateAnimation(ani, "AO3Name", strValue);
            UpdateTextBlock(txtSetupAO3Output, strValue);

            //AO4
            t_data[0] = data[260];
            // AO4 reads its function from data[260] and its output low byte from data[40]. It runs
            // last, so it wins any damper shared with an earlier channel.
            if (t_data[0] == 0) strValue = Res2Str("cooling");//"냉각";
            else if (t_data[0] == 1) strValue = Res2Str("heating");//"가열";
            else if (t_data[0] == 2) strValue = Res2Str("humidify");//"가습";
            else if (t_data[0] == 3) strValue = Res2Str("temper");//"온도";
            else if (t_data[0] == 4) strValue = Res2Str("humi");//"습도";
            else if (t_data[0] == 5)
            {
                strValue = "OA";
                UpdateAnimation(ani, "ShowOADamper", true);
                UpdateAnimation(ani, "OADamper", data[40].ToString());
                damperDraw[0] = true;
            }
            else if (t_data[0] == 6)
            {
                strValue = "EA";
                UpdateAnimation(ani, "ShowEADamper", true);
                UpdateAnimation(ani, "EADamper", data[40].ToString());
                damperDraw[1] = true;
            }
            else if (t_data[0] == 7)
            {
                strValue = "RA";
                UpdateAnimation(ani, "ShowRADamper", true);
                UpdateAnimation(ani, "RADamper", data[40].ToString());
                damperDraw[2] = true;
            }
            else if (t_data[0] == 8)
            {
                strValue = "SA";
                UpdateAnimation(ani, "ShowSADamper", true);
                UpdateAnimation(ani, "SADamper", data[40].ToString());
                damperDraw[3] = true;
            }
            UpdateAnimation(ani, "AO4Name", strValue);
            UpdateTextBlock(txtSetupAO4Output, strValue);

            // The hide pass must run after all four AO sections, because any of them may claim a
            // damper. A damper left unclaimed this frame is hidden even if an earlier frame showed
            // it.
            for (int i = 0; i < 4; i++)
            {
                // Index order 0 to 3 here must match the order in which the AO sections set
                // damperDraw.
                if (!damperDraw[i])
                {
                    switch (i)
                    {
                        case 0: //OA
                            UpdateAnimation(ani, "ShowOADamper", false);
                            break;
                        case 1: //EA
                            UpdateAnimation(ani, "ShowEADamper", false);
                            break;
                        case 2: //RA
                            UpdateAnimation(ani, "ShowRADamper", false);
                            break;
                        case 3: //SA
                            UpdateAnimation(ani, "ShowSADamper", false);
                            break;
                    }
                }
            }

                // AO1 보정
            t_data[0] = data[262];
            t_data[1] = data[261];
            // AO corrections are signed whole percentages and are not scaled. For example, 0xFF
            // and 0xEC give -20, shown as "-20%". The setup buttons limit them to -50 to 50.
            value16 = BitConverter.ToInt16(t_data, 0);
            value = value16;
            strValue = value.ToString() + "%";
            UpdateTextBlock(txtSetupAO1Correction, strValue);

                // AO2 보정
            t_data[0] = data[264];
            t_data[1] = data[263];
            value16 = BitConverter.ToInt16(t_data, 0);
            value = value16;
            strValue = value.ToString() + "%";
            UpdateTextBlock(txtSetupAO2Correction, strValue);

                // AO3 보정
            t_data[0] = data[266];
            t_data[1] = data[265];
            value16 = BitConverter.ToInt16(t_data, 0);
            value = value16;
            strValue = value.ToString() + "%";
            UpdateTextBlock(txtSetupAO3Correction, strValue);

                // AO4 보정
            t_data[0] = data[268];
            t_data[1] = data[267];
            value16 = BitConverter.ToInt16(t_data, 0);
            value = value16;
            strValue = value.ToString() + "%";
            UpdateTextBlock(txtSetupAO4Correction, strValue);

                // 온도 하한
            t_data[0] = data[270];
            t_data[1] = data[269];
            // The temperature and humidity limits are signed tenths, like the setpoints.
            value16 = BitConverter.ToInt16(t_data, 0);
            value = value16 * 0.1;
            strValue = value.ToString() + "℃";
            UpdateTextBlock(txtSetupTempLowerLimit, strValue);

            // 온도 상한
            t_data[0] = data[272];
            t_data[1] = data[271];
            value16 = BitConverter.ToInt16(t_data, 0);
            value = value16 * 0.1;
            strValue = value.ToString() + "℃";
            UpdateTextBlock(txtSetupTempUpperLimit, strValue);

            // 습도 하한
            t_data[0] = data[274];
            t_data[1] = data[273];
            value16 = BitConverter.ToInt16(t_data, 0);
            value = value16 * 0.1;
            strValue = value.ToString() + "%";
            UpdateTextBlock(txtSetupHumidLowerLimit, strValue);

                // 습도 상한
            t_data[0] = data[276];
            t_data[1] = data[275];
            value16 = BitConverter.ToInt16(t_data, 0);
            value = value16 * 0.1;
            strValue = value.ToString() + "%";
            UpdateTextBlock(txtSetupHumidUpperLimit, strValue);

            //DO18
            if (data[278] == 0) strValue = Res2Str("wl");
            else if (data[278] == 1) strValue = Res2Str("dehumi");
            // The DO18 choice (0 for the "wl" text, 1 for "dehumi") is written both to the output
            // label on the main panel and to its setup field.
            UpdateTextBlock(txtVariable, strValue);
            UpdateTextBlock(txtSetupDO18Output, strValue);

            //교번수위
                // 냉각
            if (data[282] == 0) strValue = Res2Str("seq_shift");
            else strValue = Res2Str("integral_shift");
            // Any nonzero alternation byte shows integral shift. Only 0 shows sequential shift.
            UpdateTextBlock(txtSetupCoolingAlternation, strValue);

            //가열
            if (data[284] == 0) strValue = Res2Str("seq_shift");
            else strValue = Res2Str("integral_shift");
            UpdateTextBlock(txtSetupHeatingAlternation, strValue);

            //가습
            if (data[286] == 0) strValue = Res2Str("seq_shift");
            else strValue = Res2Str("integral_shift");
            UpdateTextBlock(txtSetupHumidAlternation, strValue);


            // OA 댐퍼출력
            UpdateTextBlock(txtSetupOADamper, data[294].ToString() + "%");
           
            // RA 댐퍼출력
            UpdateTextBlock(txtSetupRADamper, data[296].ToString() + "%");
           
            // EA 댐퍼출력
            UpdateTextBlock(txtSetupEADamper, data[298].ToString() + "%");
           
            // SA 댐퍼출력
            UpdateTextBlock(txtSetupSADamper, data[300].ToString() + "%");

                // AI1 입력
            if (data[302] == 0) strValue = Res2Str("unused");
            else if (data[302] == 1) strValue = Res2Str("temper_sensor");
            else if (data[302] == 2) strValue = Res2Str("pressure_sensor");
            // These AI type texts come from the same bytes that chose each AI reading's unit
            // earlier in this method.
            UpdateTextBlock(txtSetupAI1Input, strValue);

            // AI2 입력
            if (data[304] == 0) strValue = Res2Str("unused");
            else if (data[304] == 1) strValue = Res2Str("temper_sensor");
            else if (data[304] == 2) strValue = Res2Str("pressure_sensor");
            UpdateTextBlock(txtSetupAI2Input, strValue);

            // AI3 입력
            if (data[306] == 0) strValue = Res2Str("unused");
            else if (data[306] == 1) strValue = Res2Str("temper_sensor");
            else if (data[306] == 2) strValue = Res2Str("pressure_sensor");
            UpdateTextBlock(txtSetupAI3Input, strValue);

            // AI4 입력
            if (data[308] == 0) strValue = Res2Str("unused");
            else if (data[308] == 1) strValue = Res2Str("temper_sensor");
            else if (data[308] == 2) strValue = Res2Str("pressure_sensor");
            UpdateTextBlock(txtSetupAI4Input, strValue);

            // OA
            if (data[310] == 0) strValue = Res2Str("unused");
            else if (data[310] == 1) strValue = Res2Str("used");
            // This is the outdoor sensor-use byte, the same one that earlier decided between a
            // reading and a dash.
            UpdateTextBlock(txtSetupOutdoorSensor, strValue);

            // EA
            if (data[312] == 0) strValue = Res2Str("unused");
            else if (data[312] == 1) strValue = Res2Str("used");
            UpdateTextBlock(txtSetupExhaustSensor, strValue);

            // MIX
            if (data[314] == 0) strValue = Res2Str("unused");
            else if (data[314] == 1) strValue = Res2Str("used");
            UpdateTextBlock(txtSetupMixSensor, strValue);

            // 외기 조정 온도
            t_data[0] = data[316];
            t_data[1] = data[315];
            // The outdoor, exhaust and mixed corrections are signed tenths. Their setup handlers
            // accept -9.9 to 9.9 for temperature and -20.0 to 20.0 for humidity.
            value16 = BitConverter.ToInt16(t_data, 0);
            value = value16 * 0.1;
            strValue = value.ToString() + "℃";
            UpdateTextBlock(txtSetupOutdoorTempCorrection, strValue);

                // 외기 습도
            t_data[0] = data[318];
            t_data[1] = data[317];
            value16 = BitConverter.ToInt16(t_data, 0);
            value = value16 * 0.1;
            strValue = value.ToString() + "%";
            UpdateTextBlock(txtSetupOutdoorHumidCorrection, strValue);

                // 배기 조정 온도
            t_data[0] = data[320];
            t_data[1] = data[319];
            value16 = BitConverter.ToInt16(t_data, 0);
            value = value16 * 0.1;
            strValue = value.ToString() + "℃";
            UpdateTextBlock(txtSetupExhaustTempCorrection, strValue);

                // 배기 조정 습도
            t_data[0] = data[322];
            t_data[1] = data[321];
            value16 = BitConverter.ToInt16(t_data, 0);
            value = value16 * 0.1;
            strValue = value.ToString() + "%";
            UpdateTextBlock(txtSetupExhaustHumidCorrection, strValue);

                // 혼합 조정 온도
            t_data[0] = data[324];
            t_data[1] = data[323];
            value16 = BitConverter.ToInt16(t_data, 0);
            value = value16 * 0.1;
            strValue = value.ToString() + "℃";
            UpdateTextBlock(txtSetupMixTempCorrection, strValue);

                // 혼합 조정 습도
            t_data[0] = data[326];
            t_data[1] = data[325];
            value16 = BitConverter.ToInt16(t_data, 0);
            value = value16 * 0.1;
            strValue = value.ToString() + "%";
            UpdateTextBlock(txtSetupMixHumidCorrection, strValue);


                // AI1 조정 온도
            t_data[0] = data[342];
            // The AI sensor corrections are shown in ℃ whatever type each input is set to.
            t_data[1] = data[341];
            value16 = BitConverter.ToInt16(t_data, 0);
            value = value16 * 0.1;
            strValue = value.ToString() + "℃";
            UpdateTextBlock(txtSetupAI1SensorCorrection, strValue);

                // AI2 조정 온도
            t_data[0] = data[344];
            t_data[1] = data[343];
            value16 = BitConverter.ToInt16(t_data, 0);
            value = value16 * 0.1;
            strValue = value.ToString() + "℃";
            UpdateTextBlock(txtSetupAI2SensorCorrection, strValue);

                // AI3 조정 온도
            t_data[0] = data[346];
            t_data[1] = data[345];
            value16 = BitConverter.ToInt16(t_data, 0);
            value = value16 * 0.1;
            strValue = value.ToString() + "℃";
            UpdateTextBlock(txtSetupAI3SensorCorrection, strValue);

                // AI4 조정 온도
            t_data[0] = data[348];
            t_data[1] = data[347];
            value16 = BitConverter.ToInt16(t_data, 0);
            value = value16 * 0.1;
            strValue = value.ToString() + "℃";
            UpdateTextBlock(txtSetupAI4SensorCorrection, strValue);

                        

            // This runs last, after every value for the chart has been decoded. The call only
            // queues the chart update, so this method does not wait for the chart.
            UpdateRealtimeGraph(temper, humi, oaTemper, oaHumi, eaTemper, eaHumi, mixTemper, mixHumi);
        }

        #region Show Panel
        /// <summary>
        /// Runs the row-height change directly when called on the row's own dispatcher thread.
        /// Otherwise it queues the change with BeginInvoke and returns before it is applied.
        /// </summary>
        private void ShowTHCurrentInCurValuesPanel(RowDefinition rdef, bool bShow)
        {
            // CheckAccess is true only on the thread that owns rdef's dispatcher, the only thread
            // allowed to set its Height.
            if (rdef.CheckAccess())
            {
                ShowTHCurrentInCurValuesPanelCall(rdef, bShow);
            }
            else
            {
                // The arguments go in an object array in the delegate's parameter order, so rdef
                // must come first and bShow second.
                rdef.Dispatcher.BeginInvoke(new ShowTHCurrentInCurValuesPanelDelegate(ShowTHCurrentInCurValuesPanelCall), new object[] { rdef, bShow });
            }
        }

        /// <summary>
        /// The delegate type lets BeginInvoke call the method with typed arguments.
        /// </summary>
        private delegate void ShowTHCurrentInCurValuesPanelDelegate(RowDefinition rdef, bool bShow);
        /// <summary>
        /// A height of 45 shows the row and 0 collapses it, so the row's content takes no space.
        /// </summary>
        private void ShowTHCurrentInCurValuesPanelCall(RowDefinition rdef, bool bShow)
        {
            if (bShow)
                rdef.Height = new GridLength(45);
            else
                rdef.Height = new GridLength(0);
        }
        #endregion

        #region RealtimeGraph
        /// <summary>
        /// Always queues the chart update on the plotter's dispatcher, even from the UI thread. The
        /// collections bound to the chart are therefore changed only on that thread, and only after
        /// the current work finishes.
        /// </summary>
        private void UpdateRealtimeGraph(double value1, double value2, double value3, double value4, double value5, double value6, double value7, double value8)
        {
            // The eight doubles are boxed into an object array in the same order as the delegate's
            // parameters. Reordering either one would swap series.
            realtimePlotter.Dispatcher.BeginInvoke(new UpdateRealtimGraphDelegate(UpdateRealtimeGraphCall), new object[] { value1, value2, value3, value4, value5, value6, value7, value8 });
        }

        private delegate void UpdateRealtimGraphDelegate(double value1, double value2, double value3, double value4, double value5, double value6, double value7, double value8);
        /// <summary>
        /// Runs on the plotter's thread. It drops points older than the configured window, skips
        /// the append if the timestamp is not newer than the last point, and then adds one point
        /// with the same timestamp to all eight series.
        /// </summary>
        private void UpdateRealtimeGraphCall(double value1, double value2, double value3, double value4, double value5, double value6, double value7, double value8)
        {
            // now is taken once, so all eight new points share one timestamp.
            DateTime now = DateTime.Now;
            //oldest removal
            try
            {
                // Points are appended in time order, so removal works from the front and stops at
                // the first point still inside the window. For example, a RealtimeGraphWidth of 10
                // keeps 600 seconds of data and drops anything older.
                while (rtgraph_col1.Count > 0)
                {
                    RealtimeGraphItem rgi = rtgraph_col1[0];
                    // RealtimeGraphWidth is multiplied by 60 before comparing with TotalSeconds,
                    // so the setting is counted in minutes.
                    if ((DateTime.Now - rgi.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                        rtgraph_col1.RemoveAt(0);
                    else
                        break;
                }
                while (rtgraph_col2.Count > 0)
                {
                    RealtimeGraphItem rgi = rtgraph_col2[0];
                    if ((DateTime.Now - rgi.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                        rtgraph_col2.RemoveAt(0);
                    else
                        break;
                }
                while (rtgraph_col3.Count > 0)
                {
                    RealtimeGraphItem rgi = rtgraph_col3[0];
                    if ((DateTime.Now - rgi.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                        rtgraph_col3.RemoveAt(0);
                    else
                        break;
                }
                while (rtgraph_col4.Count > 0)
                {
                    RealtimeGraphItem rgi = rtgraph_col4[0];
                    if ((DateTime.Now - rgi.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                        rtgraph_col4.RemoveAt(0);
                    else
                        break;
                }
                while (rtgraph_col5.Count > 0)
                {
                    RealtimeGraphItem rgi = rtgraph_col5[0];
                    if ((DateTime.Now - rgi.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                        rtgraph_col5.RemoveAt(0);
                    else
                        break;
                }
                while (rtgraph_col6.Count > 0)
                {
                    RealtimeGraphItem rgi = rtgraph_col6[0];
                    if ((DateTime.Now - rgi.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                        rtgraph_col6.RemoveAt(0);
                    else
                        break;
                }
                while (rtgraph_col7.Count > 0)
                {
                    RealtimeGraphItem rgi = rtgraph_col7[0];
                    if ((DateTime.Now - rgi.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                        rtgraph_col7.RemoveAt(0);
                    else
                        break;
                }
                while (rtgraph_col8.Count > 0)
                {
                    RealtimeGraphItem rgi = rtgraph_col8[0];
                    if ((DateTime.Now - rgi.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                        rtgraph_col8.RemoveAt(0);
                    else
                        break;
                }

                //duplicate
                if (rtgraph_col1.Count > 0)
                {
                    // Only the first series is checked for duplicates. All eight get the same
                    // timestamp together, so rejecting here keeps them the same length.
                    RealtimeGraphItem rgi = rtgraph_col1[rtgraph_col1.Count - 1];
                    // now <= last rejects both a repeat within the same clock tick and a clock
                    // that has moved backwards.
                    if (now <= rgi.Date)
                        return;
                }

                // Appending to an observable collection is what makes the chart draw the new
                // point.
                rtgraph_col1.Add(new RealtimeGraphItem() { Date = now, Rate = value1 });
                rtgraph_col2.Add(new RealtimeGraphItem() { Date = now, Rate = value2 });
                rtgraph_col3.Add(new RealtimeGraphItem() { Date = now, Rate = value3 });
                rtgraph_col4.Add(new RealtimeGraphItem() { Date = now, Rate = value4 });
                rtgraph_col5.Add(new RealtimeGraphItem() { Date = now, Rate = value5 });
                rtgraph_col6.Add(new RealtimeGraphItem() { Date = now, Rate = value6 });
                rtgraph_col7.Add(new RealtimeGraphItem() { Date = now, Rate = value7 });
                rtgraph_col8.Add(new RealtimeGraphItem() { Date = now, Rate = value8 });
            }
            catch (Exception ex)
            {
                // Any exception is logged with its stack trace and not rethrown, so the dispatcher
                // callback always completes.
                Util.Logging.PrintLog("DV_RackControllerRack100V19::UpdateRealtimeGraphCall() : " + ex.Message + "\n" + ex.StackTrace);
            }
        }
        #endregion RealtimeGraph
        #region HVAC 상태보
        /// <summary>
        /// Always queues the style change on the border's dispatcher. A caller on any thread
        /// returns before the style is applied.
        /// </summary>
        private void SetHVACState(Border bd, bool bHVACState)
        {
            bd.Dispatcher.BeginInvoke(new SetHVACStateDelegate(SetHVACStateCall), new object[] { bd, bHVACState });
        }
        /// <summary>
        /// The delegate type lets BeginInvoke call SetHVACStateCall with typed arguments.
        /// </summary>
        private delegate void SetHVACStateDelegate(Border bd, bool bHVACState);
        /// <summary>
        /// Switches between the two styles loaded in Init. If either resource was missing, the
        /// border receives a null style.
        /// </summary>
        private void SetHVACStateCall(Border bd, bool bHVACState)
        {
            if(bHVACState)
                bd.Style = hvacOnStyle;
            else
                bd.Style = hvacOffStyle;
        }
        #endregion

        /// <summary>
        /// Passes the unit, the number 259, a scale of 10, the range text and the numeric limits
        /// -20 to 80. The scale of 10 matches the tenths in which UpdateUI shows this setpoint.
        /// </summary>
        private void btnSetupTemper_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender, "℃", 259, 10, Range2Str("-20.0~80.0", "℃"), -20, 80);
        }

        private void btnSetupHumid_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender, "%", 260, 10, Range2Str("0.0~100.0", "%"), 0, 100);
        }

        /// <summary>
        /// The four deviation handlers share the range 0.1 to 9.9 and a scale of 10, and use the
        /// consecutive numbers 261 to 264.
        /// </summary>
        private void btnSetupCoolingDeviation_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender, "℃", 261, 10, Range2Str("0.1~9.9", "℃"), 0.1, 9.9);
        }

        private void btnSetupHeatingDeviation_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender, "℃", 262, 10, Range2Str("0.1~9.9", "℃"), 0.1, 9.9);
        }

        private void btnSetupHumidifyDeviation_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender, "%", 263, 10, Range2Str("0.1~9.9", "%"), 0.1, 9.9);
        }

        private void btnSetupDehumidifyDeviation_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender, "%", 264, 10, Range2Str("0.1~9.9", "%"), 0.1, 9.9);
        }

        /// <summary>
        /// Damper outputs use a scale of 1 for whole percentages from 0 to 100. The numbers are OA
        /// 345, RA 346, EA 347 and SA 348, which is not the order in which the handlers appear.
        /// </summary>
        private void btnSetupOADamper_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender, "%", 345, 1, Range2Str("0~100", "%"), 0, 100);
        }
        
        private void btnSetupEADamper_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender, "%", 347, 1, Range2Str("0~100", "%"), 0, 100);            
        }

        private void btnSetupRADamper_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender, "%", 346, 1, Range2Str("0~100", "%"), 0, 100);
        }

        private void btnSetupSADamper_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(sender, "%", 348, 1, Range2Str("0~100", "%"), 0, 100);
        }

        /// <summary>
        /// The SingleMatchedValue form adds a special value of 0 with the "unused" text. Its last
        /// argument is true when recent_data at the number minus 200 equals that value; for
        /// example, 248 checks recent_data[48].
        /// </summary>
        private void btnSetupPowerReturn_Click(object sender, RoutedEventArgs e)
        {
            // This argument is read when the button is clicked. controller must be set, because
            // this handler does not check it for null.
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 248, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[48] == 0);
        }

        private void btnSetupStopDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 249, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[49] == 0);
        }

        private void btnSetupCoolingDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 250, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[50] == 0);
        }

        private void btnSetupHeatingDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 251, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[51] == 0);
        }

        private void btnSetupHumidDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 252, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[52] == 0);
        }

        private void btnSetupPumpDown_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 253, 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), controller.recent_data[53] == 0);
        }

        /// <summary>
        /// Uses ParameterSetupControllerValue instead of SetupControllerValue. The range of -20 to
        /// 90 is wider at the top than the setpoint's 80.
        /// </summary>
        private void btnSetupDeHumidStopTemp_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", 258, 10, Range2Str("-20.0~90.0", "℃"), -20, 90);
        }

        /// <summary>
        /// The list values 0 to 6 are the same codes UpdateUI decodes for the cooling output mode,
        /// so whatever is picked here is shown the same way after the next frame.
        /// </summary>
        private void btnSetupCoolingStep_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems coolingOutputItems = new ListValueItems();

            coolingOutputItems.Add(0, Res2Str("unused"));
            coolingOutputItems.Add(1, Res2Str("step1"));
            coolingOutputItems.Add(2, Res2Str("step2"));
            coolingOutputItems.Add(3, Res2Str("step3"));
            coolingOutputItems.Add(4, Res2Str("step4"));
            coolingOutputItems.Add(5, Res2Str("direct_prop"));
            coolingOutputItems.Add(6, Res2Str("inverse_prop"));

            // The current value comes from recent_data[65] and the number is 265, following the
            // minus-200 pairing used by all the list handlers.
            SetupControllerListValue(sender, controller.recent_data[65], 265, true, coolingOutputItems);
        }

        /// <summary>
        /// Heating has five step entries, so its proportional codes are 6 and 7, matching
        /// UpdateUI's heating decode.
        /// </summary>
        private void btnSetupHeatingStep_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems heatingOutputItems = new ListValueItems();

            heatingOutputItems.Add(0, Res2Str("unused"));
            heatingOutputItems.Add(1, Res2Str("step1"));
            heatingOutputItems.Add(2, Res2Str("step2"));
            heatingOutputItems.Add(3, Res2Str("step3"));
            heatingOutputItems.Add(4, Res2Str("step4"));
            heatingOutputItems.Add(5, Res2Str("step5"));
            heatingOutputItems.Add(6, Res2Str("direct_prop"));
            heatingOutputItems.Add(7, Res2Str("inverse_prop"));

            SetupControllerListValue(sender, controller.recent_data[67], 267, true, heatingOutputItems);
        }

        /// <summary>
        /// The humidifier list's values 0 to 4 match the humidifier mode decode in UpdateUI, which
        /// also selects the humidifier drawing.
        /// </summary>
        private void btnSetupHumidStep_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems humidStepItems = new ListValueItems();
            humidStepItems.Add(0, Res2Str("unused"));
            humidStepItems.Add(1, Res2Str("step1"));
            humidStepItems.Add(2, Res2Str("step2"));
            humidStepItems.Add(3, Res2Str("direct_prop"));
            humidStepItems.Add(4, Res2Str("inverse_prop"));

            SetupControllerListValue(sender, controller.recent_data[68], 268, true, humidStepItems);
        }

        /// <summary>
        /// The three alternation handlers use the pairs 139/339, 140/340 and 141/341, each offering
        /// 0 for sequential shift and 1 for integral shift.
        /// </summary>
        private void btnSetupCoolingAlternation_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems coolingAlternationItems = new ListValueItems();
            coolingAlternationItems.Add(0, Res2Str("seq_shift"));
            coolingAlternationItems.Add(1, Res2Str("integral_shift"));
            SetupControllerListValue(sender, controller.recent_data[139], 339, true, coolingAlternationItems);
        }

        private void btnSetupHeatingAlternation_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems heatingAlternationItems = new ListValueItems();
            heatingAlternationItems.Add(0, Res2Str("seq_shift"));
            heatingAlternationItems.Add(1, Res2Str("integral_shift"));
            SetupControllerListValue(sender, controller.recent_data[140], 340, true, heatingAlternationItems);
        }

        private void btnSetupHumidAlternation_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems humidAlternationItems = new ListValueItems();
            humidAlternationItems.Add(0, Res2Str("seq_shift"));
            humidAlternationItems.Add(1, Res2Str("integral_shift"));
            SetupControllerListValue(sender, controller.recent_data[141], 341, true, humidAlternationItems);
        }

        /// <summary>
        /// Codes 0, 1 and 2 match the data[136] decode in UpdateUI. This value comes from
        /// recent_data[66] with the number 266.
        /// </summary>
        private void btnSetupDehumidAlternation_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems dehumidAlternationItems = new ListValueItems();
            dehumidAlternationItems.Add(0, Res2Str("unused"));
            dehumidAlternationItems.Add(1, Res2Str("cooling"));
            dehumidAlternationItems.Add(2, Res2Str("heating"));
            SetupControllerListValue(sender, controller.recent_data[66], 266, true, dehumidAlternationItems);
        }

        /// <summary>
        /// A plain unused/used toggle, reading recent_data[69] and using the number 269.
        /// </summary>
        private void btnSetupCoolingHumid_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems coolingHumidItems = new ListValueItems();
            coolingHumidItems.Add(0, Res2Str("unused"));
            coolingHumidItems.Add(1, Res2Str("used"));
            SetupControllerListValue(sender, controller.recent_data[69], 269, true, coolingHumidItems);
        }

        /// <summary>
        /// Codes 0 and 1 match the data[278] decode that UpdateUI writes to both DO18 text blocks.
        /// </summary>
        private void btnSetupDO18Output_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems do18OutputItems = new ListValueItems();
            do18OutputItems.Add(0, Res2Str("wl"));
            do18OutputItems.Add(1, Res2Str("dehumi"));
            SetupControllerListValue(sender, controller.recent_data[137], 337, true, do18OutputItems);
        }

        /// <summary>
        /// The alarm-delay handlers all accept 0 to 250 seconds with a scale of 1, and have no off
        /// value.
        /// </summary>
        private void btnSetupSFAlarm_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, Res2Str("sec"), 294, 1, Range2Str("0~250", Res2Str("sec")), 0, 250);
        }

        private void btnSetupRFAlarm_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, Res2Str("sec"), 295, 1, Range2Str("0~250", Res2Str("sec")), 0, 250);
        }

        private void btnSetupCompAlarm_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, Res2Str("sec"), 296, 1, Range2Str("0~250", Res2Str("sec")), 0, 250);
        }

     
        private void btnSetupHeatingAlarm_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, Res2Str("sec"), 300, 1, Range2Str("0~250", Res2Str("sec")), 0, 250);
        }

        private void btnSetupHumidAlarm_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, Res2Str("sec"), 301, 1, Range2Str("0~250", Res2Str("sec")), 0, 250);
        }

        private void btnSetupLeakAlarm_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, Res2Str("sec"), 302, 1, Range2Str("0~250", Res2Str("sec")), 0, 250);
        }

        private void btnSetupDPAlarm_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, Res2Str("sec"), 303, 1, Range2Str("0~250", Res2Str("sec")), 0, 250);
        }

        private void btnSetupHalonAlarm_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, Res2Str("sec"), 306, 1, Range2Str("0~250", Res2Str("sec")), 0, 250);
        }

        private void btnSetupRemoteAlarm_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, Res2Str("sec"), 307, 1, Range2Str("0~250", Res2Str("sec")), 0, 250);
        }

        /// <summary>
        /// Uses -201 as the matched off value, the same value UpdateUI shows as "unused", so the
        /// dialog can offer "unused" when that is the current value.
        /// </summary>
        private void btnSetupLowTempAlarm_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, "℃", 255, 10, Range2Str("-20.0~90.0", "℃"), -20, 90, true, -201, Res2Str("unused"), controller.recent_data[55] == -201);
        }

        private void btnSetupHighTempAlarm_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, "℃", 254, 10, Range2Str("-20.0~90.0", "℃"), -20, 90, true, -201, Res2Str("unused"), controller.recent_data[54] == -201);
        }

        /// <summary>
        /// Humidity alarms use -1 as the off value, matching UpdateUI's check for the two humidity
        /// alarm fields.
        /// </summary>
        private void btnSetuplowHumidAlarm_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, "%", 257, 10, Range2Str("0.0~100.0", "%"), 0, 100, true, -1, Res2Str("unused"), controller.recent_data[57] == -1);
        }

        private void btnSetupHighHumidAlarm_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(sender, "%", 256, 10, Range2Str("0.0~100.0", "%"), 0, 100, true, -1, Res2Str("unused"), controller.recent_data[56] == -1);
        }

        /// <summary>
        /// The temperature limits accept -50.0 to 100.0 in tenths, a wider range than the setpoint.
        /// </summary>
        private void btnSetupTempUpperLimit_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", 334, 10, Range2Str("-50.0~100.0", "℃"), -50, 100);
        }

        private void btnSetupTempLowerLimit_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", 333, 10, Range2Str("-50.0~100.0", "℃"), -50, 100);
        }

        
        private void btnSetupHumidUpperLimit_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "%", 336, 10, Range2Str("0.0~100.0", "%"), 0, 100);
        }

        private void btnSetupHumidLowerLimit_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "%", 335, 10, Range2Str("0.0~100.0", "%"), 0, 100);
        }

        

        /// <summary>
        /// The three sensor-use handlers read recent_data[153] to [155] and use the numbers 353 to
        /// 355. These are the settings that decide whether UpdateUI shows readings or dashes.
        /// </summary>
        private void btnSetupOutdoorSensor_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems itemsUsed = new ListValueItems();
            itemsUsed.Add(0, Res2Str("unused"));
            itemsUsed.Add(1, Res2Str("used"));
            SetupControllerListValue(sender, controller.recent_data[153], 353, true, itemsUsed);
        }

        private void btnSetupExhaustSensor_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems itemsUsed = new ListValueItems();
            itemsUsed.Add(0, Res2Str("unused"));
            itemsUsed.Add(1, Res2Str("used"));
            SetupControllerListValue(sender, controller.recent_data[154], 354, true, itemsUsed);
        }

        private void btnSetupMixSensor_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems itemsUsed = new ListValueItems();
            itemsUsed.Add(0, Res2Str("unused"));
            itemsUsed.Add(1, Res2Str("used"));
            SetupControllerListValue(sender, controller.recent_data[155], 355, true, itemsUsed);
        }

        /// <summary>
        /// The AI input types 0, 1 and 2 match the codes UpdateUI uses to pick each AI reading's
        /// unit.
        /// </summary>
        private void btnSetupAI1Input_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems inputItems = new ListValueItems();


            inputItems.Add(0, Res2Str("unused"));
            inputItems.Add(1, Res2Str("temper_sensor"));
            inputItems.Add(2, Res2Str("pressure_sensor"));
            SetupControllerListValue(sender, controller.recent_data[149], 349, true, inputItems);
        }

        private void btnSetupAI2Input_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems inputItems = new ListValueItems();
            inputItems.Add(0, Res2Str("unused"));
            inputItems.Add(1, Res2Str("temper_sensor"));
            inputItems.Add(2, Res2Str("pressure_sensor"));
            SetupControllerListValue(sender, controller.recent_data[150], 350, true, inputItems);
        }

        private void btnSetupAI3Input_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems inputItems = new ListValueItems();
            inputItems.Add(0, Res2Str("unused"));
            inputItems.Add(1, Res2Str("temper_sensor"));
            inputItems.Add(2, Res2Str("pressure_sensor"));
            SetupControllerListValue(sender, controller.recent_data[151], 351, true, inputItems);
        }

        private void btnSetupAI4Input_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems inputItems = new ListValueItems();
            inputItems.Add(0, Res2Str("unused"));
            inputItems.Add(1, Res2Str("temper_sensor"));
            inputItems.Add(2, Res2Str("pressure_sensor"));
            SetupControllerListValue(sender, controller.recent_data[152], 352, true, inputItems);
        }

        /// <summary>
        /// The nine AO function codes match UpdateUI's decode: codes 5 to 8 assign this channel to
        /// the OA, EA, RA or SA damper drawing.
        /// </summary>
        private void btnSetupAO1Output_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("cooling"));
            items.Add(1, Res2Str("heating"));
            items.Add(2, Res2Str("humidify"));
            items.Add(3, Res2Str("temper"));
            items.Add(4, Res2Str("humi"));
            items.Add(5, "OA");
            items.Add(6, "EA");
            items.Add(7, "RA");
            items.Add(8, "SA");
            SetupControllerListValue(sender, controller.recent_data[125], 325, true, items);
        }

        private void btnSetupAO2Output_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("cooling"));
            items.Add(1, Res2Str("heating"));
            items.Add(2, Res2Str("humidify"));
            items.Add(3, Res2Str("temper"));
            items.Add(4, Res2Str("humi"));
            items.Add(5, "OA");
            items.Add(6, "EA");
            items.Add(7, "RA");
            items.Add(8, "SA");
            SetupControllerListValue(sender, controller.recent_data[126], 326, true, items);
        }

        private void btnSetupAO3Output_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("cooling"));
            items.Add(1, Res2Str("heating"));
            items.Add(2, Res2Str("humidify"));
            items.Add(3, Res2Str("temper"));
            items.Add(4, Res2Str("humi"));
            items.Add(5, "OA");
            items.Add(6, "EA");
            items.Add(7, "RA");
            items.Add(8, "SA");
            SetupControllerListValue(sender, controller.recent_data[127], 327, true, items);
        }

        private void btnSetupAO4Output_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("cooling"));
            items.Add(1, Res2Str("heating"));
            items.Add(2, Res2Str("humidify"));
            items.Add(3, Res2Str("temper"));
            items.Add(4, Res2Str("humi"));
            items.Add(5, "OA");
            items.Add(6, "EA");
            items.Add(7, "RA");
            items.Add(8, "SA");
            SetupControllerListValue(sender, controller.recent_data[128], 328, true, items);
        }

        /// <summary>
        /// AO corrections have a scale of 1, matching the unscaled whole percentages UpdateUI
        /// shows.
        /// </summary>
        private void btnSetupAO1Correction_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "%", 329, 1, Range2Str("-50~50", "%"), -50, 50);
        }

        private void btnSetupAO2Correction_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "%", 330, 1, Range2Str("-50~50", "%"), -50, 50);
        }

        private void btnSetupAO3Correction_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "%", 331, 1, Range2Str("-50~50", "%"), -50, 50);
        }

        private void btnSetupAO4Correction_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "%", 332, 1, Range2Str("-50~50", "%"), -50, 50);
        }

        /// <summary>
        /// The main temperature correction uses tenths from -9.9 to 9.9. The humidity correction
        /// uses tenths from -20.0 to 20.0.
        /// </summary>
        private void btnSetupTempCorrection_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", 312, 10, Range2Str("-9.9~9.9", "℃"), -9.9, 9.9);
        }

        private void btnSetupHumidCorrection_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "%", 313, 10, Range2Str("-20.0~20.0", "%"), -20, 20);
        }

        /// <summary>
        /// The outdoor, exhaust and mixed corrections use the numbers 356 to 361 in
        /// temperature/humidity pairs, with the same ranges as the main corrections.
        /// </summary>
        private void btnSetupOutdoorTempCorrection_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", 356, 10, Range2Str("-9.9~9.9", "℃"), -9.9, 9.9);
        }

        private void btnSetupOutdoorHumidCorrection_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "%", 357, 10, Range2Str("-20.0~20.0", "%"), -20, 20);
        }

        private void btnSetupExhaustTempCorrection_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", 358, 10, Range2Str("-9.9~9.9", "℃"), -9.9, 9.9);
        }

        private void btnSetupExhaustHumidCorrection_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "%", 359, 10, Range2Str("-20.0~20.0", "%"), -20, 20);
        }

        private void btnSetupMixTempCorrection_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", 360, 10, Range2Str("-9.9~9.9", "℃"), -9.9, 9.9);
        }

        private void btnSetupMixHumidCorrection_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "%", 361, 10, Range2Str("-20.0~20.0", "%"), -20, 20);
        }

        /// <summary>
        /// The AI sensor corrections use the numbers 369 to 372 and are entered in ℃ with a scale
        /// of 10.
        /// </summary>
        private void btnSetupAI1SensorCorrection_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", 369, 10, Range2Str("-9.9~9.9", "℃"), -9.9, 9.9);
        }

        private void btnSetupAI2SensorCorrection_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", 370, 10, Range2Str("-9.9~9.9", "℃"), -9.9, 9.9);
        }

        private void btnSetupAI3SensorCorrection_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", 371, 10, Range2Str("-9.9~9.9", "℃"), -9.9, 9.9);
        }

        private void btnSetupAI4SensorCorrection_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", 372, 10, Range2Str("-9.9~9.9", "℃"), -9.9, 9.9);
        }

       

        /// <summary>
        /// Stops with an error box when no controller is attached. Otherwise it passes the number
        /// 244 and the current recent_data[44] to SetupChangePowerValue.
        /// </summary>
        private void imgPower_MouseUp(object sender, MouseButtonEventArgs e)
        {
            if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }

            // recent_data[44] is the same status the schedule handler tests with bit 0x01 to see
            // whether the unit is running.
            int currentStopStatus = controller.recent_data[44];
            SetupChangePowerValue(244, (ushort)currentStopStatus, 1);
        }

        /// <summary>
        /// Prefills the schedule dialog from recent_data and, if the user confirms and the unit is
        /// not running, sends 22 eight-byte frames: the schedule switch, seven start times, seven
        /// end times and seven day flags.
        /// </summary>
        private void btnSchedule_Click(object sender, RoutedEventArgs e)
        {
            // A new dialog each time, so its checkboxes start unchecked. The code below only ever
            // checks them, never unchecks them.
            ScheduleWndForHVAC scheduleWindow = new ScheduleWndForHVAC();
            // Each day's values come from recent_data: start times from 71 to 77, end times from
            // 78 to 84 and use flags from 85 to 91, each range going Sunday to Saturday.
            if (controller.recent_data[162] > 0)
            {
                scheduleWindow.chkUseSchedule.IsChecked = true;
            }

            if (controller.recent_data[85] > 0)
            {
                scheduleWindow.chkSundayUse.IsChecked = true;
            }
            // Stored values are used directly as combo box indexes, so value n selects the n-th
            // entry in the list.
            scheduleWindow.cmbSundayStartTime.SelectedIndex = controller.recent_data[71];
            scheduleWindow.cmbSundayEndTime.SelectedIndex = controller.recent_data[78];

            if (controller.recent_data[86] > 0)
            {
                scheduleWindow.chkMondayUse.IsChecked = true;
            }
            scheduleWindow.cmbMondayStartTime.SelectedIndex = controller.recent_data[72];
            scheduleWindow.cmbMondayEndTime.SelectedIndex = controller.recent_data[79];

            if (controller.recent_data[87] > 0)
            {
                scheduleWindow.chkTuesdayUse.IsChecked = true;
            }
            scheduleWindow.cmbTuesdayStartTime.SelectedIndex = controller.recent_data[73];
            scheduleWindow.cmbTuesdayEndTime.SelectedIndex = controller.recent_data[80];

            if (controller.recent_data[88] > 0)
            {
                scheduleWindow.chkWednsdayUse.IsChecked = true;
            }
            scheduleWindow.cmbWednsdayStartTime.SelectedIndex = controller.recent_data[74];
            scheduleWindow.cmbWednsdayEndTime.SelectedIndex = controller.recent_data[81];

            if (controller.recent_data[89] > 0)
            {
                scheduleWindow.chkThursdayUse.IsChecked = true;
            }
            scheduleWindow.cmbThursdayStartTime.SelectedIndex = controller.recent_data[75];
            scheduleWindow.cmbThursdayEndTime.SelectedIndex = controller.recent_data[82];

            if (controller.recent_data[90] > 0)
            {
                scheduleWindow.chkFridayUse.IsChecked = true;
            }
            scheduleWindow.cmbFridayStartTime.SelectedIndex = controller.recent_data[76];
            scheduleWindow.cmbFridayEndTime.SelectedIndex = controller.recent_data[83];

            if (controller.recent_data[91] > 0)
            {
                scheduleWindow.chkSaturdayUse.IsChecked = true;
            }
            scheduleWindow.cmbSaturdayStartTime.SelectedIndex = controller.recent_data[77];
            scheduleWindow.cmbSaturdayEndTime.SelectedIndex = controller.recent_data[84];

            //스케줄 화면의 정보전송버튼 클릭시
            if (scheduleWindow.ShowDialog().Value)
            {
                // The confirmed schedule is dropped, with a message, when bit 0x01 of
                // recent_data[44] is set. Nothing is sent in that case.
                int currentStopStatus = controller.recent_data[44];
                bool isRunningStatus = (currentStopStatus & 0x01) > 0;

                if (isRunningStatus)
                {
                    System.Windows.MessageBox.Show(Res2Str("cant_change_on_running"));
                    return;
                }

                //Schedule 마스터영역 시작
                ushort value = 0;
                // crcbytes is reused as scratch for the address and value bytes before it holds
                // the CRC.
                ushort addr = 0;
                byte[] commands;
                ushort crc;
                byte[] crcbytes;


                //Schedule 사용
                commands = new byte[8];
                // Frame layout: byte 0 is the controller ID, byte 1 is 6, bytes 2 and 3 are the
                // number (high byte first), bytes 4 and 5 are the value (high byte first), and
                // bytes 6 and 7 are the CRC.
                commands[0] = controller.ID;
                commands[1] = 6;
                // The fixed bytes 1 and 106 form 0x016A, which is 362. By the minus-200 pairing
                // this is the slot the dialog prefilled from recent_data[162].
                commands[2] = 1;
                commands[3] = 106;
                commands[4] = 0;
                // The checkbox value is sent as 0 or 1 in the low value byte, with a zero high
                // byte.
                commands[5] = (byte)(scheduleWindow.chkUseSchedule.IsChecked.Value ? 1 : 0);
                // GetCRC16 is given the buffer and 6, the count of bytes before the checksum. On a
                // little-endian host, index 1 of the result is its high byte, so the high byte
                // goes out first.
                crc = Util.CRC.GetCRC16(commands, 6);
                crcbytes = BitConverter.GetBytes(crc);
                commands[6] = crcbytes[1];
                commands[7] = crcbytes[0];
                // Each frame is passed to SetCommandForController with its full length of 8.
                SetCommandForController(commands, commands.Length);

                //HVAC 스케줄 - Sunday 시작시간
                commands = new byte[8];
                commands[0] = controller.ID;
                commands[1] = 6;
                // The day frames compute their number instead of hard-coding bytes. For example,
                // 271 becomes 0x010F, giving byte 2 = 0x01 and byte 3 = 0x0F.
                addr = 271;
                // On a little-endian host, GetBytes puts the low byte first, which is why index 1
                // goes into the earlier frame byte.
                crcbytes = BitConverter.GetBytes((ushort)addr);
                commands[2] = crcbytes[1];
                commands[3] = crcbytes[0];
                // The selected index is sent as the value, the same form in which it was read from
                // recent_data[71].
                value = (ushort)scheduleWindow.cmbSundayStartTime.SelectedIndex;
                crcbytes = BitConverter.GetBytes(value);
                commands[4] = crcbytes[1];
                commands[5] = crcbytes[0];
                crc = Util.CRC.GetCRC16(commands, 6);
                crcbytes = BitConverter.GetBytes(crc);
                commands[6] = crcbytes[1];
                commands[7] = crcbytes[0];
                SetCommandForController(commands, commands.Length);

                //HVAC 스케줄 - Monday 시작시간
                commands = new byte[8];
                commands[0] = controller.ID;
                commands[1] = 6;
                addr = 272;
                crcbytes = BitConverter.GetBytes((ushort)addr);
                commands[2] = crcbytes[1];
                commands[3] = crcbytes[0];
                value = (ushort)scheduleWindow.cmbMondayStartTime.SelectedIndex;
                crcbytes = BitConverter.GetBytes(value);
                commands[4] = crcbytes[1];
                commands[5] = crcbytes[0];
                crc = Util.CRC.GetCRC16(commands, 6);
                crcbytes = BitConverter.GetBytes(crc);
                commands[6] = crcbytes[1];
                commands[7] = crcbytes[0];
                SetCommandForController(commands, commands.Length);

                //HVAC 스케줄 - Tuesday 시작시간
                commands = new byte[8];
                commands[0] = controller.ID;
                commands[1] = 6;
                addr = 273;
                crcbytes = BitConverter.GetBytes((ushort)addr);
                commands[2] = crcbytes[1];
                commands[3] = crcbytes[0];
                value = (ushort)scheduleWindow.cmbTuesdayStartTime.SelectedIndex;
                crcbytes = BitConverter.GetBytes(value);
                commands[4] = crcbytes[1];
                commands[5] = crcbytes[0];
                crc = Util.CRC.GetCRC16(commands, 6);
                crcbytes = BitConverter.GetBytes(crc);
                commands[6] = crcbytes[1];
                commands[7] = crcbytes[0];
                SetCommandForController(commands, commands.Length);

                //HVAC 스케줄 - Wednesday 시작시간
                commands = new byte[8];
                commands[0] = controller.ID;
                commands[1] = 6;
                addr = 274;
                crcbytes = BitConverter.GetBytes((ushort)addr);
                commands[2] = crcbytes[1];
                commands[3] = crcbytes[0];
                value = (ushort)scheduleWindow.cmbWednsdayStartTime.SelectedIndex;
                crcbytes = BitConverter.GetBytes(value);
                commands[4] = crcbytes[1];
                commands[5] = crcbytes[0];
                crc = Util.CRC.GetCRC16(commands, 6);
                crcbytes = BitConverter.GetBytes(crc);
                commands[6] = crcbytes[1];
                commands[7] = crcbytes[0];
                SetCommandForController(commands, commands.Length);

                //HVAC 스케줄 - Thursday 시작시간
                commands = new byte[8];
                commands[0] = controller.ID;
                commands[1] = 6;
                addr = 275;
                crcbytes = BitConverter.GetBytes((ushort)addr);
                commands[2] = crcbytes[1];
                commands[3] = crcbytes[0];
                value = (ushort)scheduleWindow.cmbThursdayStartTime.SelectedIndex;
                crcbytes = BitConverter.GetBytes(value);
                commands[4] = crcbytes[1];
                commands[5] = crcbytes[0];
                crc = Util.CRC.GetCRC16(commands, 6);
                crcbytes = BitConverter.GetBytes(crc);
                commands[6] = crcbytes[1];
                commands[7] = crcbytes[0];
                SetCommandForController(commands, commands.Length);

                //HVAC 스케줄 - Friday 시작시간
                commands = new byte[8];
                commands[0] = controller.ID;
                commands[1] = 6;
                addr = 276;
                crcbytes = BitConverter.GetBytes((ushort)addr);
                commands[2] = crcbytes[1];
                commands[3] = crcbytes[0];
                value = (ushort)scheduleWindow.cmbFridayStartTime.SelectedIndex;
                crcbytes = BitConverter.GetBytes(value);
                commands[4] = crcbytes[1];
                commands[5] = crcbytes[0];
                crc = Util.CRC.GetCRC16(commands, 6);
                crcbytes = BitConverter.GetBytes(crc);
                commands[6] = crcbytes[1];
                commands[7] = crcbytes[0];
                SetCommandForController(commands, commands.Length);

                //HVAC 스케줄 - Saturday 시작시간
                commands = new byte[8];
                commands[0] = controller.ID;
                commands[1] = 6;
                addr = 277;
                crcbytes = BitConverter.GetBytes((ushort)addr);
                commands[2] = crcbytes[1];
                commands[3] = crcbytes[0];
                value = (ushort)scheduleWindow.cmbSaturdayStartTime.SelectedIndex;
                crcbytes = BitConverter.GetBytes(value);
                commands[4] = crcbytes[1];
                commands[5] = crcbytes[0];
                crc = Util.CRC.GetCRC16(commands, 6);
                crcbytes = BitConverter.GetBytes(crc);
                commands[6] = crcbytes[1];
                commands[7] = crcbytes[0];
                SetCommandForController(commands, commands.Length);

                //HVAC 스케줄 - Sunday 정지시간
                commands = new byte[8];
                // The end-time frames continue the numbering at 278 to 284, seven above each day's
                // start number.
                commands[0] = controller.ID;
                commands[1] = 6;
                // 278 is Sunday's end time, paired with recent_data[78] in the prefill above.
                addr = 278;
                crcbytes = BitConverter.GetBytes((ushort)addr);
                commands[2] = crcbytes[1];
                commands[3] = crcbytes[0];
                value = (ushort)scheduleWindow.cmbSundayEndTime.SelectedIndex;
                crcbytes = BitConverter.GetBytes(value);
                commands[4] = crcbytes[1];
                commands[5] = crcbytes[0];
                crc = Util.CRC.GetCRC16(commands, 6);
                crcbytes = BitConverter.GetBytes(crc);
                commands[6] = crcbytes[1];
                commands[7] = crcbytes[0];
                SetCommandForController(commands, commands.Length);

                //HVAC 스케줄 - Monday 정지시간
                commands = new byte[8];
                commands[0] = controller.ID;
                commands[1] = 6;
                addr = 279;
                crcbytes = BitConverter.GetBytes((ushort)addr);
                commands[2] = crcbytes[1];
                commands[3] = crcbytes[0];
                value = (ushort)scheduleWindow.cmbMondayEndTime.SelectedIndex;
                crcbytes = BitConverter.GetBytes(value);
                commands[4] = crcbytes[1];
                commands[5] = crcbytes[0];
                crc = Util.CRC.GetCRC16(commands, 6);
                crcbytes = BitConverter.GetBytes(crc);
                commands[6] = crcbytes[1];
                commands[7] = crcbytes[0];
                SetCommandForController(commands, commands.Length);

                //HVAC 스케줄 - Tuesday 정지시간
                commands = new byte[8];
                commands[0] = controller.ID;
                commands[1] = 6;
                addr = 280;
                crcbytes = BitConverter.GetBytes((ushort)addr);
                commands[2] = crcbytes[1];
                commands[3] = crcbytes[0];
                value = (ushort)scheduleWindow.cmbTuesdayEndTime.SelectedIndex;
                crcbytes = BitConverter.GetBytes(value);
                commands[4] = crcbytes[1];
                commands[5] = crcbytes[0];
                crc = Util.CRC.GetCRC16(commands, 6);
                crcbytes = BitConverter.GetBytes(crc);
                commands[6] = crcbytes[1];
                commands[7] = crcbytes[0];
                SetCommandForController(commands, commands.Length);

                //HVAC 스케줄 - Wednesday 정지시간
                commands = new byte[8];
                commands[0] = controller.ID;
                commands[1] = 6;
                addr = 281;
                crcbytes = BitConverter.GetBytes((ushort)addr);
                commands[2] = crcbytes[1];
                commands[3] = crcbytes[0];
                value = (ushort)scheduleWindow.cmbWednsdayEndTime.SelectedIndex;
                crcbytes = BitConverter.GetBytes(value);
                commands[4] = crcbytes[1];
                commands[5] = crcbytes[0];
                crc = Util.CRC.GetCRC16(commands, 6);
                crcbytes = BitConverter.GetBytes(crc);
                commands[6] = crcbytes[1];
                commands[7] = crcbytes[0];
                SetCommandForController(commands, commands.Length);

                //HVAC 스케줄 - Thursday 정지시간
                commands = new byte[8];
                commands[0] = controller.ID;
                commands[1] = 6;
                addr = 282;
                crcbytes = BitConverter.GetBytes((ushort)addr);
                commands[2] = crcbytes[1];
                commands[3] = crcbytes[0];
                value = (ushort)scheduleWindow.cmbThursdayEndTime.SelectedIndex;
                crcbytes = BitConverter.GetBytes(value);
                commands[4] = crcbytes[1];
                commands[5] = crcbytes[0];
                crc = Util.CRC.GetCRC16(commands, 6);
                crcbytes = BitConverter.GetBytes(crc);
                commands[6] = crcbytes[1];
                commands[7] = crcbytes[0];
                SetCommandForController(commands, commands.Length);

                //HVAC 스케줄 - Friday 정지시간
                commands = new byte[8];
                commands[0] = controller.ID;
                commands[1] = 6;
                addr = 283;
                crcbytes = BitConverter.GetBytes((ushort)addr);
                commands[2] = crcbytes[1];
                commands[3] = crcbytes[0];
                value = (ushort)scheduleWindow.cmbFridayEndTime.SelectedIndex;
                crcbytes = BitConverter.GetBytes(value);
                commands[4] = crcbytes[1];
                commands[5] = crcbytes[0];
                crc = Util.CRC.GetCRC16(commands, 6);
                crcbytes = BitConverter.GetBytes(crc);
                commands[6] = crcbytes[1];
                commands[7] = crcbytes[0];
                SetCommandForController(commands, commands.Length);

                //HVAC 스케줄 - Saturday 정지시간
                commands = new byte[8];
                commands[0] = controller.ID;
                commands[1] = 6;
                addr = 284;
                crcbytes = BitConverter.GetBytes((ushort)addr);
                commands[2] = crcbytes[1];
                commands[3] = crcbytes[0];
                value = (ushort)scheduleWindow.cmbSaturdayEndTime.SelectedIndex;
                crcbytes = BitConverter.GetBytes(value);
                commands[4] = crcbytes[1];
                commands[5] = crcbytes[0];
                crc = Util.CRC.GetCRC16(commands, 6);
                crcbytes = BitConverter.GetBytes(crc);
                commands[6] = crcbytes[1];
                commands[7] = crcbytes[0];
                SetCommandForController(commands, commands.Length);

                //HVAC 스케줄 - Sunday use
                commands = new byte[8];
                commands[0] = controller.ID;
                commands[1] = 6;
                addr = 285;
                crcbytes = BitConverter.GetBytes((ushort)addr);
                commands[2] = crcbytes[1];
                commands[3] = crcbytes[0];
                // The day-use frames are numbered 285 to 291 and send 1 for checked and 0 for
                // unchecked.
                value = (ushort)(scheduleWindow.chkSundayUse.IsChecked.Value ? 1 : 0);
                crcbytes = BitConverter.GetBytes(value);
                commands[4] = crcbytes[1];
                commands[5] = crcbytes[0];
                crc = Util.CRC.GetCRC16(commands, 6);
                crcbytes = BitConverter.GetBytes(crc);
                commands[6] = crcbytes[1];
                commands[7] = crcbytes[0];
                SetCommandForController(commands, commands.Length);

                //HVAC 스케줄 - Monday use
                commands = new byte[8];
                commands[0] = controller.ID;
                commands[1] = 6;
                addr = 286;
                crcbytes = BitConverter.GetBytes((ushort)addr);
                commands[2] = crcbytes[1];
                commands[3] = crcbytes[0];
                value = (ushort)(scheduleWindow.chkMondayUse.IsChecked.Value ? 1 : 0);
                crcbytes = BitConverter.GetBytes(value);
                commands[4] = crcbytes[1];
                commands[5] = crcbytes[0];
                crc = Util.CRC.GetCRC16(commands, 6);
                crcbytes = BitConverter.GetBytes(crc);
                commands[6] = crcbytes[1];
                commands[7] = crcbytes[0];
                SetCommandForController(commands, commands.Length);

                //HVAC 스케줄 - Tuesday use
                commands = new byte[8];
                commands[0] = controller.ID;
                commands[1] = 6;
                addr = 287;
                crcbytes = BitConverter.GetBytes((ushort)addr);
                commands[2] = crcbytes[1];
                commands[3] = crcbytes[0];
                value = (ushort)(scheduleWindow.chkTuesdayUse.IsChecked.Value ? 1 : 0);
                crcbytes = BitConverter.GetBytes(value);
                commands[4] = crcbytes[1];
                commands[5] = crcbytes[0];
                crc = Util.CRC.GetCRC16(commands, 6);
                crcbytes = BitConverter.GetBytes(crc);
                commands[6] = crcbytes[1];
                commands[7] = crcbytes[0];
                SetCommandForController(commands, commands.Length);

                //HVAC 스케줄 - Wednesday use
                commands = new byte[8];
                commands[0] = controller.ID;
                commands[1] = 6;
                addr = 288;
                crcbytes = BitConverter.GetBytes((ushort)addr);
                commands[2] = crcbytes[1];
                commands[3] = crcbytes[0];
                value = (ushort)(scheduleWindow.chkWednsdayUse.IsChecked.Value ? 1 : 0);
                crcbytes = BitConverter.GetBytes(value);
                commands[4] = crcbytes[1];
                commands[5] = crcbytes[0];
                crc = Util.CRC.GetCRC16(commands, 6);
                crcbytes = BitConverter.GetBytes(crc);
                commands[6] = crcbytes[1];
                commands[7] = crcbytes[0];
                SetCommandForController(commands, commands.Length);

                //HVAC 스케줄 - Thursday use
                commands = new byte[8];
                commands[0] = controller.ID;
                commands[1] = 6;
                addr = 289;
                crcbytes = BitConverter.GetBytes((ushort)addr);
                commands[2] = crcbytes[1];
                commands[3] = crcbytes[0];
                value = (ushort)(scheduleWindow.chkThursdayUse.IsChecked.Value ? 1 : 0);
                crcbytes = BitConverter.GetBytes(value);
                commands[4] = crcbytes[1];
                commands[5] = crcbytes[0];
                crc = Util.CRC.GetCRC16(commands, 6);
                crcbytes = BitConverter.GetBytes(crc);
                commands[6] = crcbytes[1];
                commands[7] = crcbytes[0];
                SetCommandForController(commands, commands.Length);

                //HVAC 스케줄 - Friday use
                commands = new byte[8];
                commands[0] = controller.ID;
                commands[1] = 6;
                addr = 290;
                crcbytes = BitConverter.GetBytes((ushort)addr);
                commands[2] = crcbytes[1];
                commands[3] = crcbytes[0];
                value = (ushort)(scheduleWindow.chkFridayUse.IsChecked.Value ? 1 : 0);
                crcbytes = BitConverter.GetBytes(value);
                commands[4] = crcbytes[1];
                commands[5] = crcbytes[0];
                crc = Util.CRC.GetCRC16(commands, 6);
                crcbytes = BitConverter.GetBytes(crc);
                commands[6] = crcbytes[1];
                commands[7] = crcbytes[0];
                SetCommandForController(commands, commands.Length);

                //HVAC 스케줄 - Saturday use
                commands = new byte[8];
                commands[0] = controller.ID;
                commands[1] = 6;
                addr = 291;
                crcbytes = BitConverter.GetBytes((ushort)addr);
                commands[2] = crcbytes[1];
                commands[3] = crcbytes[0];
                value = (ushort)(scheduleWindow.chkSaturdayUse.IsChecked.Value ? 1 : 0);
                crcbytes = BitConverter.GetBytes(value);
                commands[4] = crcbytes[1];
                commands[5] = crcbytes[0];
                crc = Util.CRC.GetCRC16(commands, 6);
                crcbytes = BitConverter.GetBytes(crc);
                commands[6] = crcbytes[1];
                commands[7] = crcbytes[0];
                // Only the last frame passes the extra arguments, 271 and the "changed_schedule"
                // text, so they go with the end of the whole batch.
                SetCommandForController(commands, commands.Length, 271, Res2Str("changed_schedule"));
            }
        }

        #region InitializeUI
        /// <summary>
        /// Returns the view to a blank, all-off state: HVAC borders off, power image cleared, stop
        /// notices hidden, current and some setup texts emptied, every LED given a zero byte, and
        /// damper and fan drawings hidden.
        /// </summary>
        public override void InitializeUI()
        {
            // These go through SetHVACState, so the off style is applied asynchronously on the
            // borders' dispatcher.
            SetHVACState(bdCooing, false);
            SetHVACState(bdHeating, false);
            SetHVACState(bdHumid, false);
            SetHVACState(bdDehumid, false);

            // Passing 0 for both the byte and the mask gives the power image nothing set to show.
            SetImagePowerButton(imgPower, 0, 0);

            // Only the notices are hidden here. bHaronStop and bRemoteStop keep their last values
            // for stopFlickerTimer_Tick to use.
            ShowControl(txtHaronStop, false);
            ShowControl(txtRemoteStop, false);

            // Only the six main setpoint fields are emptied; the other setup fields keep their
            // last text.
            UpdateTextBlock(txtSetupTemper, "");
            UpdateTextBlock(txtSetupHumid, "");
            UpdateTextBlock(txtSetupCoolingDeviation, "");
            UpdateTextBlock(txtSetupHeatingDeviation, "");
            UpdateTextBlock(txtSetupHumidifyDeviation, "");
            UpdateTextBlock(txtSetupDehumidifyDeviation, "");

            UpdateTextBlock(curTemper, "");
            UpdateTextBlock(curHumid, "");
            UpdateTextBlock(curOutdoorTemper, "");
            UpdateTextBlock(curOutdoorHumi, "");
            UpdateTextBlock(curExhaustTemper, "");
            UpdateTextBlock(curExhaustHumi, "");
            UpdateTextBlock(curMixedTemper, "");
            UpdateTextBlock(curMixedHumi, "");


            // Every LED is given a zero byte, so each mask reads as clear. The masks only mirror
            // those in UpdateUI.
            SetLEDForSystem(0, 0x01, imgOutputSupplyFan);
            SetLEDForSystem(0, 0x02, imgOutputReturnFan);

            SetLEDForSystem(0, 0x04, imgOutputSol1);
            SetLEDForSystem(0, 0x08, imgOutputComp1);
            SetLEDForSystem(0, 0x10, imgOutputSol2);
            SetLEDForSystem(0, 0x20, imgOutputComp2);
            SetLEDForSystem(0, 0x40, imgOutputSol3);
            SetLEDForSystem(0, 0x80, imgOutputComp3);
            // The masks restart at 0x01 here because, in UpdateUI, these outputs come from the
            // next byte, data[20].
            SetLEDForSystem(0, 0x01, imgOutputSol4);
            SetLEDForSystem(0, 0x02, imgOutputComp4);

            SetLEDForSystem(0, 0x04, imgOutputHeater1);
            SetLEDForSystem(0, 0x08, imgOutputHeater2);
            SetLEDForSystem(0, 0x10, imgOutputHeater3);
            SetLEDForSystem(0, 0x20, imgOutputHeater4);
            SetLEDForSystem(0, 0x40, imgOutputHeater5);

            SetLEDForSystem(0, 0x80, imgOutputHumi1);
            SetLEDForSystem(0, 0x01, imgOutputHumi2);
            SetLEDForSystem(0, 0x02, imgOutputVariable);
            SetLEDForSystem(0, 0x04, imgOutputWaterSupply);

            // Warning LEDs are cleared the same way, one call per alarm, with a zero byte.
            SetLEDForWarning(0, 0x01, imgWarnSupplyFan);
            SetLEDForWarning(0, 0x02, imgWarnReturnFan);
            SetLEDForWarning(0, 0x10, imgWarnAI1Sensor);
            SetLEDForWarning(0, 0x20, imgWarnAI2Sensor);
            SetLEDForWarning(0, 0x40, imgWarnAI3Sensor);
            SetLEDForWarning(0, 0x80, imgWarnAI4Sensor);
        
            SetLEDForWarning(0, 0x01, imgWarnTemperSensor);
            SetLEDForWarning(0, 0x02, imgWarnHumiSensor);
            SetLEDForWarning(0, 0x04, imgWarnComp1);
            SetLEDForWarning(0, 0x08, imgWarnComp2);
            SetLEDForWarning(0, 0x10, imgWarnComp3);
            SetLEDForWarning(0, 0x20, imgWarnComp4);
            SetLEDForWarning(0, 0x40, imgWarnHeater);
            SetLEDForWarning(0, 0x80, imgWarnHumidifier);            

            SetLEDForWarning(0, 0x01, imgWarnWaterLeak);
            SetLEDForWarning(0, 0x02, imgWarnWaterLevelBarConnect);
            SetLEDForWarning(0, 0x04, imgWarnLowWaterLevel);
            SetLEDForWarning(0, 0x08, imgWarnLowTemper);
            SetLEDForWarning(0, 0x10, imgWarnHighTemper);
            SetLEDForWarning(0, 0x20, imgWarnLowHumi);
            SetLEDForWarning(0, 0x40, imgWarnHighHumi);

            //워터 서플라이 경보
            SetLEDForWarning(0, 0x80, imgWarnWaterSupply);
            SetLEDForWarning(0, 0x01, imgWarnDifferentailPressure);
            SetLEDForWarning(0, 0x04, imgWarnOutdoorTemperSensor);
            SetLEDForWarning(0, 0x08, imgWarnOutdoorHumiSensor);
            SetLEDForWarning(0, 0x10, imgWarnExhaustTemperSensor);
            SetLEDForWarning(0, 0x20, imgWarnExhaustHumiSensor);
            SetLEDForWarning(0, 0x40, imgWarnMixedTemperSensor);
            SetLEDForWarning(0, 0x80, imgWarnMixedHumiSensor);

            // Empties the AO and AI readings, step counts and accumulated hours, leaving them
            // blank until the next frame fills them.
            UpdateTextBlock(txtAO1, "");
            UpdateTextBlock(txtAO2, "");
            UpdateTextBlock(txtAO3, "");
            UpdateTextBlock(txtAO4, "");
            UpdateTextBlock(txtAI1, "");
            UpdateTextBlock(txtAI2, "");
            UpdateTextBlock(txtAI3, "");
            UpdateTextBlock(txtAI4, "");
            UpdateTextBlock(txtDehumiStep, "");
            UpdateTextBlock(txtCoolingStep, "");
            UpdateTextBlock(txtHeatingStep, "");
            UpdateTextBlock(txtHumiStep, "");
            UpdateTextBlock(txtComp1AccumTime, "");
            UpdateTextBlock(txtComp2AccumTime, "");
            UpdateTextBlock(txtComp3AccumTime, "");
            UpdateTextBlock(txtComp4AccumTime, "");
            UpdateTextBlock(txtHumi1AccumTime, "");
            UpdateTextBlock(txtHumi2AccumTime, "");
            UpdateTextBlock(txtHeating1AccumTime, "");
            UpdateTextBlock(txtHeating2AccumTime, "");
            UpdateTextBlock(txtHeating3AccumTime, "");
            UpdateTextBlock(txtHeating4AccumTime, "");
            UpdateTextBlock(txtHeating5AccumTime, "");

            // Hides the same six drawings that Init hides, so a reused view starts with no dampers
            // or extra fans shown.
            UpdateAnimation(ani, "ShowEAFan", false);
            UpdateAnimation(ani, "ShowRAFan", false);
            UpdateAnimation(ani, "ShowOADamper", false);
            UpdateAnimation(ani, "ShowRADamper", false);
            UpdateAnimation(ani, "ShowEADamper", false);
            UpdateAnimation(ani, "ShowSADamper", false);
            
        }
        #endregion
    }
}
