/*
 * Renders one controller's status frame in a WPF detail view and lets the operator change its
 * settings. UpdateUI decodes a raw byte array into several kinds of output: setting texts, warning
 * and output LEDs, a piping animation and three temperature series. It also records in bMode which
 * list of defrost compressor options applies. Each setup handler passes a dialog helper a title,
 * the current text or controller.recent_data entry, a register number, a scale and a range. Graph
 * points are added only through realtimePlotter.Dispatcher.BeginInvoke, and InitializeUI blanks
 * the displays again.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using Microsoft.Research.DynamicDataDisplay;
using Microsoft.Research.DynamicDataDisplay.DataSources;
using Util;
using Common;
using Facilities;
using XProtocol.SetupWindows;

namespace XProtocol.DetailView
{
    //
    // Bitzer Integrated 형 제어기.
    //

    /// <summary>
    /// DV_SCCoolerBitzerIntegratedV456.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class DV_SCCoolerBitzerIntegratedV456 : BaseDetailView
    {
        // Actual Temper, Oil Temper, Discharge Temper.
        private ObservableCollection<RealtimeGraphItem> rtgraph_col1;
        /// <summary>
        /// Oil temperature series, filled only while the oil sensor byte data[54] is non-zero;
        /// trimmed by age in UpdateRealtimeGraphCall like the other two.
        /// </summary>
        private ObservableCollection<RealtimeGraphItem> rtgraph_col2;
        /// <summary>
        /// Discharge temperature series, filled only while data[80] is non-zero.
        /// </summary>
        private ObservableCollection<RealtimeGraphItem> rtgraph_col3;

        // 압축기 Mode.
        private enum MODE
        {
            /// <summary>
            /// UpdateUI stores this in bMode when data[62] is zero, and
            /// btnSetupCompOperationAtDefrost_Click then offers two entries (75%, 100%). bMode
            /// starts with this value, so before the first frame arrives that two-entry list is the
            /// one offered.
            /// </summary>
            NO_USE_50PERCENT = 0,
            /// <summary>
            /// Any non-zero data[62] selects this, and the defrost compressor dialog then offers
            /// three entries: 50%, 75%, 100%.
            /// </summary>
            USE_50PERCENT = 1
        }

        // 압축기의 상태.
        private MODE bMode = MODE.NO_USE_50PERCENT;

        /// <summary>
        /// Delegate types used with Dispatcher.BeginInvoke. This bool delegate also serves the oil
        /// panel, because its target has the same signature.
        /// </summary>
        private delegate void ShowDischargeTemperInCurValuesPanelDelegate(bool bShow);
        private delegate void ResizeCurValuesPanelDelegate(bool bShow);
        /// <summary>
        /// Matches UpdateRealtimeGraphCall, so its five arguments can travel boxed in an object[]
        /// through BeginInvoke.
        /// </summary>
        private delegate void UpdateRealtimGraphDelegate(double value1, double value2, double value3, double value4, byte bShowValues);

        /// <summary>
        /// This constructor assigns neither controller nor the controller name text; it only builds
        /// the XAML tree and the plot series.
        /// </summary>
        public DV_SCCoolerBitzerIntegratedV456()
        {
            InitializeComponent();
            Init();
        }

        public DV_SCCoolerBitzerIntegratedV456(Common.Controller ctrl, string controllerName) : base()
        {
            // InitializeComponent must run first so that the named XAML elements exist for
            // UpdateTextBlock here and for realtimePlotter and dateAxis in Init.
            InitializeComponent();

            // Stored before anything else uses it; the setup handlers read controller.recent_data
            // for the current list indexes, and the image handlers check it for null.
            controller = ctrl;
            UpdateTextBlock(txtDetailController, controllerName);

            Init();
        }

        /// <summary>
        /// Creates the three empty series and registers each with realtimePlotter as a line of
        /// width 2, with its own color and localized legend name. The order of the AddLineGraph
        /// calls fixes the legend order: temperature, oil, discharge.
        /// </summary>
        private void Init()
        {
            Color[] colors = new Color[]
            {
                Color.FromRgb(255, 161, 0),
                Color.FromRgb(75, 250, 6),
                Color.FromRgb(255, 3, 199)
            };

            // The plotted lines follow these same collection instances. Later code appends to them
            // and trims them in place rather than replacing them, so the instances created here
            // must live as long as the view.
            rtgraph_col1 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col2 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col3 = new ObservableCollection<RealtimeGraphItem>();

            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col1), colors[0], 2, Res2Str("temper"));
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col2), colors[1], 2, Res2Str("oil_temper"));
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col3), colors[2], 2, Res2Str("discharge_temper"));

            // Puts the legend on the right side of the plot area.
            realtimePlotter.NewLegend.HorizontalAlignment = HorizontalAlignment.Right;
        }

        /// <summary>
        /// Wraps a collection as a plot source. X is the item's Date converted through dateAxis, so
        /// points line up with the time axis; Y is the Rate value in ℃ as UpdateUI computed it.
        /// </summary>
        protected EnumerableDataSource<RealtimeGraphItem> CreateRealtimeGraphDataSource(ObservableCollection<RealtimeGraphItem> rates)
        {
            EnumerableDataSource<RealtimeGraphItem> ds = new EnumerableDataSource<RealtimeGraphItem>(rates);

            ds.SetXMapping(ci => dateAxis.ConvertToDouble(ci.Date));
            ds.SetYMapping(ci => ci.Rate);

            return ds;
        }

        /// <summary>
        /// Shows or hides the discharge row of the current-values panel. From a non-UI thread it
        /// queues the change with BeginInvoke and returns at once, so the height changes later.
        /// </summary>
        private void ShowDischargeTemperInCurValuesPanel(Boolean bShow)
        {
            if (!DischargeTemperInCurValuesPanel.CheckAccess())
            {
                // The bool travels boxed in the object[] and is unboxed into the delegate's
                // parameter when the dispatcher runs it.
                DischargeTemperInCurValuesPanel.Dispatcher.BeginInvoke(new ShowDischargeTemperInCurValuesPanelDelegate(ShowDischargeTemperInCurValuesPanelCall), new object[] { bShow });
                return;
            }

            ShowDischargeTemperInCurValuesPanelCall(bShow);
        }

        /// <summary>
        /// A row height of 45 shows the row and 0 collapses it. UpdateUI calls this on every frame
        /// from data[80], so a manual change is overwritten by the next frame.
        /// </summary>
        private void ShowDischargeTemperInCurValuesPanelCall(Boolean bShow)
        {
            if (bShow)
                DischargeTemperInCurValuesPanel.Height = new GridLength(45d);
            else
                DischargeTemperInCurValuesPanel.Height = new GridLength(0d);
        }

        /// <summary>
        /// Same pattern for the oil row, driven by data[54] in UpdateUI.
        /// </summary>
        private void ShowOilTemperInCurValuesPanel(Boolean bShow)
        {
            if (!OilTemperInCurValuesPanel.CheckAccess())
            {
                OilTemperInCurValuesPanel.Dispatcher.BeginInvoke(new ShowDischargeTemperInCurValuesPanelDelegate(ShowOilTemperInCurValuesPanelCall), new object[] { bShow });
                return;
            }

            ShowOilTemperInCurValuesPanelCall(bShow);
        }

        private void ShowOilTemperInCurValuesPanelCall(Boolean bShow)
        {
            if (bShow)
                OilTemperInCurValuesPanel.Height = new GridLength(45d);
            else
                OilTemperInCurValuesPanel.Height = new GridLength(0d);
        }

        /// <summary>
        /// Decodes one status frame in a fixed order and pushes every value to its control. The
        /// only guards are for null and empty input. Indexes up to 148 are read, so a shorter
        /// non-empty array throws IndexOutOfRangeException partway through, after the earlier
        /// fields have already been updated.
        /// </summary>
        public override void UpdateUI(byte[] data)
        {
            if (data == null) return;
            if (data.Length == 0) return;

            // Two-byte fields arrive high byte first. The higher index goes into conv[0] so that
            // BitConverter, on a little-endian host, reads data[n] as the high byte and data[n+1]
            // as the low byte.
            byte[] conv = new byte[2];
            ushort us;
            short us2;
            string txt;
            double value;
            // Kept in locals for the graph call at the end, so all three series of one frame come
            // from the same decode.
            double dblActualTemper = 0, dblOilTemper = 0, dblDischargeTemper = 0;

            /* SetTemperature */
            conv[0] = data[4];
            // Set temperature is a signed value in tenths. For example, data[3]=0xFF and
            // data[4]=0x9C give conv {0x9C, 0xFF}, which is Int16 -100 and is shown as -10℃.
            conv[1] = data[3];
            us2 = BitConverter.ToInt16(conv, 0);
            value = us2 * 0.1;
            txt = value.ToString() + "℃";
            UpdateTextBlock(txtSetupTemper, txt);

            /* Temp Deviation */
            conv[0] = data[32];
            // The deviation is read unsigned, so it never shows negative: bytes 0x00 and 0x32 give
            // 50, shown as 5℃.
            conv[1] = data[31];
            us = BitConverter.ToUInt16(conv, 0);
            value = us * 0.1;
            txt = value.ToString() + "℃";
            UpdateTextBlock(txtSetupDeviationTemper, txt);

            // Single-byte counts are shown as-is with a localized unit. For example, 12 at
            // data[44] shows 12 followed by the hours text.
            txt = data[44].ToString() + Res2Str("hours");
            UpdateTextBlock(txtSetupDefrostCycle, txt);

            txt = data[46].ToString() + Res2Str("minute");
            UpdateTextBlock(txtSetupDefrostTime, txt);

            /* OBCT Temperature */
            conv[0] = data[68];
            // The OBCT setpoint and its deviation are unsigned tenths like the temperature
            // deviation above.
            conv[1] = data[67];
            us = BitConverter.ToUInt16(conv, 0);
            value = us * 0.1;
            txt = value.ToString() + "℃";
            UpdateTextBlock(txtSetupOBCTTemper, txt);

            /* Temp Deviation */
            conv[0] = data[70];
            conv[1] = data[69];
            us = BitConverter.ToUInt16(conv, 0);
            value = us * 0.1;
            txt = value.ToString() + "℃";
            UpdateTextBlock(txtSetupDeviationOBCTTemper, txt);

            // data[80] sets this ON/OFF text, the discharge row height just below, and bit 0x04 of
            // the graph mask at the end. All three follow the same byte within one frame.
            txt = data[80] > 0 ? "ON" : "OFF";
            UpdateTextBlock(txtSetupUseDischarge, txt);

            if (data[80] > 0)
                ShowDischargeTemperInCurValuesPanel(true);
            else
                ShowDischargeTemperInCurValuesPanel(false);

            /* Discharge Temp Deviation */
            conv[0] = data[82];
            conv[1] = data[81];
            us = BitConverter.ToUInt16(conv, 0);
            value = us * 0.1;
            txt = value.ToString() + "℃";
            UpdateTextBlock(txtSetupDischargeDeviation, txt);

            /* Oil Temperature */
            conv[0] = data[38];
            // The oil setpoint and its deviation are unsigned tenths, so their texts cannot go
            // below 0℃.
            conv[1] = data[37];
            us = BitConverter.ToUInt16(conv, 0);
            value = us * 0.1;
            txt = value.ToString() + "℃";
            UpdateTextBlock(txtSetupOilTemper, txt);

            /* Temp Deviation */
            conv[0] = data[66];
            conv[1] = data[65];
            us = BitConverter.ToUInt16(conv, 0);
            value = us * 0.1;
            txt = value.ToString() + "℃";
            UpdateTextBlock(txtSetupOilDeviationTemper, txt);

            // data[62] drives both this ON/OFF text and the choice of bMode just below.
            txt = data[62] > 0 ? "ON" : "OFF";
            UpdateTextBlock(txtSetupUseComp50Percent, txt);

            // 압축기 Mode.
            if (data[62] == 0)
            {
                // bMode is remembered for btnSetupCompOperationAtDefrost_Click, which offers its
                // options in the same index order used here.
                bMode = MODE.NO_USE_50PERCENT;
                // Without the 50% stage, data[92]=0 shows 75% and any other value shows 100%.
                if (data[92] == 0)
                    txt = "75%";
                else
                    txt = "100%";
            }
            else
            {
                bMode = MODE.USE_50PERCENT;
                // With the 50% stage, 0 shows 50%, 1 shows 75%, and 2 or above shows 100%. The
                // same raw value 1 therefore shows 75% here but 100% when data[62] is zero.
                if (data[92] == 0)
                    txt = "50%";
                else if (data[92] == 1)
                    txt = "75%";
                else
                    txt = "100%";
            }
            UpdateTextBlock(txtSetupCompOperationAtDefrost, txt);

            // The forced time is a single byte in minutes.
            txt = data[64].ToString() + Res2Str("minute");
            UpdateTextBlock(txtSetupForcedTime, txt);

            // Sensor corrections are single signed bytes in tenths. A raw 0xF6 casts to -10 and is
            // shown as -1℃.
            sbyte sus;

            sus = (sbyte)data[12];
            value = sus * 0.1;
            txt = value.ToString() + "℃";
            UpdateTextBlock(txtSetupDeviationSensor1, txt);

            sus = (sbyte)data[14];
            value = sus * 0.1;
            txt = value.ToString() + "℃";
            UpdateTextBlock(txtSetupDeviationSensor2, txt);

            sus = (sbyte)data[84];
            value = sus * 0.1;
            txt = value.ToString() + "℃";
            UpdateTextBlock(txtSetupDeviationSensor3, txt);

            // Single bytes of seconds, shown without scaling.
            txt = data[20].ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupPumpDown, txt);

            /* MinTemperature */
            conv[0] = data[8];
            // The minimum and maximum limits are signed tenths, read the same way as the set
            // temperature.
            conv[1] = data[7];
            us2 = BitConverter.ToInt16(conv, 0);
            value = us2 * 0.1;
            txt = value.ToString() + "℃";
            UpdateTextBlock(txtSetupMinTemper, txt);

            /* MaxTemperature */
            conv[0] = data[10];
            conv[1] = data[9];
            us2 = BitConverter.ToInt16(conv, 0);
            value = us2 * 0.1;
            txt = value.ToString() + "℃";
            UpdateTextBlock(txtSetupMaxTemper, txt);

            txt = data[22].ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupReRunTime, txt);

            txt = data[24].ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupStep1Time, txt);

            txt = data[26].ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupStep2Time, txt);

            txt = data[28].ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupStep3Time, txt);

            txt = data[30].ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupStep4Time, txt);

            txt = data[34].ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupOilLevel, txt);

            txt = data[50].ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupOilCirculation, txt);

            // A non-zero byte shows manual; zero shows auto.
            txt = data[36] > 0 ? Res2Str("manual") : Res2Str("auto");
            UpdateTextBlock(txtSetupAirBlowControl, txt);

            // 0 shows OFF, 1 shows heater, and any other value shows natural.
            txt = data[40] == 0 ? "OFF" : data[40] == 1 ? Res2Str("heater") : Res2Str("natural");
            UpdateTextBlock(txtSetupDefrostType, txt);

            txt = data[42].ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupFanDelayAfterDefrost, txt);

            txt = data[48].ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupCompDelayAfterDefrost, txt);

            // Zero shows 3단 and non-zero shows 1단, in the same index order as the list in
            // btnSetupStepControl_Click.
            txt = data[102] == 0 ? "3단" : "1단";
            UpdateTextBlock(txtSetupStepControl, txt);

            // 0 shows OFF, 1 shows pump, and any other value shows fan. The resulting text is
            // reused just below to rename the blower label.
            txt = data[52] == 0 ? "OFF" : data[52] == 1 ? Res2Str("pump") : Res2Str("fan");
            UpdateTextBlock(txtSetupDriveType, txt);

            // Compares against the text just built, so the label follows data[52]. OFF gives the
            // combined blower/pump name, the pump text gives the pump name, and the fan case gives
            // the blower name.
            if (txt == "OFF")
            {
                UpdateTextBlock(txtAirlowerpumpName, Res2Str("air_blower_slash_pump"));
            }
            else if (txt == Res2Str("pump"))
            {
                UpdateTextBlock(txtAirlowerpumpName, Res2Str("pump"));
            }
            else
            {
                UpdateTextBlock(txtAirlowerpumpName, Res2Str("air_blower"));
            }

            // Zero shows standard; any other value shows the interlock text.
            txt = data[72] == 0 ? Res2Str("standard") : Res2Str("interlock2");
            UpdateTextBlock(txtSetupDrive, txt);

            // Values up to 59 are seconds; larger values count minutes starting from 60. So 30
            // shows 30 sec, 60 shows 1 minute and 75 shows 16 minutes. The list in
            // btnSetupStopDelay_Click uses the same 60-based encoding.
            if (data[74] <= 59)
                txt = data[74].ToString() + Res2Str("sec");
            else
                txt = (data[74] - 59).ToString() + Res2Str("minute");

            UpdateTextBlock(txtSetupStopDelay, txt);

            txt = data[76].ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupAlarmTime, txt);

            // Zero means unused; any other value is a time in seconds.
            txt = data[60] == 0 ? Res2Str("unused") : data[60].ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupISV, txt);

            // Zero shows auto here, the reverse of the air blow byte above, where zero shows auto
            // only because non-zero means manual.
            txt = data[90] == 0 ? Res2Str("auto") : Res2Str("manual");
            UpdateTextBlock(txtSetupLPAlarm, txt);

            txt = data[54] == 0 ? Res2Str("unused") : Res2Str("used");
            UpdateTextBlock(txtSetupUseOilSensor, txt);

            // data[54] also sets the oil row height and graph bit 0x02, so the oil reading shows
            // up in both places or in neither.
            if (data[54] > 0)
                ShowOilTemperInCurValuesPanel(true);
            else
                ShowOilTemperInCurValuesPanel(false);

            txt = data[56] == 0 ? Res2Str("unused") : Res2Str("used");
            UpdateTextBlock(txtSetupHS74, txt);

            txt = data[58] == 0 ? Res2Str("unused") : Res2Str("used");
            UpdateTextBlock(txtSetupCSH, txt);

            // These two are whole degrees in one byte, not tenths.
            txt = data[78].ToString() + "℃";
            UpdateTextBlock(txtSetupInjection, txt);

            // Unsigned tenths shown with the seconds unit; a raw 45 shows 4.5.
            conv[0] = data[88];
            conv[1] = data[87];
            us = BitConverter.ToUInt16(conv, 0);
            value = us * 0.1;
            txt = value.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupP_R, txt);

            txt = data[86].ToString() + "℃";
            UpdateTextBlock(txtSetupHPWarning, txt);

            // Accumulated hours are plain unsigned 16-bit counts without scaling. Bytes 0x01 and
            // 0x2C give 300 hours.
            conv[0] = data[96];
            conv[1] = data[95];
            us = BitConverter.ToUInt16(conv, 0);
            txt = us.ToString() + Res2Str("hours");
            UpdateTextBlock(txtCompAccumTime, txt);

            conv[0] = data[98];
            conv[1] = data[97];
            us = BitConverter.ToUInt16(conv, 0);
            txt = us.ToString() + Res2Str("hours");
            UpdateTextBlock(txtFanAccumTime, txt);

            conv[0] = data[100];
            conv[1] = data[99];
            us = BitConverter.ToUInt16(conv, 0);
            txt = us.ToString() + Res2Str("hours");
            UpdateTextBlock(txtDefrostHeaterAccumTime, txt);

            // data[106] holds the power bit (0x01), the forced-defrost bit (0x20), the magnet bit
            // (0x02) and the compressor bit (0x04). The two mouse handlers below send the same
            // 0x01 and 0x20 masks.
            SetImagePowerButton(imgPower, data[106], (byte)0x01);               // Power Button.
            SetImageDefrostButton(imgForcedDefrosting, data[106], (byte)0x20);         // Forced Defrosting Button.

            // SetLEDForSystem and SetLEDForWarning take the status byte, the bit mask to test and
            // the image to set.
            SetLEDForSystem(data[106], (byte)0x0002, imgSystemMagnet);          // System Magnet.
            SetLEDForSystem(data[106], (byte)0x0004, imgSystemComp);            // Comp.

            /* Remote Control */
            SetLEDForSystem(data[105], (byte)0x02, imgRemoteStop);              // Remote Stop.

            /* Warning */
            SetLEDForWarning(data[110], (byte)0x0001, imgWarnHighPressure);          // High Pressure.
            // data[110] carries eight warning bits from 0x01 to 0x80. data[109] carries the rest
            // at 0x01, 0x02, 0x04, 0x10 and 0x20.
            SetLEDForWarning(data[110], (byte)0x0002, imgWarnDischargeHighTemper);   // Discharge High Temper.
            SetLEDForWarning(data[110], (byte)0x0004, imgWarnReverse);               // Reverse Rotation.
            SetLEDForWarning(data[110], (byte)0x0008, imgWarnOilCirculation);        // Oil Circulation Check.
            SetLEDForWarning(data[110], (byte)0x0010, imgWarnOilLevel);              // Oil Level.
            SetLEDForWarning(data[110], (byte)0x0020, imgWarnLowPressure);           // Low Pressure.
            SetLEDForWarning(data[110], (byte)0x0040, imgWarnOverCurrent);           // Over Current.
            SetLEDForWarning(data[110], (byte)0x0080, imgWarnInnerTemperSensor);     // Inner Temper Sensor.
            SetLEDForWarning(data[109], (byte)0x0001, imgWarnAirBlower);             // Air Blower. 
            SetLEDForWarning(data[109], (byte)0x0002, imgWarnOverCooling);           // Over Cooling.
            SetLEDForWarning(data[109], (byte)0x0004, imgWarnOilTemperSensor);       // Oil Temper Sensor.
            SetLEDForWarning(data[109], (byte)0x0010, imgWarnWFS);                   // WFS Warning.
            SetLEDForWarning(data[109], (byte)0x0020, imgWarnDischargeSensor);       // Discharge Sensor Warning

            // Output bits come from data[112] and data[114]. The animation code below reads the
            // same bits, so MC1 (0x04), MC2 (0x08), LSV (0x10), Fan (0x40), DH (0x80) and Pump
            // (data[114] 0x01) drive both an LED and an animation part.
            SetLEDForSystem(data[112], (byte)0x001, imgOutputCR1);
            SetLEDForSystem(data[112], (byte)0x002, imgOutputCR2);
            SetLEDForSystem(data[112], (byte)0x004, imgOutputMC1);
            SetLEDForSystem(data[112], (byte)0x008, imgOutputMC2);
            SetLEDForSystem(data[112], (byte)0x010, imgOutputLSV);
            SetLEDForSystem(data[112], (byte)0x020, imgOutputByPass);
            SetLEDForSystem(data[112], (byte)0x040, imgOutputFan);
            SetLEDForSystem(data[112], (byte)0x080, imgOutputDH);
            SetLEDForSystem(data[114], (byte)0x001, imgOutputPump);
            SetLEDForSystem(data[114], (byte)0x002, imgOutputCR3);
            SetLEDForSystem(data[114], (byte)0x004, imgOutputCR4);
            SetLEDForSystem(data[114], (byte)0x008, imgOutputISV);
            SetLEDForSystem(data[114], (byte)0x010, imgOutputOBCT);
            SetLEDForSystem(data[114], (byte)0x020, imgOutputOilFan);

            /* Actual Temper */
            conv[0] = data[120];
            // The current temperature is signed tenths and is also kept in dblActualTemper for the
            // graph. F1 always shows one decimal, so a raw 235 appears as 23.5℃ and 200 as 20.0℃.
            conv[1] = data[119];
            us2 = BitConverter.ToInt16(conv, 0);
            value = (us2 * 0.1);
            dblActualTemper = value;
            txt = string.Format("{0:F1}℃", value);
            UpdateTextBlock(curTemper, txt);

            /* Oil Temper */
            conv[0] = data[122];
            // Oil temperature is decoded and displayed even when the oil sensor is off; only the
            // graph skips it then.
            conv[1] = data[121];
            us2 = BitConverter.ToInt16(conv, 0);
            value = (us2 * 0.1);
            dblOilTemper = value;
            txt = txt = string.Format("{0:F1}℃", value);
            UpdateTextBlock(curOilTemper, txt);

            /* Discharge Temper */
            conv[0] = data[124];
            // Discharge temperature is read unsigned, so its displayed range is 0.0 to 6553.5℃.
            conv[1] = data[123];
            us = BitConverter.ToUInt16(conv, 0);
            value = (us * 0.1);
            dblDischargeTemper = value;
            txt = string.Format("{0:F1}℃", value);
            UpdateTextBlock(curDischargeTemper, txt);

            // The solenoid-valve-at-defrost setting is shown as used or unused from a single byte.
            txt = data[146] == 0 ? Res2Str("unused") : Res2Str("used");
            UpdateTextBlock(txtSetupSVAtDefrost, txt);

            // The same text goes to the setting field and to a second label.
            txt = data[148] == 0 ? Res2Str("supercooling") : Res2Str("rp");
            UpdateTextBlock(txtSetupDi4, txt);
            UpdateTextBlock(txtSupercoolingrp, txt);

            /* BITZER HanBell Air Type일.경우 True */
            if (data[52] == 1)
            {
                // Drive type 1 (pump) selects the ani2 diagram and hides eight defrost-related
                // setup buttons. Any other drive type shows those buttons again and uses ani1. The
                // choice is re-made on every frame.
                ShowControl(btnSetupDefrostCycle, false);
                ShowControl(btnSetupDefrostTime, false);
                ShowControl(btnSetupAirBlowControl, false);
                ShowControl(btnSetupDefrostType, false);
                ShowControl(btnSetupFanDelayAfterDefrost, false);
                ShowControl(btnSetupCompDelayAfterDefrost, false);
                ShowControl(btnSetupCompOperationAtDefrost, false);
                ShowControl(btnSetupSVAtDefrost, false);

                // The diagram not in use is stopped and hidden on each frame, so only one of ani1
                // and ani2 is visible at a time.
                RunAnimation(ani1, false);
                ShowControl(ani1, false);
                ShowControl(ani2, true);

                /* Pump / Fan */
                if ((data[114] & 0x01) > 0)
                    UpdateAnimation(ani2, "Pump", true);
                else
                    UpdateAnimation(ani2, "Pump", false);

                /* Compressor1 */
                if ((data[112] & 0x04) > 0)
                    UpdateAnimation(ani2, "Compressor1", true);
                else
                    UpdateAnimation(ani2, "Compressor1", false);

                /* Compressor2 */
                if ((data[112] & 0x08) > 0)
                    UpdateAnimation(ani2, "Compressor2", true);
                else
                    UpdateAnimation(ani2, "Compressor2", false);

                // Solenoid Valve.
                if ((data[112] & 0x10) > 0)
                {
                    // One output bit opens both solenoid valve parts together.
                    UpdateAnimation(ani2, "SolenoidValve1", true);
                    UpdateAnimation(ani2, "SolenoidValve2", true);
                }
                else
                {
                    UpdateAnimation(ani2, "SolenoidValve1", false);
                    UpdateAnimation(ani2, "SolenoidValve2", false);
                }

                // A pipe shows as active when its compressor runs or the solenoid valve is open.
                // data[112]=0x14 lights Pipe1 through 0x04 and also Pipe2 through 0x10, while 0x08
                // alone lights only Pipe2.
                if (((data[112] & 0x04) > 0) || ((data[112] & 0x10) > 0))
                    UpdateAnimation(ani2, "Pipe1", true);
                else
                    UpdateAnimation(ani2, "Pipe1", false);

                if (((data[112] & 0x08) > 0) || ((data[112] & 0x10) > 0))
                    UpdateAnimation(ani2, "Pipe2", true);
                else
                    UpdateAnimation(ani2, "Pipe2", false);

                // Defrost.
                if ((data[112] & 0x80) > 0)
                    UpdateAnimation(ani2, "Defrost", true);
                else
                    UpdateAnimation(ani2, "Defrost", false);
            }
            else
            {
                // Non-pump drive types restore the buttons hidden in the pump branch, so switching
                // drive type on the controller brings them back on the next frame.
                ShowControl(btnSetupDefrostCycle, true);
                ShowControl(btnSetupDefrostTime, true);
                ShowControl(btnSetupAirBlowControl, true);
                ShowControl(btnSetupDefrostType, true);
                ShowControl(btnSetupFanDelayAfterDefrost, true);
                ShowControl(btnSetupCompDelayAfterDefrost, true);
                ShowControl(btnSetupCompOperationAtDefrost, true);
                ShowControl(btnSetupSVAtDefrost, true);

                // Mirrors the pump branch: ani2 is stopped and hidden and ani1 is shown.
                RunAnimation(ani2, false);
                ShowControl(ani1, true);
                ShowControl(ani2, false);

                /* Defrost */
                if ((data[112] & 0x80) > 0)
                    UpdateAnimation(ani1, "Defrost", true);
                else
                    UpdateAnimation(ani1, "Defrost", false);

                // Solenoid Valve.
                if ((data[112] & 0x10) > 0)
                {
                    // Same valve bit as in ani2, applied to ani1's valve parts.
                    UpdateAnimation(ani1, "SolenoidValve1", true);
                    UpdateAnimation(ani1, "SolenoidValve2", true);
                }
                else
                {
                    UpdateAnimation(ani1, "SolenoidValve1", false);
                    UpdateAnimation(ani1, "SolenoidValve2", false);
                }

                /* Compressor */

                // Compressor 1.
                if ((data[112] & 0x04) > 0)
                {
                    // In this diagram each compressor bit also drives its condenser part.
                    UpdateAnimation(ani1, "Compressor1", true);
                    UpdateAnimation(ani1, "Condensor1", true);
                }
                else
                {
                    UpdateAnimation(ani1, "Compressor1", false);
                    UpdateAnimation(ani1, "Condensor1", false);
                }

                // Compressor 2. 
                if ((data[112] & 0x08) > 0)
                {
                    UpdateAnimation(ani1, "Compressor2", true);
                    UpdateAnimation(ani1, "Condensor2", true);
                }
                else
                {
                    UpdateAnimation(ani1, "Compressor2", false);
                    UpdateAnimation(ani1, "Condensor2", false);
                }

                /* Pipe */
                if (((data[112] & 0x10) > 0) || ((data[112] & 0x04) > 0))
                    UpdateAnimation(ani1, "Pipe1", true);
                else
                    UpdateAnimation(ani1, "Pipe1", false);

                // Same rule as in ani2: Pipe2 is active when the valve is open or compressor 2
                // runs.
                if (((data[112] & 0x10) > 0) || ((data[112] & 0x08) > 0))
                    UpdateAnimation(ani1, "Pipe2", true);
                else
                    UpdateAnimation(ani1, "Pipe2", false);

                /* Evaporator Fan */
                if ((data[112] & 0x40) > 0)
                    UpdateAnimation(ani1, "Evaporator", true);
                else
                    UpdateAnimation(ani1, "Evaporator", false);
            }

            // Bit mask of the series to add this frame. 0x01 is always set, so the current
            // temperature is always graphed; with both sensors enabled the mask is 0x07.
            byte bShowValues = 0x01; // 현재온도.

            if (data[54] > 0)      // OIL Sensor 사용.
                bShowValues |= 0x02;

            if (data[80] > 0)      // 토출 Sensor 사용
                bShowValues |= 0x04;

            // The values were taken from this frame's decode above, so the graph and the text
            // fields show the same numbers.
            UpdateRealtimeGraph(dblActualTemper, dblOilTemper, dblDischargeTemper, 0, bShowValues);
        }

        /// <summary>
        /// Always queues the work on the plotter's dispatcher, even when already on the UI thread.
        /// The collections therefore change only on that thread, and the points are added after
        /// UpdateUI returns.
        /// </summary>
        private void UpdateRealtimeGraph(double value1, double value2, double value3, double value4, byte bShowValues)
        {
            realtimePlotter.Dispatcher.BeginInvoke(new UpdateRealtimGraphDelegate(UpdateRealtimeGraphCall), new object[] { value1, value2, value3, value4, bShowValues });
        }

        /// <summary>
        /// Trims points older than the configured window from each series, then appends one
        /// timestamped point to each series selected in bShowValues.
        /// </summary>
        private void UpdateRealtimeGraphCall(double value1, double value2, double value3, double value4, byte bShowValues)
        {
            // Captured once, so all series added in one call share the same timestamp.
            DateTime now = DateTime.Now;

            try
            {
                // Points are appended in time order, so trimming from the front stops at the first
                // point still inside the window. The window is RealtimeGraphWidth minutes; with a
                // width of 10 the cutoff is 600 seconds.
                while (true)
                {
                    if (rtgraph_col1.Count <= 0) break;

                    RealtimeGraphItem gi = rtgraph_col1[0];

                    if ((DateTime.Now - gi.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                        rtgraph_col1.RemoveAt(0);
                    else
                        break;
                }

                // Same trimming for the oil series. An empty series ends the loop at once.
                while (true)
                {
                    if (rtgraph_col2.Count <= 0) break;

                    RealtimeGraphItem gi = rtgraph_col2[0];

                    if ((DateTime.Now - gi.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                        rtgraph_col2.RemoveAt(0);
                    else
                        break;
                }

                // Same trimming for the discharge series.
                while (true)
                {
                    if (rtgraph_col3.Count <= 0) break;

                    RealtimeGraphItem gi = rtgraph_col3[0];

                    if ((DateTime.Now - gi.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                        rtgraph_col3.RemoveAt(0);
                    else
                        break;
                }

                // Only the newest current-temperature point is checked. If its time is not before
                // now (two calls within the clock's resolution, or the clock set back), the whole
                // sample is dropped for all three series. Because UpdateUI always sets bit 0x01,
                // this keeps every series strictly increasing in time.
                if (rtgraph_col1.Count > 0)
                {
                    RealtimeGraphItem gi = rtgraph_col1[rtgraph_col1.Count - 1];
                    if (now <= gi.Date) return;
                }

                // The mask bits match those built at the end of UpdateUI: 0x01 current, 0x02 oil,
                // 0x04 discharge.
                if ((bShowValues & 0x01) > 0)
                    rtgraph_col1.Add(new RealtimeGraphItem() { Date = now, Rate = value1 });

                if ((bShowValues & 0x02) > 0)
                    rtgraph_col2.Add(new RealtimeGraphItem() { Date = now, Rate = value2 });

                if ((bShowValues & 0x04) > 0)
                    rtgraph_col3.Add(new RealtimeGraphItem() { Date = now, Rate = value3 });
            }
            catch (Exception e)
            {
                // Exceptions are logged with their stack trace and swallowed, so a failed graph
                // update does not escape into the dispatcher.
                Logging.PrintLog("DV_UCTHControl2CycleV20::UpdateRealtimeGraphCall() : " + e.Message + "\n" + e.StackTrace);
            }
        }

        /// <summary>
        /// Each setup handler passes a title, the displayed text, a unit, a register number, a
        /// scale, a range text and numeric limits. Fields that UpdateUI decodes in tenths pass a
        /// scale of 10d; unscaled fields pass 1d.
        /// </summary>
        private void btnSetupTemper_Click(object sender, RoutedEventArgs e)
        {
            // The set temperature uses SetupControllerValue; most numeric handlers below use
            // ParameterSetupControllerValue with the same argument layout.
            SetupControllerValue(Res2Str("set_temp"), txtSetupTemper.Text, "℃", (ushort)200, 10d, "범위:-45.0 ~ 45.0℃", -45d, 45d);
        }

        private void btnSetupDeviationTemper_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue("온도편차", txtSetupDeviationTemper.Text, "℃", (ushort)214, 10d, "범위:0.2 ~ 10.0℃", 0.2, 10d);
        }

        private void btnSetupMaxTemper_Click(object sender, RoutedEventArgs e)
        {
            // The maximum and minimum limits share the ±45.0℃ range of the set temperature and use
            // the adjacent registers 203 and 202.
            ParameterSetupControllerValue("최고온도", txtSetupMaxTemper.Text, "℃", (ushort)203, 10d, "범위:-45.0 ~ 45.0℃", -45d, 45d);
        }

        private void btnSetupMinTemper_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue("최저온도", txtSetupMinTemper.Text, "℃", (ushort)202, 10d, "범위:-45.0 ~ 45.0℃", -45d, 45d);
        }

        private void btnSetupStep1Time_Click(object sender, RoutedEventArgs e)
        {
            // The four step times share the range 0–240 seconds and use the consecutive registers
            // 210 to 213.
            ParameterSetupControllerValue("스텝1시간", txtSetupStep1Time.Text, Res2Str("sec"), (ushort)210, 1d, "범위:0 ~ 240초", 0d, 240d);
        }

        private void btnSetupStep2Time_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue("스텝2시간", txtSetupStep2Time.Text, Res2Str("sec"), (ushort)211, 1d, "범위:0 ~ 240초", 0d, 240d);
        }

        private void btnSetupStep3Time_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue("스텝3시간", txtSetupStep3Time.Text, Res2Str("sec"), (ushort)212, 1d, "범위:0 ~ 240초", 0d, 240d);
        }

        private void btnSetupStep4Time_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue("스텝4시간", txtSetupStep4Time.Text, Res2Str("sec"), (ushort)213, 1d, "범위:0 ~ 240초", 0d, 240d);
        }

        private void btnSetupOilTemper_Click(object sender, RoutedEventArgs e)
        {
            // The oil setpoint is in tenths (scale 10), limited to 0.0–99.9℃, matching its
            // unsigned decode in UpdateUI.
            ParameterSetupControllerValue("오일설정온도", txtSetupOilTemper.Text, "℃", (ushort)217, 10d, "범위:0.0 ~ 99.9℃", 0d, 99.9);
        }

        private void btnSetupOilDeviationTemper_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue("오일편차", txtSetupOilDeviationTemper.Text, "℃", (ushort)231, 10d, "범위:0.1 ~ 10.0℃", 0.1, 10d);
        }

        private void btnSetupOilLevel_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue("오일레벨", txtSetupOilLevel.Text, Res2Str("sec"), (ushort)215, 1d, "범위:1 ~ 240초", 1d, 240d);
        }

        private void btnSetupOilCirculation_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue("오일순환", txtSetupOilCirculation.Text, Res2Str("sec"), (ushort)223, 1d, "범위:1 ~ 240초", 1d, 240d);
        }

        /// <summary>
        /// List settings take their current value from controller.recent_data rather than from the
        /// displayed text. Their entries use the same indexes UpdateUI decodes (0 OFF, 1 ON). These
        /// handlers dereference controller without the null check that the image handlers make.
        /// </summary>
        private void btnSetupUseDischarge_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems lvi = new ListValueItems();

            lvi.Add(0, "OFF");
            lvi.Add(1, "ON");
            // The (ushort) cast only changes the index type; recent_data[38] is passed as the
            // current value.
            SetupControllerListValue("토출사용유무", controller.recent_data[(ushort)38], (ushort)238, true, lvi);
        }

        private void btnSetupDischargeDeviation_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue("토출온도편차", txtSetupDischargeDeviation.Text, "℃", (ushort)239, 10d, "범위:0.1 ~ 9.9℃", 0.1, 9.9);
        }

        /// <summary>
        /// The choice made here, once it is echoed back in data[62], decides bMode and so the
        /// option list in the defrost compressor dialog.
        /// </summary>
        private void btnSetupUseComp50Percent_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems lvi = new ListValueItems();

            lvi.Add(0, "OFF");
            lvi.Add(1, "ON");
            SetupControllerListValue("콤프50%사용", controller.recent_data[29], (ushort)229, true, lvi);
        }

        private void btnSetupDeviationSensor1_Click(object sender, RoutedEventArgs e)
        {
            // The three sensor corrections allow negative values, matching their signed-byte
            // decode, and are scaled by 10.
            ParameterSetupControllerValue(Res2Str("sensor_dev"), txtSetupDeviationSensor1.Text, "℃", (ushort)204, 10d, "범위:-9.9 ~ 9.9℃", -9.9, 9.9);
        }

        private void btnSetupDeviationSensor2_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue("오일온도보정", txtSetupDeviationSensor2.Text, "℃", (ushort)205, 10d, "범위:-9.9 ~ 9.9℃", -9.9, 9.9);
        }

        private void btnSetupDeviationSensor3_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue("토출온도보정", txtSetupDeviationSensor3.Text, "℃", (ushort)240, 10d, "범위:-9.9 ~ 9.9℃", -9.9, 9.9);
        }

        private void btnSetupPumpDown_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("pump_down"), txtSetupPumpDown.Text, Res2Str("sec"), (ushort)208, 1d, "범위:0 ~ 240초", 0d, 240d);
        }

        private void btnSetupOBCTTemper_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue("OBCT 설정온도", txtSetupOBCTTemper.Text, "℃", (ushort)232, 10d, "범위:0.0 ~ 99.9℃", 0d, 99.9);
        }

        private void btnSetupDeviationOBCTTemper_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue("OBCT 온도편차", txtSetupDeviationOBCTTemper.Text, "℃", (ushort)233, 10d, "범위:0.1 ~ 10.0℃", 0.1, 10d);
        }

        private void btnSetupForcedTime_Click(object sender, RoutedEventArgs e)
        {
            // The forced time is in minutes, 1–240.
            ParameterSetupControllerValue("강제시간설정", txtSetupForcedTime.Text, Res2Str("minute"), (ushort)230, 1d, "범위:1 ~ 240분", 1d, 240d);
        }

        private void btnSetupReRunTime_Click(object sender, RoutedEventArgs e)
        {
            // The restart time allows up to 600 seconds, a wider range than the 240-second fields.
            ParameterSetupControllerValue("재기동시간", txtSetupReRunTime.Text, Res2Str("sec"), (ushort)209, 1d, "범위:0 ~ 600초", 0d, 600d);
        }

        private void btnSetupStepControl_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems lvi = new ListValueItems();

            lvi.Add(0, "3단");
            lvi.Add(1, "1단");
            // Entry order 0 = 3단, 1 = 1단 matches the text UpdateUI shows for data[102].
            SetupControllerListValue("스텝제어", controller.recent_data[49], (ushort)249, true, lvi);
        }

        private void btnSetupDriveType_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems lvi = new ListValueItems();

            lvi.Add(0, "OFF");
            lvi.Add(1, "펌프");
            lvi.Add(2, "팬");
            // Indexes 0 OFF, 1 pump, 2 fan match UpdateUI's decode of data[52]. Choosing 1
            // switches the view to the ani2 diagram on the next frame.
            SetupControllerListValue("기동종류", controller.recent_data[24], (ushort)224, true, lvi);
        }

        private void btnSetupDrive_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems lvi = new ListValueItems();

            lvi.Add(0, "기본");
            lvi.Add(1, Res2Str("interlock2"));
            SetupControllerListValue(Res2Str("op_mode"), controller.recent_data[34], (ushort)234, true, lvi);
        }

        /// <summary>
        /// Combines a numeric range of 0–59 seconds with list entries 60..119 labelled 1분..60분.
        /// This matches UpdateUI, where raw 60 is 1 minute and 119 is 60 minutes.
        /// </summary>
        private void btnSetupStopDelay_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems lvi = new ListValueItems();

            for (int i = 0; i < 60; i++)
            {
                lvi.Add(i + 60, string.Format("{0}분", i + 1));
            }
            SetupControllerValue_MultiMatchedValue(Res2Str("stop_delay"), txtSetupStopDelay.Text, Res2Str("sec"), (ushort)235, 1d, "범위:0~59초", 0d, 59d, true, lvi, controller.recent_data[35]);
        }

        private void btnSetupAlarmTime_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue("알람시간", txtSetupAlarmTime.Text, Res2Str("sec"), (ushort)236, 1d, "범위:0 ~ 60초", 0d, 60d);
        }

        /// <summary>
        /// Zero has its own meaning here. The extra arguments pair the value 0 with the unused
        /// label, and the final flag is true when recent_data[28] is currently 0, consistent with
        /// UpdateUI showing unused for a zero byte.
        /// </summary>
        private void btnSetupISV_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue("ISV 설정", txtSetupISV.Text, Res2Str("sec"), (ushort)228, 1d, "범위:1~250초", 1d, 250d, true, 0d, Res2Str("unused"), controller.recent_data[28] == 0 ? true : false);
        }

        private void btnSetupLPAlarm_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems lvi = new ListValueItems();

            lvi.Add(0, Res2Str("auto"));
            lvi.Add(1, Res2Str("manual"));
            SetupControllerListValue("LP알람", controller.recent_data[43], (ushort)243, true, lvi);
        }

        /// <summary>
        /// Defrost cycle and defrost time use SetupControllerValue with a scale of 1. These buttons
        /// are hidden while the drive type is pump.
        /// </summary>
        private void btnSetupDefrostCycle_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(Res2Str("defrost_cycle"), txtSetupDefrostCycle.Text, Res2Str("hours"), (ushort)220, 1, "범위:1 ~ 24시간", 1, 24);
        }

        private void btnSetupDefrostTime_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(Res2Str("defrost_time"), txtSetupDefrostTime.Text, Res2Str("minute"), (ushort)221, 1, "범위:1 ~ 60분", 1, 60);
        }

        private void btnSetupAirBlowControl_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems lvi = new ListValueItems();

            lvi.Add(0, Res2Str("auto"));
            lvi.Add(1, Res2Str("manual"));
            SetupControllerListValue("송풍제어", controller.recent_data[16], (ushort)216, true, lvi);
        }

        /// <summary>
        /// Indexes 0 OFF, 1 heater, 2 natural match UpdateUI's decode of data[40].
        /// </summary>
        private void btnSetupDefrostType_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems lvi = new ListValueItems();

            lvi.Add(0, "OFF");
            lvi.Add(1, Res2Str("heater"));
            lvi.Add(2, Res2Str("natural"));
            SetupControllerListValue("제상방법", controller.recent_data[18], (ushort)218, true, lvi);
        }

        private void btnSetupFanDelayAfterDefrost_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue("제상 후 팬 지연", txtSetupFanDelayAfterDefrost.Text, Res2Str("sec"), (ushort)219, 1d, "범위:0 ~ 240초", 0d, 240d);
        }

        private void btnSetupCompDelayAfterDefrost_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue("제상 후 콤프 지연", txtSetupCompDelayAfterDefrost.Text, Res2Str("sec"), (ushort)222, 1d, "범위:0 ~ 240초", 0d, 240d);
        }

        private void btnSetupInjection_Click(object sender, RoutedEventArgs e)
        {
            // Injection and the discharge high-pressure warning are whole degrees from 0 to 150℃,
            // matching their unscaled byte decode.
            ParameterSetupControllerValue("인젝션", txtSetupInjection.Text, "℃", (ushort)237, 1d, "범위:0 ~ 150℃", 0d, 150d);
        }

        private void btnSetupHPWarning_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue("토출고압경보", txtSetupHPWarning.Text, "℃", (ushort)241, 1d, "범위:0 ~ 150℃", 0d, 150d);
        }

        private void btnSetupUseOilSensor_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems lvi = new ListValueItems();

            lvi.Add(0, Res2Str("unused"));
            lvi.Add(1, Res2Str("used"));
            // Register 225 is passed as a plain int literal, unlike the cast ushort literals in
            // the other handlers.
            SetupControllerListValue("오일센서", controller.recent_data[(ushort)25], 225, true, lvi);
        }

        private void btnSetupCSH_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems lvi = new ListValueItems();

            lvi.Add(0, Res2Str("unused"));
            lvi.Add(1, Res2Str("used"));
            SetupControllerListValue("CSH", controller.recent_data[27], (ushort)227, true, lvi);
        }

        private void btnSetupHS74_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems lvi = new ListValueItems();

            lvi.Add(0, Res2Str("unused"));
            lvi.Add(1, Res2Str("used"));
            SetupControllerListValue("오일센서", controller.recent_data[26], (ushort)226, true, lvi);
        }

        private void btnSetupP_R_Click(object sender, RoutedEventArgs e)
        {
            // P - R is shown in tenths of a second, hence the scale of 10 and the upper limit of
            // 6.0.
            ParameterSetupControllerValue("P - R", txtSetupP_R.Text, Res2Str("sec"), (ushort)242, 10d, "범위:0 ~ 6.0초", 0d, 6d);
        }

        /// <summary>
        /// Shows an error box and returns when no controller is set. Otherwise it sends mask 0x01,
        /// the same bit UpdateUI reads from data[106] for the power image, along with the current
        /// recent_data[51] value.
        /// </summary>
        private void imgPower_MouseUp(object sender, MouseButtonEventArgs e)
        {
            if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }

            SetupChangePowerValue(251, (ushort)controller.recent_data[51], 1);
        }

        /// <summary>
        /// Offers the option list for the mode recorded by the latest UpdateUI. Its indexes match
        /// the texts UpdateUI derives from data[92], so the dialog and the display agree.
        /// </summary>
        private void btnSetupCompOperationAtDefrost_Click(object sender, RoutedEventArgs e)
        {
            if (bMode == MODE.NO_USE_50PERCENT)
            {
                ListValueItems lvi1 = new ListValueItems();

                lvi1.Add(0, "75%");
                lvi1.Add(1, "100%");
                SetupControllerListValue("제상시 콤프운전", controller.recent_data[44], (ushort)244, true, lvi1);
            }
            else if (bMode == MODE.USE_50PERCENT)
            {
                ListValueItems lvi2 = new ListValueItems();

                lvi2.Add(0, "50%");
                lvi2.Add(1, "75%");
                lvi2.Add(2, "100%");
                // In this mode 0 is 50%, 1 is 75% and 2 is 100%, so the same stored index means a
                // different percentage than in the two-entry list.
                SetupControllerListValue("제상시 콤프운전", controller.recent_data[44], (ushort)244, true, lvi2);
            }
        }

        private void btnSetupSVAtDefrost_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems lvi = new ListValueItems();

            lvi.Add(0, Res2Str("unused"));
            lvi.Add(1, Res2Str("used"));
            SetupControllerListValue("제상시 전자변", controller.recent_data[(ushort)71], (ushort)271, true, lvi);
        }

        private void btnSetupDi4_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems lvi = new ListValueItems();

            lvi.Add(0, "과냉");
            lvi.Add(1, "역상");
            // Indexes 0 and 1 follow the order of UpdateUI's decode of data[148].
            SetupControllerListValue("DI4", controller.recent_data[72], (ushort)272, true, lvi);
        }

        /// <summary>
        /// Returns the view to a blank state. It stops both animations, passes zero value and mask
        /// to every LED, empties the value texts and resets the power image. The graph series,
        /// panel row heights, bMode and button visibility stay as the last frame left them.
        /// </summary>
        public override void InitializeUI()
        {
            RunAnimation(ani1, false);
            RunAnimation(ani2, false);

            SetLEDForSystem(0x00, (byte)0x00, imgRemoteStop);

            /* Warning */
            SetLEDForWarning(0x00, (byte)0x00, imgWarnHighPressure);
            SetLEDForWarning(0x00, (byte)0x00, imgWarnDischargeHighTemper);
            SetLEDForWarning(0x00, (byte)0x00, imgWarnReverse);
            SetLEDForWarning(0x00, (byte)0x00, imgWarnOilCirculation);
            SetLEDForWarning(0x00, (byte)0x00, imgWarnOilLevel);
            SetLEDForWarning(0x00, (byte)0x00, imgWarnLowPressure);
            SetLEDForWarning(0x00, (byte)0x00, imgWarnOverCurrent);
            SetLEDForWarning(0x00, (byte)0x00, imgWarnInnerTemperSensor);
            SetLEDForWarning(0x00, (byte)0x00, imgWarnAirBlower);
            SetLEDForWarning(0x00, (byte)0x00, imgWarnOverCooling);
            SetLEDForWarning(0x00, (byte)0x00, imgWarnOilTemperSensor);
            SetLEDForWarning(0x00, (byte)0x00, imgWarnWFS);
            SetLEDForWarning(0x00, (byte)0x00, imgWarnDischargeSensor);

            SetLEDForSystem(0x00, (byte)0x00, imgOutputCR1);
            SetLEDForSystem(0x00, (byte)0x00, imgOutputCR2);
            SetLEDForSystem(0x00, (byte)0x00, imgOutputMC1);
            SetLEDForSystem(0x00, (byte)0x00, imgOutputMC2);
            SetLEDForSystem(0x00, (byte)0x00, imgOutputLSV);
            SetLEDForSystem(0x00, (byte)0x00, imgOutputByPass);
            SetLEDForSystem(0x00, (byte)0x00, imgOutputFan);
            SetLEDForSystem(0x00, (byte)0x00, imgOutputDH);
            SetLEDForSystem(0x00, (byte)0x00, imgOutputPump);
            SetLEDForSystem(0x00, (byte)0x00, imgOutputCR3);
            SetLEDForSystem(0x00, (byte)0x00, imgOutputCR4);
            SetLEDForSystem(0x00, (byte)0x00, imgOutputISV);
            SetLEDForSystem(0x00, (byte)0x00, imgOutputOBCT);
            SetLEDForSystem(0x00, (byte)0x00, imgOutputOilFan);

            // Empty strings clear the texts rather than showing zero, so a blank field means no
            // data.
            UpdateTextBlock(txtCompAccumTime, "");
            UpdateTextBlock(txtFanAccumTime, "");
            UpdateTextBlock(txtDefrostHeaterAccumTime, "");

            UpdateTextBlock(curTemper, "");
            UpdateTextBlock(curOilTemper, "");
            UpdateTextBlock(curDischargeTemper, "");

            UpdateTextBlock(txtSetupTemper, "");
            UpdateTextBlock(txtSetupDeviationTemper, "");
            UpdateTextBlock(txtSetupMaxTemper, "");
            UpdateTextBlock(txtSetupMinTemper, "");
            UpdateTextBlock(txtSetupStep1Time, "");
            UpdateTextBlock(txtSetupStep2Time, "");
            UpdateTextBlock(txtSetupStep3Time, "");
            UpdateTextBlock(txtSetupStep4Time, "");
            UpdateTextBlock(txtSetupOilTemper, "");
            UpdateTextBlock(txtSetupOilDeviationTemper, "");
            UpdateTextBlock(txtSetupOilLevel, "");
            UpdateTextBlock(txtSetupOilCirculation, "");
            UpdateTextBlock(txtSetupUseDischarge, "");
            UpdateTextBlock(txtSetupUseOilSensor, "");
            UpdateTextBlock(txtSetupDischargeDeviation, "");
            UpdateTextBlock(txtSetupUseComp50Percent, "");
            UpdateTextBlock(txtSetupDeviationSensor1, "");
            UpdateTextBlock(txtSetupDeviationSensor2, "");
            UpdateTextBlock(txtSetupDeviationSensor3, "");
            UpdateTextBlock(txtSetupPumpDown, "");
            UpdateTextBlock(txtSetupOBCTTemper, "");
            UpdateTextBlock(txtSetupDeviationOBCTTemper, "");
            UpdateTextBlock(txtSetupForcedTime, "");
            UpdateTextBlock(txtSetupReRunTime, "");
            UpdateTextBlock(txtSetupStepControl, "");
            UpdateTextBlock(txtSetupDriveType, "");
            UpdateTextBlock(txtSetupDrive, "");
            UpdateTextBlock(txtSetupStopDelay, "");
            UpdateTextBlock(txtSetupAlarmTime, "");
            UpdateTextBlock(txtSetupISV, "");
            UpdateTextBlock(txtSetupLPAlarm, "");
            UpdateTextBlock(txtSetupDefrostCycle, "");
            UpdateTextBlock(txtSetupDefrostTime, "");
            UpdateTextBlock(txtSetupAirBlowControl, "");
            UpdateTextBlock(txtSetupDefrostType, "");
            UpdateTextBlock(txtSetupFanDelayAfterDefrost, "");
            UpdateTextBlock(txtSetupCompDelayAfterDefrost, "");
            UpdateTextBlock(txtSetupP_R, "");
            UpdateTextBlock(txtSetupInjection, "");
            UpdateTextBlock(txtSetupHS74, "");
            UpdateTextBlock(txtSetupCSH, "");
            UpdateTextBlock(txtSetupCompOperationAtDefrost, "");
            UpdateTextBlock(txtSetupSVAtDefrost, "");
            UpdateTextBlock(txtSetupDi4, "");

            SetImagePowerButton(imgPower, (byte)0x00, (byte)0x00);
        }

        /// <summary>
        /// Same null check as the power image. It sends mask 0x20, the bit UpdateUI reads from
        /// data[106] for the forced-defrost image, along with the current recent_data[51] value.
        /// </summary>
        private void imgForcedDefrosting_MouseUp(object sender, MouseButtonEventArgs e)
        {
            if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }

            SetupChangeDefrostValue(251, (ushort)controller.recent_data[51], 0x020);
        }
    }
}
