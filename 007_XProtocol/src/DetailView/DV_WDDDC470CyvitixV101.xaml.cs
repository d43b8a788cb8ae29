/*
 * Shows one controller's live readings and settings in a WPF detail view, and lets the user change
 * those settings. UpdateUI takes a raw byte block and decodes each value by register number
 * through Util.CalAddress. It writes the results to text blocks and LED images, starts or stops
 * the fan animation, and passes four values to the real-time graph. The graph keeps four
 * ObservableCollections in lockstep, which are trimmed and appended on the plotter's dispatcher.
 * Button handlers pass a setting's register, with either a scale, range and prompt or a list of
 * choices, to SetupControllerValue and related helpers. The schedule handler writes back only the
 * entries the user changed.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Threading;

using Microsoft.Research.DynamicDataDisplay;
using Microsoft.Research.DynamicDataDisplay.DataSources;
using Microsoft.Research.DynamicDataDisplay.Common.Auxiliary;

using Common;
using XProtocol.SetupWindows;
using XControls;

namespace XProtocol.DetailView
{
    public partial class DV_WDDDC470CyvitixV101 : BaseDetailView
    {
        /// <summary>
        /// Four parallel point series for the real-time graph, in the order Init adds them to the
        /// plotter. UpdateRealtimeGraphCall adds to and removes from all four together, so the same
        /// index in each collection holds the same moment.
        /// </summary>
        private ObservableCollection<RealtimeGraphItem> rtgraph_col1 = null;
        private ObservableCollection<RealtimeGraphItem> rtgraph_col2 = null;
        private ObservableCollection<RealtimeGraphItem> rtgraph_col3 = null;
        private ObservableCollection<RealtimeGraphItem> rtgraph_col4 = null;
        /// <summary>
        /// Line colours, matched by index to the four series. Init fills all four entries before
        /// any AddLineGraph call reads them.
        /// </summary>
        private Color[] rt_colors = null;

        /// <summary>
        /// Fan animation taken from this control's resources in Init. It is only begun or stopped
        /// through UpdateStoryBoard.
        /// </summary>
        private Storyboard sbRunFan;

        /// <summary>
        /// Last fan-output bit seen. UpdateUI uses it to begin or stop the storyboard only when
        /// that bit changes, not on every frame. InitializeUI resets it to false.
        /// </summary>
        private bool bRunFan = false;

        /// <summary>
        /// Builds the view without a controller or a header name. Init still sets up the graph
        /// series and the animation.
        /// </summary>
        public DV_WDDDC470CyvitixV101()
        {
            InitializeComponent();

            Init();
        }        

        /// <summary>
        /// Shows controllerName in the header and keeps ctrl. The setup handlers read ctrl through
        /// controller.recent_data, and imgPower_MouseUp checks it for null.
        /// </summary>
        public DV_WDDDC470CyvitixV101(Controller ctrl, string controllerName)
        {
            InitializeComponent();

            UpdateTextBlock(txtDetailController, controllerName);
            controller = ctrl;

            Init();
        }

        /// <summary>
        /// Colours are set first because each AddLineGraph call below reads one from rt_colors. The
        /// collections come next, since each graph line is built over one of them. Every line gets
        /// width 2 and a legend name looked up through Res2Str.
        /// </summary>
        private void Init()
        {
            rt_colors = new Color[4];
            rt_colors[0] = Color.FromRgb(255, 0, 0);
            rt_colors[1] = Color.FromRgb(0, 255, 54);
            rt_colors[2] = Color.FromRgb(42, 0, 255);
            rt_colors[3] = Color.FromRgb(167, 150, 255);

            rtgraph_col1 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col2 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col3 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col4 = new ObservableCollection<RealtimeGraphItem>();

            // Legend keys come in this order: control_temper, control_humi, discharge1,
            // discharge2. UpdateRealtimeGraph's value1 to value4 land in the same four
            // collections, so callers must keep this order.
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col1), rt_colors[0], 2, Res2Str("control_temper"));
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col2), rt_colors[1], 2, Res2Str("control_humi"));
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col3), rt_colors[2], 2, Res2Str("discharge1"));
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col4), rt_colors[3], 2, Res2Str("discharge2"));

            // Moves the plotter's legend to the right edge.
            realtimePlotter.NewLegend.HorizontalAlignment = System.Windows.HorizontalAlignment.Right;

            // Looked up by key in this control's own Resources, so the XAML has to define sbRunFan
            // on the control itself.
            sbRunFan = (Storyboard)this.Resources["sbRunFan"];
        }

        /// <summary>
        /// A Storyboard is a dispatcher-bound object, and CheckAccess reports whether the calling
        /// thread owns it. From another thread the change is queued with BeginInvoke and the method
        /// returns at once, so the animation changes later on the owning thread. On the owning
        /// thread it runs immediately.
        /// </summary>
        private void UpdateStoryBoard(Storyboard sb, bool b)
        {
            if (!sb.CheckAccess())
                sb.Dispatcher.BeginInvoke(new Action<Storyboard, bool>(UpdateSotryBoardCall), sb, b);
            else
                UpdateSotryBoardCall(sb, b);
        }

        /// <summary>
        /// True begins the storyboard; false stops it.
        /// </summary>
        private void UpdateSotryBoardCall(Storyboard sb, bool b)
        {
            if (b)
                sb.Begin();
            else
                sb.Stop();            
        }

        /// <summary>
        /// Wraps one series collection as a plot source. X is the point's Date converted to a
        /// number through dateAxis.ConvertToDouble, so points line up with the date axis. Y is
        /// Rate, taken as is.
        /// </summary>
        protected EnumerableDataSource<RealtimeGraphItem> CreateRealtimeGraphDataSource(ObservableCollection<RealtimeGraphItem> rates)
        {
            EnumerableDataSource<RealtimeGraphItem> newCollection = new EnumerableDataSource<RealtimeGraphItem>(rates);
            newCollection.SetXMapping(x => dateAxis.ConvertToDouble(x.Date));
            newCollection.SetYMapping(y => y.Rate);
            return newCollection;
        }

        /// <summary>
        /// Decodes one frame of raw controller data by register number, leaving the byte layout to
        /// Util.CalAddress. Signed Int16 reads are used where a value can be negative, such as
        /// temperatures in tenths. UInt16 reads are used for seconds, hours and choice codes. The
        /// four graph values are collected along the way and sent to UpdateRealtimeGraph at the
        /// end.
        /// </summary>
        public override void UpdateUI(byte[] data)
        {
            // Null or empty data returns before any control is touched, so the previous values
            // stay on screen.
            if (data == null) return;
            if (data.Length == 0) return;

            byte[] convdata = new byte[2];
            Int16 value;
            UInt16 uvalue;
            string text;

            // Byte index into data for the bit-field registers. It is reused for each of them.
            int addpos = 0;

            string strDate = string.Empty;
			
            // Builds a "20YY/MM/DD hh:mm:ss" text from six registers read out of order. Registers
            // 205, 204 and 203 fill the date part, and 200, 201 and 202 fill the time. D2 pads
            // each field to two digits, so a value of 3 prints as "03". The leading "20" is fixed
            // text in front of the first field.
            uvalue = Util.CalAddress.mGetConverterAddrToUInt16(data, 205);
            strDate = string.Format("20{0:D2}/", uvalue);
            uvalue = Util.CalAddress.mGetConverterAddrToUInt16(data, 204);
            strDate += string.Format("{0:D2}/", uvalue);
            uvalue = Util.CalAddress.mGetConverterAddrToUInt16(data, 203);
            strDate += string.Format("{0:D2} ", uvalue);
            uvalue = Util.CalAddress.mGetConverterAddrToUInt16(data, 200);
            strDate += string.Format("{0:D2}:", uvalue);
            uvalue = Util.CalAddress.mGetConverterAddrToUInt16(data, 201);
            strDate += string.Format("{0:D2}:", uvalue);
            uvalue = Util.CalAddress.mGetConverterAddrToUInt16(data, 202);
            strDate += string.Format("{0:D2}", uvalue);

            UpdateTextBlock(txtDate, strDate);

            // Bit-field registers are read one byte at a time. mGetConverterAddressPos gives the
            // position for register 207, and +1 picks the byte after it, whose eight bits drive
            // eight output LEDs. For example, with a byte of 0x05 the masks 0x01 and 0x04 match,
            // for imgOutputFan and imgOutputComp, and the other six masks do not.
            addpos = Util.CalAddress.mGetConverterAddressPos(207) + 1;
            SetLEDForSystem(data[addpos], 0x01, imgOutputFan);
            SetLEDForSystem(data[addpos], 0x02, imgOutputSV);
            SetLEDForSystem(data[addpos], 0x04, imgOutputComp);
            SetLEDForSystem(data[addpos], 0x08, imgOutputTemperDamper);
            SetLEDForSystem(data[addpos], 0x10, imgOutputHumiDamper);
            SetLEDForSystem(data[addpos], 0x20, imgOutputHumi);
            SetLEDForSystem(data[addpos], 0x40, imgOutputDehumi);
            SetLEDForSystem(data[addpos], 0x80, imgOutputInjection1);

            // Uses the same 0x01 bit as imgOutputFan. Comparing with bRunFan means the storyboard
            // is only begun or stopped on a change. Calling Begin on every frame would restart the
            // animation from its start each time.
            if (bRunFan != ((data[addpos] & 0x01) > 0))
            {
                bRunFan = ((data[addpos] & 0x01) > 0);
                UpdateStoryBoard(sbRunFan, bRunFan);
            }

            // Only mask 0x01 of register 208's byte is used in this view.
            addpos = Util.CalAddress.mGetConverterAddressPos(208) + 1;
            SetLEDForSystem(data[addpos], 0x01, imgOutputInjection2);

            // Temperatures and humidities arrive in tenths. A raw 253 becomes 25.3 and prints as
            // "25.3℃"; a raw -15 prints as "-1.5℃".
            value = Util.CalAddress.mGetConverterAddrToInt16(data, 213);
            UpdateTextBlock(txtTemper1, string.Format("{0:F1}℃", value * 0.1));

            value = Util.CalAddress.mGetConverterAddrToInt16(data, 214);
            UpdateTextBlock(txtHumi1, string.Format("{0:F1}%", value * 0.1));

            // Analog output levels are whole percents with no scaling. When the matching AO
            // setting (registers 318 to 321) is 0, the block further down replaces these texts
            // with "-". These writes must therefore stay before that block.
            value = Util.CalAddress.mGetConverterAddrToInt16(data, 215);
            UpdateTextBlock(txtAO1, string.Format("{0}%", value));

            value = Util.CalAddress.mGetConverterAddrToInt16(data, 216);
            UpdateTextBlock(txtAO2, string.Format("{0}%", value));

            value = Util.CalAddress.mGetConverterAddrToInt16(data, 217);
            UpdateTextBlock(txtAO3, string.Format("{0}%", value));

            value = Util.CalAddress.mGetConverterAddrToInt16(data, 218);
            UpdateTextBlock(txtAO4, string.Format("{0}%", value));

            value = Util.CalAddress.mGetConverterAddrToInt16(data, 220);
            // discharge1 and discharge2 are kept in variables because they also become the third
            // and fourth graph values.
            double discharge1 = value * 0.1;
            UpdateTextBlock(txtCurDischarge1, string.Format("{0:F1}℃", discharge1));

            value = Util.CalAddress.mGetConverterAddrToInt16(data, 221);
            double discharge2 = value * 0.1;
            UpdateTextBlock(txtCurDischarge2, string.Format("{0:F1}℃", discharge2));

            // Second temperature and humidity pair, registers 226 and 227, also in tenths.
            value = Util.CalAddress.mGetConverterAddrToInt16(data, 226);
            UpdateTextBlock(txtTemper2, string.Format("{0:F1}℃", value * 0.1));

            value = Util.CalAddress.mGetConverterAddrToInt16(data, 227);
            UpdateTextBlock(txtHumi2, string.Format("{0:F1}%", value * 0.1));

            value = Util.CalAddress.mGetConverterAddrToInt16(data, 228);
            // curtemper and curhumi, from registers 228 and 229, become the first two graph
            // values.
            double curtemper = value * 0.1;
            UpdateTextBlock(txtCurTemper, string.Format("{0:F1}℃", curtemper));
            
            value = Util.CalAddress.mGetConverterAddrToInt16(data, 229);
            double curhumi = value * 0.1;
            UpdateTextBlock(txtCurHumi, string.Format("{0:F1}%", curhumi));

            // Damper positions are read unsigned and printed as whole percents.
            uvalue = Util.CalAddress.mGetConverterAddrToUInt16(data, 230);
            UpdateTextBlock(txtCurTemperDamper, string.Format("{0}%", uvalue));

            uvalue = Util.CalAddress.mGetConverterAddrToUInt16(data, 231);
            UpdateTextBlock(txtCurHumiDamper, string.Format("{0}%", uvalue));

            // A nonzero value is shown as a count of seconds and makes the stkCompRestart panel
            // visible. Zero hides the panel without clearing txtCompRestartTime.
            uvalue = Util.CalAddress.mGetConverterAddrToUInt16(data, 232);
            if (uvalue == 0)
            {
                ShowControl(stkCompRestart, false);
            }
            else
            {
                ShowControl(stkCompRestart, true);
                UpdateTextBlock(txtCompRestartTime, string.Format("{0}{1}", uvalue, Res2Str("sec")));
            }           

            // Bit 0x01 of register 244's byte sets the power image. imgPower_MouseUp sends changes
            // to the same register, 0xF4.
            addpos = Util.CalAddress.mGetConverterAddressPos(244) + 1;
            SetImagePowerButton(imgPower, data[addpos], 0x01);

            // Warning bits for register 245 span two bytes. The byte after the register's position
            // gives the first eight warnings; then addpos-- steps back one byte for the next
            // eight. With 0x03 in the first byte, the masks for imgWarnAirblower and imgWarnComp
            // match.
            addpos = Util.CalAddress.mGetConverterAddressPos(245) + 1;
            SetLEDForWarning(data[addpos], 0x01, imgWarnAirblower);
            SetLEDForWarning(data[addpos], 0x02, imgWarnComp);
            SetLEDForWarning(data[addpos], 0x04, imgWarnLP);
            SetLEDForWarning(data[addpos], 0x08, imgWarnHP);
            SetLEDForWarning(data[addpos], 0x10, imgWarnCompOverheat);
            SetLEDForWarning(data[addpos], 0x20, imgWarnTemperDamper);
            SetLEDForWarning(data[addpos], 0x40, imgWarnHumiDamper);
            SetLEDForWarning(data[addpos], 0x80, imgWarnHumi);

            addpos--;
            SetLEDForWarning(data[addpos], 0x01, imgWarnDehumi);
            SetLEDForWarning(data[addpos], 0x02, imgWarnLPUnstable);
            SetLEDForWarning(data[addpos], 0x04, imgWarnLowTemper);
            SetLEDForWarning(data[addpos], 0x08, imgWarnHighTemper);
            SetLEDForWarning(data[addpos], 0x10, imgWarnLowHumi);
            SetLEDForWarning(data[addpos], 0x20, imgWarnHighHumi);
            SetLEDForWarning(data[addpos], 0x40, imgWarnSensor1Temper);
            SetLEDForWarning(data[addpos], 0x80, imgWarnSensor1Humi);

            // Register 246 is tested only with masks 0x01 to 0x20. Bits 0x40 and 0x80 are not read
            // here.
            addpos = Util.CalAddress.mGetConverterAddressPos(246) + 1;
            SetLEDForWarning(data[addpos], 0x01, imgWarnSensor2Temper);
            SetLEDForWarning(data[addpos], 0x02, imgWarnSensor2Humi);
            SetLEDForWarning(data[addpos], 0x04, imgWarnDischarge1);
            SetLEDForWarning(data[addpos], 0x08, imgWarnDischarge2);
            SetLEDForWarning(data[addpos], 0x10, imgWarnDischarge1Overheat);
            SetLEDForWarning(data[addpos], 0x20, imgWarnDischarge2Overheat);

            // Time settings treat 0 as unused. A value of 0 prints the localised unused text; any
            // other value prints as that many seconds, so 30 gives "30" followed by the sec
            // string. Registers 248 to 253 and 287 to 298 shown below use this pattern, and their
            // setup buttons pass 0 as the matched value.
            uvalue = Util.CalAddress.mGetConverterAddrToUInt16(data, 248);
            if (uvalue == 0) text = Res2Str("unused");
            else text = string.Format("{0}{1}", uvalue, Res2Str("sec"));

            UpdateTextBlock(txtSetupOutageRecovery, text);

            uvalue = Util.CalAddress.mGetConverterAddrToUInt16(data, 249);
            if (uvalue == 0) text = Res2Str("unused");
            else text = string.Format("{0}{1}", uvalue, Res2Str("sec"));

            UpdateTextBlock(txtSetupStopDelay, text);

            uvalue = Util.CalAddress.mGetConverterAddrToUInt16(data, 250);
            if (uvalue == 0) text = Res2Str("unused");
            else text = string.Format("{0}{1}", uvalue, Res2Str("sec"));

            UpdateTextBlock(txtSetupCompDelay, text);

            uvalue = Util.CalAddress.mGetConverterAddrToUInt16(data, 251);
            if (uvalue == 0) text = Res2Str("unused");
            else text = string.Format("{0}{1}", uvalue, Res2Str("sec"));

            UpdateTextBlock(txtSetupCompRestart, text);

            uvalue = Util.CalAddress.mGetConverterAddrToUInt16(data, 253);
            if (uvalue == 0) text = Res2Str("unused");
            else text = string.Format("{0}{1}", uvalue, Res2Str("sec"));

            UpdateTextBlock(txtSetupPumpDown, text);

            // Temperature alarm limits use -201 instead of 0 as unused, because 0.0℃ is a valid
            // limit inside -20.0 to 80.0. Any other raw value prints in tenths, so -200 shows as
            // "-20.0℃".
            value = Util.CalAddress.mGetConverterAddrToInt16(data, 254);
            if (value == -201) text = Res2Str("unused");
            else text = string.Format("{0:F1}℃", value*0.1);

            UpdateTextBlock(txtSetupAlarmHighTemper, text);

            value = Util.CalAddress.mGetConverterAddrToInt16(data, 255);
            if (value == -201) text = Res2Str("unused");
            else text = string.Format("{0:F1}℃", value * 0.1);

            UpdateTextBlock(txtSetupAlarmLowTemper, text);

            // Humidity alarm limits use -1 as unused, the raw value just below 0.0%. A raw 0 still
            // prints as "0.0%".
            value = Util.CalAddress.mGetConverterAddrToInt16(data, 256);
            if (value == -1) text = Res2Str("unused");
            else text = string.Format("{0:F1}%", value * 0.1);

            UpdateTextBlock(txtSetupAlarmHighHumi, text);

            value = Util.CalAddress.mGetConverterAddrToInt16(data, 257);
            if (value == -1) text = Res2Str("unused");
            else text = string.Format("{0:F1}%", value * 0.1);

            UpdateTextBlock(txtSetupAlarmLowHumi, text);

            // Set points 258 to 260 have no unused value and are printed in tenths whatever they
            // hold.
            value = Util.CalAddress.mGetConverterAddrToInt16(data, 258);
            text = string.Format("{0:F1}℃", value * 0.1);            

            UpdateTextBlock(txtSetupTemper, text);

            value = Util.CalAddress.mGetConverterAddrToInt16(data, 259);
            text = string.Format("{0:F1}%", value * 0.1);

            UpdateTextBlock(txtSetupHumi, text);

            value = Util.CalAddress.mGetConverterAddrToInt16(data, 260);
            text = string.Format("{0:F1}℃", value * 0.1);

            UpdateTextBlock(txtSetupTemperDev, text);

            // Humidity and dehumidify deviations show 0 as unused. 0 lies below the 0.1 minimum
            // their setup buttons allow.
            value = Util.CalAddress.mGetConverterAddrToInt16(data, 261);
            if (value == 0) text = Res2Str("unused");
            else text = string.Format("{0:F1}%", value * 0.1);

            UpdateTextBlock(txtSetupHumiDev, text);

            value = Util.CalAddress.mGetConverterAddrToInt16(data, 262);
            if (value == 0) text = Res2Str("unused");
            else text = string.Format("{0:F1}%", value * 0.1);

            UpdateTextBlock(txtSetupDehumiDev, text);

            // Alarm delays for registers 287 to 295 and 298 follow the seconds-or-unused pattern
            // used for registers 248 to 253.
            uvalue = Util.CalAddress.mGetConverterAddrToUInt16(data, 287);
            if (uvalue == 0)
                text = Res2Str("unused");
            else
                text = string.Format("{0}{1}", uvalue, Res2Str("sec"));

            UpdateTextBlock(txtSetupAlarmAirblower, text);

            uvalue = Util.CalAddress.mGetConverterAddrToUInt16(data, 288);
            if (uvalue == 0)
                text = Res2Str("unused");
            else
                text = string.Format("{0}{1}", uvalue, Res2Str("sec"));

            UpdateTextBlock(txtSetupAlarmLP, text);

            uvalue = Util.CalAddress.mGetConverterAddrToUInt16(data, 289);
            if (uvalue == 0)
                text = Res2Str("unused");
            else
                text = string.Format("{0}{1}", uvalue, Res2Str("sec"));

            UpdateTextBlock(txtSetupAlarmHP, text);

            uvalue = Util.CalAddress.mGetConverterAddrToUInt16(data, 290);
            if (uvalue == 0)
                text = Res2Str("unused");
            else
                text = string.Format("{0}{1}", uvalue, Res2Str("sec"));

            UpdateTextBlock(txtSetupAlarmComp, text);

            uvalue = Util.CalAddress.mGetConverterAddrToUInt16(data, 291);
            if (uvalue == 0)
                text = Res2Str("unused");
            else
                text = string.Format("{0}{1}", uvalue, Res2Str("sec"));

            UpdateTextBlock(txtSetupAlarmCompOverheat, text);

            uvalue = Util.CalAddress.mGetConverterAddrToUInt16(data, 292);
            if (uvalue == 0)
                text = Res2Str("unused");
            else
                text = string.Format("{0}{1}", uvalue, Res2Str("sec"));

            UpdateTextBlock(txtSetupAlarmTemperDamper, text);
            
            uvalue = Util.CalAddress.mGetConverterAddrToUInt16(data, 293);
            if (uvalue == 0)
                text = Res2Str("unused");
            else
                text = string.Format("{0}{1}", uvalue, Res2Str("sec"));

            UpdateTextBlock(txtSetupAlarmHumiDamper, text);
            
            uvalue = Util.CalAddress.mGetConverterAddrToUInt16(data, 294);
            if (uvalue == 0)
                text = Res2Str("unused");
            else
                text = string.Format("{0}{1}", uvalue, Res2Str("sec"));

            UpdateTextBlock(txtSetupAlarmHumi, text);

            uvalue = Util.CalAddress.mGetConverterAddrToUInt16(data, 295);
            if (uvalue == 0)
                text = Res2Str("unused");
            else
                text = string.Format("{0}{1}", uvalue, Res2Str("sec"));

            UpdateTextBlock(txtSetupAlarmDehumi, text);
            
            uvalue = Util.CalAddress.mGetConverterAddrToUInt16(data, 298);
            if (uvalue == 0)
                text = Res2Str("unused");
            else
                text = string.Format("{0}{1}", uvalue, Res2Str("sec"));

            UpdateTextBlock(txtSetupAlarmRemote, text);

            // Sensor calibrations are signed tenths, so negative offsets print with a minus sign;
            // a raw -5 gives "-0.5℃".
            value = Util.CalAddress.mGetConverterAddrToInt16(data, 305);
            text = string.Format("{0:F1}℃", value * 0.1);

            UpdateTextBlock(txtSetupSensor1TemperCal, text);

            value = Util.CalAddress.mGetConverterAddrToInt16(data, 306);
            text = string.Format("{0:F1}%", value * 0.1);

            UpdateTextBlock(txtSetupSensor1HumiCal, text);

            // Accumulated run times are unsigned counts followed by the hours string. The UInt16
            // read limits them to 0 to 65535.
            uvalue = Util.CalAddress.mGetConverterAddrToUInt16(data, 307);
            text = string.Format("{0}{1}", uvalue, Res2Str("hours"));
            UpdateTextBlock(txtAccumAirblower, text);

            uvalue = Util.CalAddress.mGetConverterAddrToUInt16(data, 308);
            text = string.Format("{0}{1}", uvalue, Res2Str("hours"));
            UpdateTextBlock(txtAccumComp, text);

            uvalue = Util.CalAddress.mGetConverterAddrToUInt16(data, 309);
            text = string.Format("{0}{1}", uvalue, Res2Str("hours"));
            UpdateTextBlock(txtAccumTemperDamper, text);

            uvalue = Util.CalAddress.mGetConverterAddrToUInt16(data, 310);
            text = string.Format("{0}{1}", uvalue, Res2Str("hours"));
            UpdateTextBlock(txtAccumHumiDamper, text);

            uvalue = Util.CalAddress.mGetConverterAddrToUInt16(data, 311);
            text = string.Format("{0}{1}", uvalue, Res2Str("hours"));
            UpdateTextBlock(txtAccumHumi, text);

            uvalue = Util.CalAddress.mGetConverterAddrToUInt16(data, 312);
            text = string.Format("{0}{1}", uvalue, Res2Str("hours"));
            UpdateTextBlock(txtAccumDehumi, text);
             
            // AO function codes 0, 1 and 2 map to unused, temperature and humidity, and only these
            // codes assign text here. Code 0 also overwrites the live txtAO1 level written from
            // register 215 with "-".
            uvalue = Util.CalAddress.mGetConverterAddrToUInt16(data, 318);
            if (uvalue == 0)
            {
                text = Res2Str("unused");
                UpdateTextBlock(txtAO1, "-");
            }
            else if (uvalue == 1) text = Res2Str("temper");
            else if (uvalue == 2) text = Res2Str("humi");
            
            UpdateTextBlock(txtSetupAO1, text);

            uvalue = Util.CalAddress.mGetConverterAddrToUInt16(data, 319);
            if (uvalue == 0)
            {
                text = Res2Str("unused");
                UpdateTextBlock(txtAO2, "-");
            }
            else if (uvalue == 1) text = Res2Str("temper");
            else if (uvalue == 2) text = Res2Str("humi");
            UpdateTextBlock(txtSetupAO2, text);

            uvalue = Util.CalAddress.mGetConverterAddrToUInt16(data, 320);
            if (uvalue == 0)
            {
                text = Res2Str("unused");
                UpdateTextBlock(txtAO3, "-");
            }
            else if (uvalue == 1) text = Res2Str("temper");
            else if (uvalue == 2) text = Res2Str("humi");
            UpdateTextBlock(txtSetupAO3, text);

            uvalue = Util.CalAddress.mGetConverterAddrToUInt16(data, 321);
            if (uvalue == 0)
            {
                text = Res2Str("unused");
                UpdateTextBlock(txtAO4, "-");
            }
            else if (uvalue == 1) text = Res2Str("temper");
            else if (uvalue == 2) text = Res2Str("humi");
            UpdateTextBlock(txtSetupAO4, text);

            // AO calibrations are signed whole percents. This matches scale 1 and the -20 to 20
            // range in btnSetupAO1Cal_Click.
            value = Util.CalAddress.mGetConverterAddrToInt16(data, 322);
            text = string.Format("{0}%", value);
            UpdateTextBlock(txtSetupAO1Cal, text);

            value = Util.CalAddress.mGetConverterAddrToInt16(data, 323);
            text = string.Format("{0}%", value);
            UpdateTextBlock(txtSetupAO2Cal, text);

            value = Util.CalAddress.mGetConverterAddrToInt16(data, 324);
            text = string.Format("{0}%", value);
            UpdateTextBlock(txtSetupAO3Cal, text);

            value = Util.CalAddress.mGetConverterAddrToInt16(data, 325);
            text = string.Format("{0}%", value);
            UpdateTextBlock(txtSetupAO4Cal, text);

            // Damper limits 326 to 329 are whole percents. The setup handlers bound each limit by
            // the other value of its lower/upper pair.
            value = Util.CalAddress.mGetConverterAddrToInt16(data, 326);
            text = string.Format("{0}%", value);
            UpdateTextBlock(txtSetupTemperDamperLower, text);

            value = Util.CalAddress.mGetConverterAddrToInt16(data, 327);
            text = string.Format("{0}%", value);
            UpdateTextBlock(txtSetupTemperDamperUpper, text);

            value = Util.CalAddress.mGetConverterAddrToInt16(data, 328);
            text = string.Format("{0}%", value);
            UpdateTextBlock(txtSetupHumiDamperLower, text);

            value = Util.CalAddress.mGetConverterAddrToInt16(data, 329);
            text = string.Format("{0}%", value);
            UpdateTextBlock(txtSetupHumiDamperUpper, text);

            // Damper set point and deviation, registers 334 and 335, in tenths like the main set
            // points.
            value = Util.CalAddress.mGetConverterAddrToInt16(data, 334);
            text = string.Format("{0:F1}℃", value * 0.1);
            UpdateTextBlock(txtSetupTemperDamper, text);

            value = Util.CalAddress.mGetConverterAddrToInt16(data, 335);
            text = string.Format("{0:F1}℃", value * 0.1);
            UpdateTextBlock(txtSetupTemperDamperDev, text);

            value = Util.CalAddress.mGetConverterAddrToInt16(data, 336);
            text = string.Format("{0:F1}%", value * 0.1);
            UpdateTextBlock(txtSetupHumiDamper, text);

            value = Util.CalAddress.mGetConverterAddrToInt16(data, 337);
            text = string.Format("{0:F1}%", value * 0.1);
            UpdateTextBlock(txtSetupHumiDamperDev, text);

            value = Util.CalAddress.mGetConverterAddrToInt16(data, 342);
            text = string.Format("{0:F1}℃", value * 0.1);
            UpdateTextBlock(txtSetupSensor2TemperCal, text);

            value = Util.CalAddress.mGetConverterAddrToInt16(data, 343);
            text = string.Format("{0:F1}%", value * 0.1);
            UpdateTextBlock(txtSetupSensor2HumiCal, text);

            // Choice codes in registers 344 to 347 and 350 print the same labels the matching list
            // buttons offer, so a choice made in the dialog reads back with the same text. Only
            // codes 0 and 1 assign text.
            uvalue = Util.CalAddress.mGetConverterAddrToUInt16(data, 344);
            if (uvalue == 0) text = Res2Str("manual");
            else if (uvalue == 1) text = Res2Str("auto");
            UpdateTextBlock(txtSetupAirblowType, text);

            uvalue = Util.CalAddress.mGetConverterAddrToUInt16(data, 345);
            if (uvalue == 0) text = Res2Str("sensor") + "1";
            else if (uvalue == 1) text = Res2Str("sensor") + "2";
            UpdateTextBlock(txtSetupTemperControl, text);

            uvalue = Util.CalAddress.mGetConverterAddrToUInt16(data, 346);
            if (uvalue == 0) text = Res2Str("sensor") + "1";
            else if (uvalue == 1) text = Res2Str("sensor") + "2";
            UpdateTextBlock(txtSetupHumiControl, text);

            uvalue = Util.CalAddress.mGetConverterAddrToUInt16(data, 347);
            if (uvalue == 0) text = Res2Str("indivisual");
            else if (uvalue == 1) text = Res2Str("temper_humi");
            UpdateTextBlock(txtSetupCompStop, text);

            uvalue = Util.CalAddress.mGetConverterAddrToUInt16(data, 350);
            if (uvalue == 0) text = "ON/OFF";
            else if (uvalue == 1) text = Res2Str("proportion");
            UpdateTextBlock(txtSetupDamperControlType, text);

            // Register 351 is a count of events, not seconds. 0 is unused; otherwise the count
            // string is appended.
            uvalue = Util.CalAddress.mGetConverterAddrToUInt16(data, 351);
            if (uvalue == 0) text = Res2Str("unused");
            else text = string.Format("{0}{1}", uvalue, Res2Str("count"));
            UpdateTextBlock(txtSetupAlarmLPUnstable, text);

            // Injection output mode: 0 unused, 1 time, 2 temperature. This is the same list
            // btnSetupInjectionOutput_Click offers.
            uvalue = Util.CalAddress.mGetConverterAddrToUInt16(data, 352);
            if (uvalue == 0) text = Res2Str("unused");
            else if (uvalue == 1) text = Res2Str("time");
            else if (uvalue == 2) text = Res2Str("temper");
            UpdateTextBlock(txtSetupInjectionOutput, text);

            // Stop and output temperatures use 0 as unused. Their setup range starts at 0.1, one
            // raw step above 0.
            value = Util.CalAddress.mGetConverterAddrToInt16(data, 353);
            if (value == 0) text = Res2Str("unused");
            else text = string.Format("{0:F1}℃", value * 0.1);
            UpdateTextBlock(txtSetupComp1StopTemper, text);

            value = Util.CalAddress.mGetConverterAddrToInt16(data, 354);
            if (value == 0) text = Res2Str("unused");
            else text = string.Format("{0:F1}℃", value * 0.1);
            UpdateTextBlock(txtSetupInjection1OutputTemper, text);

            // Stop deviations in registers 355 and 358 have no unused value.
            value = Util.CalAddress.mGetConverterAddrToInt16(data, 355);
            text = string.Format("{0:F1}℃", value * 0.1);
            UpdateTextBlock(txtSetupInjection1StopDev, text);

            value = Util.CalAddress.mGetConverterAddrToInt16(data, 356);
            if (value == 0) text = Res2Str("unused");
            else text = string.Format("{0:F1}℃", value * 0.1);
            UpdateTextBlock(txtSetupComp2StopTemper, text);

            value = Util.CalAddress.mGetConverterAddrToInt16(data, 357);
            if (value == 0) text = Res2Str("unused");
            else text = string.Format("{0:F1}℃", value * 0.1);
            UpdateTextBlock(txtSetupInjection2OutputTemper, text);

            value = Util.CalAddress.mGetConverterAddrToInt16(data, 358);
            text = string.Format("{0:F1}℃", value * 0.1);
            UpdateTextBlock(txtSetupInjection2StopDev, text);

            // The injection delay prints as seconds for every value. Unlike the other delays, 0
            // gets no unused label.
            uvalue = Util.CalAddress.mGetConverterAddrToUInt16(data, 359);
            text = string.Format("{0}{1}", uvalue, Res2Str("sec"));
            UpdateTextBlock(txtSetupInjectionDelay, text);

            value = Util.CalAddress.mGetConverterAddrToInt16(data, 360);
            text = string.Format("{0:F1}℃", value * 0.1);
            UpdateTextBlock(txtSetupDischarge1Cal, text);

            value = Util.CalAddress.mGetConverterAddrToInt16(data, 361);
            text = string.Format("{0:F1}℃", value * 0.1);
            UpdateTextBlock(txtSetupDischarge2Cal, text);
            
            // Called last, so the graph gets all four values from this same frame.
            UpdateRealtimeGraph(curtemper, curhumi, discharge1, discharge2);
        }

        /// <summary>
        /// Queues the graph update on the plotter's dispatcher with BeginInvoke and returns without
        /// waiting. The series collections the plotter reads are therefore only changed on its
        /// thread. Unlike UpdateStoryBoard, this queues the call even when it is already on that
        /// thread.
        /// </summary>
        private void UpdateRealtimeGraph(double value1, double value2, double value3, double value4)
        {
            var dispatcher = realtimePlotter.Dispatcher;
            dispatcher.BeginInvoke(new UpdateRealtimGraphDelegate(UpdateRealtimeGraphCall), value1, value2, value3, value4);
        }

        /// <summary>
        /// Removes points older than the graph width, skips a point that is not newer than the last
        /// one, then appends one point to each series. Any exception is caught and logged with its
        /// stack trace, so it does not escape into the dispatcher.
        /// </summary>
        private void UpdateRealtimeGraphCall(double value1, double value2, double value3, double value4)
        {
            // Taken once, so all four new points get the same timestamp.
            DateTime cur_date = DateTime.Now;
            try
            {                
                RealtimeGraphItem item = default;

                // Removes points from the front while the first series' oldest point is older than
                // RealtimeGraphWidth times 60 seconds. With a width of 10 that limit is 600
                // seconds: a point 601 seconds old is removed, and one 599 seconds old ends the
                // loop. Each pass removes one point from every series, keeping the four the same
                // length and aligned by index.
                while (true)
                {
                    if (rtgraph_col1.Count > 0)
                    {
                        item = rtgraph_col1[0];
                        if ((DateTime.Now - item.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                        {
                            if (rtgraph_col1 != null && rtgraph_col1.Count > 0)
                                rtgraph_col1.RemoveAt(0);
                            if (rtgraph_col2 != null && rtgraph_col2.Count > 0)
                                rtgraph_col2.RemoveAt(0);
                            if (rtgraph_col3 != null && rtgraph_col3.Count > 0)
                                rtgraph_col3.RemoveAt(0);
                            if (rtgraph_col4 != null && rtgraph_col4.Count > 0)
                                rtgraph_col4.RemoveAt(0);
                        }
                        else
                            break;
                    }
                    else
                        break;
                }

                // Nothing is added if the newest point is not earlier than cur_date. This keeps
                // Date strictly increasing along each series, for example when two updates read
                // the same DateTime.Now value.
                if (rtgraph_col1.Count > 0)
                {
                    item = rtgraph_col1[rtgraph_col1.Count - 1];
                    if (cur_date <= item.Date)
                        return;
                }

                // Repeats the same trim before appending, this time keyed on the second series'
                // oldest point.
                while (true)
                {
                    if (rtgraph_col2.Count > 0)
                    {
                        item = rtgraph_col2[0];
                        if ((DateTime.Now - item.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                        {
                            if (rtgraph_col1 != null && rtgraph_col1.Count > 0)
                                rtgraph_col1.RemoveAt(0);
                            if (rtgraph_col2 != null && rtgraph_col2.Count > 0)
                                rtgraph_col2.RemoveAt(0);
                            if (rtgraph_col3 != null && rtgraph_col3.Count > 0)
                                rtgraph_col3.RemoveAt(0);
                            if (rtgraph_col4 != null && rtgraph_col4.Count > 0)
                                rtgraph_col4.RemoveAt(0);
                        }
                        else
                            break;
                    }
                    else
                        break;
                }

                // The four adds share cur_date, so each index holds one moment across all four
                // series.
                rtgraph_col1.Add(new RealtimeGraphItem { Date = cur_date, Rate = value1 });
                rtgraph_col2.Add(new RealtimeGraphItem { Date = cur_date, Rate = value2 });
                rtgraph_col3.Add(new RealtimeGraphItem { Date = cur_date, Rate = value3 });
                rtgraph_col4.Add(new RealtimeGraphItem { Date = cur_date, Rate = value4 });                
            }
            catch (Exception ex)
            {
                // The log text carries the class and method name ahead of the exception message
                // and stack trace.
                Util.Logging.PrintLog("DV_WDDDC470CyvitixV101::UpdateRealtimeGraphCall() : " + ex.Message + "\n" + ex.StackTrace);
            }
        }

        #region Parameter Setup
        /// <summary>
        /// Register 258 in tenths: the scale 10 matches the 0.1 factor UpdateUI applies to this
        /// register. The -20 to 80 bounds match the range shown in the prompt.
        /// </summary>
        private void btnSetupTemper_Click(object sender, RoutedEventArgs e)
        {
            string msg = string.Format("{0}:-20.0~80.0℃", Res2Str("range"));
            SetupControllerValue(sender, "℃", 258, 10, msg, -20, 80);
        }

        /// <summary>
        /// Humidity set point, register 259, in tenths over 0 to 100.
        /// </summary>
        private void btnSetupHumi_Click(object sender, RoutedEventArgs e)
        {
            string msg = string.Format("{0}:0~100.0%", Res2Str("range"));
            SetupControllerValue(sender, "%", 259, 10, msg, 0, 100);
        }

        /// <summary>
        /// Temperature deviation, register 260, in tenths over 0.1 to 10.
        /// </summary>
        private void btnSetupTemperDev_Click(object sender, RoutedEventArgs e)
        {
            string msg = string.Format("{0}:0.1~10.0℃", Res2Str("range"));
            SetupControllerValue(sender, "℃", 260, 10, msg, 0.1, 10);
        }

        /// <summary>
        /// Register 261 goes through the matched-value helper with 0 as the value labelled unused,
        /// which is the raw value UpdateUI prints as unused here. These deviation buttons pass
        /// false as the flag, where the time settings pass true.
        /// </summary>
        private void btnSetupHumiDev_Click(object sender, RoutedEventArgs e)
        {
            string msg = string.Format("{0}:0.1~10.0%", Res2Str("range"));
            SetupControllerValue_SingleMatchedValue(sender, "%", 261, 10, msg, 0.1, 10, false, 0, Res2Str("unused"));
        }

        private void btnSetupDehumiDev_Click(object sender, RoutedEventArgs e)
        {
            string msg = string.Format("{0}:0.1~10.0%", Res2Str("range"));
            SetupControllerValue_SingleMatchedValue(sender, "%", 262, 10, msg, 0.1, 10, false, 0, Res2Str("unused"));
        }

        /// <summary>
        /// Damper temperature set point 334 and deviation 335 use the same scale and ranges as the
        /// main set point and deviation.
        /// </summary>
        private void btnSetupTemperDamper_Click(object sender, RoutedEventArgs e)
        {
            string msg = string.Format("{0}:-20.0~80.0℃", Res2Str("range"));
            SetupControllerValue(sender, "℃", 334, 10, msg, -20, 80);
        }

        private void btnSetupTemperDamperDev_Click(object sender, RoutedEventArgs e)
        {
            string msg = string.Format("{0}:0.1~10.0℃", Res2Str("range"));
            SetupControllerValue(sender, "℃", 335, 10, msg, 0.1, 10);
        }

        /// <summary>
        /// Humidity damper set point 336 and deviation 337, in tenths, use the same ranges as
        /// registers 259 and 262.
        /// </summary>
        private void btnSetupHumiDamper_Click(object sender, RoutedEventArgs e)
        {
            string msg = string.Format("{0}:0~100.0%", Res2Str("range"));
            SetupControllerValue(sender, "%", 336, 10, msg, 0, 100);
        }

        private void btnSetupHumiDamperDev_Click(object sender, RoutedEventArgs e)
        {
            string msg = string.Format("{0}:0.1~10.0%", Res2Str("range"));
            SetupControllerValue(sender, "%", 337, 10, msg, 0.1, 10);
        }

        /// <summary>
        /// Outage recovery delay, register 248, in whole seconds (scale 1) from 1 to 250. 0 is the
        /// matched unused value, which UpdateUI prints as unused.
        /// </summary>
        private void btnSetupOutageRecovery_Click(object sender, RoutedEventArgs e)
        {
            string msg = string.Format("{0}:1~250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 248, 1, msg, 1, 250, true, 0, Res2Str("unused"));
        }

        private void btnSetupStopDelay_Click(object sender, RoutedEventArgs e)
        {
            string msg = string.Format("{0}:1~250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 249, 1, msg, 1, 250, true, 0, Res2Str("unused"));
        }

        private void btnSetupCompDelay_Click(object sender, RoutedEventArgs e)
        {            
            string unit_str = Res2Str("sec");
            string msg = string.Format("{0}:1~250{1}", Res2Str("range"), unit_str);
            SetupControllerValue_SingleMatchedValue(sender, unit_str, 250, 1, msg, 1, 250, true, 0, Res2Str("unused"));
        }

        /// <summary>
        /// Compressor restart, register 251, allows up to 600 seconds. It is the only delay in this
        /// region above 250.
        /// </summary>
        private void btnSetupCompRestart_Click(object sender, RoutedEventArgs e)
        {
            string unit_str = Res2Str("sec");
            string msg = string.Format("{0}:1~600{1}", Res2Str("range"), unit_str);
            SetupControllerValue_SingleMatchedValue(sender, unit_str, 251, 1, msg, 1, 600, true, 0, Res2Str("unused"));
        }

        private void btnSetupPumpDown_Click(object sender, RoutedEventArgs e)
        {
            string unit_str = Res2Str("sec");
            string msg = string.Format("{0}:1~250{1}", Res2Str("range"), unit_str);
            SetupControllerValue_SingleMatchedValue(sender, unit_str, 253, 1, msg, 1, 250, true, 0, Res2Str("unused"));
        }

        /// <summary>
        /// List choices for register 0x0158 (344), with the current value taken from recent_data
        /// index 144. Index and register differ by 200 here. The same offset holds for the other
        /// list handlers and the power handler, for example index 118 with register 318 and index
        /// 44 with 0xF4.
        /// </summary>
        private void btnSetupAirblowType_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("manual"));
            items.Add(1, Res2Str("auto"));

            SetupControllerListValue(sender, controller.recent_data[144], 0x0158, true, items);
        }

        /// <summary>
        /// Temperature control sensor, register 0x0159 (345), current value from index 145.
        /// </summary>
        private void btnSetupTemperControl_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("sensor") + "1");
            items.Add(1, Res2Str("sensor") + "2");

            SetupControllerListValue(sender, controller.recent_data[145], 0x0159, true, items);
        }

        /// <summary>
        /// Humidity control sensor, register 0x015A (346), current value from index 146.
        /// </summary>
        private void btnSetupHumiControl_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("sensor") + "1");
            items.Add(1, Res2Str("sensor") + "2");

            SetupControllerListValue(sender, controller.recent_data[146], 0x015A, true, items);
        }

        /// <summary>
        /// Register 347 is given in decimal here, unlike the hex registers above; the current value
        /// comes from index 147.
        /// </summary>
        private void btnSetupCompStop_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("indivisual"));
            items.Add(1, Res2Str("temper_humi"));

            SetupControllerListValue(sender, controller.recent_data[147], 347, true, items);
        }

        /// <summary>
        /// Damper control type, register 350 and index 150. The first label is fixed text, not a
        /// resource, matching what UpdateUI prints for code 0.
        /// </summary>
        private void btnSetupDamperControlType_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, "ON/OFF");
            items.Add(1, Res2Str("proportion"));

            SetupControllerListValue(sender, controller.recent_data[150], 350, true, items);
        }
        #endregion

        #region Alarm Setup
        /// <summary>
        /// Alarm delays for registers 287 to 295 and 298 share one form: whole seconds from 1 to
        /// 250, scale 1, and 0 as the unused value.
        /// </summary>
        private void btnSetupAlarmAirblower_Click(object sender, RoutedEventArgs e)
        {
            string unit_str = Res2Str("sec");
            string msg = string.Format("{0}:1~250{1}", Res2Str("range"), unit_str);
            SetupControllerValue_SingleMatchedValue(sender, unit_str, 287, 1, msg, 1, 250, true, 0, Res2Str("unused"));
        }

        private void btnSetupAlarmLP_Click(object sender, RoutedEventArgs e)
        {
            string unit_str = Res2Str("sec");
            string msg = string.Format("{0}:1~250{1}", Res2Str("range"), unit_str);
            SetupControllerValue_SingleMatchedValue(sender, unit_str, 288, 1, msg, 1, 250, true, 0, Res2Str("unused"));
        }

        private void btnSetupAlarmHP_Click(object sender, RoutedEventArgs e)
        {
            string unit_str = Res2Str("sec");
            string msg = string.Format("{0}:1~250{1}", Res2Str("range"), unit_str);
            SetupControllerValue_SingleMatchedValue(sender, unit_str, 289, 1, msg, 1, 250, true, 0, Res2Str("unused"));
        }

        private void btnSetupAlarmComp_Click(object sender, RoutedEventArgs e)
        {
            string unit_str = Res2Str("sec");
            string msg = string.Format("{0}:1~250{1}", Res2Str("range"), unit_str);
            SetupControllerValue_SingleMatchedValue(sender, unit_str, 290, 1, msg, 1, 250, true, 0, Res2Str("unused"));
        }

        private void btnSetupAlarmCompOverheat_Click(object sender, RoutedEventArgs e)
        {
            string unit_str = Res2Str("sec");
            string msg = string.Format("{0}:1~250{1}", Res2Str("range"), unit_str);
            SetupControllerValue_SingleMatchedValue(sender, unit_str, 291, 1, msg, 1, 250, true, 0, Res2Str("unused"));
        }

        private void btnSetupAlarmTemperDamper_Click(object sender, RoutedEventArgs e)
        {
            string unit_str = Res2Str("sec");
            string msg = string.Format("{0}:1~250{1}", Res2Str("range"), unit_str);
            SetupControllerValue_SingleMatchedValue(sender, unit_str, 292, 1, msg, 1, 250, true, 0, Res2Str("unused"));
        }

        private void btnSetupAlarmHumiDamper_Click(object sender, RoutedEventArgs e)
        {
            string unit_str = Res2Str("sec");
            string msg = string.Format("{0}:1~250{1}", Res2Str("range"), unit_str);
            SetupControllerValue_SingleMatchedValue(sender, unit_str, 293, 1, msg, 1, 250, true, 0, Res2Str("unused"));
        }

        private void btnSetupAlarmHumi_Click(object sender, RoutedEventArgs e)
        {
            string unit_str = Res2Str("sec");
            string msg = string.Format("{0}:1~250{1}", Res2Str("range"), unit_str);
            SetupControllerValue_SingleMatchedValue(sender, unit_str, 294, 1, msg, 1, 250, true, 0, Res2Str("unused"));
        }

        private void btnSetupAlarmDehumi_Click(object sender, RoutedEventArgs e)
        {
            string unit_str = Res2Str("sec");
            string msg = string.Format("{0}:1~250{1}", Res2Str("range"), unit_str);
            SetupControllerValue_SingleMatchedValue(sender, unit_str, 295, 1, msg, 1, 250, true, 0, Res2Str("unused"));
        }

        private void btnSetupAlarmRemote_Click(object sender, RoutedEventArgs e)
        {
            string unit_str = Res2Str("sec");
            string msg = string.Format("{0}:1~250{1}", Res2Str("range"), unit_str);
            SetupControllerValue_SingleMatchedValue(sender, unit_str, 298, 1, msg, 1, 250, true, 0, Res2Str("unused"));
        }

        private void btnSetupAlarmHighTemper_Click(object sender, RoutedEventArgs e)
        {
            string unit_str = "℃";
            string msg = string.Format("{0}:-20.0~80.0{1}", Res2Str("range"), unit_str);
            // 0x00FE is register 254. The matched value -201 (-20.1℃) is written as is; it is the
            // raw value UpdateUI shows as "unused". This lets "unused" sit just below the -20.0
            // minimum.
            SetupControllerValue_SingleMatchedValue(sender, unit_str, 0x00FE, 10, msg, -20, 80, true, -201, Res2Str("unused"));
        }

        private void btnSetupAlarmLowTemper_Click(object sender, RoutedEventArgs e)
        {
            string unit_str = "℃";
            string msg = string.Format("{0}:-20.0~80.0{1}", Res2Str("range"), unit_str);
            // 0xFF is register 255. It uses the same -201 matched value as the high temperature
            // alarm.
            SetupControllerValue_SingleMatchedValue(sender, unit_str, 0xFF, 10, msg, -20, 80, true, -201, Res2Str("unused"));
        }

        private void btnSetupAlarmHighHumi_Click(object sender, RoutedEventArgs e)
        {
            string unit_str = "%";
            string msg = string.Format("{0}:0~100.0{1}", Res2Str("range"), unit_str);
            // 0x0100 is register 256. The matched value -1 (-0.1%) is written as is, the raw
            // value UpdateUI shows as "unused".
            SetupControllerValue_SingleMatchedValue(sender, unit_str, 0x0100, 10, msg, 0, 100, true, -1, Res2Str("unused"));
        }

        /// <summary>
        /// 0x0101 is register 257, the low humidity alarm UpdateUI reads. It shares the -1 unused
        /// value with the high humidity alarm.
        /// </summary>
        private void btnSetupAlarmLowHumi_Click(object sender, RoutedEventArgs e)
        {
            string unit_str = "%";
            string msg = string.Format("{0}:0~100.0{1}", Res2Str("range"), unit_str);
            SetupControllerValue_SingleMatchedValue(sender, unit_str, 0x0101, 10, msg, 0, 100, true, -1, Res2Str("unused"));
        }

        /// <summary>
        /// Register 351 takes a count from 1 to 20, with 0 as unused, matching UpdateUI's count
        /// display.
        /// </summary>
        private void btnSetupAlarmLPUnstable_Click(object sender, RoutedEventArgs e)
        {
            string unit_str = Res2Str("count");
            string msg = string.Format("{0}:1~20{1}", Res2Str("range"), unit_str);
            SetupControllerValue_SingleMatchedValue(sender, unit_str, 351, 1, msg, 1, 20, true, 0, Res2Str("unused"));
        }
        #endregion

        #region
        /// <summary>
        /// Sensor calibrations (305, 306, 342, 343) and discharge calibrations (360, 361) go
        /// through ParameterSetupControllerValue in tenths over -20.0 to 20.0, so negative offsets
        /// can be entered. No unused value applies to them.
        /// </summary>
        private void btnSetupSensor1TemperCal_Click(object sender, RoutedEventArgs e)
        {
            string msg = string.Format("{0}:-20.0~20.0℃", Res2Str("range"));
            ParameterSetupControllerValue(sender, "℃", 305, 10, msg, -20, 20);
        }

        private void btnSetupSensor1HumiCal_Click(object sender, RoutedEventArgs e)
        {
            string msg = string.Format("{0}:-20.0~20.0%", Res2Str("range"));
            ParameterSetupControllerValue(sender, "%", 306, 10, msg, -20, 20);
        }

        private void btnSetupSensor2TemperCal_Click(object sender, RoutedEventArgs e)
        {
            string msg = string.Format("{0}:-20.0~20.0℃", Res2Str("range"));
            ParameterSetupControllerValue(sender, "℃", 342, 10, msg, -20, 20);
        }

        private void btnSetupSensor2HumiCal_Click(object sender, RoutedEventArgs e)
        {
            string msg = string.Format("{0}:-20.0~20.0%", Res2Str("range"));
            ParameterSetupControllerValue(sender, "%", 343, 10, msg, -20, 20);
        }

        private void btnSetupDischarge1Cal_Click(object sender, RoutedEventArgs e)
        {
            string msg = string.Format("{0}:-20.0~20.0℃", Res2Str("range"));
            ParameterSetupControllerValue(sender, "℃", 360, 10, msg, -20, 20);
        }

        private void btnSetupDischarge2Cal_Click(object sender, RoutedEventArgs e)
        {
            string msg = string.Format("{0}:-20.0~20.0℃", Res2Str("range"));
            ParameterSetupControllerValue(sender, "℃", 361, 10, msg, -20, 20);
        }

        /// <summary>
        /// AO1 function, register 318, with its current value from index 118. Choosing 0 makes
        /// UpdateUI show "-" for that output's live level.
        /// </summary>
        private void btnSetupAO1_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("temper"));
            items.Add(2, Res2Str("humi"));

            SetupControllerListValue(sender, controller.recent_data[118], 318, true, items);
        }

        private void btnSetupAO2_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("temper"));
            items.Add(2, Res2Str("humi"));

            SetupControllerListValue(sender, controller.recent_data[119], 319, true, items);
        }

        private void btnSetupAO3_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("temper"));
            items.Add(2, Res2Str("humi"));

            SetupControllerListValue(sender, controller.recent_data[120], 320, true, items);
        }

        private void btnSetupAO4_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("temper"));
            items.Add(2, Res2Str("humi"));

            SetupControllerListValue(sender, controller.recent_data[121], 321, true, items);
        }

        /// <summary>
        /// AO1 calibration, register 322, in whole percents (scale 1) from -20 to 20.
        /// </summary>
        private void btnSetupAO1Cal_Click(object sender, RoutedEventArgs e)
        {
            string msg = string.Format("{0}:-20~20%", Res2Str("range"));
            ParameterSetupControllerValue(sender, "%", 322, 1, msg, -20, 20);
        }

        private void btnSetupAO2Cal_Click(object sender, RoutedEventArgs e)
        {
            string msg = string.Format("{0}:-20~20%", Res2Str("range"));
            ParameterSetupControllerValue(sender, "%", 323, 1, msg, -20, 20);
        }

        private void btnSetupAO3Cal_Click(object sender, RoutedEventArgs e)
        {
            string msg = string.Format("{0}:-20~20%", Res2Str("range"));
            ParameterSetupControllerValue(sender, "%", 324, 1, msg, -20, 20);
        }

        private void btnSetupAO4Cal_Click(object sender, RoutedEventArgs e)
        {
            string msg = string.Format("{0}:-20~20%", Res2Str("range"));
            ParameterSetupControllerValue(sender, "%", 325, 1, msg, -20, 20);
        }

        /// <summary>
        /// The upper temperature damper limit, register 327, cannot be set below the current lower
        /// limit. Index 126 holds register 326, which btnSetupTemperDamperLower writes. With a
        /// lower limit of 30, the allowed range is 30 to 100%.
        /// </summary>
        private void btnSetupTemperDamperUpper_Click(object sender, RoutedEventArgs e)
        {            
            int limit = controller.recent_data[126];

            string msg = string.Format("{0}:{1}~100%", Res2Str("range"), limit);
            ParameterSetupControllerValue(sender, "%", 327, 1, msg, limit, 100);
        }

        /// <summary>
        /// The lower limit, register 326, is capped by the current upper limit at index 127
        /// (register 327). With an upper limit of 80, the range is 0 to 80%.
        /// </summary>
        private void btnSetupTemperDamperLower_Click(object sender, RoutedEventArgs e)
        {
            int limit = controller.recent_data[127];

            string msg = string.Format("{0}:0~{1}%", Res2Str("range"), limit);
            ParameterSetupControllerValue(sender, "%", 326, 1, msg, 0, limit);
        }

        /// <summary>
        /// Humidity damper upper limit, register 329, bounded below by the lower limit at index 128
        /// (register 328).
        /// </summary>
        private void btnSetupHumiDamperUpper_Click(object sender, RoutedEventArgs e)
        {
            int limit = controller.recent_data[128];

            string msg = string.Format("{0}:{1}~100%", Res2Str("range"), limit);
            ParameterSetupControllerValue(sender, "%", 329, 1, msg, limit, 100);
        }

        /// <summary>
        /// Humidity damper lower limit, register 328, bounded above by the upper limit at index 129
        /// (register 329).
        /// </summary>
        private void btnSetupHumiDamperLower_Click(object sender, RoutedEventArgs e)
        {
            int limit = controller.recent_data[129];

            string msg = string.Format("{0}:0~{1}%", Res2Str("range"), limit);
            ParameterSetupControllerValue(sender, "%", 328, 1, msg, 0, limit);
        }

        /// <summary>
        /// Injection output mode, register 352 and index 152, with the same three codes UpdateUI
        /// prints.
        /// </summary>
        private void btnSetupInjectionOutput_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("time"));
            items.Add(2, Res2Str("temper"));

            SetupControllerListValue(sender, controller.recent_data[152], 352, true, items);
        }

        /// <summary>
        /// Stop temperature, register 353, in tenths from 0.1 to 150.0, with 0 as unused. 0 is the
        /// raw value UpdateUI prints as unused.
        /// </summary>
        private void btnSetupComp1StopTemper_Click(object sender, RoutedEventArgs e)
        {
            string unit_str = "℃";
            string msg = string.Format("{0}:0.1~150.0{1}", Res2Str("range"), unit_str);
            SetupControllerValue_SingleMatchedValue(sender, unit_str, 353, 10, msg, 0.1, 150, true, 0, Res2Str("unused"));
        }

        private void btnSetupInjection1OutputTemper_Click(object sender, RoutedEventArgs e)
        {
            string unit_str = "℃";
            string msg = string.Format("{0}:0.1~150.0{1}", Res2Str("range"), unit_str);
            SetupControllerValue_SingleMatchedValue(sender, unit_str, 354, 10, msg, 0.1, 150, true, 0, Res2Str("unused"));
        }

        /// <summary>
        /// Stop deviation, register 355, has no unused value, so it uses
        /// ParameterSetupControllerValue.
        /// </summary>
        private void btnSetupInjection1StopDev_Click(object sender, RoutedEventArgs e)
        {
            string msg = string.Format("{0}:0.1~10.0℃", Res2Str("range"));
            ParameterSetupControllerValue(sender, "℃", 355, 10, msg, 0.1, 10);
        }

        private void btnSetupComp2StopTemper_Click(object sender, RoutedEventArgs e)
        {
            string unit_str = "℃";
            string msg = string.Format("{0}:0.1~150.0{1}", Res2Str("range"), unit_str);
            SetupControllerValue_SingleMatchedValue(sender, unit_str, 356, 10, msg, 0.1, 150, true, 0, Res2Str("unused"));
        }

        private void btnSetupInjection2OutputTemper_Click(object sender, RoutedEventArgs e)
        {
            string unit_str = "℃";
            string msg = string.Format("{0}:0.1~150.0{1}", Res2Str("range"), unit_str);
            SetupControllerValue_SingleMatchedValue(sender, unit_str, 357, 10, msg, 0.1, 150, true, 0, Res2Str("unused"));
        }

        private void btnSetupInjection2StopDev_Click(object sender, RoutedEventArgs e)
        {
            string msg = string.Format("{0}:0.1~10.0℃", Res2Str("range"));
            ParameterSetupControllerValue(sender, "℃", 358, 10, msg, 0.1, 10);
        }

        /// <summary>
        /// Injection delay, register 359, in whole seconds from 1 to 250, with no unused value.
        /// </summary>
        private void btnSetupInjectionDelay_Click(object sender, RoutedEventArgs e)
        {
            string unit_str = Res2Str("sec");
            string msg = string.Format("{0}:1~250{1}", Res2Str("range"), unit_str);    
            ParameterSetupControllerValue(sender, unit_str, 359, 1, msg, 1, 250);
        }
        #endregion

        /// <summary>
        /// Opens the schedule dialog and fills it from recent_data. After OK it writes back only
        /// the values that differ from what was loaded, one register at a time.
        /// </summary>
        private void chkShowSchedule_Click(object sender, RoutedEventArgs e)
        {
            // Returns without doing anything if the sender is not a CheckBox.
            CheckBox cb = sender as CheckBox;
            if (cb == null) return;

            // The checkbox works as a button: it is unchecked at once, so it never stays ticked.
            cb.IsChecked = false;

            ScheduleWndForMushroomDryerV151 schedule_wnd = new ScheduleWndForMushroomDryerV151();

            bool isChanged = false;
            bool bUseSchedule = false;
            // Copies of the combo indexes as loaded, one per weekday from Sunday (0) to Saturday
            // (6). They are compared after the dialog closes to find what changed.
            int[] orgStartTime = new int[7];
            int[] orgEndTime = new int[7];

            // A nonzero value at index 136 means the schedule is on. bUseSchedule keeps that state
            // for the comparison after the dialog.
            if (controller.recent_data[136] > 0)
            {
                schedule_wnd.chkUseSchedule.IsChecked = true;
                bUseSchedule = true;
            }

            // Start times are loaded as the combo index itself. End times are stored one higher
            // than the combo index, so a raw end of 5 selects index 4, and the writes below add 1
            // back. Sunday reads indexes 137 and 144, and each later day adds one to both. A raw
            // end of 0 gives -1, which WPF treats as no selection.
            schedule_wnd.cmbSundayStartTime.SelectedIndex = controller.recent_data[137];
            schedule_wnd.cmbSundayEndTime.SelectedIndex = controller.recent_data[144] - 1;
            orgStartTime[0] = schedule_wnd.cmbSundayStartTime.SelectedIndex;            
            orgEndTime[0] = schedule_wnd.cmbSundayEndTime.SelectedIndex;
            
            schedule_wnd.cmbMondayStartTime.SelectedIndex = controller.recent_data[138];
            schedule_wnd.cmbMondayEndTime.SelectedIndex = controller.recent_data[145] - 1;
            orgStartTime[1] = schedule_wnd.cmbMondayStartTime.SelectedIndex;
            orgEndTime[1] = schedule_wnd.cmbMondayEndTime.SelectedIndex;

            schedule_wnd.cmbTuesdayStartTime.SelectedIndex = controller.recent_data[139];
            schedule_wnd.cmbTuesdayEndTime.SelectedIndex = controller.recent_data[146] - 1;
            orgStartTime[2] = schedule_wnd.cmbTuesdayStartTime.SelectedIndex;
            orgEndTime[2] = schedule_wnd.cmbTuesdayEndTime.SelectedIndex;

            schedule_wnd.cmbWednsdayStartTime.SelectedIndex = controller.recent_data[140];
            schedule_wnd.cmbWednsdayEndTime.SelectedIndex = controller.recent_data[147] - 1;
            orgStartTime[3] = schedule_wnd.cmbWednsdayStartTime.SelectedIndex;
            orgEndTime[3] = schedule_wnd.cmbWednsdayEndTime.SelectedIndex;

            schedule_wnd.cmbThursdayStartTime.SelectedIndex = controller.recent_data[141];
            schedule_wnd.cmbThursdayEndTime.SelectedIndex = controller.recent_data[148] - 1;
            orgStartTime[4] = schedule_wnd.cmbThursdayStartTime.SelectedIndex;
            orgEndTime[4] = schedule_wnd.cmbThursdayEndTime.SelectedIndex;

            schedule_wnd.cmbFridayStartTime.SelectedIndex = controller.recent_data[142];
            schedule_wnd.cmbFridayEndTime.SelectedIndex = controller.recent_data[149] - 1;
            orgStartTime[5] = schedule_wnd.cmbFridayStartTime.SelectedIndex;
            orgEndTime[5] = schedule_wnd.cmbFridayEndTime.SelectedIndex;

            schedule_wnd.cmbSaturdayStartTime.SelectedIndex = controller.recent_data[143];
            schedule_wnd.cmbSaturdayEndTime.SelectedIndex = controller.recent_data[150] - 1;
            orgStartTime[6] = schedule_wnd.cmbSaturdayStartTime.SelectedIndex;
            orgEndTime[6] = schedule_wnd.cmbSaturdayEndTime.SelectedIndex;

            // Permission and running-state checks happen only after the user confirms. A normal
            // user, or a controller that is running, gets an error message and nothing is written,
            // so the edits made in the dialog are dropped.
            if (schedule_wnd.ShowDialog().Value)
            {
                if (this.OwnerAuthority == UserAuthority.NORMAL)
                {
                    MessageBox.Show(Res2Str("cant_set_value_unauth_user"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Error);
                    return;
                }
                else if (controller.IsRunning)
                {
                    MessageBox.Show(Res2Str("cant_change_on_running"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Error);
                    return;
                }

                // Registers 0x150 to 0x15E hold, in order, the on/off flag, seven start times from
                // Sunday, then seven end times. Only the first write that happens passes msg;
                // after that isChanged selects the overload without it.
                ushort uvalue = 0;
                ushort address = 0x150;
                string msg = Res2Str("changed_schedule");
                // The dialog's checkbox is compared with the state that was loaded. Turning it off
                // and back on again therefore writes nothing.
                if (bUseSchedule != schedule_wnd.chkUseSchedule.IsChecked.Value)
                {
                    SetValueForController(address, schedule_wnd.chkUseSchedule.IsChecked.Value? 1: 0, msg);
                    
                    // A 100 ms pause follows each write. It runs on the UI thread, so writing all
                    // fifteen registers holds the window for about 1.5 seconds.
                    System.Threading.Thread.Sleep(100);

                    isChanged = true;
                }

                address = 0x151;
                // Sunday start, register 0x151. The combo index is written as is.
                if (orgStartTime[0] != schedule_wnd.cmbSundayStartTime.SelectedIndex)
                {
                    uvalue = (ushort)schedule_wnd.cmbSundayStartTime.SelectedIndex;

                    if (isChanged)
                        SetValueForController(address, uvalue);
                    else
                        SetValueForController(address, uvalue, msg);

                    isChanged = true;
                    System.Threading.Thread.Sleep(100);
                }

                address = 0x152;
                if (orgStartTime[1] != schedule_wnd.cmbMondayStartTime.SelectedIndex)
                {
                    uvalue = (ushort)schedule_wnd.cmbMondayStartTime.SelectedIndex;

                    if (isChanged)
                        SetValueForController(address, uvalue);
                    else
                        SetValueForController(address, uvalue, msg);

                    isChanged = true;
                    System.Threading.Thread.Sleep(100);
                }

                address = 0x153;
                if (orgStartTime[2] != schedule_wnd.cmbTuesdayStartTime.SelectedIndex)
                {
                    uvalue = (ushort)schedule_wnd.cmbTuesdayStartTime.SelectedIndex;

                    if (isChanged)
                        SetValueForController(address, uvalue);
                    else
                        SetValueForController(address, uvalue, msg);

                    isChanged = true;
                    System.Threading.Thread.Sleep(100);
                }

                address = 0x154;
                if (orgStartTime[3] != schedule_wnd.cmbWednsdayStartTime.SelectedIndex)
                {
                    uvalue = (ushort)schedule_wnd.cmbWednsdayStartTime.SelectedIndex;

                    if (isChanged)
                        SetValueForController(address, uvalue);
                    else
                        SetValueForController(address, uvalue, msg);

                    isChanged = true;
                    System.Threading.Thread.Sleep(100);
                }

                address = 0x155;
                if (orgStartTime[4] != schedule_wnd.cmbThursdayStartTime.SelectedIndex)
                {
                    uvalue = (ushort)schedule_wnd.cmbThursdayStartTime.SelectedIndex;

                    if (isChanged)
                        SetValueForController(address, uvalue);
                    else
                        SetValueForController(address, uvalue, msg);

                    isChanged = true;
                    System.Threading.Thread.Sleep(100);
                }

                address = 0x156;
                if (orgStartTime[5] != schedule_wnd.cmbFridayStartTime.SelectedIndex)
                {
                    uvalue = (ushort)schedule_wnd.cmbFridayStartTime.SelectedIndex;

                    if (isChanged)
                        SetValueForController(address, uvalue);
                    else
                        SetValueForController(address, uvalue, msg);

                    isChanged = true;
                    System.Threading.Thread.Sleep(100);
                }

                address = 0x157;
                if (orgStartTime[6] != schedule_wnd.cmbSaturdayStartTime.SelectedIndex)
                {
                    uvalue = (ushort)schedule_wnd.cmbSaturdayStartTime.SelectedIndex;

                    if (isChanged)
                        SetValueForController(address, uvalue);
                    else
                        SetValueForController(address, uvalue, msg);

                    isChanged = true;
                    System.Threading.Thread.Sleep(100);
                }

                address = 0x158;
                // Sunday end, register 0x158. The combo index plus 1 is written, reversing the -1
                // applied when the dialog was filled; choosing index 3 writes 4.
                if (orgEndTime[0] != schedule_wnd.cmbSundayEndTime.SelectedIndex)
                {
                    uvalue = (ushort)(schedule_wnd.cmbSundayEndTime.SelectedIndex+1);

                    if (isChanged)
                        SetValueForController(address, uvalue);
                    else
                        SetValueForController(address, uvalue, msg);

                    isChanged = true;
                    System.Threading.Thread.Sleep(100);
                }

                address = 0x159;
                if (orgEndTime[1] != schedule_wnd.cmbMondayEndTime.SelectedIndex)
                {
                    uvalue = (ushort)(schedule_wnd.cmbMondayEndTime.SelectedIndex + 1);

                    if (isChanged)
                        SetValueForController(address, uvalue);
                    else
                        SetValueForController(address, uvalue, msg);

                    isChanged = true;
                    System.Threading.Thread.Sleep(100);
                }

                address = 0x15A;
                if (orgEndTime[2] != schedule_wnd.cmbTuesdayEndTime.SelectedIndex)
                {
                    uvalue = (ushort)(schedule_wnd.cmbTuesdayEndTime.SelectedIndex + 1);

                    if (isChanged)
                        SetValueForController(address, uvalue);
                    else
                        SetValueForController(address, uvalue, msg);

                    isChanged = true;
                    System.Threading.Thread.Sleep(100);
                }

                address = 0x15B;
                if (orgEndTime[3] != schedule_wnd.cmbWednsdayEndTime.SelectedIndex)
                {
                    uvalue = (ushort)(schedule_wnd.cmbWednsdayEndTime.SelectedIndex + 1);

                    if (isChanged)
                        SetValueForController(address, uvalue);
                    else
                        SetValueForController(address, uvalue, msg);

                    isChanged = true;
                    System.Threading.Thread.Sleep(100);
                }

                address = 0x15C;
                if (orgEndTime[4] != schedule_wnd.cmbThursdayEndTime.SelectedIndex)
                {
                    uvalue = (ushort)(schedule_wnd.cmbThursdayEndTime.SelectedIndex + 1);

                    if (isChanged)
                        SetValueForController(address, uvalue);
                    else
                        SetValueForController(address, uvalue, msg);

                    isChanged = true;
                    System.Threading.Thread.Sleep(100);
                }

                address = 0x15D;
                if (orgEndTime[5] != schedule_wnd.cmbFridayEndTime.SelectedIndex)
                {
                    uvalue = (ushort)(schedule_wnd.cmbFridayEndTime.SelectedIndex + 1);

                    if (isChanged)
                        SetValueForController(address, uvalue);
                    else
                        SetValueForController(address, uvalue, msg);

                    isChanged = true;
                    System.Threading.Thread.Sleep(100);
                }

                address = 0x15E;
                if (orgEndTime[6] != schedule_wnd.cmbSaturdayEndTime.SelectedIndex)
                {
                    uvalue = (ushort)(schedule_wnd.cmbSaturdayEndTime.SelectedIndex + 1);

                    if (isChanged)
                        SetValueForController(address, uvalue);
                    else
                        SetValueForController(address, uvalue, msg);

                    isChanged = true;
                    System.Threading.Thread.Sleep(100);
                }
            }
        }
        
        /// <summary>
        /// Sends a power change for register 0xF4 (244), using the current value at recent_data
        /// index 44. UpdateUI shows bit 0x01 of this same register on imgPower. With no controller,
        /// an error is shown and nothing is sent.
        /// </summary>
        private void imgPower_MouseUp(object sender, MouseButtonEventArgs e)
        {
            if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error); 
                return;
            }

            SetupChangePowerValue(0xF4, (ushort)controller.recent_data[44], 1);
        }

        /// <summary>
        /// Puts the view back to a blank state. It clears the power image, stops the fan animation,
        /// gives every output and warning LED a zero byte, and empties the reading and setting
        /// texts. Resetting bRunFan matters: otherwise the next UpdateUI would see no change for a
        /// running fan and would not begin the animation again.
        /// </summary>
        public override void InitializeUI()
        {
            SetImagePowerButton(imgPower, 0, 0);

            bRunFan = false;
            UpdateStoryBoard(sbRunFan, bRunFan);
            SetLEDForSystem(0, 0x01, imgOutputFan);
            SetLEDForSystem(0, 0x02, imgOutputSV);
            SetLEDForSystem(0, 0x04, imgOutputComp);
            SetLEDForSystem(0, 0x08, imgOutputTemperDamper);
            SetLEDForSystem(0, 0x10, imgOutputHumiDamper);
            SetLEDForSystem(0, 0x20, imgOutputHumi);
            SetLEDForSystem(0, 0x40, imgOutputDehumi);            
            SetLEDForSystem(0, 0x80, imgOutputInjection1);
            
            // The three warning groups reuse the same masks because in UpdateUI they come from
            // three different bytes. Here every group gets 0.
            SetLEDForWarning(0, 0x01, imgWarnAirblower);
            SetLEDForWarning(0, 0x02, imgWarnComp);
            SetLEDForWarning(0, 0x04, imgWarnLP);
            SetLEDForWarning(0, 0x08, imgWarnHP);
            SetLEDForWarning(0, 0x10, imgWarnCompOverheat);
            SetLEDForWarning(0, 0x20, imgWarnTemperDamper);
            SetLEDForWarning(0, 0x40, imgWarnHumiDamper);
            SetLEDForWarning(0, 0x80, imgWarnHumi);
                        
            SetLEDForWarning(0, 0x01, imgWarnDehumi);
            SetLEDForWarning(0, 0x02, imgWarnLPUnstable);
            SetLEDForWarning(0, 0x04, imgWarnLowTemper);
            SetLEDForWarning(0, 0x08, imgWarnHighTemper);
            SetLEDForWarning(0, 0x10, imgWarnLowHumi);
            SetLEDForWarning(0, 0x20, imgWarnHighHumi);
            SetLEDForWarning(0, 0x40, imgWarnSensor1Temper);
            SetLEDForWarning(0, 0x80, imgWarnSensor1Humi);
            
            SetLEDForWarning(0, 0x01, imgWarnSensor2Temper);
            SetLEDForWarning(0, 0x02, imgWarnSensor2Humi);
            SetLEDForWarning(0, 0x04, imgWarnDischarge1);
            SetLEDForWarning(0, 0x08, imgWarnDischarge2);
            SetLEDForWarning(0, 0x10, imgWarnDischarge1Overheat);
            SetLEDForWarning(0, 0x20, imgWarnDischarge2Overheat);

            UpdateTextBlock(txtAccumAirblower, "");
            UpdateTextBlock(txtAccumComp, "");
            UpdateTextBlock(txtAccumDehumi, "");
            UpdateTextBlock(txtAccumHumi, "");
            UpdateTextBlock(txtAccumHumiDamper, "");
            UpdateTextBlock(txtAccumTemperDamper, "");
            UpdateTextBlock(txtCompRestartTime, "");
            UpdateTextBlock(txtCurDischarge1, "");
            UpdateTextBlock(txtCurDischarge2, "");
            UpdateTextBlock(txtCurHumi, "");
            UpdateTextBlock(txtCurHumiDamper, "");
            UpdateTextBlock(txtCurTemper, "");
            UpdateTextBlock(txtCurTemperDamper, "");
            UpdateTextBlock(txtDate, "");
            UpdateTextBlock(txtHumi1, "");
            UpdateTextBlock(txtHumi2, "");
            UpdateTextBlock(txtSetupAirblowType, "");
            UpdateTextBlock(txtSetupAlarmAirblower, "");
            UpdateTextBlock(txtSetupAlarmComp, "");
            UpdateTextBlock(txtSetupAlarmCompOverheat, "");
            UpdateTextBlock(txtSetupAlarmDehumi, "");
            UpdateTextBlock(txtSetupAlarmHighHumi, "");
            UpdateTextBlock(txtSetupAlarmHighTemper, "");
            UpdateTextBlock(txtSetupAlarmHP, "");
            UpdateTextBlock(txtSetupAlarmHumi, "");
            UpdateTextBlock(txtSetupAlarmHumiDamper, "");
            UpdateTextBlock(txtSetupAlarmLowHumi, "");
            UpdateTextBlock(txtSetupAlarmLowTemper, "");
            UpdateTextBlock(txtSetupAlarmLP, "");
            UpdateTextBlock(txtSetupAlarmLPUnstable, "");
            UpdateTextBlock(txtSetupAlarmRemote, "");
            UpdateTextBlock(txtSetupAlarmTemperDamper, "");
            UpdateTextBlock(txtSetupAO1, "");
            UpdateTextBlock(txtSetupAO2, "");
            UpdateTextBlock(txtSetupAO3, "");
            UpdateTextBlock(txtSetupAO4, "");
            UpdateTextBlock(txtSetupAO1Cal, "");
            UpdateTextBlock(txtSetupAO2Cal, "");
            UpdateTextBlock(txtSetupAO3Cal, "");
            UpdateTextBlock(txtSetupAO4Cal, "");
            UpdateTextBlock(txtSetupComp1StopTemper, "");
            UpdateTextBlock(txtSetupComp2StopTemper, "");
            UpdateTextBlock(txtSetupCompDelay, "");
            UpdateTextBlock(txtSetupCompRestart, "");
            UpdateTextBlock(txtSetupCompStop, "");
            UpdateTextBlock(txtSetupDamperControlType, "");
            UpdateTextBlock(txtSetupDehumiDev, "");
            UpdateTextBlock(txtSetupDischarge1Cal, "");
            UpdateTextBlock(txtSetupDischarge2Cal, "");
            UpdateTextBlock(txtSetupHumi, "");
            UpdateTextBlock(txtSetupHumiControl, "");
            UpdateTextBlock(txtSetupHumiDamper, "");
            UpdateTextBlock(txtSetupHumiDamperDev, "");
            UpdateTextBlock(txtSetupHumiDamperLower, "");
            UpdateTextBlock(txtSetupHumiDamperUpper, "");
            UpdateTextBlock(txtSetupHumiDev, "");
            UpdateTextBlock(txtSetupInjection1OutputTemper, "");
            UpdateTextBlock(txtSetupInjection1StopDev, "");
            UpdateTextBlock(txtSetupInjection2OutputTemper, "");
            UpdateTextBlock(txtSetupInjection2StopDev, "");
            UpdateTextBlock(txtSetupInjectionDelay, "");
            UpdateTextBlock(txtSetupInjectionOutput, "");
            UpdateTextBlock(txtSetupOutageRecovery, "");
            UpdateTextBlock(txtSetupPumpDown, "");
            UpdateTextBlock(txtSetupSensor1HumiCal, "");
            UpdateTextBlock(txtSetupSensor1TemperCal, "");
            UpdateTextBlock(txtSetupSensor2HumiCal, "");
            UpdateTextBlock(txtSetupSensor2TemperCal, "");
            UpdateTextBlock(txtSetupStopDelay, "");
            UpdateTextBlock(txtSetupTemper, "");
            UpdateTextBlock(txtSetupTemperControl, "");
            UpdateTextBlock(txtSetupTemperDamper, "");
            UpdateTextBlock(txtSetupTemperDamperDev, "");
            UpdateTextBlock(txtSetupTemperDamperLower, "");
            UpdateTextBlock(txtSetupTemperDamperUpper, "");
            UpdateTextBlock(txtSetupTemperDev, "");
            UpdateTextBlock(txtTemper1, "");
            UpdateTextBlock(txtTemper2, "");
        }
        /// <summary>
        /// Signature used by the BeginInvoke call in UpdateRealtimeGraph. The four doubles reach
        /// UpdateRealtimeGraphCall in the same order.
        /// </summary>
        private delegate void UpdateRealtimGraphDelegate(double value1, double value2, double value3, double value4);
    }
}
