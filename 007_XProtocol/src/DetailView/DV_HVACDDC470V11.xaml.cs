/*
 * Shows the live state and the setup values of one HVAC controller, and lets the user change those
 * values. UpdateUI takes one raw reply buffer and decodes it into text blocks, LED images and
 * animation states. The buffer holds bit fields, two-byte high-byte-first words scaled by 0.1,
 * single bytes and mode codes. UpdateUI then passes eight temperature and humidity readings
 * through the plotter's dispatcher to the realtime chart. The setup handlers call base-class
 * dialog helpers with a register number, a scale, a range and the current value. For example, the
 * word at data[99..100] is checked as recent_data[48] and written to register 248 (200 + 48). The
 * schedule handler builds, checksums and sends its own two packets.
 */
using System;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Collections.ObjectModel;
using System.Windows.Threading;
using Util;
using Common;
using Microsoft.Research.DynamicDataDisplay.Charts;
using Microsoft.Research.DynamicDataDisplay;
using Microsoft.Research.DynamicDataDisplay.DataSources;
using XProtocol.SetupWindows;

namespace XProtocol.DetailView
{
    public partial class DV_HVACDDC470V11 : BaseDetailView
    {
        /// <summary>실시간 데이터 그리기 위한 변수들</summary>
        private Color[] rt_colors = null;
        /// <summary>
        /// Eight sample series, one per chart line, in the order Init adds them: room temperature
        /// and humidity, then the outdoor, exhaust and mixed-air pairs. UpdateRealtimeGraphCall
        /// trims all eight from the front and appends to them as a group, so index 0 holds the
        /// oldest sample and the last index holds the newest.
        /// </summary>
        private ObservableCollection<RealtimeGraphItem> rtgraph_col1, rtgraph_col2, rtgraph_col3, rtgraph_col4,
            rtgraph_col5, rtgraph_col6, rtgraph_col7, rtgraph_col8;
        /// <summary>
        /// Signature for handing one set of eight readings to the chart's dispatcher. It must match
        /// UpdateRealtimeGraphCall parameter for parameter, because BeginInvoke passes the eight
        /// doubles positionally; reordering either side would put values on the wrong lines.
        /// </summary>
        private delegate void UpdateRealtimGraphDelegate(double value1, double value2, double value3, double value4,
            double value5, double value6, double value7, double value8);

        /// <summary>
        /// Builds the view without a controller or controller name. This constructor leaves
        /// controller as the base class has it. imgPower_MouseUp is the only handler that checks
        /// controller for null before reading recent_data.
        /// </summary>
        public DV_HVACDDC470V11()
        {
            // Loads the XAML first, so realtimePlotter and dateAxis exist; Init and
            // CreateRealtimeGraphDataSource use both, so Init has to run after this call.
            InitializeComponent();

            Init();
        }

        /// <summary>
        /// Used when a concrete controller is known. The name goes into the header text block, and
        /// ctrl becomes the object whose recent_data seeds each setup dialog and each schedule
        /// field.
        /// </summary>
        public DV_HVACDDC470V11(Common.Controller ctrl, string controllerName)
        {
            InitializeComponent();

            UpdateTextBlock(txtDetailController, controllerName);

            // Init does not read controller, so this assignment could come before or after Init.
            // The click handlers are what depend on it, through controller.recent_data and
            // controller.ID.
            controller = ctrl;

            Init();
        }

        /// <summary>
        /// Creates the chart plumbing in three steps: eight colours, eight empty series, then one
        /// line graph per series. Colour index i is paired with rtgraph_col(i+1) and with one
        /// legend key. It is called once from each constructor, after InitializeComponent.
        /// </summary>
        private void Init()
        {
            // Index order matters: colour k is used by the k-th AddLineGraph call below. Changing
            // the order here changes which reading gets which colour in the legend.
            rt_colors = new Color[8];
            rt_colors[0] = Color.FromRgb(0xFF, 0, 0); rt_colors[1] = Color.FromRgb(0x4B, 0x5F, 0x5F);
            rt_colors[2] = Color.FromRgb(0x2A, 0, 0xFF); rt_colors[3] = Color.FromRgb(0xA7, 0x96, 0xFF);
            rt_colors[4] = Color.FromRgb(0, 0xFF, 0x36); rt_colors[5] = Color.FromRgb(0x5A, 0xAA, 0x6B);
            rt_colors[6] = Color.FromRgb(0xFF, 0xBA, 0x00); rt_colors[7] = Color.FromRgb(0x78, 0x58, 0);

            // Empty collections. Each one is wrapped by its own data source below, so the chart
            // reads the same instances that UpdateRealtimeGraphCall later trims and appends to.
            rtgraph_col1 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col2 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col3 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col4 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col5 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col6 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col7 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col8 = new ObservableCollection<RealtimeGraphItem>();

            // Every line uses width 2. Its legend text comes from the resource key, and the order
            // of these calls fixes the mapping from UpdateUI's values: value1 goes to temper,
            // value2 to humi, value3/value4 to the outdoor pair, value5/value6 to the exhaust pair
            // and value7/value8 to the mixed pair.
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col1),
                rt_colors[0], 2, Res2Str("temper"));
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col2),
                rt_colors[1], 2, Res2Str("humi"));
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col3),
                rt_colors[2], 2, Res2Str("oa_temper"));
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col4),
                rt_colors[3], 2, Res2Str("oa_humi"));
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col5),
                rt_colors[4], 2, Res2Str("ea_temper"));
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col6),
                rt_colors[5], 2, Res2Str("ea_humi"));
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col7),
                rt_colors[6], 2, Res2Str("mix_temp"));
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col8),
                rt_colors[7], 2, Res2Str("mix_humi"));

            // Places the legend on the right side of the plotter; this changes layout only, not
            // the data.
            realtimePlotter.NewLegend.HorizontalAlignment = System.Windows.HorizontalAlignment.Right;
        }

        /// <summary>
        /// Wraps one series for the chart. X is the item's Date turned into the date axis' numeric
        /// scale by dateAxis, and Y is Rate. The mappings are per-item lambdas, so samples added
        /// later to rates get the same conversion.
        /// </summary>
        protected EnumerableDataSource<RealtimeGraphItem> CreateRealtimeGraphDataSource(ObservableCollection<RealtimeGraphItem> rates)
        {
            EnumerableDataSource<RealtimeGraphItem> res = new EnumerableDataSource<RealtimeGraphItem>(rates);
            // The conversion uses dateAxis itself, so X values line up with that axis' tick labels
            // instead of with raw tick counts.
            res.SetXMapping(ci => dateAxis.ConvertToDouble(ci.Date));
            res.SetYMapping(ci => ci.Rate);

            return res;
        }

        /// <summary>기기에서 받아온 데이터 UI에 반영 유동씬</summary>
        public override void UpdateUI(byte[] data)
        {
            // A null or empty buffer leaves every control unchanged. Past these two checks, the
            // code reads fixed offsets up to data[348], so a non-empty buffer must hold at least
            // 349 bytes.
            if (data == null) return;
            if (data.Length == 0) return;
            // Two-byte scratch buffer reused for every word. Words in data are stored high byte
            // first, so each read puts data[k+1] in values[0] and data[k] in values[1].
            // BitConverter then reads them as little-endian, the byte order of the Windows
            // platforms WPF runs on.
            byte[] values = new byte[2];
            // The signed form is used for fields that can go below zero: temperatures, temperature
            // thresholds and calibration offsets.
            Int16 sval = 0;
            // The unsigned form is used for humidity, whole percentages, step counts, seconds and
            // accumulated hours. For those fields, the values from 0x8000 to 0xFFFF read as 32768
            // to 65535 rather than as negatives.
            UInt16 uval = 0;
            double dval = 0;
            // Collects the eight chart readings as each field is decoded. They are passed to
            // UpdateRealtimeGraph at the very end in this numbered order, which matches the line
            // order in Init.
            double val_date1 = 0, val_date2 = 0, val_date3 = 0, val_date4 = 0,
                val_date5 = 0, val_date6 = 0, val_date7 = 0, val_date8 = 0;

            // The step and proportion texts are kept in locals because the mode section further
            // down shows them in the animation. That section is driven by data[134], data[136],
            // data[138] and data[140], so these locals must be filled before it runs.
            string tnum_Cooling = string.Empty;
            string tnum_Heating = string.Empty;
            string tnum_Humi = string.Empty;
            string tnum_Dehumi = string.Empty;
            string tnum_CoolingStep = string.Empty;
            string tnum_HeatingStep = string.Empty;
            string tnum_HumiStep = string.Empty;

            // data[18], data[20] and data[22] are bit fields, with one output per bit tested by
            // masks 1, 2, 4 and so on up to 128. For example, data[18] = 0x09 has the bits for
            // masks 1 and 8, which are the bits passed with imgOutputSupplyFan and imgOutputComp1.
            SetLEDForSystem(data[18], 1, imgOutputSupplyFan);
            SetLEDForSystem(data[18], 2, imgOutputSRDamper);
            SetLEDForSystem(data[18], 4, imgOutputSol1);
            SetLEDForSystem(data[18], 8, imgOutputComp1);
            SetLEDForSystem(data[18], 16, imgOutputSol2);
            SetLEDForSystem(data[18], 32, imgOutputComp2);
            SetLEDForSystem(data[18], 64, imgOutputSol3);
            SetLEDForSystem(data[18], 128, imgOutputComp3);
            SetLEDForSystem(data[20], 1, imgOutputSol4);
            SetLEDForSystem(data[20], 2, imgOutputComp4);
            SetLEDForSystem(data[20], 4, imgOutputSol5);
            SetLEDForSystem(data[20], 8, imgOutputComp5);
            SetLEDForSystem(data[20], 16, imgOutputHeater1);
            SetLEDForSystem(data[20], 32, imgOutputHeater2);
            SetLEDForSystem(data[20], 64, imgOutputHeater3);
            SetLEDForSystem(data[20], 128, imgOutputHeater4);
            SetLEDForSystem(data[22], 1, imgOutputHumi1);
            SetLEDForSystem(data[22], 2, imgOutputVariable);
            SetLEDForSystem(data[22], 4, imgOutputWaterSupply);
            // These two calls each take two byte/mask pairs. They pair data[28] (mask 1 or 2) with
            // data[187] (mask 16 or 32), so each image depends on bits from two separate bytes.
            SetLEDForHaronStop2(data[28], 1, data[187], 16, imgSystemHaronStop);
            SetLEDForRemoteStop5(data[28], 2, data[187], 32, imgSystemRemoteStop);


            // Room temperature is a signed word at data[29..30], in tenths. For example, data[29]
            // = 0x00 and data[30] = 0xFB give 251, shown as 25.1℃. data[29] = 0xFF and data[30] =
            // 0xCE give -50, shown as -5.0℃.
            values[0] = data[30]; values[1] = data[29];
            sval = BitConverter.ToInt16(values, 0);
            val_date1 = sval * 0.1;
            // F1 always keeps one decimal, so 25.0 shows as "25.0℃". Fields decoded later with
            // plain ToString drop the trailing zero and would show "25℃".
            string tnum = string.Format("{0:F1}℃", val_date1);
            UpdateTextBlock(curTemper, tnum);
            UpdateAnimation(ani, "Temper", string.Format("{0:F1}", val_date1));

            // Room humidity is unsigned and in tenths. For example, data[31] = 0x02 and data[32] =
            // 0x6C give 620, shown as 62.0%. The same value goes to the Humi animation without the
            // percent sign.
            values[0] = data[32]; values[1] = data[31];
            uval = BitConverter.ToUInt16(values, 0);
            val_date2 = uval * 0.1;
            tnum = string.Format("{0:F1}%", val_date2);
            UpdateTextBlock(curHumid, tnum);
            UpdateAnimation(ani, "Humi", string.Format("{0:F1}", val_date2));

            // The analog output words are shown as whole percentages with no 0.1 scaling. AO1 also
            // drives the OADamper animation and AO3 drives the EADamper animation. AO2 and AO4
            // only update their text.
            values[0] = data[34]; values[1] = data[33];
            uval = BitConverter.ToUInt16(values, 0);
            tnum = uval.ToString() + "%";
            UpdateTextBlock(txtAO1, tnum);
            UpdateAnimation(ani, "OADamper", uval.ToString());

            values[0] = data[36]; values[1] = data[35];
            uval = BitConverter.ToUInt16(values, 0);
            tnum = uval.ToString() + "%";
            UpdateTextBlock(txtAO2, tnum);

            values[0] = data[38]; values[1] = data[37];
            uval = BitConverter.ToUInt16(values, 0);
            tnum = uval.ToString() + "%";
            UpdateTextBlock(txtAO3, tnum);
            UpdateAnimation(ani, "EADamper", uval.ToString());

            values[0] = data[40]; values[1] = data[39];
            uval = BitConverter.ToUInt16(values, 0);
            tnum = uval.ToString() + "%";
            UpdateTextBlock(txtAO4, tnum);

            // Analog input 1 is a signed word in tenths. Its unit comes from the AI1 use byte
            // data[302], which is also shown later in txtSetupAI1Use. A code of 0 hides the value
            // as unused, 1 appends ℃, and any other code appends bar. For example, data[302] = 2
            // with a word of 35 shows "3.5bar". AI2 to AI4 repeat this with data[304], data[306]
            // and data[308].
            values[0] = data[44]; values[1] = data[43];
            sval = BitConverter.ToInt16(values, 0);
            dval = sval * 0.1;
            if (data[302] == 0)
                tnum = Res2Str("unused");
            else if (data[302] == 1)
                tnum = dval.ToString() + "℃";
            else
                tnum = dval.ToString() + "bar";
            UpdateTextBlock(txtAI1, tnum);

            values[0] = data[46]; values[1] = data[45];
            sval = BitConverter.ToInt16(values, 0);
            dval = sval * 0.1;
            if (data[304] == 0)
                tnum = Res2Str("unused");
            else if (data[304] == 1)
                tnum = dval.ToString() + "℃";
            else
                tnum = dval.ToString() + "bar";
            UpdateTextBlock(txtAI2, tnum);

            values[0] = data[48]; values[1] = data[47];
            sval = BitConverter.ToInt16(values, 0);
            dval = sval * 0.1;
            if (data[306] == 0)
                tnum = Res2Str("unused");
            else if (data[306] == 1)
                tnum = dval.ToString() + "℃";
            else
                tnum = dval.ToString() + "bar";
            UpdateTextBlock(txtAI3, tnum);

            values[0] = data[50]; values[1] = data[49];
            sval = BitConverter.ToInt16(values, 0);
            dval = sval * 0.1;
            if (data[308] == 0)
                tnum = Res2Str("unused");
            else if (data[308] == 1)
                tnum = dval.ToString() + "℃";
            else
                tnum = dval.ToString() + "bar";
            UpdateTextBlock(txtAI4, tnum);

            // These are the current step counts for dehumidify, cooling, heating and humidify.
            // Each is an unsigned word followed by the localised step suffix. They are stored in
            // the tnum_* locals, not just displayed, because the mode section reuses them.
            values[0] = data[56]; values[1] = data[55];
            uval = BitConverter.ToUInt16(values, 0);
            tnum_Dehumi = uval.ToString() + Res2Str("step");
            UpdateTextBlock(txtDehumiStep, tnum_Dehumi);

            values[0] = data[58]; values[1] = data[57];
            uval = BitConverter.ToUInt16(values, 0);
            tnum_CoolingStep = uval.ToString() + Res2Str("step");
            UpdateTextBlock(txtCoolingStep, tnum_CoolingStep);

            values[0] = data[60]; values[1] = data[59];
            uval = BitConverter.ToUInt16(values, 0);
            tnum_HeatingStep = uval.ToString() + Res2Str("step");
            UpdateTextBlock(txtHeatingStep, tnum_HeatingStep);

            values[0] = data[62]; values[1] = data[61];
            uval = BitConverter.ToUInt16(values, 0);
            tnum_HumiStep = uval.ToString() + Res2Str("step");
            UpdateTextBlock(txtHumiStep, tnum_HumiStep);

            // The outdoor temperature is decoded into val_date3 whatever data[310] holds. When
            // that outdoor-sensor use byte is 0, both the text block and the animation show "-"
            // instead. The exhaust pair uses data[312] and the mixed pair uses data[314] in the
            // same way.
            values[0] = data[64]; values[1] = data[63];
            sval = BitConverter.ToInt16(values, 0);
            val_date3 = sval * 0.1;
            if (data[310] == 0) tnum = "-";
            else tnum = val_date3.ToString() + "℃";
            UpdateTextBlock(curOutdoorTemper, tnum);
            UpdateAnimation(ani, "OATemper", data[310] == 0 ? "-" : val_date3.ToString());

            // Outdoor humidity follows the same data[310] gate as outdoor temperature, so both
            // outdoor readings switch to "-" together.
            values[0] = data[66]; values[1] = data[65];
            uval = BitConverter.ToUInt16(values, 0);
            val_date4 = uval * 0.1;
            if (data[310] == 0) tnum = "-";
            else tnum = val_date4.ToString() + "%";
            UpdateTextBlock(curOutdoorHumi, tnum);
            UpdateAnimation(ani, "OAHumi", data[310] == 0 ? "-" : val_date4.ToString());

            values[0] = data[68]; values[1] = data[67];
            sval = BitConverter.ToInt16(values, 0);
            val_date5 = sval * 0.1;
            if (data[312] == 0) tnum = "-";
            else tnum = val_date5.ToString() + "℃";
            UpdateTextBlock(curExhaustTemper, tnum);
            UpdateAnimation(ani, "EATemper", data[312] == 0 ? "-" : val_date5.ToString());

            values[0] = data[70]; values[1] = data[69];
            uval = BitConverter.ToUInt16(values, 0);
            val_date6 = uval * 0.1;
            if (data[312] == 0) tnum = "-";
            else tnum = val_date6.ToString() + "%";
            UpdateTextBlock(curExhaustHumi, tnum);
            UpdateAnimation(ani, "EAHumi", data[312] == 0 ? "-" : val_date6.ToString());

            values[0] = data[72]; values[1] = data[71];
            sval = BitConverter.ToInt16(values, 0);
            val_date7 = sval * 0.1;
            if (data[314] == 0) tnum = "-";
            else tnum = val_date7.ToString() + "℃";
            UpdateTextBlock(curMixedTemper, tnum);
            UpdateAnimation(ani, "MixedTemper", data[314] == 0 ? "-" : val_date7.ToString());

            values[0] = data[74]; values[1] = data[73];
            uval = BitConverter.ToUInt16(values, 0);
            val_date8 = uval * 0.1;
            if (data[314] == 0) tnum = "-";
            else tnum = val_date8.ToString() + "%";
            UpdateTextBlock(curMixedHumi, tnum);
            UpdateAnimation(ani, "MixedHumi", data[314] == 0 ? "-" : val_date8.ToString());

            // The cooling, heating and humidify proportion words are shown as whole percentages.
            // They are kept in the tnum_* locals because the proportional modes show them in the
            // animation: data[134] = 6 or 7, data[138] = 5 or 6, and data[140] = 2 or 3.
            values[0] = data[76]; values[1] = data[75];    // Coolin
            uval = BitConverter.ToUInt16(values, 0);
            tnum_Cooling = uval.ToString() + "%";
            UpdateTextBlock(txtCoolingProportion, tnum_Cooling);

            values[0] = data[78]; values[1] = data[77];    // Heating
            uval = BitConverter.ToUInt16(values, 0);
            tnum_Heating = uval.ToString() + "%";
            UpdateTextBlock(txtHeatingProportion, tnum_Heating);

            values[0] = data[80]; values[1] = data[79];    // Humi
            uval = BitConverter.ToUInt16(values, 0);
            tnum_Humi = uval.ToString() + "%";
            UpdateTextBlock(txtHumiProportion, tnum_Humi);

            // data[92] carries run flags. Mask 1 goes to the power image here; masks 0x02, 0x04
            // and 0x08 drive the cooling, heating and steam animations at the end of this method.
            SetImagePowerButton(imgPower, data[92], 1);
            // Warning bits are spread over data[93] to data[96], one image per tested bit. Masks
            // 0x04 and 0x08 of data[94] have no image in this list.
            SetLEDForWarning(data[94], 0x01, imgWarnSupplyFan);
            SetLEDForWarning(data[94], 0x02, imgWarnSRDamper);
            SetLEDForWarning(data[94], 0x10, imgWarnAI1Sensor);
            SetLEDForWarning(data[94], 0x20, imgWarnAI2Sensor);
            SetLEDForWarning(data[94], 0x40, imgWarnAI3Sensor);
            SetLEDForWarning(data[94], 0x80, imgWarnAI4Sensor);
            SetLEDForWarning(data[93], 0x01, imgWarnTemperSensor);
            SetLEDForWarning(data[93], 0x02, imgWarnHumiSensor);
            SetLEDForWarning(data[93], 0x04, imgWarnComp1);
            SetLEDForWarning(data[93], 0x08, imgWarnComp2);
            SetLEDForWarning(data[93], 0x10, imgWarnComp3);
            SetLEDForWarning(data[93], 0x20, imgWarnComp4);
            SetLEDForWarning(data[93], 0x40, imgWarnHeater);
            SetLEDForWarning(data[93], 0x80, imgWarnHumidifier);
            SetLEDForWarning(data[96], 0x01, imgWarnWaterLeak);
            SetLEDForWarning(data[96], 0x02, imgWarnWaterLevelBarConnect);
            SetLEDForWarning(data[96], 0x04, imgWarnLowWaterLevel);
            SetLEDForWarning(data[96], 0x08, imgWarnLowTemper);
            SetLEDForWarning(data[96], 0x10, imgWarnHighTemper);
            SetLEDForWarning(data[96], 0x20, imgWarnLowHumi);
            SetLEDForWarning(data[96], 0x40, imgWarnHighHumi);
            SetLEDForWarning(data[96], 0x80, imgWarnWaterSupply);
            SetLEDForWarning(data[95], 0x01, imgWarnDifferentailPressure);
            SetLEDForWarning(data[95], 0x02, imgWarnComp5);
            SetLEDForWarning(data[95], 0x04, imgWarnOutdoorTemperSensor);
            SetLEDForWarning(data[95], 0x08, imgWarnOutdoorHumiSensor);
            SetLEDForWarning(data[95], 0x10, imgWarnExhaustTemperSensor);
            SetLEDForWarning(data[95], 0x20, imgWarnExhaustHumiSensor);
            SetLEDForWarning(data[95], 0x40, imgWarnMixedTemperSensor);
            SetLEDForWarning(data[95], 0x80, imgWarnMixedHumiSensor);

            // Six delay settings in seconds. A word of 0 shows the unused text; any other value
            // shows that number with the sec suffix, so 0x00,0x1E shows 30 seconds. The click
            // handlers for these fields pass the same 0-means-unused pair to their dialogs.
            values[0] = data[100]; values[1] = data[99];
            uval = BitConverter.ToUInt16(values, 0);
            if (uval == 0)
                tnum = Res2Str("unused");
            else
                tnum = uval.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupPowerCutReturn, tnum);

            values[0] = data[102]; values[1] = data[101];
            uval = BitConverter.ToUInt16(values, 0);
            if (uval == 0)
                tnum = Res2Str("unused");
            else
                tnum = uval.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupStopDelay, tnum);

            values[0] = data[104]; values[1] = data[103];
            uval = BitConverter.ToUInt16(values, 0);
            if (uval == 0)
                tnum = Res2Str("unused");
            else
                tnum = uval.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupCoolingDelay, tnum);

            values[0] = data[106]; values[1] = data[105];
            uval = BitConverter.ToUInt16(values, 0);
            if (uval == 0)
                tnum = Res2Str("unused");
            else
                tnum = uval.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupHeatingDelay, tnum);

            values[0] = data[108]; values[1] = data[107];
            uval = BitConverter.ToUInt16(values, 0);
            if (uval == 0)
                tnum = Res2Str("unused");
            else
                tnum = uval.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupHumiDelay, tnum);

            values[0] = data[110]; values[1] = data[109];
            uval = BitConverter.ToUInt16(values, 0);
            if (uval == 0)
                tnum = Res2Str("unused");
            else
                tnum = uval.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupPumpDown, tnum);

            // The high and low temperature alarm thresholds are signed tenths; the humidity
            // thresholds below them are unsigned tenths. This matches the scale of 10 that their
            // click handlers pass.
            values[0] = data[112]; values[1] = data[111];
            sval = BitConverter.ToInt16(values, 0);
            dval = sval * 0.1;
            tnum = dval.ToString() + "℃";
            UpdateTextBlock(txtSetupHighTemperWarning, tnum);

            values[0] = data[114]; values[1] = data[113];
            sval = BitConverter.ToInt16(values, 0);
            dval = sval * 0.1;
            tnum = dval.ToString() + "℃";
            UpdateTextBlock(txtSetupLowTemperWarning, tnum);

            values[0] = data[116]; values[1] = data[115];
            uval = BitConverter.ToUInt16(values, 0);
            dval = uval * 0.1;
            tnum = dval.ToString() + "%";
            UpdateTextBlock(txtSetupHighHumiWarning, tnum);

            values[0] = data[118]; values[1] = data[117];
            uval = BitConverter.ToUInt16(values, 0);
            dval = uval * 0.1;
            tnum = dval.ToString() + "%";
            UpdateTextBlock(txtSetupLowHumiWarning, tnum);

            values[0] = data[120]; values[1] = data[119];
            sval = BitConverter.ToInt16(values, 0);
            dval = sval * 0.1;
            tnum = dval.ToString() + "℃";
            UpdateTextBlock(txtSetupDuhumiStopTemper, tnum);

            values[0] = data[122]; values[1] = data[121];
            sval = BitConverter.ToInt16(values, 0);
            dval = sval * 0.1;
            tnum = dval.ToString() + "℃";
            UpdateTextBlock(txtSetupTemper, tnum);

            values[0] = data[124]; values[1] = data[123];
            uval = BitConverter.ToUInt16(values, 0);
            dval = uval * 0.1;
            tnum = dval.ToString() + "%";
            UpdateTextBlock(txtSetupHumid, tnum);

            // Each deviation is a single unsigned byte, the low byte of its word, in tenths. For
            // example, data[126] = 15 shows 1.5℃. One byte limits the display to 0.0–25.5, while
            // the dialogs accept 0.1–9.9.
            dval = data[126] * 0.1;
            tnum = dval.ToString() + "℃";
            UpdateTextBlock(txtSetupCoolingDeviation, tnum);

            dval = data[128] * 0.1;
            tnum = dval.ToString() + "℃";
            UpdateTextBlock(txtSetupHeatingDeviation, tnum);

            dval = data[130] * 0.1;
            tnum = dval.ToString() + "%";
            UpdateTextBlock(txtSetupHumidifyDeviation, tnum);

            dval = data[132] * 0.1;
            tnum = dval.ToString() + "%";
            UpdateTextBlock(txtSetupDehumidifyDeviation, tnum);

            // data[134] selects the cooling mode: 0 is unused, 1 to 5 is the number of steps, 6 is
            // direct and 7 is inverse proportional. Step modes show tnum_CoolingStep in the
            // animation, and proportional modes show the cooling percentage. For example,
            // data[134] = 3 puts "3" plus the step suffix in the setup box.
            if (data[134] == 0)
            {
                tnum = Res2Str("unused");
                UpdateAnimation(ani, "Cooling", "-");
            }
            else if (data[134] >= 1 && data[134] <= 5)
            {
                tnum = data[134].ToString() + Res2Str("step");
                UpdateAnimation(ani, "Cooling", tnum_CoolingStep);
            }
            else if (data[134] == 6)
            {
                tnum = Res2Str("direct_prop");
                UpdateAnimation(ani, "Cooling", tnum_Cooling);
            }
            else if (data[134] == 7)
            {
                tnum = Res2Str("inverse_prop");
                UpdateAnimation(ani, "Cooling", tnum_Cooling);
            }
            UpdateTextBlock(txtSetupCoolingStep, tnum);

            // data[136] ties dehumidifying to a stage: 1 ties it to cooling and 2 to heating. The
            // dehumidify step count appears only when that stage runs in step mode, so code 1
            // checks the cooling mode data[134] and code 2 checks the heating mode data[138]. For
            // example, data[136] = 1 with data[134] = 6 shows "-".
            if (data[136] == 0)
            {
                tnum = Res2Str("unused");
                UpdateAnimation(ani, "Dehumidifying", "-");
            }
            else if (data[136] == 1)
            {
                tnum = Res2Str("cooling");
                // Cooling codes 0, 6 and 7 are the non-step modes listed above; only codes 1 to 5
                // show the dehumidify step count.
                if (data[134] == 0 || data[134] == 6 || data[134] == 7)
                    UpdateAnimation(ani, "Dehumidifying", "-");
                else
                    UpdateAnimation(ani, "Dehumidifying", tnum_Dehumi);
            }
            else if (data[136] == 2)
            {
                tnum = Res2Str("heating");
                // The heating codes differ from the cooling codes: 5 and 6 are the proportional
                // modes here, so the non-step test uses 0, 5 and 6.
                if (data[138] == 0 || data[138] == 5 || data[138] == 6)
                    UpdateAnimation(ani, "Dehumidifying", "-");
                else
                    UpdateAnimation(ani, "Dehumidifying", tnum_Dehumi);
            }
            UpdateTextBlock(txtSetupDehumiStep, tnum);

            // data[138] selects the heating mode: 0 is unused, 1 to 4 is the number of steps, 5 is
            // direct and 6 is inverse proportional. The proportional codes sit one lower than
            // cooling's because heating has four steps, not five.
            if (data[138] == 0)
            {
                tnum = Res2Str("unused");
                UpdateAnimation(ani, "Heating", "");
            }
            else if (data[138] >= 1 && data[138] <= 4)
            {
                tnum = data[138].ToString() + Res2Str("step");
                UpdateAnimation(ani, "Heating", tnum_HeatingStep);
            }
            else if (data[138] == 5)
            {
                tnum = Res2Str("direct_prop");
                UpdateAnimation(ani, "Heating", tnum_Heating);
            }
            else if (data[138] == 6)
            {
                tnum = Res2Str("inverse_prop");
                UpdateAnimation(ani, "Heating", tnum_Heating);
            }
            UpdateTextBlock(txtSetupHeatingStep, tnum);

            // data[140] selects the humidify mode: 0 is unused, 1 is a single step, 2 is direct
            // and 3 is inverse proportional. The step and percentage texts come from tnum_HumiStep
            // and tnum_Humi.
            if (data[140] == 0)
            {
                tnum = Res2Str("unused");
                UpdateAnimation(ani, "Humidifying", "-");
            }
            else if (data[140] == 1)
            {
                tnum = Res2Str("step1");
                UpdateAnimation(ani, "Humidifying", tnum_HumiStep);
            }
            else if (data[140] == 2)
            {
                tnum = Res2Str("direct_prop");
                UpdateAnimation(ani, "Humidifying", tnum_Humi);
            }
            else if (data[140] == 3)
            {
                tnum = Res2Str("inverse_prop");
                UpdateAnimation(ani, "Humidifying", tnum_Humi);
            }
            UpdateTextBlock(txtSetupHumiStep, tnum);

            if (data[142] == 0)
                tnum = Res2Str("unused");
            else
                tnum = Res2Str("used");
            UpdateTextBlock(txtSetupCoolingHumi, tnum);

            // Each alarm time is a single byte, the low byte of its word, so the display covers
            // 0–255 s. A value of 0 shows the unused text. The matching click handlers accept
            // 1–250 s plus 0. data[214] is not read here, so the sequence jumps from 212 to 216.
            if (data[192] == 0)
                tnum = Res2Str("unused");
            else
                tnum = data[192].ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupUrgentTimeSF, tnum);

            if (data[194] == 0)
                tnum = Res2Str("unused");
            else
                tnum = data[194].ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupUrgentTimeSR, tnum);

            if (data[196] == 0)
                tnum = Res2Str("unused");
            else
                tnum = data[196].ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupUrgentTimeComp1, tnum);

            if (data[198] == 0)
                tnum = Res2Str("unused");
            else
                tnum = data[198].ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupUrgentTimeComp2, tnum);

            if (data[200] == 0)
                tnum = Res2Str("unused");
            else
                tnum = data[200].ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupUrgentTimeComp3, tnum);

            if (data[202] == 0)
                tnum = Res2Str("unused");
            else
                tnum = data[202].ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupUrgentTimeComp4, tnum);

            if (data[204] == 0)
                tnum = Res2Str("unused");
            else
                tnum = data[204].ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupUrgentTimeHeating, tnum);

            if (data[206] == 0)
                tnum = Res2Str("unused");
            else
                tnum = data[206].ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupUrgentTimeHumi, tnum);

            if (data[208] == 0)
                tnum = Res2Str("unused");
            else
                tnum = data[208].ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupUrgentTimeWaterLeak, tnum);

            if (data[210] == 0)
                tnum = Res2Str("unused");
            else
                tnum = data[210].ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupUrgentTimeDifferentialPressure, tnum);

            if (data[212] == 0)
                tnum = Res2Str("unused");
            else
                tnum = data[212].ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupUrgentTimeWaterGaugeSensor, tnum);

            if (data[216] == 0)
                tnum = Res2Str("unused");
            else
                tnum = data[216].ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupUrgentTimeHaron, tnum);

            if (data[218] == 0)
                tnum = Res2Str("unused");
            else
                tnum = data[218].ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupUrgentTimeRemote, tnum);

            if (data[220] == 0)
                tnum = Res2Str("unused");
            else
                tnum = data[220].ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupUrgentTimeComp5, tnum);

            if (data[222] == 0)
                tnum = Res2Str("unused");
            else
                tnum = data[222].ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupUrgentTimeSRDamperOpen, tnum);

            // The temperature and humidity calibration offsets are signed tenths, so both can go
            // negative. For example, 0xFF,0xF6 gives -10, shown as -1.
            values[0] = data[228]; values[1] = data[227];
            sval = BitConverter.ToInt16(values, 0);
            dval = sval * 0.1;
            tnum = dval.ToString() + "℃";
            UpdateTextBlock(txtSetupTemperCal, tnum);

            values[0] = data[230]; values[1] = data[229];
            sval = BitConverter.ToInt16(values, 0);
            dval = sval * 0.1;
            tnum = dval.ToString() + "%";
            UpdateTextBlock(txtSetupHumidCal, tnum);

            // Accumulated run times are unsigned words in whole hours, covering 0–65535 hours, for
            // five compressors, four heaters and the humidifier.
            values[0] = data[232]; values[1] = data[231];
            uval = BitConverter.ToUInt16(values, 0);
            tnum = uval.ToString() + Res2Str("hours");
            UpdateTextBlock(txtComp1AccumTime, tnum);

            values[0] = data[234]; values[1] = data[233];
            uval = BitConverter.ToUInt16(values, 0);
            tnum = uval.ToString() + Res2Str("hours");
            UpdateTextBlock(txtComp2AccumTime, tnum);

            values[0] = data[236]; values[1] = data[235];
            uval = BitConverter.ToUInt16(values, 0);
            tnum = uval.ToString() + Res2Str("hours");
            UpdateTextBlock(txtComp3AccumTime, tnum);

            values[0] = data[238]; values[1] = data[237];
            uval = BitConverter.ToUInt16(values, 0);
            tnum = uval.ToString() + Res2Str("hours");
            UpdateTextBlock(txtComp4AccumTime, tnum);

            values[0] = data[240]; values[1] = data[239];
            uval = BitConverter.ToUInt16(values, 0);
            tnum = uval.ToString() + Res2Str("hours");
            UpdateTextBlock(txtComp5AccumTime, tnum);

            values[0] = data[242]; values[1] = data[241];
            uval = BitConverter.ToUInt16(values, 0);
            tnum = uval.ToString() + Res2Str("hours");
            UpdateTextBlock(txtHeating1AccumTime, tnum);

            values[0] = data[244]; values[1] = data[243];
            uval = BitConverter.ToUInt16(values, 0);
            tnum = uval.ToString() + Res2Str("hours");
            UpdateTextBlock(txtHeating2AccumTime, tnum);

            values[0] = data[246]; values[1] = data[245];
            uval = BitConverter.ToUInt16(values, 0);
            tnum = uval.ToString() + Res2Str("hours");
            UpdateTextBlock(txtHeating3AccumTime, tnum);

            values[0] = data[248]; values[1] = data[247];
            uval = BitConverter.ToUInt16(values, 0);
            tnum = uval.ToString() + Res2Str("hours");
            UpdateTextBlock(txtHeating4AccumTime, tnum);

            values[0] = data[250]; values[1] = data[249];
            uval = BitConverter.ToUInt16(values, 0);
            tnum = uval.ToString() + Res2Str("hours");
            UpdateTextBlock(txtHumi1AccumTime, tnum);

            // Each analog output's function is a code from 0 to 8. These keys match the list that
            // btnSetupAO1Output_Click and its neighbours offer, so a value chosen there reads back
            // under the same label here.
            switch (data[254])
            {
                case 0:
                    tnum = Res2Str("cooling_prop");
                    break;
                case 1:
                    tnum = Res2Str("heating_prop");
                    break;
                case 2:
                    tnum = Res2Str("humi_prop");
                    break;
                case 3:
                    tnum = Res2Str("temper_record");
                    break;
                case 4:
                    tnum = Res2Str("humi_record");
                    break;
                case 5:
                    tnum = Res2Str("oa_damper");
                    break;
                case 6:
                    tnum = Res2Str("ea_damper");
                    break;
                case 7:
                    tnum = Res2Str("ra_damper");
                    break;
                case 8:
                    tnum = Res2Str("sa_damper");
                    break;
            }
            UpdateTextBlock(txtSetupAO1Output, tnum);

            switch (data[256])
            {
                case 0:
                    tnum = Res2Str("cooling_prop");
                    break;
                case 1:
                    tnum = Res2Str("heating_prop");
                    break;
                case 2:
                    tnum = Res2Str("humi_prop");
                    break;
                case 3:
                    tnum = Res2Str("temper_record");
                    break;
                case 4:
                    tnum = Res2Str("humi_record");
                    break;
                case 5:
                    tnum = Res2Str("oa_damper");
                    break;
                case 6:
                    tnum = Res2Str("ea_damper");
                    break;
                case 7:
                    tnum = Res2Str("ra_damper");
                    break;
                case 8:
                    tnum = Res2Str("sa_damper");
                    break;
            }
            UpdateTextBlock(txtSetupAO2Output, tnum);

            switch (data[258])
            {
                case 0:
                    tnum = Res2Str("cooling_prop");
                    break;
                case 1:
                    tnum = Res2Str("heating_prop");
                    break;
                case 2:
                    tnum = Res2Str("humi_prop");
                    break;
                case 3:
                    tnum = Res2Str("temper_record");
                    break;
                case 4:
                    tnum = Res2Str("humi_record");
                    break;
                case 5:
                    tnum = Res2Str("oa_damper");
                    break;
                case 6:
                    tnum = Res2Str("ea_damper");
                    break;
                case 7:
                    tnum = Res2Str("ra_damper");
                    break;
                case 8:
                    tnum = Res2Str("sa_damper");
                    break;
            }
            UpdateTextBlock(txtSetupAO3Output, tnum);

            switch (data[260])
            {
                case 0:
                    tnum = Res2Str("cooling_prop");
                    break;
                case 1:
                    tnum = Res2Str("heating_prop");
                    break;
                case 2:
                    tnum = Res2Str("humi_prop");
                    break;
                case 3:
                    tnum = Res2Str("temper_record");
                    break;
                case 4:
                    tnum = Res2Str("humi_record");
                    break;
                case 5:
                    tnum = Res2Str("oa_damper");
                    break;
                case 6:
                    tnum = Res2Str("ea_damper");
                    break;
                case 7:
                    tnum = Res2Str("ra_damper");
                    break;
                case 8:
                    tnum = Res2Str("sa_damper");
                    break;
            }
            UpdateTextBlock(txtSetupAO4Output, tnum);

            // AO calibration is one signed byte. The cast to sbyte turns 0xFB into -5, shown as
            // -5%; bytes 0x80 to 0xFF cover -128 to -1. The matching dialogs limit input to -50 to
            // 50.
            sbyte sbyte_val = (sbyte)data[262];
            tnum = sbyte_val.ToString() + "%";
            UpdateTextBlock(txtSetupAO1OutputCal, tnum);

            sbyte_val = (sbyte)data[264];
            tnum = sbyte_val.ToString() + "%";
            UpdateTextBlock(txtSetupAO2OutputCal, tnum);

            sbyte_val = (sbyte)data[266];
            tnum = sbyte_val.ToString() + "%";
            UpdateTextBlock(txtSetupAO3OutputCal, tnum);

            sbyte_val = (sbyte)data[268];
            tnum = sbyte_val.ToString() + "%";
            UpdateTextBlock(txtSetupAO4OutputCal, tnum);

            // The temperature record limits are signed tenths and the humidity record limits below
            // are unsigned tenths. Their handlers accept -50.0 to 100.0℃ and 0.0 to 100.0%.
            values[0] = data[270]; values[1] = data[269];
            sval = BitConverter.ToInt16(values, 0);
            dval = sval * 0.1;
            tnum = dval.ToString() + "℃";
            UpdateTextBlock(txtSetupTemperRecordLow, tnum);

            values[0] = data[272]; values[1] = data[271];
            sval = BitConverter.ToInt16(values, 0);
            dval = sval * 0.1;
            tnum = dval.ToString() + "℃";
            UpdateTextBlock(txtSetupTemperRecordHigh, tnum);

            values[0] = data[274]; values[1] = data[273];
            uval = BitConverter.ToUInt16(values, 0);
            dval = uval * 0.1;
            tnum = dval.ToString() + "%";
            UpdateTextBlock(txtSetupHumiRecordLow, tnum);

            values[0] = data[276]; values[1] = data[275];
            uval = BitConverter.ToUInt16(values, 0);
            dval = uval * 0.1;
            tnum = dval.ToString() + "%";
            UpdateTextBlock(txtSetupHumiRecordHigh, tnum);

            // data[278] is the DO18 output function (0, 1 or 2). The same label goes to both the
            // setup box and txtVariable, so the output panel names what the variable output is
            // doing.
            if (data[278] == 0)
                tnum = Res2Str("wl");
            else if (data[278] == 1)
                tnum = Res2Str("dehumi");
            else if (data[278] == 2)
                tnum = Res2Str("damper_status");
            UpdateTextBlock(txtSetupDO18, tnum);
            UpdateTextBlock(txtVariable, tnum);

            // Each switching mode is 0 for sequential or 1 for integral shift run. Cooling,
            // heating and humidify each have their own byte: 282, 284 and 286.
            if (data[282] == 0)
                tnum = Res2Str("sequential");
            else if (data[282] == 1)
                tnum = Res2Str("integral_shift_run");
            UpdateTextBlock(txtSetupCoolingSwitching, tnum);

            if (data[284] == 0)
                tnum = Res2Str("sequential");
            else if (data[284] == 1)
                tnum = Res2Str("integral_shift_run");
            UpdateTextBlock(txtSetupHeatingSwitching, tnum);

            if (data[286] == 0)
                tnum = Res2Str("sequential");
            else if (data[286] == 1)
                tnum = Res2Str("integral_shift_run");
            UpdateTextBlock(txtSetupHumiSwitching, tnum);

            // The damper set positions are single bytes shown as whole percentages. Their click
            // handlers use scale 1 and a 0–100 range.
            tnum = data[294].ToString() + "%";
            UpdateTextBlock(txtSetupOADamper, tnum);

            tnum = data[296].ToString() + "%";
            UpdateTextBlock(txtSetupRADamper, tnum);

            tnum = data[298].ToString() + "%";
            UpdateTextBlock(txtSetupEADamper, tnum);

            tnum = data[300].ToString() + "%";
            UpdateTextBlock(txtSetupSADamper, tnum);

            // This reads the same AI1 use byte that chose the unit for the live AI1 reading and
            // for the AI1 calibration below, now shown as its label.
            if (data[302] == 0)
                tnum = Res2Str("unused");
            else if (data[302] == 1)
                tnum = Res2Str("temper_sensor");
            else if (data[302] == 2)
                tnum = Res2Str("pressure_sensor");
            UpdateTextBlock(txtSetupAI1Use, tnum);

            if (data[304] == 0)
                tnum = Res2Str("unused");
            else if (data[304] == 1)
                tnum = Res2Str("temper_sensor");
            else if (data[304] == 2)
                tnum = Res2Str("pressure_sensor");
            UpdateTextBlock(txtSetupAI2Use, tnum);

            if (data[306] == 0)
                tnum = Res2Str("unused");
            else if (data[306] == 1)
                tnum = Res2Str("temper_sensor");
            else if (data[306] == 2)
                tnum = Res2Str("pressure_sensor");
            UpdateTextBlock(txtSetupAI3Use, tnum);

            if (data[308] == 0)
                tnum = Res2Str("unused");
            else if (data[308] == 1)
                tnum = Res2Str("temper_sensor");
            else if (data[308] == 2)
                tnum = Res2Str("pressure_sensor");
            UpdateTextBlock(txtSetupAI4Use, tnum);

            // The sensor use bytes at data[310], data[312] and data[314] are the same ones that
            // switched the outdoor, exhaust and mixed readings to "-" earlier.
            if (data[310] == 0)
                tnum = Res2Str("unused");
            else if (data[310] == 1)
                tnum = Res2Str("used");
            UpdateTextBlock(txtSetupOutdoorSensorUse, tnum);

            if (data[312] == 0)
                tnum = Res2Str("unused");
            else if (data[312] == 1)
                tnum = Res2Str("used");
            UpdateTextBlock(txtSetupExhaustUse, tnum);

            if (data[314] == 0)
                tnum = Res2Str("unused");
            else if (data[314] == 1)
                tnum = Res2Str("used");
            UpdateTextBlock(txtSetupMixedSensorUse, tnum);

            // The outdoor, exhaust and mixed sensor calibrations are signed tenths. They alternate
            // between ℃ and % for the temperature and humidity channels.
            values[0] = data[316]; values[1] = data[315];
            sval = BitConverter.ToInt16(values, 0);
            dval = sval * 0.1;
            tnum = dval.ToString() + "℃";
            UpdateTextBlock(txtSetupOutdoorTemperSensorCal, tnum);

            values[0] = data[318]; values[1] = data[317];
            sval = BitConverter.ToInt16(values, 0);
            dval = sval * 0.1;
            tnum = dval.ToString() + "%";
            UpdateTextBlock(txtSetupOutdoorHumiSensorCal, tnum);

            values[0] = data[320]; values[1] = data[319];
            sval = BitConverter.ToInt16(values, 0);
            dval = sval * 0.1;
            tnum = dval.ToString() + "℃";
            UpdateTextBlock(txtSetupExhaustTemperSensorCal, tnum);

            values[0] = data[322]; values[1] = data[321];
            sval = BitConverter.ToInt16(values, 0);
            dval = sval * 0.1;
            tnum = dval.ToString() + "%";
            UpdateTextBlock(txtSetupExhaustHumiSensorCal, tnum);

            values[0] = data[324]; values[1] = data[323];
            sval = BitConverter.ToInt16(values, 0);
            dval = sval * 0.1;
            tnum = dval.ToString() + "℃";
            UpdateTextBlock(txtSetupMixedTemperSensorCal, tnum);

            values[0] = data[326]; values[1] = data[325];
            sval = BitConverter.ToInt16(values, 0);
            dval = sval * 0.1;
            tnum = dval.ToString() + "%";
            UpdateTextBlock(txtSetupMixedHumiSensorCal, tnum);

            // The output low limits are single bytes in whole percent; their handlers allow 0–100
            // with scale 1.
            tnum = data[334].ToString() + "%";
            UpdateTextBlock(txtSetupAO1OutputLowLimit, tnum);

            tnum = data[336].ToString() + "%";
            UpdateTextBlock(txtSetupAO2OutputLowLimit, tnum);

            tnum = data[338].ToString() + "%";
            UpdateTextBlock(txtSetupAO3OutputLowLimit, tnum);

            tnum = data[340].ToString() + "%";
            UpdateTextBlock(txtSetupAO4OutputLowLimit, tnum);

            // The AI calibration is one signed byte in tenths. For example, 0xF6 is -10, shown as
            // -1 with the unit. The unit follows the same AI use byte as the live AI reading: 0
            // shows unused, 1 shows ℃ and other codes show bar.
            sbyte_val = (sbyte)data[342]; dval = sbyte_val * 0.1;
            if (data[302] == 0)
                tnum = Res2Str("unused");
            else if (data[302] == 1)
                tnum = dval.ToString() + "℃";
            else
                tnum = dval.ToString() + "bar";
            UpdateTextBlock(txtSetupAI1SensorCal, tnum);

            sbyte_val = (sbyte)data[344]; dval = sbyte_val * 0.1;
            if (data[304] == 0)
                tnum = Res2Str("unused");
            else if (data[304] == 1)
                tnum = dval.ToString() + "℃";
            else
                tnum = dval.ToString() + "bar";
            UpdateTextBlock(txtSetupAI2SensorCal, tnum);

            sbyte_val = (sbyte)data[346]; dval = sbyte_val * 0.1;
            if (data[306] == 0)
                tnum = Res2Str("unused");
            else if (data[306] == 1)
                tnum = dval.ToString() + "℃";
            else
                tnum = dval.ToString() + "bar";
            UpdateTextBlock(txtSetupAI3SensorCal, tnum);

            sbyte_val = (sbyte)data[348]; dval = sbyte_val * 0.1;
            if (data[308] == 0)
                tnum = Res2Str("unused");
            else if (data[308] == 1)
                tnum = dval.ToString() + "℃";
            else
                tnum = dval.ToString() + "bar";
            UpdateTextBlock(txtSetupAI4SensorCal, tnum);

            // Bit 0 of data[18] is the same bit passed with imgOutputSupplyFan. It starts or stops
            // both fan animations together.
            if ((data[18] & 0x01) > 0)
            {
                UpdateAnimation(ani, "SAFan", true);
                UpdateAnimation(ani, "RAFan", true);
            }
            else
            {
                UpdateAnimation(ani, "SAFan", false);
                UpdateAnimation(ani, "RAFan", false);
            }

            // The run flags in data[92] are mask 0x02 for cooling, 0x04 for heating and 0x08 for
            // steam. These bool calls come after the text calls for Cooling and Heating made in
            // the mode section.
            if ((data[92] & 0x02) > 0)
                UpdateAnimation(ani, "Cooling", true);
            else
                UpdateAnimation(ani, "Cooling", false);

            if ((data[92] & 0x04) > 0)
                UpdateAnimation(ani, "Heating", true);
            else
                UpdateAnimation(ani, "Heating", false);

            if ((data[92] & 0x08) > 0)
                UpdateAnimation(ani, "Steam", true);
            else
                UpdateAnimation(ani, "Steam", false);

            // The chart receives all eight decoded numbers, even when a sensor's use byte is 0;
            // only the text blocks and animations showed "-" for those.
            UpdateRealtimeGraph(val_date1, val_date2, val_date3, val_date4, val_date5, val_date6, val_date7, val_date8);
        }

        /// <summary>UpdateUI()에서 호출되며 차트에 실시간 데이터 그려줌</summary>
        private void UpdateRealtimeGraph(double value1, double value2, double value3, double value4, double value5,
            double value6, double value7, double value8)
        {
            // BeginInvoke queues UpdateRealtimeGraphCall on the plotter's dispatcher and returns
            // without waiting. The series the chart reads are therefore changed only on the
            // dispatcher thread, whichever thread called UpdateUI.
            this.realtimePlotter.Dispatcher.BeginInvoke(new UpdateRealtimGraphDelegate(UpdateRealtimeGraphCall),
                value1, value2, value3, value4, value5, value6, value7, value8);
        }

        /// <summary>UpdateRealtimGraphDelegate에 의해 Delegate으로 차트에 실시간 데이터 그려줌</summary>
        private void UpdateRealtimeGraphCall(double value1, double value2, double value3, double value4, double value5,
            double value6, double value7, double value8)
        {
            // Realtime Graph
            DateTime now = DateTime.Now;
            // Trims each series to the display window, then appends one sample per series with one
            // shared timestamp. Any exception is logged, and the rest of that call is skipped.
            try
            {
                // Removes items from the front while the oldest sample is older than
                // RealtimeGraphWidth minutes, which is the width times 60 seconds. For example, a
                // width of 10 gives a 600 s window: a sample from 601 s ago is removed, and the
                // loop stops at the first one within 600 s. Samples are appended in time order, so
                // stopping at the first recent one is enough.
                while (rtgraph_col1.Count > 0)
                {
                    RealtimeGraphItem first = rtgraph_col1[0];
                    if ((DateTime.Now - first.Date).TotalSeconds > XProtocol.XProtocolManager.Instance().RealtimeGraphWidth * 60)
                        rtgraph_col1.RemoveAt(0);
                    else
                        break;
                }
                // Series 2 to 8 get the same front trim, each tested against the current time on
                // its own.
                while (rtgraph_col2.Count > 0)
                {
                    RealtimeGraphItem first = rtgraph_col2[0];
                    if ((DateTime.Now - first.Date).TotalSeconds > XProtocol.XProtocolManager.Instance().RealtimeGraphWidth * 60)
                        rtgraph_col2.RemoveAt(0);
                    else
                        break;
                }
                while (rtgraph_col3.Count > 0)
                {
                    RealtimeGraphItem first = rtgraph_col3[0];
                    if ((DateTime.Now - first.Date).TotalSeconds > XProtocol.XProtocolManager.Instance().RealtimeGraphWidth * 60)
                        rtgraph_col3.RemoveAt(0);
                    else
                        break;
                }
                while (rtgraph_col4.Count > 0)
                {
                    RealtimeGraphItem first = rtgraph_col4[0];
                    if ((DateTime.Now - first.Date).TotalSeconds > XProtocol.XProtocolManager.Instance().RealtimeGraphWidth * 60)
                        rtgraph_col4.RemoveAt(0);
                    else
                        break;
                }
                while (rtgraph_col5.Count > 0)
                {
                    RealtimeGraphItem first = rtgraph_col5[0];
                    if ((DateTime.Now - first.Date).TotalSeconds > XProtocol.XProtocolManager.Instance().RealtimeGraphWidth * 60)
                        rtgraph_col5.RemoveAt(0);
                    else
                        break;
                }
                while (rtgraph_col6.Count > 0)
                {
                    RealtimeGraphItem first = rtgraph_col6[0];
                    if ((DateTime.Now - first.Date).TotalSeconds > XProtocol.XProtocolManager.Instance().RealtimeGraphWidth * 60)
                        rtgraph_col6.RemoveAt(0);
                    else
                        break;
                }
                while (rtgraph_col7.Count > 0)
                {
                    RealtimeGraphItem first = rtgraph_col7[0];
                    if ((DateTime.Now - first.Date).TotalSeconds > XProtocol.XProtocolManager.Instance().RealtimeGraphWidth * 60)
                        rtgraph_col7.RemoveAt(0);
                    else
                        break;
                }
                while (rtgraph_col8.Count > 0)
                {
                    RealtimeGraphItem first = rtgraph_col8[0];
                    if ((DateTime.Now - first.Date).TotalSeconds > XProtocol.XProtocolManager.Instance().RealtimeGraphWidth * 60)
                        rtgraph_col8.RemoveAt(0);
                    else
                        break;
                }

                // Nothing is added if now is not later than the newest sample, which keeps Date
                // strictly increasing along the X axis. Only series 1 is checked because all eight
                // series are appended together.
                if (rtgraph_col1.Count > 0)
                {
                    RealtimeGraphItem last = rtgraph_col1[(rtgraph_col1.Count - 1)];
                    if (now <= last.Date) return;
                }

                // now was read once at the top, so all eight new samples share one timestamp.
                rtgraph_col1.Add(new RealtimeGraphItem() { Date = now, Rate = value1 });
                rtgraph_col2.Add(new RealtimeGraphItem() { Date = now, Rate = value2 });
                rtgraph_col3.Add(new RealtimeGraphItem() { Date = now, Rate = value3 });
                rtgraph_col4.Add(new RealtimeGraphItem() { Date = now, Rate = value4 });
                rtgraph_col5.Add(new RealtimeGraphItem() { Date = now, Rate = value5 });
                rtgraph_col6.Add(new RealtimeGraphItem() { Date = now, Rate = value6 });
                rtgraph_col7.Add(new RealtimeGraphItem() { Date = now, Rate = value7 });
                rtgraph_col8.Add(new RealtimeGraphItem() { Date = now, Rate = value8 });
            }
            catch (Exception Ex)
            {
                // The exception message and stack trace go to the log, and the chart keeps
                // whatever state it reached before the throw.
                Util.Logging.PrintLog("DV_RackControllerRack100V19::UpdateRealtimeGraphCall() : " + Ex.Message + "\n" + Ex.StackTrace);
            }
        }

        /// <summary>
        /// Opens a numeric dialog for register 248. It allows 1–999 seconds plus 0 as a separate
        /// unused choice, mirroring UpdateUI, where a 0 word shows as unused. The last argument is
        /// true when recent_data[48] is 0; that index lines up with data[99..100], the word shown
        /// in txtSetupPowerCutReturn.
        /// </summary>
        private void btnSetupPowerCutReturn_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("outage_recovery"), txtSetupPowerCutReturn.Text, Res2Str("sec"),
                248, 1, string.Format("{0}:1~999{1}", Res2Str("range"), Res2Str("sec")), 1, 999,
                true, 0, Res2Str("unused"), controller.recent_data[48] == 0);
        }

        /// <summary>
        /// Same pattern as the power-cut return: register 249 and recent_data[49]; the 1–999 range
        /// allows three-digit values.
        /// </summary>
        private void btnSetupStopDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("stop_delay"), txtSetupStopDelay.Text, Res2Str("sec"),
                249, 1, string.Format("{0}:1~999{1}", Res2Str("range"), Res2Str("sec")), 1, 999,
                true, 0, Res2Str("unused"), controller.recent_data[49] == 0);
        }

        /// <summary>
        /// The cooling, heating, humidify and pump-down delays use a narrower 1–250 s range with
        /// the same 0-as-unused choice, at registers 250 to 253.
        /// </summary>
        private void btnSetupCoolingDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("cooling_delay"), txtSetupCoolingDelay.Text, Res2Str("sec"),
                250, 1, string.Format("{0}:1~250{1}", Res2Str("range"), Res2Str("sec")), 1, 250,
                true, 0, Res2Str("unused"), controller.recent_data[50] == 0);
        }

        private void btnSetupHeatingDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("heating_delay"), txtSetupHeatingDelay.Text, Res2Str("sec"),
                251, 1, string.Format("{0}:1~250{1}", Res2Str("range"), Res2Str("sec")), 1, 250,
                true, 0, Res2Str("unused"), controller.recent_data[51] == 0);
        }

        private void btnSetupHumiDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("humi_delay"), txtSetupHumiDelay.Text, Res2Str("sec"),
                252, 1, string.Format("{0}:1~250{1}", Res2Str("range"), Res2Str("sec")), 1, 250,
                true, 0, Res2Str("unused"), controller.recent_data[52] == 0);
        }

        private void btnSetupPumpDown_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("pump_down"), txtSetupPumpDown.Text, Res2Str("sec"),
                253, 1, string.Format("{0}:1~250{1}", Res2Str("range"), Res2Str("sec")), 1, 250,
                true, 0, Res2Str("unused"), controller.recent_data[53] == 0);
        }

        /// <summary>
        /// Scale 10 matches the 0.1 factor UpdateUI uses for this field. The range -20.0 to 90.0℃
        /// appears both in the hint text and as the min and max arguments.
        /// </summary>
        private void btnSetupHighTemperWarning_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(Res2Str("alarm_high_temper"), txtSetupHighTemperWarning.Text, "℃",
                254, 10, string.Format("{0}:-20.0~90.0℃", Res2Str("range")), -20, 90);
        }

        private void btnSetupLowTemperWarning_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(Res2Str("alarm_low_temper"), txtSetupLowTemperWarning.Text, "℃",
                255, 10, string.Format("{0}:-20.0~90.0℃", Res2Str("range")), -20, 90);
        }

        private void btnSetupHighHumiWarning_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(Res2Str("high_humi_alarm"), txtSetupHighHumiWarning.Text, "%",
                256, 10, string.Format("{0}:0.0~100.0%", Res2Str("range")), 0, 100);
        }

        private void btnSetupLowHumiWarning_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(Res2Str("low_humi_alarm"), txtSetupLowHumiWarning.Text, "%",
                257, 10, string.Format("{0}:0.0~100.0%", Res2Str("range")), 0, 100);
        }

        /// <summary>
        /// The set temperature allows -20.0 to 80.0℃, a lower top than the alarm thresholds.
        /// Register 259 lines up with data[121..122].
        /// </summary>
        private void btnSetupTemper_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(Res2Str("set_temp"), txtSetupTemper.Text, "℃",
                259, 10, string.Format("{0}:-20.0~80.0℃", Res2Str("range")), -20, 80);
        }

        private void btnSetupHumid_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(Res2Str("set_humi"), txtSetupHumid.Text, "%",
                260, 10, string.Format("{0}:0.0~100.0%", Res2Str("range")), 0, 100);
        }

        /// <summary>
        /// The calibration dialogs accept -20.0 to 20.0 with scale 10, matching the signed tenths
        /// UpdateUI decodes for txtSetupTemperCal.
        /// </summary>
        private void btnSetupTemperCal_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(Res2Str("temper_cal"), txtSetupTemperCal.Text, "℃",
                312, 10, string.Format("{0}:-20.0~20.0℃", Res2Str("range")), -20, 20);
        }

        private void btnSetupHumidCal_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(Res2Str("humi_cal"), txtSetupHumidCal.Text, "%",
                313, 10, string.Format("{0}:-20.0~20.0%", Res2Str("range")), -20, 20);
        }

        /// <summary>
        /// The deviations accept 0.1 to 9.9 in tenths. That range fits the single unsigned byte
        /// UpdateUI reads at data[126], data[128], data[130] and data[132].
        /// </summary>
        private void btnSetupCoolingDeviation_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(Res2Str("cooling_dev"), txtSetupCoolingDeviation.Text, "℃",
                261, 10, string.Format("{0}:0.1~9.9℃", Res2Str("range")), 0.1, 9.9);
        }

        private void btnSetupHeatingDeviation_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(Res2Str("heating_dev"), txtSetupHeatingDeviation.Text, "℃",
                262, 10, string.Format("{0}:0.1~9.9℃", Res2Str("range")), 0.1, 9.9);
        }

        private void btnSetupHumidifyDeviation_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(Res2Str("humidifi_dev"), txtSetupHumidifyDeviation.Text, "%",
                263, 10, string.Format("{0}:0.1~9.9%", Res2Str("range")), 0.1, 9.9);
        }

        private void btnSetupDehumidifyDeviation_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(Res2Str("dehumidifi_dev"), txtSetupDehumidifyDeviation.Text, "%",
                264, 10, string.Format("{0}:0.1~9.9%", Res2Str("range")), 0.1, 9.9);
        }

        /// <summary>
        /// Keys 0 to 7 are the same codes UpdateUI decodes from data[134]. recent_data[65] seeds
        /// the current choice, and 265 is the register written.
        /// </summary>
        private void btnSetupCoolingStep_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems list = new ListValueItems();
            list.Add(0, Res2Str("unused"));
            list.Add(1, Res2Str("step1"));
            list.Add(2, Res2Str("step2"));
            list.Add(3, Res2Str("step3"));
            list.Add(4, Res2Str("step4"));
            list.Add(5, Res2Str("step5"));
            list.Add(6, Res2Str("direct_prop"));
            list.Add(7, Res2Str("inverse_prop"));
            SetupControllerListValue(Res2Str("cooling_step"), controller.recent_data[65], 265, true, list);
        }

        /// <summary>
        /// The dehumidify source codes are 0 for unused, 1 for cooling and 2 for heating. UpdateUI
        /// uses this byte to decide whether the dehumidify step count appears.
        /// </summary>
        private void btnSetupDehumiStep_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems list = new ListValueItems();
            list.Add(0, Res2Str("unused"));
            list.Add(1, Res2Str("cooling"));
            list.Add(2, Res2Str("heating"));
            SetupControllerListValue(Res2Str("dehumi_step"), controller.recent_data[66], 266, true, list);
        }

        /// <summary>
        /// The heating list stops at step4, so the proportional codes are 5 and 6, one lower than
        /// cooling's. This matches UpdateUI's decoding of data[138].
        /// </summary>
        private void btnSetupHeatingStep_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems list = new ListValueItems();
            list.Add(0, Res2Str("unused"));
            list.Add(1, Res2Str("step1"));
            list.Add(2, Res2Str("step2"));
            list.Add(3, Res2Str("step3"));
            list.Add(4, Res2Str("step4"));
            list.Add(5, Res2Str("direct_prop"));
            list.Add(6, Res2Str("inverse_prop"));
            SetupControllerListValue(Res2Str("heating_step"), controller.recent_data[67], 267, true, list);
        }

        /// <summary>
        /// Humidify has a single step, so its proportional codes are 2 and 3, as UpdateUI decodes
        /// from data[140].
        /// </summary>
        private void btnSetupHumiStep_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems list = new ListValueItems();
            list.Add(0, Res2Str("unused"));
            list.Add(1, Res2Str("step1"));
            list.Add(2, Res2Str("direct_prop"));
            list.Add(3, Res2Str("inverse_prop"));
            SetupControllerListValue(Res2Str("humi_step"), controller.recent_data[68], 268, true, list);
        }

        /// <summary>
        /// This is a two-choice list, 0 for unused and 1 for used, for humidity control during
        /// cooling. It lines up with data[142].
        /// </summary>
        private void btnSetupCoolingHumi_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems list = new ListValueItems();
            list.Add(0, Res2Str("unused"));
            list.Add(1, Res2Str("used"));
            SetupControllerListValue(Res2Str("set_humi_in_cooling"), controller.recent_data[69], 269, true, list);
        }

        /// <summary>
        /// The dehumidify stop temperature goes through ParameterSetupControllerValue, with
        /// register 258 and signed tenths over -20.0 to 90.0℃.
        /// </summary>
        private void btnSetupDuhumiStopTemper_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("dehumi_stop_temper"), txtSetupDuhumiStopTemper.Text, "℃",
                258, 10, string.Format("{0}:-20.0~90.0℃", Res2Str("range")), -20, 90);
        }

        /// <summary>
        /// The same nine output functions as UpdateUI's AO switch. AO1 to AO4 use
        /// recent_data[125..128] and registers 325 to 328.
        /// </summary>
        private void btnSetupAO1Output_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems list = new ListValueItems();
            list.Add(0, Res2Str("cooling_prop"));
            list.Add(1, Res2Str("heating_prop"));
            list.Add(2, Res2Str("humi_prop"));
            list.Add(3, Res2Str("temper_record"));
            list.Add(4, Res2Str("humi_record"));
            list.Add(5, Res2Str("oa_damper"));
            list.Add(6, Res2Str("ea_damper"));
            list.Add(7, Res2Str("ra_damper"));
            list.Add(8, Res2Str("sa_damper"));
            SetupControllerListValue(Res2Str("ao1_output_set"), controller.recent_data[125], 325, true, list);
        }

        private void btnSetupAO2Output_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems list = new ListValueItems();
            list.Add(0, Res2Str("cooling_prop"));
            list.Add(1, Res2Str("heating_prop"));
            list.Add(2, Res2Str("humi_prop"));
            list.Add(3, Res2Str("temper_record"));
            list.Add(4, Res2Str("humi_record"));
            list.Add(5, Res2Str("oa_damper"));
            list.Add(6, Res2Str("ea_damper"));
            list.Add(7, Res2Str("ra_damper"));
            list.Add(8, Res2Str("sa_damper"));
            SetupControllerListValue(Res2Str("ao2_output_set"), controller.recent_data[126], 326, true, list);
        }

        private void btnSetupAO3Output_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems list = new ListValueItems();
            list.Add(0, Res2Str("cooling_prop"));
            list.Add(1, Res2Str("heating_prop"));
            list.Add(2, Res2Str("humi_prop"));
            list.Add(3, Res2Str("temper_record"));
            list.Add(4, Res2Str("humi_record"));
            list.Add(5, Res2Str("oa_damper"));
            list.Add(6, Res2Str("ea_damper"));
            list.Add(7, Res2Str("ra_damper"));
            list.Add(8, Res2Str("sa_damper"));
            SetupControllerListValue(Res2Str("ao3_output_set"), controller.recent_data[127], 327, true, list);
        }

        private void btnSetupAO4Output_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems list = new ListValueItems();
            list.Add(0, Res2Str("cooling_prop"));
            list.Add(1, Res2Str("heating_prop"));
            list.Add(2, Res2Str("humi_prop"));
            list.Add(3, Res2Str("temper_record"));
            list.Add(4, Res2Str("humi_record"));
            list.Add(5, Res2Str("oa_damper"));
            list.Add(6, Res2Str("ea_damper"));
            list.Add(7, Res2Str("ra_damper"));
            list.Add(8, Res2Str("sa_damper"));
            SetupControllerListValue(Res2Str("ao4_output_set"), controller.recent_data[128], 328, true, list);
        }

        /// <summary>
        /// Scale 1 with -50 to 50 fits the signed byte UpdateUI reads at data[262]; registers 329
        /// to 332 cover AO1 to AO4.
        /// </summary>
        private void btnSetupAO1OutputCal_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(Res2Str("ao1_cal"), txtSetupAO1OutputCal.Text, "%",
                329, 1, string.Format("{0}:-50~50%", Res2Str("range")), -50, 50);
        }

        private void btnSetupAO2OutputCal_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(Res2Str("ao2_cal"), txtSetupAO2OutputCal.Text, "%",
                330, 1, string.Format("{0}:-50~50%", Res2Str("range")), -50, 50);
        }

        private void btnSetupAO3OutputCal_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(Res2Str("ao3_cal"), txtSetupAO3OutputCal.Text, "%",
                331, 1, string.Format("{0}:-50~50%", Res2Str("range")), -50, 50);
        }

        private void btnSetupAO4OutputCal_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(Res2Str("ao4_cal"), txtSetupAO4OutputCal.Text, "%",
                332, 1, string.Format("{0}:-50~50%", Res2Str("range")), -50, 50);
        }

        /// <summary>
        /// The record limits use ParameterSetupControllerValue with scale 10. The temperature range
        /// is -50.0 to 100.0℃.
        /// </summary>
        private void btnSetupTemperRecordLow_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("temp_record_lower_limit"), txtSetupTemperRecordLow.Text, "℃",
                333, 10, string.Format("{0}:-50.0~100.0℃", Res2Str("range")), -50, 100);
        }

        private void btnSetupTemperRecordHigh_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("temp_record_upper_limit"), txtSetupTemperRecordHigh.Text, "℃",
                334, 10, string.Format("{0}:-50.0~100.0℃", Res2Str("range")), -50, 100);
        }

        /// <summary>
        /// The humidity record limits have range 0.0 to 100.0% and registers 335 and 336, matching
        /// data[273..276].
        /// </summary>
        private void btnSetupHumiRecordLow_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("humi_record_lower_limit"), txtSetupHumiRecordLow.Text, "%",
                335, 10, string.Format("{0}:0.0~100.0%", Res2Str("range")), 0, 100);
        }

        private void btnSetupHumiRecordHigh_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("humi_record_upper_limit"), txtSetupHumiRecordHigh.Text, "%",
                336, 10, string.Format("{0}:0.0~100.0%", Res2Str("range")), 0, 100);
        }

        /// <summary>
        /// The three DO18 codes match the labels UpdateUI shows in both txtSetupDO18 and
        /// txtVariable.
        /// </summary>
        private void btnSetupDO18_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems list = new ListValueItems();
            list.Add(0, Res2Str("wl"));
            list.Add(1, Res2Str("dehumi"));
            list.Add(2, Res2Str("damper_status"));
            SetupControllerListValue(Res2Str("do18_output"), controller.recent_data[137], 337, true, list);
        }

        /// <summary>
        /// The switching lists use code 0 for sequential and 1 for integral shift run. Cooling,
        /// heating and humidify use registers 339, 340 and 341.
        /// </summary>
        private void btnSetupCoolingSwitching_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems list = new ListValueItems();
            list.Add(0, Res2Str("sequential"));
            list.Add(1, Res2Str("integral_shift_run"));
            SetupControllerListValue(Res2Str("cooling_shift"), controller.recent_data[139], 339, true, list);
        }

        private void btnSetupHeatingSwitching_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems list = new ListValueItems();
            list.Add(0, Res2Str("sequential"));
            list.Add(1, Res2Str("integral_shift_run"));
            SetupControllerListValue(Res2Str("heating_shift"), controller.recent_data[140], 340, true, list);
        }

        private void btnSetupHumiSwitching_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems list = new ListValueItems();
            list.Add(0, Res2Str("sequential"));
            list.Add(1, Res2Str("integral_shift_run"));
            SetupControllerListValue(Res2Str("humidify_shift"), controller.recent_data[141], 341, true, list);
        }

        /// <summary>
        /// The damper positions are whole percentages from 0 to 100 with scale 1. Registers 345 to
        /// 348 line up with the single bytes at data[294], data[296], data[298] and data[300].
        /// </summary>
        private void btnSetupOADamper_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(Res2Str("oa_damper"), txtSetupOADamper.Text, "%",
                345, 1, string.Format("{0}:0~100%", Res2Str("range")), 0, 100);
        }

        private void btnSetupRADamper_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(Res2Str("ra_damper"), txtSetupRADamper.Text, "%",
                346, 1, string.Format("{0}:0~100%", Res2Str("range")), 0, 100);
        }

        private void btnSetupEADamper_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(Res2Str("ea_damper"), txtSetupEADamper.Text, "%",
                347, 1, string.Format("{0}:0~100%", Res2Str("range")), 0, 100);
        }

        private void btnSetupSADamper_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(Res2Str("sa_damper"), txtSetupSADamper.Text, "%",
                348, 1, string.Format("{0}:0~100%", Res2Str("range")), 0, 100);
        }

        /// <summary>
        /// The chosen AI use code also decides the unit UpdateUI shows for the live reading and the
        /// calibration, and the unit btnSetupAI1SensorCal_Click passes.
        /// </summary>
        private void btnSetupAI1Use_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems list = new ListValueItems();
            list.Add(0, Res2Str("unused"));
            list.Add(1, Res2Str("temper_sensor"));
            list.Add(2, Res2Str("pressure_sensor"));
            SetupControllerListValue(Res2Str("ai1_enable"), controller.recent_data[149], 349, true, list);
        }

        private void btnSetupAI2Use_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems list = new ListValueItems();
            list.Add(0, Res2Str("unused"));
            list.Add(1, Res2Str("temper_sensor"));
            list.Add(2, Res2Str("pressure_sensor"));
            SetupControllerListValue(Res2Str("ai2_enable"), controller.recent_data[150], 350, true, list);
        }

        private void btnSetupAI3Use_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems list = new ListValueItems();
            list.Add(0, Res2Str("unused"));
            list.Add(1, Res2Str("temper_sensor"));
            list.Add(2, Res2Str("pressure_sensor"));
            SetupControllerListValue(Res2Str("ai3_enable"), controller.recent_data[151], 351, true, list);
        }

        private void btnSetupAI4Use_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems list = new ListValueItems();
            list.Add(0, Res2Str("unused"));
            list.Add(1, Res2Str("temper_sensor"));
            list.Add(2, Res2Str("pressure_sensor"));
            SetupControllerListValue(Res2Str("ai4_enable"), controller.recent_data[152], 352, true, list);
        }

        /// <summary>
        /// Setting this to 0 makes UpdateUI show "-" for both outdoor readings. The exhaust and
        /// mixed handlers below work the same way.
        /// </summary>
        private void btnSetupOutdoorSensorUse_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems list = new ListValueItems();
            list.Add(0, Res2Str("unused"));
            list.Add(1, Res2Str("used"));
            SetupControllerListValue(Res2Str("enable_oa_sensor"), controller.recent_data[153], 353, true, list);
        }

        private void btnSetupExhaustUse_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems list = new ListValueItems();
            list.Add(0, Res2Str("unused"));
            list.Add(1, Res2Str("used"));
            SetupControllerListValue(Res2Str("enable_ea_sensor"), controller.recent_data[154], 354, true, list);
        }

        private void btnSetupMixedSensorUse_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems list = new ListValueItems();
            list.Add(0, Res2Str("unused"));
            list.Add(1, Res2Str("used"));
            SetupControllerListValue(Res2Str("enable_mix_sensor"), controller.recent_data[155], 355, true, list);
        }

        /// <summary>
        /// The outdoor, exhaust and mixed calibrations accept -20.0 to 20.0 in tenths, at registers
        /// 356 to 361.
        /// </summary>
        private void btnSetupOutdoorTemperSensorCal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("oa_temper_cal"), txtSetupOutdoorTemperSensorCal.Text, "℃",
                356, 10, string.Format("{0}:-20.0~20.0℃", Res2Str("range")), -20, 20);
        }

        private void btnSetupOutdoorHumiSensorCal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("oa_humi_cal"), txtSetupOutdoorHumiSensorCal.Text, "%",
                357, 10, string.Format("{0}:-20.0~20.0%", Res2Str("range")), -20, 20);
        }

        private void btnSetupExhaustTemperSensorCal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("ea_temper_cal"), txtSetupExhaustTemperSensorCal.Text, "℃",
                358, 10, string.Format("{0}:-20.0~20.0℃", Res2Str("range")), -20, 20);
        }

        private void btnSetupExhaustHumiSensorCal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("ea_humi_cal"), txtSetupExhaustHumiSensorCal.Text, "%",
                359, 10, string.Format("{0}:-20.0~20.0%", Res2Str("range")), -20, 20);
        }

        private void btnSetupMixedTemperSensorCal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("mix_temp_cal"), txtSetupMixedTemperSensorCal.Text, "℃",
                360, 10, string.Format("{0}:-20.0~20.0℃", Res2Str("range")), -20, 20);
        }

        private void btnSetupMixedHumiSensorCal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("mix_humi_cal"), txtSetupMixedHumiSensorCal.Text, "%",
                361, 10, string.Format("{0}:-20.0~20.0%", Res2Str("range")), -20, 20);
        }

        /// <summary>
        /// The output low limits are whole percentages from 0 to 100 with scale 1, at registers 365
        /// to 368.
        /// </summary>
        private void btnSetupAO1OutputLowLimit_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("ao1_output_lower"), txtSetupAO1OutputLowLimit.Text, "%",
                365, 1, string.Format("{0}:0~100%", Res2Str("range")), 0, 100);
        }

        private void btnSetupAO2OutputLowLimit_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("ao2_output_lower"), txtSetupAO2OutputLowLimit.Text, "%",
                366, 1, string.Format("{0}:0~100%", Res2Str("range")), 0, 100);
        }

        private void btnSetupAO3OutputLowLimit_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("ao3_output_lower"), txtSetupAO3OutputLowLimit.Text, "%",
                367, 1, string.Format("{0}:0~100%", Res2Str("range")), 0, 100);
        }

        private void btnSetupAO4OutputLowLimit_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("ao4_output_lower"), txtSetupAO4OutputLowLimit.Text, "%",
                368, 1, string.Format("{0}:0~100%", Res2Str("range")), 0, 100);
        }

        /// <summary>
        /// The unit mirrors UpdateUI. recent_data[149] is the AI1 use code: 0 gives an empty unit,
        /// 1 gives ℃ and anything else gives bar. The same suffix is appended to the range text. A
        /// range of ±9.9 in tenths is -99 to 99, which fits the signed byte read at data[342].
        /// </summary>
        private void btnSetupAI1SensorCal_Click(object sender, RoutedEventArgs e)
        {
            string unit = controller.recent_data[149] == 0 ? "" : (controller.recent_data[149] == 1 ? "℃" : "bar");
            ParameterSetupControllerValue(Res2Str("ai1_sensor_cal"), txtSetupAI1SensorCal.Text, unit,
                369, 10, string.Format("{0}:-9.9~9.9", Res2Str("range")) + unit, -9.9, 9.9);
        }

        private void btnSetupAI2SensorCal_Click(object sender, RoutedEventArgs e)
        {
            string unit = controller.recent_data[150] == 0 ? "" : (controller.recent_data[150] == 1 ? "℃" : "bar");
            ParameterSetupControllerValue(Res2Str("ai2_sensor_cal"), txtSetupAI2SensorCal.Text, unit,
                370, 10, string.Format("{0}:-9.9~9.9", Res2Str("range")) + unit, -9.9, 9.9);
        }

        private void btnSetupAI3SensorCal_Click(object sender, RoutedEventArgs e)
        {
            string unit = controller.recent_data[151] == 0 ? "" : (controller.recent_data[151] == 1 ? "℃" : "bar");
            ParameterSetupControllerValue(Res2Str("ai3_sensor_cal"), txtSetupAI3SensorCal.Text, unit,
                371, 10, string.Format("{0}:-9.9~9.9", Res2Str("range")) + unit, -9.9, 9.9);
        }

        private void btnSetupAI4SensorCal_Click(object sender, RoutedEventArgs e)
        {
            string unit = controller.recent_data[152] == 0 ? "" : (controller.recent_data[152] == 1 ? "℃" : "bar");
            ParameterSetupControllerValue(Res2Str("ai4_sensor_cal"), txtSetupAI4SensorCal.Text, unit,
                372, 10, string.Format("{0}:-9.9~9.9", Res2Str("range")) + unit, -9.9, 9.9);
        }

        /// <summary>
        /// The alarm times allow 1–250 s plus 0 as unused. Register 294 and recent_data[94] line up
        /// with data[192].
        /// </summary>
        private void btnSetupUrgentTimeSF_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("sf_alarm_time"), txtSetupUrgentTimeSF.Text, Res2Str("sec"),
                294, 1, string.Format("{0}:1~250{1}", Res2Str("range"), Res2Str("sec")), 1, 250,
                true, 0, Res2Str("unused"), controller.recent_data[94] == 0);
        }

        private void btnSetupUrgentTimeSR_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("sr_damper_alarm_time"), txtSetupUrgentTimeSR.Text, Res2Str("sec"),
                295, 1, string.Format("{0}:1~250{1}", Res2Str("range"), Res2Str("sec")), 1, 250,
                true, 0, Res2Str("unused"), controller.recent_data[95] == 0);
        }

        private void btnSetupUrgentTimeComp1_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("comp1_alarm_time"), txtSetupUrgentTimeComp1.Text, Res2Str("sec"),
                296, 1, string.Format("{0}:1~250{1}", Res2Str("range"), Res2Str("sec")), 1, 250,
                true, 0, Res2Str("unused"), controller.recent_data[96] == 0);
        }

        private void btnSetupUrgentTimeComp2_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("comp2_alarm_time"), txtSetupUrgentTimeComp2.Text, Res2Str("sec"),
                297, 1, string.Format("{0}:1~250{1}", Res2Str("range"), Res2Str("sec")), 1, 250,
                true, 0, Res2Str("unused"), controller.recent_data[97] == 0);
        }

        private void btnSetupUrgentTimeComp3_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("comp3_alarm_time"), txtSetupUrgentTimeComp3.Text, Res2Str("sec"),
                298, 1, string.Format("{0}:1~250{1}", Res2Str("range"), Res2Str("sec")), 1, 250,
                true, 0, Res2Str("unused"), controller.recent_data[98] == 0);
        }

        private void btnSetupUrgentTimeComp4_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("comp4_alarm_time"), txtSetupUrgentTimeComp4.Text, Res2Str("sec"),
                299, 1, string.Format("{0}:1~250{1}", Res2Str("range"), Res2Str("sec")), 1, 250,
                true, 0, Res2Str("unused"), controller.recent_data[99] == 0);
        }

        private void btnSetupUrgentTimeHeating_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_time_heating"), txtSetupUrgentTimeHeating.Text, Res2Str("sec"),
                300, 1, string.Format("{0}:1~250{1}", Res2Str("range"), Res2Str("sec")), 1, 250,
                true, 0, Res2Str("unused"), controller.recent_data[100] == 0);
        }

        private void btnSetupUrgentTimeHumi_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("humidify_alarm_time"), txtSetupUrgentTimeHumi.Text, Res2Str("sec"),
                301, 1, string.Format("{0}:1~250{1}", Res2Str("range"), Res2Str("sec")), 1, 250,
                true, 0, Res2Str("unused"), controller.recent_data[101] == 0);
        }

        private void btnSetupUrgentTimeWaterLeak_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_time_wl"), txtSetupUrgentTimeWaterLeak.Text, Res2Str("sec"),
                302, 1, string.Format("{0}:1~250{1}", Res2Str("range"), Res2Str("sec")), 1, 250,
                true, 0, Res2Str("unused"), controller.recent_data[102] == 0);
        }

        private void btnSetupUrgentTimeDifferentialPressure_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("dp_alarm_time"), txtSetupUrgentTimeDifferentialPressure.Text, Res2Str("sec"),
                303, 1, string.Format("{0}:1~250{1}", Res2Str("range"), Res2Str("sec")), 1, 250,
                true, 0, Res2Str("unused"), controller.recent_data[103] == 0);
        }

        private void btnSetupUrgentTimeWaterGaugeSensor_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("water_level_error_sensing_time"), txtSetupUrgentTimeWaterGaugeSensor.Text, Res2Str("sec"),
                304, 1, string.Format("{0}:1~250{1}", Res2Str("range"), Res2Str("sec")), 1, 250,
                true, 0, Res2Str("unused"), controller.recent_data[104] == 0);
        }

        /// <summary>
        /// This uses register 306, so neither register 305 nor data[214] appears in this file.
        /// </summary>
        private void btnSetupUrgentTimeHaron_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("halon_alarm"), txtSetupUrgentTimeHaron.Text, Res2Str("sec"),
                306, 1, string.Format("{0}:1~250{1}", Res2Str("range"), Res2Str("sec")), 1, 250,
                true, 0, Res2Str("unused"), controller.recent_data[106] == 0);
        }

        private void btnSetupUrgentTimeRemote_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("remote_alarm"), txtSetupUrgentTimeRemote.Text, Res2Str("sec"),
                307, 1, string.Format("{0}:1~250{1}", Res2Str("range"), Res2Str("sec")), 1, 250,
                true, 0, Res2Str("unused"), controller.recent_data[107] == 0);
        }

        private void btnSetupUrgentTimeComp5_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("comp5_alarm_time"), txtSetupUrgentTimeComp5.Text, Res2Str("sec"),
                308, 1, string.Format("{0}:1~250{1}", Res2Str("range"), Res2Str("sec")), 1, 250,
                true, 0, Res2Str("unused"), controller.recent_data[108] == 0);
        }

        private void btnSetupUrgentTimeSRDamperOpen_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("sr_damper_open"), txtSetupUrgentTimeSRDamperOpen.Text, Res2Str("sec"),
                309, 1, string.Format("{0}:1~250{1}", Res2Str("range"), Res2Str("sec")), 1, 250,
                true, 0, Res2Str("unused"), controller.recent_data[109] == 0);
        }

        /// <summary>
        /// Without a controller, an error box is shown and nothing is sent. Otherwise, register 244
        /// and recent_data[44] are passed. That index lines up with data[92], whose mask-1 bit
        /// drives imgPower.
        /// </summary>
        private void imgPower_MouseUp(object sender, MouseButtonEventArgs e)
        {
            if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }
            SetupChangePowerValue(244, (ushort)controller.recent_data[44], 1);
        }

        /// <summary>
        /// Fills the schedule window from recent_data. Indices 71 to 77 are the Sunday-to-Saturday
        /// start times, 78 to 84 the end times, 85 to 91 the per-day use flags and 162 the overall
        /// switch. A byte above 0 checks a box; no box is unchecked here, so a 0 leaves the
        /// window's default.
        /// </summary>
        private void btnSchedule_Click(object sender, RoutedEventArgs e)
        {
            ScheduleWndForHVAC swf = new ScheduleWndForHVAC();
            if (controller.recent_data[162] > 0) swf.chkUseSchedule.IsChecked = true;
            if (controller.recent_data[85] > 0) swf.chkSundayUse.IsChecked = true;
            // Each start or end byte becomes a combo box index directly, so the stored value is
            // the position in the window's time list.
            swf.cmbSundayStartTime.SelectedIndex = controller.recent_data[71];
            swf.cmbSundayEndTime.SelectedIndex = controller.recent_data[78];
            if (controller.recent_data[86] > 0) swf.chkMondayUse.IsChecked = true;
            swf.cmbMondayStartTime.SelectedIndex = controller.recent_data[72];
            swf.cmbMondayEndTime.SelectedIndex = controller.recent_data[79];
            if (controller.recent_data[87] > 0) swf.chkTuesdayUse.IsChecked = true;
            swf.cmbTuesdayStartTime.SelectedIndex = controller.recent_data[73];
            swf.cmbTuesdayEndTime.SelectedIndex = controller.recent_data[80];
            if (controller.recent_data[88] > 0) swf.chkWednsdayUse.IsChecked = true;
            swf.cmbWednsdayStartTime.SelectedIndex = controller.recent_data[74];
            swf.cmbWednsdayEndTime.SelectedIndex = controller.recent_data[81];
            if (controller.recent_data[89] > 0) swf.chkThursdayUse.IsChecked = true;
            swf.cmbThursdayStartTime.SelectedIndex = controller.recent_data[75];
            swf.cmbThursdayEndTime.SelectedIndex = controller.recent_data[82];
            if (controller.recent_data[90] > 0) swf.chkFridayUse.IsChecked = true;
            swf.cmbFridayStartTime.SelectedIndex = controller.recent_data[76];
            swf.cmbFridayEndTime.SelectedIndex = controller.recent_data[83];
            if (controller.recent_data[91] > 0) swf.chkSaturdayUse.IsChecked = true;
            swf.cmbSaturdayStartTime.SelectedIndex = controller.recent_data[77];
            swf.cmbSaturdayEndTime.SelectedIndex = controller.recent_data[84];
            // A packet is sent only when the dialog returns true. The selections are then read
            // back from the window, not from recent_data.
            if (swf.ShowDialog().Value)
            {
                ushort val = 0;
                // setting schedule
                byte[] packets = new byte[51];
                // Byte 0 addresses the controller by ID. Bytes 2–3, read high byte first, give
                // 0x010F = 271, the number passed with the second send. 271 is 200 + 71, the
                // recent_data index of the Sunday start time.
                packets[0] = controller.ID;
                packets[1] = 16;
                packets[2] = 0x01;
                packets[3] = 0x0f;
                packets[4] = 0;
                packets[5] = 21;
                packets[6] = 42;

                // index walks through the payload two bytes at a time. After the 21 values it
                // reaches 49, where the CRC goes.
                int index = 7;

                // Each value is a ushort written high byte first. GetBytes on a little-endian
                // machine puts the low byte at [0], so values[1] is written first. For example,
                // SelectedIndex 9 becomes 0x00, 0x09.
                val = (ushort)swf.cmbSundayStartTime.SelectedIndex;
                byte[] values = BitConverter.GetBytes(val);
                packets[index] = values[1];
                packets[index + 1] = values[0];
                index += 2;

                val = (ushort)swf.cmbMondayStartTime.SelectedIndex;
                values = BitConverter.GetBytes(val);
                packets[index] = values[1];
                packets[index + 1] = values[0];
                index += 2;

                val = (ushort)swf.cmbTuesdayStartTime.SelectedIndex;
                values = BitConverter.GetBytes(val);
                packets[index] = values[1];
                packets[index + 1] = values[0];
                index += 2;

                val = (ushort)swf.cmbWednsdayStartTime.SelectedIndex;
                values = BitConverter.GetBytes(val);
                packets[index] = values[1];
                packets[index + 1] = values[0];
                index += 2;

                val = (ushort)swf.cmbThursdayStartTime.SelectedIndex;
                values = BitConverter.GetBytes(val);
                packets[index] = values[1];
                packets[index + 1] = values[0];
                index += 2;

                val = (ushort)swf.cmbFridayStartTime.SelectedIndex;
                values = BitConverter.GetBytes(val);
                packets[index] = values[1];
                packets[index + 1] = values[0];
                index += 2;

                val = (ushort)swf.cmbSaturdayStartTime.SelectedIndex;
                values = BitConverter.GetBytes(val);
                packets[index] = values[1];
                packets[index + 1] = values[0];
                index += 2;

                // After the seven start times come the seven end times, Sunday first. The payload
                // order is the same as recent_data 71 to 84.
                val = (ushort)swf.cmbSundayEndTime.SelectedIndex;
                values = BitConverter.GetBytes(val);
                packets[index] = values[1];
                packets[index + 1] = values[0];
                index += 2;

                val = (ushort)swf.cmbMondayEndTime.SelectedIndex;
                values = BitConverter.GetBytes(val);
                packets[index] = values[1];
                packets[index + 1] = values[0];
                index += 2;

                val = (ushort)swf.cmbTuesdayEndTime.SelectedIndex;
                values = BitConverter.GetBytes(val);
                packets[index] = values[1];
                packets[index + 1] = values[0];
                index += 2;

                val = (ushort)swf.cmbWednsdayEndTime.SelectedIndex;
                values = BitConverter.GetBytes(val);
                packets[index] = values[1];
                packets[index + 1] = values[0];
                index += 2;

                val = (ushort)swf.cmbThursdayEndTime.SelectedIndex;
                values = BitConverter.GetBytes(val);
                packets[index] = values[1];
                packets[index + 1] = values[0];
                index += 2;

                val = (ushort)swf.cmbFridayEndTime.SelectedIndex;
                values = BitConverter.GetBytes(val);
                packets[index] = values[1];
                packets[index + 1] = values[0];
                index += 2;

                val = (ushort)swf.cmbSaturdayEndTime.SelectedIndex;
                values = BitConverter.GetBytes(val);
                packets[index] = values[1];
                packets[index + 1] = values[0];
                index += 2;

                // The use flags come last, as 1 or 0 per day, matching recent_data 85 to 91.
                val = (ushort)(swf.chkSundayUse.IsChecked.Value ? 1 : 0);
                values = BitConverter.GetBytes(val);
                packets[index] = values[1];
                packets[index + 1] = values[0];
                index += 2;

                val = (ushort)(swf.chkMondayUse.IsChecked.Value ? 1 : 0);
                values = BitConverter.GetBytes(val);
                packets[index] = values[1];
                packets[index + 1] = values[0];
                index += 2;

                val = (ushort)(swf.chkTuesdayUse.IsChecked.Value ? 1 : 0);
                values = BitConverter.GetBytes(val);
                packets[index] = values[1];
                packets[index + 1] = values[0];
                index += 2;

                val = (ushort)(swf.chkWednsdayUse.IsChecked.Value ? 1 : 0);
                values = BitConverter.GetBytes(val);
                packets[index] = values[1];
                packets[index + 1] = values[0];
                index += 2;

                val = (ushort)(swf.chkThursdayUse.IsChecked.Value ? 1 : 0);
                values = BitConverter.GetBytes(val);
                packets[index] = values[1];
                packets[index + 1] = values[0];
                index += 2;

                val = (ushort)(swf.chkFridayUse.IsChecked.Value ? 1 : 0);
                values = BitConverter.GetBytes(val);
                packets[index] = values[1];
                packets[index + 1] = values[0];
                index += 2;

                val = (ushort)(swf.chkSaturdayUse.IsChecked.Value ? 1 : 0);
                values = BitConverter.GetBytes(val);
                packets[index] = values[1];
                packets[index + 1] = values[0];
                index += 2;

                // The CRC covers bytes 0 to 48, everything before the checksum. It is stored at
                // 49–50 with the same high-byte-first swap.
                val = CRC.GetCRC16(packets, 49);
                values = BitConverter.GetBytes(val);
                packets[index] = values[1];
                packets[index + 1] = values[0];

                SetCommandForController(packets, packets.Length);

                // setting useSchedule
                byte[] packets2 = new byte[8];
                packets2[0] = controller.ID;
                packets2[1] = 0x06;
                packets2[2] = 0x01;
                packets2[3] = 106;
                packets2[4] = 0;
                packets2[5] = (byte)(swf.chkUseSchedule.IsChecked.Value ? 1 : 0);
                val = CRC.GetCRC16(packets2, 6);
                values = BitConverter.GetBytes(val);
                packets2[6] = values[1];
                packets2[7] = values[0];

                // This is sent after the schedule packet. Unlike the first send, this overload
                // also gets 271 and the changed_schedule text.
                SetCommandForController(packets2, packets2.Length, 271, Res2Str("changed_schedule"));
            }
        }

        /// <summary>
        /// Left empty: this view builds its chart in Init from the constructors and fills its
        /// controls from UpdateUI.
        /// </summary>
        public override void InitializeUI(){}
    }
}
