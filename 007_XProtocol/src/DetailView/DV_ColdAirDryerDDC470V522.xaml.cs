/*
 * Shows the live state and setup values of one dryer controller in a WPF detail view, and lets the
 * user change those settings. UpdateUI decodes a raw status buffer of two-byte fields into text
 * blocks, LEDs, equipment animations and a two-line temperature and humidity chart. The click
 * handlers read the current value from controller.recent_data and pass a new value, with its range
 * and scale, to base-class setup helpers keyed by a write address. The offsets line up: the
 * setting UpdateUI reads from data[2k+3] and data[2k+4] is the one a handler reads from
 * recent_data[k] and writes to address k+200, as with drive mode at bytes 117 and 118,
 * recent_data[57] and address 257. Two protocol keys unlock the cooling and heating indicators,
 * two extra analog-output choices and a different return-step rule, so controller must be set
 * before Init runs.
 */
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;
using System.Resources;
using System;

using Common;
using Facilities;
using XProtocol.SetupWindows;

using Microsoft.Research.DynamicDataDisplay;
using Microsoft.Research.DynamicDataDisplay.Charts;
using Microsoft.Research.DynamicDataDisplay.DataSources;
using Microsoft.Research.DynamicDataDisplay.Navigation;

using Util;

namespace XProtocol.DetailView
{
    public partial class DV_ColdAirDryerDDC470V522 : BaseDetailView
    {
        /// <summary>
        /// Styles fetched from the view's resources in Init and applied by SetStateCall to the
        /// cooling and heating borders. Because they are read with 'as', either one stays null if
        /// its resource key is absent or is not a Style.
        /// </summary>
        private Style statusOnStyle = null;
        private Style statusOffStyle = null;

        /// <summary>
        /// Point lists behind the two chart lines: temperature in rtgraph_col1 and humidity in
        /// rtgraph_col2. UpdateRealtimeGraphCall trims both by the same age rule and appends to
        /// both with the same timestamp, so the two lists stay in step.
        /// </summary>
        ObservableCollection<RealtimeGraphItem> rtgraph_col1;
        ObservableCollection<RealtimeGraphItem> rtgraph_col2;

        /// <summary>
        /// Blinks the pause panel while the controller reports the pause bit. UpdateUI starts and
        /// stops it; the Unloaded handler set in Init stops it when the view goes away.
        /// </summary>
        DispatcherTimer tFlickerPause;

        /// <summary>
        /// Parameterless construction runs the same Init as the full constructor, but it shows no
        /// controller name.
        /// </summary>
        public DV_ColdAirDryerDDC470V522()
        {
            InitializeComponent();
            Init();
        }

        /// <summary>
        /// The order here matters: controller is assigned before Init because Init reads
        /// controller.ProtocolKey to decide whether the cooling and heating borders are shown.
        /// </summary>
        public DV_ColdAirDryerDDC470V522 (Controller ctrl, string controllerName)
        {
            InitializeComponent();

            UpdateTextBlock(txtDetailController, controllerName);
            this.controller = ctrl;

            Init();            
        }

        /// <summary>
        /// Sets up everything UpdateUI relies on: the blink timer, the two chart series with their
        /// data sources, the on/off border styles and the protocol-dependent borders. Both
        /// constructors call it once, after InitializeComponent, so the named XAML elements and
        /// resources already exist.
        /// </summary>
        private void Init()
        {
            // A one-second interval gives a blink of one second shown and one second hidden. The
            // timer does not start here; UpdateUI enables it only when the pause bit arrives.
            tFlickerPause = new DispatcherTimer();
            tFlickerPause.Interval = new TimeSpan(0, 0, 1);
            tFlickerPause.Tick += tFlickerPause_Tick;
            // Stops the blink once the view is unloaded, so the tick handler no longer toggles
            // stkPause. The next status frame with the pause bit set starts the timer again.
            Unloaded += (s, e) => tFlickerPause.Stop();

            // The first colour is used for the temperature line and the second for the humidity
            // line, in the same order the series are added below.
            Color[] colors = new Color[] {
                Color.FromRgb(255, 161, 0),
                Color.FromRgb(75, 250, 6)
            };

            #region RealtimeGraph
            // Each collection is wrapped by CreateRealtimeGraphDataSource and added as a 2-pixel
            // line. The legend label comes from the localised temperature or humidity string.
            // UpdateRealtimeGraph later supplies value1 to the first series and value2 to the
            // second, so this order must match.
            rtgraph_col1 = new ObservableCollection<RealtimeGraphItem>();
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col1), colors[0], 2, Res2Str("temper"));
            rtgraph_col2 = new ObservableCollection<RealtimeGraphItem>();
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col2), colors[1], 2, Res2Str("humi"));

            // adjust position for legend.
            realtimePlotter.NewLegend.HorizontalAlignment = HorizontalAlignment.Right;
            #endregion

            // These styles are the only two looks SetStateCall switches between. A border given
            // neither keeps whatever style the XAML assigned.
            statusOnStyle = this.Resources["StateON"] as Style;
            statusOffStyle = this.Resources["StateOFF"] as Style;

            // Only these two protocol keys reveal the cooling and heating state borders. For any
            // other key they keep their XAML visibility, and UpdateUI drives their on/off state
            // only for the same two keys.
            if (controller.ProtocolKey == "DRDDC470V536001" ||
                controller.ProtocolKey == "DRDDC470V541001")
            {
                ShowControl(bdCooling, true);
                ShowControl(bdHeating, true);
            }
        }

        /// <summary>
        /// Builds a chart source over the given collection object. X comes from each point's Date
        /// converted through dateAxis, so the points share that axis's scale; Y is Rate, used
        /// unchanged. UpdateRealtimeGraphCall later adds to and removes from the same collections
        /// that were passed in here.
        /// </summary>
        protected EnumerableDataSource<RealtimeGraphItem> CreateRealtimeGraphDataSource(ObservableCollection<RealtimeGraphItem> rates)
        {
            EnumerableDataSource<RealtimeGraphItem> realtime_eds = new EnumerableDataSource<RealtimeGraphItem>(rates);
            realtime_eds.SetXMapping(ci => dateAxis.ConvertToDouble(ci.Date));
            realtime_eds.SetYMapping(ci => ci.Rate);
            return realtime_eds;
        }

        /// <summary>
        /// Flips stkPause on every tick. With the one-second interval, the panel alternates one
        /// second on and one second off for as long as UpdateUI keeps the timer enabled.
        /// </summary>
        private void tFlickerPause_Tick(object sender, EventArgs e)
        {
            if (stkPause.Visibility == Visibility.Visible) ShowControl(stkPause, false);
            else ShowControl(stkPause, true);
        }
        
        /// <summary>
        /// Applies the style at once when called on the border's own UI thread; otherwise it queues
        /// the call with BeginInvoke. In that second case the caller returns before the style has
        /// changed.
        /// </summary>
        private void SetState(Border bd, bool bState)
        {
            if (bd.CheckAccess()) SetStateCall(bd, bState);
            else bd.Dispatcher.BeginInvoke(new Action<Border, bool>(SetStateCall), new object[] { bd, bState });
        }

        /// <summary>
        /// true selects the StateON style and false the StateOFF style, both loaded in Init.
        /// </summary>
        private void SetStateCall(Border bd, bool bState)
        {
            if (bState) bd.Style = statusOnStyle;
            else bd.Style = statusOffStyle;
        }

        /// <summary>
        /// Decodes one status buffer into the whole display and then adds a chart point. A null or
        /// empty buffer is ignored. Any other buffer is indexed up to data[498], so one shorter
        /// than 499 bytes throws IndexOutOfRangeException, and the fields after that point,
        /// including the chart, are not updated for that frame. Two-byte fields are stored high
        /// byte first. Each block below copies the higher index into addrUInt16[0] and the lower
        /// index into addrUInt16[1], so BitConverter, which uses the machine's byte order, reads
        /// the lower index as the high byte on little-endian x86 or x64.
        /// </summary>
        public override void UpdateUI(byte[] data)
        {
            if (data == null) return;
            if (data.Length == 0) return;

            byte[] addrUInt16 = new byte[2];
            byte[] addrUInt32 = new byte[4];
            Int16 iValue;
            UInt16 uiValue;
            double dbTemp;
            string strMessage;

            // Drive mode reads only the low byte, data[118]: 0 means dry and any other value means
            // refrigeration. The text chosen here also drives the panel switch below.
            strMessage = data[118] == 0 ? Res2Str("dry") : Res2Str("refrigeration");
            UpdateTextBlock(txtSetupDriveMode, strMessage);

            // Refrigeration mode shows the cooling-mode setup block and hides the drying timer and
            // current-step rows with their titles. Dry mode does the reverse, so exactly one of
            // the two setup blocks is visible after each frame.
            if (strMessage == Res2Str("refrigeration"))
            {
                ShowControl(bdSetupCoolingMode, true);
                ShowControl(bdSetupDryMode, false);
                ShowControl(txtDryingRunExtraTimeTitle, false);
                ShowControl(txtDryingStopExtraTimeTitle, false);
                ShowControl(txtCurrentDryingStepTitle, false);
                ShowControl(txtDryingRunExtraTime, false);
                ShowControl(txtDryingStopExtraTime, false);
                ShowControl(txtCurrentDryingStep, false);
            }
            else
            {
                ShowControl(bdSetupCoolingMode, false);
                ShowControl(bdSetupDryMode, true);
                ShowControl(txtDryingRunExtraTimeTitle, true);
                ShowControl(txtDryingStopExtraTimeTitle, true);
                ShowControl(txtCurrentDryingStepTitle, true);
                ShowControl(txtDryingRunExtraTime, true);
                ShowControl(txtDryingStopExtraTime, true);
                ShowControl(txtCurrentDryingStep, true);
            }

            // Worked example: data[99]=0x01 and data[100]=0x2C give 0x012C = 300, shown as "300"
            // followed by the localised seconds string. A raw 0 shows the "unused" string instead.
            // The next four delay fields follow the same rule.
            addrUInt16[0] = data[100]; addrUInt16[1] = data[099];
            uiValue = BitConverter.ToUInt16(addrUInt16, 0);
            if (uiValue == 0) strMessage = Res2Str("unused");
            else strMessage = uiValue.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupPowerCutRestore, strMessage);

            addrUInt16[0] = data[102]; addrUInt16[1] = data[101];
            uiValue = BitConverter.ToUInt16(addrUInt16, 0);
            if (uiValue == 0) strMessage = Res2Str("unused");
            else strMessage = uiValue.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupStopDelay, strMessage);

            addrUInt16[0] = data[104]; addrUInt16[1] = data[103];
            uiValue = BitConverter.ToUInt16(addrUInt16, 0);
            if (uiValue == 0) strMessage = Res2Str("unused");
            else strMessage = uiValue.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupCoolingDelay, strMessage);

            addrUInt16[0] = data[106]; addrUInt16[1] = data[105];
            uiValue = BitConverter.ToUInt16(addrUInt16, 0);
            if (uiValue == 0) strMessage = Res2Str("unused");
            else strMessage = uiValue.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupCompDelay, strMessage);

            addrUInt16[0] = data[108]; addrUInt16[1] = data[107];
            uiValue = BitConverter.ToUInt16(addrUInt16, 0);
            if (uiValue == 0) strMessage = Res2Str("unused");
            else strMessage = uiValue.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupPumpDown, strMessage);

            // One-byte choices read only the low byte of their pair. Any nonzero data[110] is
            // shown as auto.
            UpdateTextBlock(txtSetupAirBlowType, data[110] == 0 ? Res2Str("manual"): Res2Str("auto"));

            // Codes outside the listed ones show the literal text "unknown", which does not go
            // through Res2Str and so is not localised.
            UpdateTextBlock(txtSetupCompStep, data[112] == 1 ? Res2Str("comp_step1") :
                                              data[112] == 2 ? Res2Str("comp_step2") : "unknown");

            UpdateTextBlock(txtSetupAlramRun, data[114] == 0 ? Res2Str("stop_whole_system") :
                                              data[114] == 1 ? Res2Str("indivisual_stop") : "unknown");

            // Codes 0 to 3 are decoded whatever the protocol key. btnSetupDryRun_Click, however,
            // offers code 3 only for the DRDDC470V541001 key.
            UpdateTextBlock(txtSetupDryRun, data[120] == 0 ? Res2Str("step_run") :
                                            data[120] == 1 ? Res2Str("repeat_run") :
                                            data[120] == 2 ? Res2Str("dry_refrigeration") :
                                            data[120] == 3 ? Res2Str("dry_start") : "unknown");

            // The dry step count is shown as a plain unsigned number with the localised step
            // suffix. It has no "unused" case, so 0 shows as 0 steps.
            addrUInt16[0] = data[122]; addrUInt16[1] = data[121];
            uiValue = BitConverter.ToUInt16(addrUInt16, 0);
            UpdateTextBlock(txtSetupDryStep, uiValue.ToString() + Res2Str("step"));

            // Signed tenths of a degree. Worked example: data[225]=0xFF and data[226]=0x38 give
            // 0xFF38 = -200 as Int16, which is -20.0℃, the lower edge that btnSetupTemper_Click
            // accepts.
            addrUInt16[0] = data[226]; addrUInt16[1] = data[225];
            iValue = BitConverter.ToInt16(addrUInt16, 0);
            dbTemp = iValue * 0.1;
            strMessage = dbTemp.ToString() + "℃";
            UpdateTextBlock(txtSetupTemper, strMessage);

            // Set humidity uses the same signed tenths, so a raw 455 shows 45.5%. There is no
            // sentinel: 0 shows 0%.
            addrUInt16[0] = data[230]; addrUInt16[1] = data[229];
            iValue = BitConverter.ToInt16(addrUInt16, 0);
            dbTemp = iValue * 0.1;
            strMessage = dbTemp.ToString() + "%";
            UpdateTextBlock(txtSetupHumid, strMessage);

            // A raw 0 marks the tolerance as unused; any other value is tenths of a degree, so 15
            // shows 1.5℃. btnSetupCoolingTolerance_Click passes the same 0 as its "unused" value.
            addrUInt16[0] = data[232]; addrUInt16[1] = data[231];
            iValue = BitConverter.ToInt16(addrUInt16, 0);
            if (iValue == 0) strMessage = Res2Str("unused");
            else
            {
                dbTemp = iValue * 0.1;
                strMessage = dbTemp.ToString() + "℃";
            }
            UpdateTextBlock(txtSetupCoolingTolerance, strMessage);

            // Uses the same zero-means-unused rule as the cooling tolerance, and matches the 0
            // that btnSetupHeatingTolerance_Click pairs with the "unused" label.
            addrUInt16[0] = data[234]; addrUInt16[1] = data[233];
            iValue = BitConverter.ToInt16(addrUInt16, 0);
            dbTemp = iValue * 0.1;
            strMessage = dbTemp.ToString() + "℃";
            if (iValue == 0) strMessage = Res2Str("unused");
            else
            {
                dbTemp = iValue * 0.1;
                strMessage = dbTemp.ToString() + "℃";
            }
            UpdateTextBlock(txtSetupHeatingTolerance, strMessage);

            // Humidity deviations are signed tenths of a percent, with 0 shown as "unused", so 25
            // shows 2.5%.
            addrUInt16[0] = data[238]; addrUInt16[1] = data[237];
            iValue = BitConverter.ToInt16(addrUInt16, 0);
            if (iValue == 0) strMessage = Res2Str("unused");
            else
            {
                dbTemp = iValue * 0.1;
                strMessage = dbTemp.ToString() + "%";
            }
            UpdateTextBlock(txtSetupCoolingDevHumid, strMessage);

            addrUInt16[0] = data[242]; addrUInt16[1] = data[241];
            iValue = BitConverter.ToInt16(addrUInt16, 0);
            dbTemp = iValue * 0.1;
            strMessage = dbTemp.ToString() + "%";
            if (iValue == 0) strMessage = Res2Str("unused");
            else
            {
                dbTemp = iValue * 0.1;
                strMessage = dbTemp.ToString() + "%";
            }
            UpdateTextBlock(txtSetupDevDefrost, strMessage);

            // Constant-temperature deviation uses 0 for "unused" and tenths of a degree otherwise.
            // Its handler accepts 0.1 to 10.0℃.
            addrUInt16[0] = data[244]; addrUInt16[1] = data[243];
            iValue = BitConverter.ToInt16(addrUInt16, 0);
            if (iValue == 0) strMessage = Res2Str("unused");
            else
            {
                dbTemp = iValue * 0.1;
                strMessage = dbTemp.ToString() + "℃";
            }
            UpdateTextBlock(txtSetupUnTemperDev, strMessage);

            // Switching time is in whole seconds, with 0 shown as "unused". The handler limits
            // entries to 1 to 60 seconds.
            addrUInt16[0] = data[246]; addrUInt16[1] = data[245];
            uiValue = BitConverter.ToUInt16(addrUInt16, 0);
            if (uiValue == 0) strMessage = Res2Str("unused");
            else
            {
                strMessage = uiValue.ToString() + Res2Str("sec");
            }                
            UpdateTextBlock(txtSetupChangeTime, strMessage);

            // Both sub-heater deviations, start and stop, use tenths of a degree with 0 as
            // "unused", matching the 0.1 to 20.0℃ range their handlers accept.
            addrUInt16[0] = data[248]; addrUInt16[1] = data[247];
            iValue = BitConverter.ToInt16(addrUInt16, 0);
            if (iValue == 0) strMessage = Res2Str("unused");
            else
            {
                dbTemp = iValue * 0.1;
                strMessage = dbTemp.ToString() + "℃";
            }
            UpdateTextBlock(txtSetupSubHeaterRunDev, strMessage);

            addrUInt16[0] = data[250]; addrUInt16[1] = data[249];
            iValue = BitConverter.ToInt16(addrUInt16, 0);
            if (iValue == 0) strMessage = Res2Str("unused");
            else
            {
                dbTemp = iValue * 0.1;
                strMessage = dbTemp.ToString() + "℃";
            }
            UpdateTextBlock(txtSetupSubHeaterStopDev, strMessage);

            // The sub fan set temperature has no sentinel, so a raw 0 shows 0℃ rather than
            // "unused".
            addrUInt16[0] = data[252]; addrUInt16[1] = data[251];
            iValue = BitConverter.ToInt16(addrUInt16, 0);
            dbTemp = iValue * 0.1;
            strMessage = dbTemp.ToString() + "℃";
            UpdateTextBlock(txtSetupSubFanTemper, strMessage);

            addrUInt16[0] = data[254]; addrUInt16[1] = data[253];
            iValue = BitConverter.ToInt16(addrUInt16, 0);
            if (iValue == 0) strMessage = Res2Str("unused");
            else
            {
                dbTemp = iValue * 0.1;
                strMessage = dbTemp.ToString() + "℃";
            }
            UpdateTextBlock(txtSetupSubFanTemperDev, strMessage);

            // Any nonzero raw value shows lower_limit, and only 0 shows upper_limit, matching the
            // 0/1 list in btnSetupSubFanRunType_Click.
            addrUInt16[0] = data[256]; addrUInt16[1] = data[255];
            iValue = BitConverter.ToInt16(addrUInt16, 0);
            if (iValue == 0) strMessage = Res2Str("upper_limit");
            else
            {
                strMessage = Res2Str("lower_limit");
            }
            UpdateTextBlock(txtSetupSubFanRunType, strMessage);

            // Valve stop wait is in whole seconds, with 0 as "unused". Its handler allows up to
            // 360 seconds, more than the 250-second limit of most delay fields.
            addrUInt16[0] = data[258]; addrUInt16[1] = data[257];
            uiValue = BitConverter.ToUInt16(addrUInt16, 0);
            if (uiValue == 0) strMessage = Res2Str("unused");
            else
            {
                strMessage = uiValue.ToString() + Res2Str("sec");
            }
            UpdateTextBlock(txtSetupValveStopWait, strMessage);

            // Damper output humidity is signed tenths of a percent with no sentinel. The deviation
            // below adds the zero-means-unused rule.
            addrUInt16[0] = data[260]; addrUInt16[1] = data[259];
            iValue = BitConverter.ToInt16(addrUInt16, 0);
            dbTemp = iValue * 0.1;
            strMessage = dbTemp.ToString() + "%";
            UpdateTextBlock(txtSetupDamperHumid, strMessage);

            addrUInt16[0] = data[262]; addrUInt16[1] = data[261];
            iValue = BitConverter.ToInt16(addrUInt16, 0);
            if (iValue == 0) strMessage = Res2Str("unused");
            else
            {
                dbTemp = iValue * 0.1;
                strMessage = dbTemp.ToString() + "%";
            }
            UpdateTextBlock(txtSetupDamperDev, strMessage);

            // Any nonzero low byte is shown as heater defrost; 0 is shown as natural defrost.
            UpdateTextBlock(txtSetupDefrostOutType, data[264] == 0 ? Res2Str("natural") : Res2Str("heater"));

            // Defrost cycle, in hours, and defrost run time, in minutes, are plain unsigned values
            // with no "unused" case. Their handlers allow 1 to 24 hours and 1 to 60 minutes.
            addrUInt16[0] = data[266]; addrUInt16[1] = data[265];
            uiValue = BitConverter.ToUInt16(addrUInt16, 0);
            strMessage = uiValue.ToString() + Res2Str("hours");
            UpdateTextBlock(txtSetupDefrostCycle, strMessage);

            addrUInt16[0] = data[268]; addrUInt16[1] = data[267];
            uiValue = BitConverter.ToUInt16(addrUInt16, 0);
            strMessage = uiValue.ToString() + Res2Str("minute");
            UpdateTextBlock(txtSetupDefrostRunTime, strMessage);

            // The two delays here share the zero-means-unused rule and are in seconds. The
            // high-temperature alarm delay after them is in minutes instead.
            addrUInt16[0] = data[270]; addrUInt16[1] = data[269];
            uiValue = BitConverter.ToUInt16(addrUInt16, 0);
            if (uiValue == 0) strMessage = Res2Str("unused");
            else
            {
                strMessage = uiValue.ToString() + Res2Str("sec");
            }
            UpdateTextBlock(txtSetupAirblowDelay, strMessage);

            addrUInt16[0] = data[272]; addrUInt16[1] = data[271];
            uiValue = BitConverter.ToUInt16(addrUInt16, 0);
            if (uiValue == 0) strMessage = Res2Str("unused");
            else
            {
                strMessage = uiValue.ToString() + Res2Str("sec");
            }
            UpdateTextBlock(txtSetupDACoolingDelay, strMessage);

            addrUInt16[0] = data[274]; addrUInt16[1] = data[273];
            uiValue = BitConverter.ToUInt16(addrUInt16, 0);
            if (uiValue == 0) strMessage = Res2Str("unused");
            else
            {
                strMessage = uiValue.ToString() + Res2Str("minute");
            }
            UpdateTextBlock(txtSetupHighTemperAlram, strMessage);

            // From here through the remote alarm field, each alarm delay is whole seconds with 0
            // shown as "unused". Several of these are edited by handlers that write one value to
            // two addresses.
            addrUInt16[0] = data[280]; addrUInt16[1] = data[279];
            uiValue = BitConverter.ToUInt16(addrUInt16, 0);
            if (uiValue == 0) strMessage = Res2Str("unused");
            else
            {
                strMessage = uiValue.ToString() + Res2Str("sec");
            }
            UpdateTextBlock(txtSetupWarnAirBlow, strMessage);

            addrUInt16[0] = data[282]; addrUInt16[1] = data[281];
            uiValue = BitConverter.ToUInt16(addrUInt16, 0);
            if (uiValue == 0) strMessage = Res2Str("unused");
            else
            {
                strMessage = uiValue.ToString() + Res2Str("sec");
            }
            UpdateTextBlock(txtSetupWarnComp, strMessage);

            addrUInt16[0] = data[284]; addrUInt16[1] = data[283];
            uiValue = BitConverter.ToUInt16(addrUInt16, 0);
            if (uiValue == 0) strMessage = Res2Str("unused");
            else
            {
                strMessage = uiValue.ToString() + Res2Str("sec");
            }
            UpdateTextBlock(txtSetupWarnLP, strMessage);

            addrUInt16[0] = data[286]; addrUInt16[1] = data[285];
            uiValue = BitConverter.ToUInt16(addrUInt16, 0);
            if (uiValue == 0) strMessage = Res2Str("unused");
            else
            {
                strMessage = uiValue.ToString() + Res2Str("sec");
            }
            UpdateTextBlock(txtSetupWarnHP, strMessage);

            addrUInt16[0] = data[288]; addrUInt16[1] = data[287];
            uiValue = BitConverter.ToUInt16(addrUInt16, 0);
            if (uiValue == 0) strMessage = Res2Str("unused");
            else
            {
                strMessage = uiValue.ToString() + Res2Str("sec");
            }
            UpdateTextBlock(txtSetupWarnInt, strMessage);

            addrUInt16[0] = data[290]; addrUInt16[1] = data[289];
            uiValue = BitConverter.ToUInt16(addrUInt16, 0);
            if (uiValue == 0) strMessage = Res2Str("unused");
            else
            {
                strMessage = uiValue.ToString() + Res2Str("sec");
            }
            UpdateTextBlock(txtSetupWarnOP, strMessage);

            addrUInt16[0] = data[292]; addrUInt16[1] = data[291];
            uiValue = BitConverter.ToUInt16(addrUInt16, 0);
            if (uiValue == 0) strMessage = Res2Str("unused");
            else
            {
                strMessage = uiValue.ToString() + Res2Str("sec");
            }
            UpdateTextBlock(txtSetupWarnEOCR, strMessage);

            addrUInt16[0] = data[294]; addrUInt16[1] = data[293];
            uiValue = BitConverter.ToUInt16(addrUInt16, 0);
            if (uiValue == 0) strMessage = Res2Str("unused");
            else
            {
                strMessage = uiValue.ToString() + Res2Str("sec");
            }
            UpdateTextBlock(txtSetupWarnHeater, strMessage);

            addrUInt16[0] = data[314]; addrUInt16[1] = data[313];
            uiValue = BitConverter.ToUInt16(addrUInt16, 0);
            if (uiValue == 0) strMessage = Res2Str("unused");
            else
            {
                strMessage = uiValue.ToString() + Res2Str("sec");
            }
            UpdateTextBlock(txtSetupWarnRemote, strMessage);

            // Accumulated run times of the air blower and the two compressors are unsigned whole
            // hours, so they can show at most 65535.
            addrUInt16[0] = data[316]; addrUInt16[1] = data[315];
            uiValue = BitConverter.ToUInt16(addrUInt16, 0);
            strMessage = uiValue.ToString() + Res2Str("hours");
            UpdateTextBlock(txtAirblowAccumTime, strMessage);

            addrUInt16[0] = data[318]; addrUInt16[1] = data[317];
            uiValue = BitConverter.ToUInt16(addrUInt16, 0);
            strMessage = uiValue.ToString() + Res2Str("hours");
            UpdateTextBlock(txtComp1AccumTime, strMessage);

            addrUInt16[0] = data[320]; addrUInt16[1] = data[319];
            uiValue = BitConverter.ToUInt16(addrUInt16, 0);
            strMessage = uiValue.ToString() + Res2Str("hours");
            UpdateTextBlock(txtComp2AccumTime, strMessage);

            // Sensor calibration offsets are signed tenths. For example, a raw -5 shows -0.5℃ and
            // a raw 12 shows 1.2%.
            addrUInt16[0] = data[322]; addrUInt16[1] = data[321];
            iValue = BitConverter.ToInt16(addrUInt16, 0);
            dbTemp = iValue * 0.1;
            strMessage = dbTemp.ToString() + "℃";
            UpdateTextBlock(txtSetupCalTemperSensor, strMessage);

            addrUInt16[0] = data[324]; addrUInt16[1] = data[323];
            iValue = BitConverter.ToInt16(addrUInt16, 0);
            dbTemp = iValue * 0.1;
            strMessage = dbTemp.ToString() + "%";
            UpdateTextBlock(txtSetupCalHumidSensor, strMessage);

            // Output assignment codes 0 to 3 are decoded for every protocol, and codes 4 and 5
            // only for the two extended keys, the same split the AO list handlers offer. The text
            // is written both to the AO1 column title and to its setup value.
            addrUInt16[0] = data[326]; addrUInt16[1] = data[325];
            uiValue = BitConverter.ToUInt16(addrUInt16, 0);
            if (controller.ProtocolKey == "DRDDC470V536001" ||
                controller.ProtocolKey == "DRDDC470V541001")
            {
                strMessage = (uiValue == 0) ? Res2Str("air_blow") :
                                        (uiValue == 1) ? Res2Str("damper") :
                                        (uiValue == 2) ? Res2Str("temper") :
                                        (uiValue == 3) ? Res2Str("humi") :
                                        (uiValue == 4) ? Res2Str("cooling") :
                                        (uiValue == 5) ? Res2Str("heating") : strMessage;
            }
            else
            {
                strMessage = (uiValue == 0) ? Res2Str("air_blow") :
                                    (uiValue == 1) ? Res2Str("damper") :
                                    (uiValue == 2) ? Res2Str("temper") :
                                    (uiValue == 3) ? Res2Str("humi") : strMessage;
            }                      
            UpdateTextBlock(txtAO1Title, strMessage);
            UpdateTextBlock(txtSetupAO1, strMessage);

            // AO2 uses the same code table and protocol split as AO1.
            addrUInt16[0] = data[328]; addrUInt16[1] = data[327];
            uiValue = BitConverter.ToUInt16(addrUInt16, 0);
            if (controller.ProtocolKey == "DRDDC470V536001" ||
                controller.ProtocolKey == "DRDDC470V541001")
            {
                strMessage = (uiValue == 0) ? Res2Str("air_blow") :
                                        (uiValue == 1) ? Res2Str("damper") :
                                        (uiValue == 2) ? Res2Str("temper") :
                                        (uiValue == 3) ? Res2Str("humi") :
                                        (uiValue == 4) ? Res2Str("cooling") :
                                        (uiValue == 5) ? Res2Str("heating") : strMessage;
            }
            else
            {
                strMessage = (uiValue == 0) ? Res2Str("air_blow") :
                                    (uiValue == 1) ? Res2Str("damper") :
                                    (uiValue == 2) ? Res2Str("temper") :
                                    (uiValue == 3) ? Res2Str("humi") : strMessage;
            }
            UpdateTextBlock(txtAO2Title, strMessage);
            UpdateTextBlock(txtSetupAO2, strMessage);

            // AO3 uses the same code table and protocol split as AO1.
            addrUInt16[0] = data[330]; addrUInt16[1] = data[329];
            uiValue = BitConverter.ToUInt16(addrUInt16, 0);
            if (controller.ProtocolKey == "DRDDC470V536001" ||
                controller.ProtocolKey == "DRDDC470V541001")
            {
                strMessage = (uiValue == 0) ? Res2Str("air_blow") :
                                        (uiValue == 1) ? Res2Str("damper") :
                                        (uiValue == 2) ? Res2Str("temper") :
                                        (uiValue == 3) ? Res2Str("humi") :
                                        (uiValue == 4) ? Res2Str("cooling") :
                                        (uiValue == 5) ? Res2Str("heating") : strMessage;
            }
            else
            {
                strMessage = (uiValue == 0) ? Res2Str("air_blow") :
                                    (uiValue == 1) ? Res2Str("damper") :
                                    (uiValue == 2) ? Res2Str("temper") :
                                    (uiValue == 3) ? Res2Str("humi") : strMessage;
            }
            UpdateTextBlock(txtAO3Title, strMessage);
            UpdateTextBlock(txtSetupAO3, strMessage);

            // AO4 uses the same code table and protocol split as AO1.
            addrUInt16[0] = data[332]; addrUInt16[1] = data[331];
            uiValue = BitConverter.ToUInt16(addrUInt16, 0);
            if (controller.ProtocolKey == "DRDDC470V536001" ||
                controller.ProtocolKey == "DRDDC470V541001")
            {
                strMessage = (uiValue == 0) ? Res2Str("air_blow") :
                                            (uiValue == 1) ? Res2Str("damper") :
                                            (uiValue == 2) ? Res2Str("temper") :
                                            (uiValue == 3) ? Res2Str("humi") :
                                            (uiValue == 4) ? Res2Str("cooling") :
                                            (uiValue == 5) ? Res2Str("heating") : strMessage;
            }
            else
            {
                strMessage = (uiValue == 0) ? Res2Str("air_blow") :
                                            (uiValue == 1) ? Res2Str("damper") :
                                            (uiValue == 2) ? Res2Str("temper") :
                                            (uiValue == 3) ? Res2Str("humi") : strMessage;
            }
            UpdateTextBlock(txtAO4Title, strMessage);
            UpdateTextBlock(txtSetupAO4, strMessage);

            // AO calibrations are signed whole percent with no scaling, matching the scale of 1
            // and the -50 to 50 range in the btnSetupCalAO handlers.
            addrUInt16[0] = data[334]; addrUInt16[1] = data[333];
            iValue = BitConverter.ToInt16(addrUInt16, 0);
            strMessage = iValue.ToString() + "%";
            UpdateTextBlock(txtSetupCalAO1, strMessage);

            addrUInt16[0] = data[336]; addrUInt16[1] = data[335];
            iValue = BitConverter.ToInt16(addrUInt16, 0);
            strMessage = iValue.ToString() + "%";
            UpdateTextBlock(txtSetupCalAO2, strMessage);

            addrUInt16[0] = data[338]; addrUInt16[1] = data[337];
            iValue = BitConverter.ToInt16(addrUInt16, 0);
            strMessage = iValue.ToString() + "%";
            UpdateTextBlock(txtSetupCalAO3, strMessage);

            addrUInt16[0] = data[340]; addrUInt16[1] = data[339];
            iValue = BitConverter.ToInt16(addrUInt16, 0);
            strMessage = iValue.ToString() + "%";
            UpdateTextBlock(txtSetupCalAO4, strMessage);

            // Lower and upper temperature limits are signed tenths of a degree. Their handlers
            // accept -50.0 to 100.0℃ with a scale of 10.
            addrUInt16[0] = data[346]; addrUInt16[1] = data[345];
            iValue = BitConverter.ToInt16(addrUInt16, 0);
            dbTemp = iValue * 0.1;
            strMessage = dbTemp.ToString() + "℃";
            UpdateTextBlock(txtSetupTemperLowerLimit, strMessage);

            addrUInt16[0] = data[348]; addrUInt16[1] = data[347];
            iValue = BitConverter.ToInt16(addrUInt16, 0);
            dbTemp = iValue * 0.1;
            strMessage = dbTemp.ToString() + "℃";
            UpdateTextBlock(txtSetupTemperUpperLimit, strMessage);

            // Both defrost switches treat 0 as "unused" and any other value as "used".
            addrUInt16[0] = data[354]; addrUInt16[1] = data[353];
            uiValue = BitConverter.ToUInt16(addrUInt16, 0);
            strMessage = (uiValue == 0) ? Res2Str("unused") : Res2Str("used");
            UpdateTextBlock(txtSetupDefrostRun, strMessage);

            addrUInt16[0] = data[356]; addrUInt16[1] = data[355];
            uiValue = BitConverter.ToUInt16(addrUInt16, 0);
            strMessage = (uiValue == 0) ? Res2Str("unused") : Res2Str("used");
            UpdateTextBlock(txtSetupCoolingDefrostRun, strMessage);

            // Here the raw value -201, not 0, marks "unused", so 0.0℃ stays a valid alarm point.
            // Read as tenths, -201 would be -20.1℃, just below the -20.0 minimum its handler
            // accepts. The high-temperature alarm below uses the same sentinel.
            addrUInt16[0] = data[358]; addrUInt16[1] = data[357];
            iValue = BitConverter.ToInt16(addrUInt16, 0);
            if (iValue == -201) strMessage = Res2Str("unused");
            else
            {
                dbTemp = iValue * 0.1;
                strMessage = dbTemp.ToString() + "℃";
            }
            UpdateTextBlock(txtSetupWarnLowTemper, strMessage);

            addrUInt16[0] = data[360]; addrUInt16[1] = data[359];
            iValue = BitConverter.ToInt16(addrUInt16, 0);
            if (iValue == -201) strMessage = Res2Str("unused");
            else
            {
                dbTemp = iValue * 0.1;
                strMessage = dbTemp.ToString() + "℃";
            }
            UpdateTextBlock(txtSetupWarnHighTemper, strMessage);

            // Humidity alarm points have no sentinel: they are signed tenths of a percent, so 0
            // shows 0%.
            addrUInt16[0] = data[362]; addrUInt16[1] = data[361];
            iValue = BitConverter.ToInt16(addrUInt16, 0);
            dbTemp = iValue * 0.1;
            strMessage = dbTemp.ToString() + "%";
            UpdateTextBlock(txtSetupWarnLowHumid, strMessage);

            addrUInt16[0] = data[364]; addrUInt16[1] = data[363];
            iValue = BitConverter.ToInt16(addrUInt16, 0);
            dbTemp = iValue * 0.1;
            strMessage = dbTemp.ToString() + "%";
            UpdateTextBlock(txtSetupWarnHighHumid, strMessage);

            // This count is per hour, with 0 shown as "unused". Its handler accepts 1 to 20.
            addrUInt16[0] = data[366]; addrUInt16[1] = data[365];
            uiValue = BitConverter.ToUInt16(addrUInt16, 0);
            if (uiValue == 0) strMessage = Res2Str("unused");
            else strMessage = uiValue.ToString() + Res2Str("count_per_hour");
            UpdateTextBlock(txtSetupWarnLPInSecurity, strMessage);

            // A raw -1 marks this stop temperature as "unused", leaving 0 free to mean 0.0℃, the
            // bottom of the 0.0 to 80.0 range in btnSetupHeatingCompStopTemper_Click.
            addrUInt16[0] = data[408]; addrUInt16[1] = data[407];
            iValue = BitConverter.ToInt16(addrUInt16, 0);
            if (iValue == -1) strMessage = Res2Str("unused");
            else
            {
                dbTemp = iValue * 0.1;
                strMessage = dbTemp.ToString() + "℃";
            }
            UpdateTextBlock(txtSetupHeatingCompStopTemper, strMessage);

            addrUInt16[0] = data[410]; addrUInt16[1] = data[409];
            iValue = BitConverter.ToInt16(addrUInt16, 0);
            dbTemp = iValue * 0.1;
            strMessage = dbTemp.ToString() + "℃";
            UpdateTextBlock(txtSetupHeatingCompReturnDev, strMessage);

            // The return step is read differently by protocol. For DRDDC470V541001, -1 shows
            // suspend_time, 0 shows stop_step and other values show a step number. For other keys,
            // 0 shows step_at_stop and other values show a step number.
            addrUInt16[0] = data[498]; addrUInt16[1] = data[497];
            iValue = BitConverter.ToInt16(addrUInt16, 0);
            if (controller.ProtocolKey == "DRDDC470V541001")
            {
                if (iValue == -1) strMessage = Res2Str("suspend_time");
                else if (iValue == 0) strMessage = Res2Str("stop_step");
                else strMessage = iValue.ToString() + Res2Str("step");
            }
            else
            {
                if (iValue == 0) strMessage = Res2Str("step_at_stop");
                else strMessage = iValue.ToString() + Res2Str("step");
            }
            UpdateTextBlock(txtSetupReturnStep, strMessage);

            // Each clock part is the low byte of its pair, and the year byte is an offset from
            // 2000. D2 pads the month, day and time fields to two digits. ChangeClock writes the
            // same parts back.
            strMessage = string.Format("{0}/{1:D2}/{2:D2} {3:D2}:{4:D2}:{5:D2}",
                data[014] + 2000, data[012], data[010], data[004], data[006], data[008]);
            UpdateTextBlock(txtSetupWatch, strMessage);

            // Any nonzero data[090] shows the remote-stop notice, and zero hides it.
            if (data[090] > 0) ShowControl(txtStateRemoteStop, true);
            else ShowControl(txtStateRemoteStop, false);

            // data[092] feeds the power button image. Its 0x80 bit also drives the pause blink
            // below.
            SetImagePowerButton(imgPower, data[092], 1);

            if (controller.ProtocolKey == "DRDDC470V536001" ||
                controller.ProtocolKey == "DRDDC470V541001")
            {
                // Bits 0x02 and 0x04 of data[091] light the cooling and heating borders, only for
                // the keys whose borders Init made visible.
                SetState(bdCooling, (data[091] & 0x02) > 0);
                SetState(bdHeating, (data[091] & 0x04) > 0);
            }

            // The timer is started only when it is off. When the bit clears, the timer is stopped
            // and stkPause is forced hidden, so the panel never stays shown after a blink.
            if ((data[092] & 0x80) > 0)
            {
                if (!tFlickerPause.IsEnabled) tFlickerPause.IsEnabled = true;
            }
            else
            {
                tFlickerPause.IsEnabled = false;
                ShowControl(stkPause, false);
            }

            // Each call tests one bit of a status byte and sets one warning LED. data[094] and
            // data[093] carry eight warnings each, and data[096] carries six in its low bits.
            SetLEDForWarning(data[094], 0x01, imgWarnAirBlow);
            SetLEDForWarning(data[094], 0x02, imgWarnComp1);
            SetLEDForWarning(data[094], 0x04, imgWarnComp2);
            SetLEDForWarning(data[094], 0x08, imgWarnLP1);
            SetLEDForWarning(data[094], 0x10, imgWarnLP2);
            SetLEDForWarning(data[094], 0x20, imgWarnHP1);
            SetLEDForWarning(data[094], 0x40, imgWarnHP2);
            SetLEDForWarning(data[094], 0x80, imgWarnOP1);

            SetLEDForWarning(data[093], 0x01, imgWarnINT1);
            SetLEDForWarning(data[093], 0x02, imgWarnINT2);
            SetLEDForWarning(data[093], 0x04, imgWarnHeater);
            SetLEDForWarning(data[093], 0x08, imgWarnLowTemper);
            SetLEDForWarning(data[093], 0x10, imgWarnHighTemper);
            SetLEDForWarning(data[093], 0x20, imgWarnLowHumid);
            SetLEDForWarning(data[093], 0x40, imgWarnHighHumid);
            SetLEDForWarning(data[093], 0x80, imgWarnTemperSensor);

            SetLEDForWarning(data[096], 0x01, imgWarnHumidSensor);
            SetLEDForWarning(data[096], 0x02, imgWarnLP1InSecurity);
            SetLEDForWarning(data[096], 0x04, imgWarnLP2InSecurity);
            SetLEDForWarning(data[096], 0x08, imgWarnOP2);
            SetLEDForWarning(data[096], 0x10, imgWarnEOCR1);
            SetLEDForWarning(data[096], 0x20, imgWarnEOCR2);

            // Output
            SetLEDForSystem(data[018], 0x01, imgOutputAirBlow);
            // Output LEDs come from bits of data[018], data[020] and data[022]. The animations
            // below are driven by these same bits, not by separate fields.
            SetLEDForSystem(data[018], 0x02, imgOutputSV1);
            SetLEDForSystem(data[018], 0x04, imgOutputComp1);
            SetLEDForSystem(data[018], 0x08, imgOutputCoolingSV);
            SetLEDForSystem(data[018], 0x10, imgOutputHeatingSV);
            SetLEDForSystem(data[018], 0x20, imgOutputSubHeater);
            SetLEDForSystem(data[018], 0x40, imgOutputDefrostHeater);
            SetLEDForSystem(data[020], 0x01, imgOutputSubFan);
            SetLEDForSystem(data[020], 0x02, imgOutputHumid);
            SetLEDForSystem(data[020], 0x04, imgOutputDefrost);
            SetLEDForSystem(data[020], 0x08, imgOutputSV2);
            SetLEDForSystem(data[020], 0x10, imgOutputComp2);
            SetLEDForSystem(data[020], 0x20, imgOutputDry1Step);
            SetLEDForSystem(data[020], 0x40, imgOutputDry2Step);
            SetLEDForSystem(data[020], 0x80, imgOutputDry3Step);
            SetLEDForSystem(data[022], 0x01, imgOutputDry4Step);
            SetLEDForSystem(data[022], 0x02, imgOutputDry5Step);
            SetLEDForSystem(data[022], 0x04, imgOutputDry6Step);
            SetLEDForSystem(data[022], 0x08, imgOutputVenti);

            // The defrost animation runs while either heater output, sub heater (0x20) or defrost
            // heater (0x40) in data[018], is on.
            if ((data[018] & 0x20) > 0 || (data[018] & 0x40) > 0)
                UpdateAnimation(ani, "Defrost", true);
            else UpdateAnimation(ani, "Defrost", false);

            // SolenoidValve.
            if ((data[018] & 0x02) > 0 || (data[018] & 0x08) > 0 || (data[018] & 0x10) > 0 || (data[020] & 0x08) > 0)
            {
                // Both valve animations follow one combined test. SV1 (0x02), the cooling SV
                // (0x08) and the heating SV (0x10) in data[018], or SV2 (0x08) in data[020]: any
                // of them switches both animations on.
                UpdateAnimation(ani, "SolenoidValve1", true);
                UpdateAnimation(ani, "SolenoidValve2", true);
            }
            else
            {
                UpdateAnimation(ani, "SolenoidValve1", false);
                UpdateAnimation(ani, "SolenoidValve2", false);
            }

            // Compressor
            if ((data[018] & 0x04) > 0)
            {
                // Compressor 1 and its condenser follow bit 0x04 of data[018], the same bit as the
                // Comp1 LED. Compressor 2 uses bit 0x10 of data[020] in the same way.
                UpdateAnimation(ani, "Compressor1", true);
                UpdateAnimation(ani, "Condensor1", true);
            }
            else
            {
                UpdateAnimation(ani, "Compressor1", false);
                UpdateAnimation(ani, "Condensor1", false);
            }
            if ((data[020] & 0x10) > 0)
            {
                UpdateAnimation(ani, "Compressor2", true);
                UpdateAnimation(ani, "Condensor2", true);
            }
            else
            {
                UpdateAnimation(ani, "Compressor2", false);
                UpdateAnimation(ani, "Condensor2", false);
            }

            // Pipe
            if ((data[018] & 0x04) > 0) UpdateAnimation(ani, "Pipe1", true);
            else UpdateAnimation(ani, "Pipe1", false);

            // The pipes repeat the compressor bits: Pipe1 moves with compressor 1 and Pipe2 with
            // compressor 2. The evaporator follows the air-blow bit 0x01.
            if ((data[020] & 0x10) > 0) UpdateAnimation(ani, "Pipe2", true);
            else UpdateAnimation(ani, "Pipe2", false);

            // Evaporator
            if ((data[018] & 0x01) > 0) UpdateAnimation(ani, "Evaporator", true);
            else UpdateAnimation(ani, "Evaporator", false);

            // The current temperature is signed tenths, kept in val1 for the chart and formatted
            // with exactly one decimal, so a raw 235 shows 23.5℃.
            addrUInt16[0] = data [30]; addrUInt16[1] = data[29];
            iValue = BitConverter.ToInt16(addrUInt16, 0);
            dbTemp = iValue * 0.1;
            double val1 = dbTemp;
            strMessage = string.Format("{0:F1}℃", dbTemp);
            UpdateTextBlock(curTemper, strMessage);

            // Current humidity is read unsigned, unlike the temperature. For example,
            // data[31]=0x02 and data[32]=0x58 give 600, shown as 60.0% and charted as val2.
            addrUInt16[0] = data[32]; addrUInt16[1] = data[31];
            uiValue = BitConverter.ToUInt16(addrUInt16, 0);
            dbTemp = uiValue * 0.1;
            double val2 = dbTemp;
            strMessage = string.Format("{0:F1}%", dbTemp);
            UpdateTextBlock(curHumid, strMessage);

            // The four analog output levels come from CalAddress.mGetConverterAddrToUInt16 at
            // indexes 215 to 218 and are shown as whole percent without scaling.
            uiValue = CalAddress.mGetConverterAddrToUInt16(data, 215);
            strMessage = string.Format("{0}%", uiValue);
            UpdateTextBlock(txtAO1, strMessage);
            uiValue = CalAddress.mGetConverterAddrToUInt16(data, 216);
            strMessage = string.Format("{0}%", uiValue);
            UpdateTextBlock(txtAO2, strMessage);
            uiValue = CalAddress.mGetConverterAddrToUInt16(data, 217);
            strMessage = string.Format("{0}%", uiValue);
            UpdateTextBlock(txtAO3, strMessage);
            uiValue = CalAddress.mGetConverterAddrToUInt16(data, 218);
            strMessage = string.Format("{0}%", uiValue);
            UpdateTextBlock(txtAO4, strMessage);

            // Remaining defrost time is shown as minutes and seconds, and the remaining defrost
            // cycle below as hours and minutes, each part fetched through CalAddress.
            strMessage = string.Format("{0}{1} {2}{3}", CalAddress.mGetConverterAddrToUInt16(data, 232), Res2Str("minute"),
                CalAddress.mGetConverterAddrToUInt16(data, 233), Res2Str("sec"));
            UpdateTextBlock(txtDefrostingExtraTime, strMessage);

            strMessage = string.Format("{0}{1} {2}{3}", CalAddress.mGetConverterAddrToUInt16(data, 230), Res2Str("hours"),
                CalAddress.mGetConverterAddrToUInt16(data, 231), Res2Str("minute"));
            UpdateTextBlock(txtDefrostCycleExtraTime, strMessage);

            // D2 pads each part, so 5, 7 and 9 show as "05", "07" and "09", each followed by its
            // localised unit. These drying rows are visible only in dry mode.
            strMessage = string.Format("{0:D2}{1} {2:D2}{3} {4:D2}{5}", CalAddress.mGetConverterAddrToUInt16(data, 227), Res2Str("hours"),
                CalAddress.mGetConverterAddrToUInt16(data, 228), Res2Str("minute"), CalAddress.mGetConverterAddrToUInt16(data, 229), Res2Str("sec"));
            UpdateTextBlock(txtDryingRunExtraTime, strMessage);

            strMessage = string.Format("{0:D2}{1} {2:D2}{3} {4:D2}{5}", CalAddress.mGetConverterAddrToUInt16(data, 234), Res2Str("hours"),
                CalAddress.mGetConverterAddrToUInt16(data, 235), Res2Str("minute"), CalAddress.mGetConverterAddrToUInt16(data, 236), Res2Str("sec"));
            UpdateTextBlock(txtDryingStopExtraTime, strMessage);

            // Fan ratio, and damper ratio below, are unsigned tenths of a percent: a raw 1000
            // shows 100%.
            addrUInt16[0] = data[88]; addrUInt16[1] = data[87];
            uiValue = BitConverter.ToUInt16(addrUInt16, 0);
            dbTemp = uiValue * 0.1;
            strMessage = dbTemp.ToString() + "%";
            UpdateTextBlock(txtFanRatioOutput, strMessage);

            addrUInt16[0] = data[86]; addrUInt16[1] = data[85];
            uiValue = BitConverter.ToUInt16(addrUInt16, 0);
            dbTemp = uiValue * 0.1;
            strMessage = dbTemp.ToString() + "%";
            UpdateTextBlock(txtDamperRadioOutput, strMessage);

            // data[414] is shown plus one, so a raw 0 appears as step 1.
            strMessage = string.Format("{0}{1}", data[414] + 1, Res2Str("step"));
            UpdateTextBlock(txtCurrentDryingStep, strMessage);

            // RealtimeGraph
            UpdateRealtimeGraph(val1, val2);
        }

        /// <summary>
        /// The delegate lets BeginInvoke carry the two chart values to the plotter's thread.
        /// </summary>
        delegate void UpdateRealtimGraphDelegate(double value1, double value2);
        /// <summary>
        /// Queues the chart update on the plotter's dispatcher and returns at once, so UpdateUI may
        /// run on another thread. The point is timestamped when it runs, not when the frame
        /// arrived.
        /// </summary>
        private void UpdateRealtimeGraph(double value1, double value2)
        {
            realtimePlotter.Dispatcher.BeginInvoke(new UpdateRealtimGraphDelegate(UpdateRealtimeGraphCall), value1, value2);
        }

        /// <summary>
        /// Keeps each series to the last RealtimeGraphWidth minutes and appends one point per call.
        /// With a width of 10, points older than 600 seconds are dropped before the new point is
        /// added. It must run on the plotter's thread, which UpdateRealtimeGraph ensures.
        /// </summary>
        private void UpdateRealtimeGraphCall(double value1, double value2)
        {
            DateTime dt = DateTime.Now;
            try
            {
                // Points are appended in time order, so removing from the front until the first
                // point inside the window leaves only points within the window. An empty list ends
                // the loop immediately.
                while (true)
                {
                    if (rtgraph_col1.Count > 0)
                    {
                        RealtimeGraphItem tempItem = rtgraph_col1[0];
                        if ((DateTime.Now - tempItem.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                            rtgraph_col1.RemoveAt(0);
                        else break;
                    } else break;
                }
                while (true)
                {
                    if (rtgraph_col2.Count > 0)
                    {
                        RealtimeGraphItem tempItem = rtgraph_col2[0];
                        if ((DateTime.Now - tempItem.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                            rtgraph_col2.RemoveAt(0);
                        else break;
                    }
                    else break;
                }

                // Only the first series is checked for a newer or equal last timestamp. Because
                // both series are always appended together, this keeps both free of duplicate or
                // backward times, for example when the system clock is set back.
                if (rtgraph_col1.Count > 0)
                {
                    RealtimeGraphItem tempItem = rtgraph_col1[rtgraph_col1.Count - 1];
                    if (dt <= tempItem.Date) return;
                }

                rtgraph_col1.Add(new RealtimeGraphItem { Date = dt, Rate = value1 });
                rtgraph_col2.Add(new RealtimeGraphItem { Date = dt, Rate = value2 });                
            }
            catch (Exception err)
            {
                Logging.PrintLog("DV_ColdAirDryerDDC470V522::UpdateRealtimeGraphCall() : " + err.Message + "\n" + err.StackTrace);
            }
        }

        // run.
        private void btnSetupDryRun_Click(object sender, RoutedEventArgs e)
        {
            // Codes 0 to 2 are offered to every controller; code 3 is added only for
            // DRDDC470V541001. The current value comes from recent_data[58] and the write goes to
            // address 258.
            ListValueItems lvis = new ListValueItems();
            lvis.Add(0, Res2Str("step_run"));
            lvis.Add(1, Res2Str("repeat_run"));
            lvis.Add(2, Res2Str("dry_refrigeration"));

            if (controller.ProtocolKey == "DRDDC470V541001")
            {
                lvis.Add(3, Res2Str("dry_start"));
            }

            SetupControllerListValue(sender, controller.recent_data[58], 258, false, lvis);
        }

        /// <summary>
        /// Offers steps 1 to 10 with the step number itself as the stored value, so there is no
        /// zero entry.
        /// </summary>
        private void btnSetupDryStep_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems lvis = new ListValueItems();
            for (int i = 1; i <= 10; i++)
            {
                lvis.Add(i, String.Format("{0}{1}", i, Res2Str("step")));
            }
            SetupControllerListValue(sender, controller.recent_data[59], 259, true, lvis);
        }

        /// <summary>
        /// Opens the step-drive editor modally over the main window and hands it this view's
        /// controller, which it then uses.
        /// </summary>
        private void btnSetupStep_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.DDC470_ColdAirDryer_V52.SetupWnd_ColdAirDryer_V522_StepDrive wnd =
                new SetupWindows.DDC470_ColdAirDryer_V52.SetupWnd_ColdAirDryer_V522_StepDrive();
            wnd.Owner = Application.Current.MainWindow;
            wnd.controller = this.controller;
            wnd.ShowDialog();
        }
        
        /// <summary>
        /// The result of ChangeClock is not used here. ChangeClock shows its own confirmation and
        /// error messages.
        /// </summary>
        private void btnSetupWatch_Click(object sender, RoutedEventArgs e)
        {
            ChangeClock();
        }

        /// <summary>
        /// Shows an error and returns when no controller is attached; otherwise it sends a power
        /// change built from recent_data[44].
        /// </summary>
        private void imgPower_MouseUp(object sender, MouseButtonEventArgs e)
        {
            if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"),
                    MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }

            // recent_data[44] is the current power value passed to the base helper, with write
            // address 244, which fits the k+200 pattern.
            SetupChangePowerValue(244, (ushort)controller.recent_data[44], 1);
        }

        /// <summary>
        /// Prefills a date/time dialog from recent_data[0..5] and, if the user confirms, writes the
        /// six parts to addresses 200 to 205. It returns true only when every write completes. It
        /// returns false when no controller is attached, when the dialog is cancelled, or when an
        /// exception occurs, in which case the error is logged and shown.
        /// </summary>
        private bool ChangeClock()
        {
            bool isChanged = false;

            if (controller != null)
            {
                int curYear = controller.recent_data[5] + 2000;
                int curMonth = controller.recent_data[4];
                int curDay = controller.recent_data[3];
                int curHour = controller.recent_data[0];
                int curMinute = controller.recent_data[1];
                int curSecond = controller.recent_data[2];

                SetupWnd_DateTime wnd = new SetupWnd_DateTime();
                wnd.Owner = Application.Current.MainWindow;
                wnd.txtYear.Text = curYear.ToString();
                // Month and day combo boxes are zero-based, so month 3 selects index 2. Hour,
                // minute and second indexes equal their values, so their lists must start at 0.
                wnd.cmbMonth.SelectedIndex = curMonth - 1;
                wnd.cmbDay.SelectedIndex = curDay - 1;
                wnd.cmbHour.SelectedIndex = curHour;
                wnd.cmbMinute.SelectedIndex = curMinute;
                wnd.cmbSecond.SelectedIndex = curSecond;
                try
                {
                    // ShowDialog returns bool?; only an accepted dialog gives true and leads to
                    // any write.
                    if ((bool)wnd.ShowDialog())
                    {
                        // Convert.ToInt32 throws on non-numeric year text. The catch below then
                        // reports it, and nothing is written.
                        curYear = Convert.ToInt32(wnd.txtYear.Text);
                        curMonth = wnd.cmbMonth.SelectedIndex + 1; ;
                        curDay = wnd.cmbDay.SelectedIndex + 1;
                        curHour = wnd.cmbHour.SelectedIndex;
                        curMinute = wnd.cmbMinute.SelectedIndex;
                        curSecond = wnd.cmbSecond.SelectedIndex;

                        var strMessage = string.Format(Res2Str("current_time_set_message"),
                            curYear, curMonth, curDay, curHour, curMinute, curSecond);

                        // The year is sent as an offset from 2000, the inverse of the display.
                        // Parts are written year first and seconds last, and only the last write
                        // carries the summary message. If a write throws partway, the earlier
                        // parts have already been sent.
                        SetValueForController(205, curYear - 2000);
                        SetValueForController(204, curMonth);
                        SetValueForController(203, curDay);
                        SetValueForController(200, curHour);
                        SetValueForController(201, curMinute);
                        SetValueForController(202, curSecond, strMessage);

                        MessageBox.Show(Res2Str("applied"), Res2Str("confirm"), MessageBoxButton.OK, MessageBoxImage.Asterisk);
                        isChanged = true;
                    }
                }
                catch (Exception err)
                {
                    // Logs the error, shows it to the user and reports no change to the caller.
                    Logging.PrintLog("DV_ColdAirDryerDDC470V522::ChangeClock() : " + err.Message + "\n" + err.StackTrace);
                    MessageBox.Show(err.Message, Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
                    isChanged = false;
                }
            }

            return isChanged;
        }

        /// <summary>
        /// Returns the display to a blank state: listed LEDs off, status and setup texts empty,
        /// cooling and heating borders set to the off style, and the remote-stop notice hidden. The
        /// next UpdateUI fills everything in again.
        /// </summary>
        public override void InitializeUI()
        {
            // LEDs
            SetLEDForSystem(0, 0, imgWarnAirBlow);
            // A value and mask of 0 leave every tested bit clear, so each listed LED shows off,
            // including the warning LEDs, which are reset through SetLEDForSystem here.
            SetLEDForSystem(0, 0, imgWarnComp1);
            SetLEDForSystem(0, 0, imgWarnComp2);
            SetLEDForSystem(0, 0, imgWarnEOCR1);
            SetLEDForSystem(0, 0, imgWarnEOCR2);
            SetLEDForSystem(0, 0, imgWarnHeater);
            SetLEDForSystem(0, 0, imgWarnHighHumid);
            SetLEDForSystem(0, 0, imgWarnHighTemper);
            SetLEDForSystem(0, 0, imgWarnHP1);
            SetLEDForSystem(0, 0, imgWarnHP2);
            SetLEDForSystem(0, 0, imgWarnHumidSensor);
            SetLEDForSystem(0, 0, imgWarnINT1);
            SetLEDForSystem(0, 0, imgWarnINT2);
            SetLEDForSystem(0, 0, imgWarnTemperSensor);
            SetLEDForSystem(0, 0, imgWarnLowHumid);
            SetLEDForSystem(0, 0, imgWarnLowTemper);
            SetLEDForSystem(0, 0, imgWarnLP1);
            SetLEDForSystem(0, 0, imgWarnLP1InSecurity);
            SetLEDForSystem(0, 0, imgWarnLP2);
            SetLEDForSystem(0, 0, imgWarnLP2InSecurity);
            SetLEDForSystem(0, 0, imgWarnOP1);
            SetLEDForSystem(0, 0, imgWarnOP2);
            SetLEDForSystem(0, 0, imgOutputAirBlow);
            SetLEDForSystem(0, 0, imgOutputComp1);
            SetLEDForSystem(0, 0, imgOutputComp2);
            SetLEDForSystem(0, 0, imgOutputCoolingSV);
            SetLEDForSystem(0, 0, imgOutputDefrost);
            SetLEDForSystem(0, 0, imgOutputDefrostHeater);
            SetLEDForSystem(0, 0, imgOutputDry1Step);
            SetLEDForSystem(0, 0, imgOutputDry2Step);
            SetLEDForSystem(0, 0, imgOutputDry3Step);
            SetLEDForSystem(0, 0, imgOutputDry4Step);
            SetLEDForSystem(0, 0, imgOutputDry5Step);
            SetLEDForSystem(0, 0, imgOutputDry6Step);
            SetLEDForSystem(0, 0, imgOutputVenti);
            SetLEDForSystem(0, 0, imgOutputHeatingSV);
            SetLEDForSystem(0, 0, imgOutputHumid);
            SetLEDForSystem(0, 0, imgOutputSubFan);
            SetLEDForSystem(0, 0, imgOutputSubHeater);
            SetLEDForSystem(0, 0, imgOutputSV1);
            SetLEDForSystem(0, 0, imgOutputSV2);

            // Status
            UpdateTextBlock(txtDefrostingExtraTime, "");
            // Empty strings clear the remaining-time and ratio texts until the next status frame.
            UpdateTextBlock(txtDefrostCycleExtraTime, "");
            UpdateTextBlock(txtDryingRunExtraTime, "");
            UpdateTextBlock(txtDryingStopExtraTime, "");
            UpdateTextBlock(txtFanRatioOutput, "");
            UpdateTextBlock(txtDamperRadioOutput, "");
            UpdateTextBlock(txtCurrentDryingStep, "");

            // Setup
            UpdateTextBlock(curTemper, "");
            UpdateTextBlock(curHumid, "");

            UpdateTextBlock(txtSetupWarnAirBlow, "");
            UpdateTextBlock(txtSetupAirblowDelay, "");
            UpdateTextBlock(txtSetupAirBlowType, "");
            UpdateTextBlock(txtSetupAlramRun, "");
            UpdateTextBlock(txtSetupAO1, "");
            UpdateTextBlock(txtSetupAO2, "");
            UpdateTextBlock(txtSetupAO3, "");
            UpdateTextBlock(txtSetupAO4, "");
            UpdateTextBlock(txtSetupCalAO1, "");
            UpdateTextBlock(txtSetupCalAO2, "");
            UpdateTextBlock(txtSetupCalAO3, "");
            UpdateTextBlock(txtSetupCalAO4, "");
            UpdateTextBlock(txtSetupCalHumidSensor, "");
            UpdateTextBlock(txtSetupCalTemperSensor, "");
            UpdateTextBlock(txtSetupChangeTime, "");
            UpdateTextBlock(txtSetupCompDelay, "");
            UpdateTextBlock(txtSetupCompStep, "");
            UpdateTextBlock(txtSetupCoolingDefrostRun, "");
            UpdateTextBlock(txtSetupCoolingDelay, "");
            UpdateTextBlock(txtSetupCoolingDevHumid, "");
            UpdateTextBlock(txtSetupCoolingTolerance, "");
            UpdateTextBlock(txtSetupDACoolingDelay, "");
            UpdateTextBlock(txtSetupDamperDev, "");
            UpdateTextBlock(txtSetupDamperHumid, "");
            UpdateTextBlock(txtSetupDefrostCycle, "");
            UpdateTextBlock(txtSetupDefrostOutType, "");
            UpdateTextBlock(txtSetupDefrostRun, "");
            UpdateTextBlock(txtSetupDefrostRunTime, "");
            UpdateTextBlock(txtSetupDevDefrost, "");
            UpdateTextBlock(txtSetupDriveMode, "");
            UpdateTextBlock(txtSetupDryRun, "");
            UpdateTextBlock(txtSetupDryStep, "");
            UpdateTextBlock(txtSetupHeatingCompReturnDev, "");
            UpdateTextBlock(txtSetupHeatingCompStopTemper, "");
            UpdateTextBlock(txtSetupHeatingTolerance, "");
            UpdateTextBlock(txtSetupHighTemperAlram, "");
            UpdateTextBlock(txtSetupHumid, "");
            UpdateTextBlock(txtSetupPowerCutRestore, "");
            UpdateTextBlock(txtSetupPumpDown, "");
            UpdateTextBlock(txtSetupReturnStep, "");
            UpdateTextBlock(txtSetupStopDelay, "");
            UpdateTextBlock(txtSetupSubFanRunType, "");
            UpdateTextBlock(txtSetupSubFanTemper, "");
            UpdateTextBlock(txtSetupSubFanTemperDev, "");
            UpdateTextBlock(txtSetupSubHeaterRunDev, "");
            UpdateTextBlock(txtSetupSubHeaterStopDev, "");
            UpdateTextBlock(txtSetupTemper, "");
            UpdateTextBlock(txtSetupTemperLowerLimit, "");
            UpdateTextBlock(txtSetupTemperUpperLimit, "");
            UpdateTextBlock(txtSetupUnTemperDev, "");
            UpdateTextBlock(txtSetupValveStopWait, "");
            UpdateTextBlock(txtSetupWarnComp, "");
            UpdateTextBlock(txtSetupWarnEOCR, "");
            UpdateTextBlock(txtSetupWarnHeater, "");
            UpdateTextBlock(txtSetupWarnHighHumid, "");
            UpdateTextBlock(txtSetupWarnHighTemper, "");
            UpdateTextBlock(txtSetupWarnHP, "");
            UpdateTextBlock(txtSetupWarnInt, "");
            UpdateTextBlock(txtSetupWarnLowHumid, "");
            UpdateTextBlock(txtSetupWarnLowTemper, "");
            UpdateTextBlock(txtSetupWarnLP, "");
            UpdateTextBlock(txtSetupWarnLPInSecurity, "");
            UpdateTextBlock(txtSetupWarnOP, "");
            UpdateTextBlock(txtSetupWarnRemote, "");
            UpdateTextBlock(txtSetupWatch, "");
            UpdateTextBlock(txtAO1, "");
            UpdateTextBlock(txtAO2, "");
            UpdateTextBlock(txtAO3, "");
            UpdateTextBlock(txtAO4, "");

            // Both borders are set to the off style whatever the protocol key, even though Init
            // shows them only for two keys.
            SetState(bdCooling, false);
            SetState(bdHeating, false);

            ShowControl(txtStateRemoteStop, false);
        }

        /// <summary>
        /// Scale 10 matches the ×0.1 that UpdateUI applies to this field. The -20.0 to 80.0℃ range
        /// is passed both as limits and as the prompt text. Address 311 is k+200 for the pair that
        /// UpdateUI reads from data[225] and data[226].
        /// </summary>
        private void btnSetupTemper_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0} : -20.0~80.0℃", Res2Str("range"));
            SetupControllerValue(Res2Str("set_temp"), txtSetupTemper.Text, "℃",
                311, 10, strRange, -20.0, 80.0);
        }

        /// <summary>
        /// The value 0 is paired with the "unused" label, and the last argument tells the helper
        /// whether recent_data[114] currently holds that value. The display shows "unused" for the
        /// same raw 0.
        /// </summary>
        private void btnSetupCoolingTolerance_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0} : 0.1~10.0℃", Res2Str("range"));
            SetupControllerValue_SingleMatchedValue(Res2Str("cooling_dev"), txtSetupCoolingTolerance.Text, "℃",
                                                    314, 10, strRange, 0.1, 10.0,
                                                    false, 0, Res2Str("unused"), controller.recent_data[114] == 0);
        }

        /// <summary>
        /// Heating tolerance follows the cooling tolerance pattern, using recent_data[115] and
        /// address 315.
        /// </summary>
        private void btnSetupHeatingTolerance_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0} : 0.1~10.0℃", Res2Str("range"));
            SetupControllerValue_SingleMatchedValue(Res2Str("heating_dev"), txtSetupHeatingTolerance.Text, "℃",
                                                    315, 10, strRange, 0.1, 10.0,
                                                    false, 0, Res2Str("unused"), controller.recent_data[115] == 0);
        }

        /// <summary>
        /// Humidity set point is in tenths with no "unused" option, range 0 to 99.9%.
        /// </summary>
        private void btnSetupHumid_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0} : 0~99.9%", Res2Str("range"));
            SetupControllerValue(Res2Str("set_humi"), txtSetupHumid.Text, "%",
                313, 10, strRange, 0, 99.9);
        }

        /// <summary>
        /// Humidifying deviation uses 0 as "unused", with 0.1 to 20.0% otherwise. The current value
        /// is read from recent_data[117].
        /// </summary>
        private void btnSetupCoolingDevHumid_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0} : 0.1~20.0%", Res2Str("range"));
            SetupControllerValue_SingleMatchedValue(Res2Str("humidifi_dev"), txtSetupCoolingDevHumid.Text, "%",
                                                    317, 10, strRange, 0.1, 20.0, false, 0, 
                                                    Res2Str("unused"), controller.recent_data[117] == 0);
        }

        /// <summary>
        /// Dehumidifying deviation uses the same rule as the humidifying one, with recent_data[119]
        /// and address 319.
        /// </summary>
        private void btnSetupDevDefrost_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0} : 0.1~20.0%", Res2Str("range"));
            SetupControllerValue_SingleMatchedValue(Res2Str("dehumidifi_dev"), txtSetupDevDefrost.Text, "%",
                                                    319, 10, strRange, 0.1, 20.0,
                                                    false, 0, Res2Str("unused"), controller.recent_data[119] == 0);
        }

        /// <summary>
        /// The two-entry list stores 0 for "unused" and 1 for "used"; the display shows any nonzero
        /// value as "used".
        /// </summary>
        private void btnSetupCoolingDefrostRun_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems lvis = new ListValueItems();
            lvis.Add(0, Res2Str("unused"));
            lvis.Add(1, Res2Str("used"));
            SetupControllerListValue(Res2Str("defrosting"), controller.recent_data[176], 376, true, lvis);
        }

        /// <summary>
        /// Whole seconds with scale 1, range 1 to 250, and 0 as "unused". The four delay handlers
        /// that follow repeat this shape for addresses 249 to 252.
        /// </summary>
        private void btnSetupPowerCutRestore_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("outage_recovery"), txtSetupPowerCutRestore.Text, Res2Str("sec"),
                                                    248, 1, strRange, 1, 250,
                                                    true, 0, Res2Str("unused"), controller.recent_data[48] == 0);
        }

        /// <summary>
        /// Stop delay uses the shared seconds pattern with recent_data[49].
        /// </summary>
        private void btnSetupStopDelay_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("stop_delay"), txtSetupStopDelay.Text, Res2Str("sec"),
                                                    249, 1, strRange, 1, 250,
                                                    true, 0, Res2Str("unused"), controller.recent_data[49] == 0);
        }

        /// <summary>
        /// Cooling delay uses the shared seconds pattern with recent_data[50].
        /// </summary>
        private void btnSetupCoolingDelay_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("cooling_delay"), txtSetupCoolingDelay.Text, Res2Str("sec"),
                                                    250, 1, strRange, 1, 250,
                                                    true, 0, Res2Str("unused"), controller.recent_data[50] == 0);
        }

        /// <summary>
        /// Compressor delay uses the shared seconds pattern with recent_data[51].
        /// </summary>
        private void btnSetupCompDelay_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("comp_delay"), txtSetupCompDelay.Text, Res2Str("sec"),
                                                    251, 1, strRange, 1, 250,
                                                    true, 0, Res2Str("unused"), controller.recent_data[51] == 0);
        }

        /// <summary>
        /// Pump-down uses the shared seconds pattern with recent_data[52].
        /// </summary>
        private void btnSetupPumpDown_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("pump_down"), txtSetupPumpDown.Text, Res2Str("sec"),
                                                    252, 1, strRange, 1, 250,
                                                    true, 0, Res2Str("unused"), controller.recent_data[52] == 0);
        }

        /// <summary>
        /// Stores 0 for manual and 1 for auto; the display treats any nonzero value as auto.
        /// </summary>
        private void btnSetupAirBlowType_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems lvis = new ListValueItems();
            lvis.Add(0, Res2Str("manual"));
            lvis.Add(1, Res2Str("auto"));
            SetupControllerListValue(Res2Str("airblow_type"), controller.recent_data[53], 253, true, lvis);
        }

        /// <summary>
        /// Only values 1 and 2 are offered, the two codes the display decodes; any other value
        /// shows "unknown".
        /// </summary>
        private void btnSetupCompStep_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems lvis = new ListValueItems();
            lvis.Add(1, Res2Str("comp_step1"));
            lvis.Add(2, Res2Str("comp_step2"));
            SetupControllerListValue(Res2Str("comp_step"), controller.recent_data[54], 254, true, lvis);
        }

        /// <summary>
        /// Stores 0 to stop the whole system on an alarm and 1 for individual stop, matching the
        /// display's two codes.
        /// </summary>
        private void btnSetupAlramRun_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems lvis = new ListValueItems();
            lvis.Add(0, Res2Str("stop_whole_system"));
            lvis.Add(1, Res2Str("indivisual_stop"));
            SetupControllerListValue(Res2Str("alarm_action"), controller.recent_data[55], 255, true, lvis);
        }

        /// <summary>
        /// The 1 to 360 second range is wider than the 250-second limit of the other delays. Zero
        /// is "unused".
        /// </summary>
        private void btnSetupValveStopWait_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0} : 1~360{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("valve_delay"), txtSetupValveStopWait.Text, Res2Str("sec"),
                                                    327, 1, strRange, 1, 360, 
                                                    true, 0, Res2Str("unused"), controller.recent_data[127] == 0);
        }

        /// <summary>
        /// Switching time accepts 1 to 60 seconds, or 0 as "unused", read from recent_data[121].
        /// </summary>
        private void btnSetupChangeTime_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0} : 1~60{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("switching_time"), txtSetupChangeTime.Text, Res2Str("sec"),
                                                    321, 1, strRange, 1, 60,
                                                    true, 0, Res2Str("unused"), controller.recent_data[121] == 0);
        }

        /// <summary>
        /// Tenths of a degree with 0 as "unused". Address 320 pairs with the display bytes
        /// data[243] and data[244].
        /// </summary>
        private void btnSetupUnTemperDev_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0} : 0.1~10.0℃", Res2Str("range"));
            SetupControllerValue_SingleMatchedValue(Res2Str("constant_temp_dev"), txtSetupUnTemperDev.Text, "℃",
                                                    320, 10, strRange, 0.1, 10.0,
                                                    true, 0, Res2Str("unused"), controller.recent_data[120] == 0);
        }

        /// <summary>
        /// Same 0/1 list as the cooling-defrost switch, for recent_data[175] and address 375.
        /// </summary>
        private void btnSetupDefrostRun_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems lvis = new ListValueItems();
            lvis.Add(0, Res2Str("unused"));
            lvis.Add(1, Res2Str("used"));
            SetupControllerListValue(Res2Str("defrosting"), controller.recent_data[175], 375, true, lvis);
        }

        /// <summary>
        /// Sub-heater start deviation: 0.1 to 20.0℃ in tenths, with 0 as "unused".
        /// </summary>
        private void btnSetupSubHeaterRunDev_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0} : 0.1~20.0℃", Res2Str("range"));
            SetupControllerValue_SingleMatchedValue(Res2Str("sub_heater_start_dev"), txtSetupSubHeaterRunDev.Text, "℃",
                                                    322, 10, strRange, 0.1, 20.0,
                                                    true, 0, Res2Str("unused"), controller.recent_data[122] == 0);
        }

        /// <summary>
        /// Sub-heater stop deviation uses the same rule as the start deviation, at address 323.
        /// </summary>
        private void btnSetupSubHeaterStopDev_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0} : 0.1~20.0℃", Res2Str("range"));
            SetupControllerValue_SingleMatchedValue(Res2Str("sub_heater_stop_dev"), txtSetupSubHeaterStopDev.Text, "℃",
                                                    323, 10, strRange, 0.1, 20.0,
                                                    true, 0, Res2Str("unused"), controller.recent_data[123] == 0);
        }

        /// <summary>
        /// Here -1, not 0, is the "unused" value, so 0.0℃ remains a real setting. UpdateUI shows
        /// "unused" for the same -1.
        /// </summary>
        private void btnSetupHeatingCompStopTemper_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0} : 0.0~80.0℃", Res2Str("range"));
            SetupControllerValue_SingleMatchedValue(Res2Str("heating_comp_stop_temper"), txtSetupHeatingCompStopTemper.Text, "℃",
                                                    402, 10, strRange, 0.0, 80.0,
                                                    true, -1, Res2Str("unused"), controller.recent_data[202] == -1);
        }

        /// <summary>
        /// ParameterSetupControllerValue offers no "unused" choice, matching the display, which
        /// always shows this field as a number.
        /// </summary>
        private void btnSetupHeatingCompReturnDev_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0} : 0.1~20.0℃", Res2Str("range"));
            ParameterSetupControllerValue(Res2Str("heating_comp_recovery_dev"), txtSetupHeatingCompReturnDev.Text, "℃",
                                         403, 10, strRange, 0.1, 20.0);
        }

        /// <summary>
        /// Sub fan set temperature accepts -20.0 to 80.0℃ in tenths, with no "unused" option.
        /// </summary>
        private void btnSetupSubFanTemper_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0} : -20.0~80.0℃", Res2Str("range"));
            ParameterSetupControllerValue(Res2Str("sub_fan_set_temper"), txtSetupSubFanTemper.Text, "℃",
                                         324, 10, strRange, -20.0, 80.0);
        }

        /// <summary>
        /// Sub fan deviation accepts up to 30.0℃, wider than the other deviations, with 0 as
        /// "unused".
        /// </summary>
        private void btnSetupSubFanTemperDev_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0} : 0.1~30.0℃", Res2Str("range"));
            SetupControllerValue_SingleMatchedValue(Res2Str("sub_fan_temper_dev"), txtSetupSubFanTemperDev.Text, "℃",
                                                    325, 10, strRange, 0.1, 30.0,
                                                    true, 0, Res2Str("unused"), controller.recent_data[125] == 0);
        }

        /// <summary>
        /// Stores 0 for upper_limit and 1 for lower_limit.
        /// </summary>
        private void btnSetupSubFanRunType_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems lvis = new ListValueItems();
            lvis.Add(0, Res2Str("upper_limit"));
            lvis.Add(1, Res2Str("lower_limit"));
            SetupControllerListValue(Res2Str("sub_fan_run_type"), controller.recent_data[126], 326, true, lvis);
        }

        /// <summary>
        /// Damper set humidity accepts 0 to 100.0% in tenths, with no "unused" option.
        /// </summary>
        private void btnSetupDamperHumid_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0} : 0~100.0%", Res2Str("range"));
            ParameterSetupControllerValue(Res2Str("damper_output_set_humi"), txtSetupDamperHumid.Text, "%",
                                          328, 10, strRange, 0, 100.0);
        }

        /// <summary>
        /// Damper deviation: 0.1 to 20.0% in tenths, with 0 as "unused".
        /// </summary>
        private void btnSetupDamperDev_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0} : 0.1~20.0%", Res2Str("range"));
            SetupControllerValue_SingleMatchedValue(Res2Str("damper_output_dev"), txtSetupDamperDev.Text, "%",
                                                    329, 10, strRange, 0.1, 20.0,
                                                    true, 0, Res2Str("unused"), controller.recent_data[129] == 0);
        }

        /// <summary>
        /// For DRDDC470V541001, the lower bound is whatever recent_data[59] holds, the same slot
        /// btnSetupDryStep_Click edits through address 259, and there is no "unused" option. For
        /// other keys, the range is 1 to 10, and 0 can be chosen as step_at_stop, matching how
        /// UpdateUI decodes 0 for those keys.
        /// </summary>
        private void btnSetupReturnStep_Click(object sender, RoutedEventArgs e)
        {
            string strRange;
            if (controller.ProtocolKey == "DRDDC470V541001")
            {
                strRange = string.Format("{0} : {1}~10{2}", Res2Str("range"), controller.recent_data[059], Res2Str("step"));
                SetupControllerValue(Res2Str("step_at_restart"), txtSetupReturnStep.Text, Res2Str("step"),
                                         447, 1, strRange, controller.recent_data[059], 10);
            }
            else
            {
                strRange = string.Format("{0} : 1~10{1}", Res2Str("range"), Res2Str("step"));
                SetupControllerValue_SingleMatchedValue(Res2Str("step_at_restart"), txtSetupReturnStep.Text, Res2Str("step"),
                                                        447, 1, strRange, 1, 10,
                                                        true, 0, Res2Str("step_at_stop"), controller.recent_data[247] == 0);
            }            
        }

        /// <summary>
        /// Stores 0 for natural defrost and 1 for heater defrost.
        /// </summary>
        private void btnSetupDefrostOutType_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems lvis = new ListValueItems();
            lvis.Add(0, Res2Str("natural"));
            lvis.Add(1, Res2Str("heater"));
            SetupControllerListValue(Res2Str("defrost_type"), controller.recent_data[130], 330, true, lvis);
        }

        /// <summary>
        /// Defrost cycle accepts whole hours from 1 to 24 and has no "unused" option, like its
        /// display.
        /// </summary>
        private void btnSetupDefrostCycle_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0} : 1~24{1}", Res2Str("range"), Res2Str("hours"));
            ParameterSetupControllerValue(Res2Str("defrost_cycle"), txtSetupDefrostCycle.Text, Res2Str("hours"),
                                         331, 1, strRange, 1, 24);
        }

        /// <summary>
        /// Defrost run time accepts whole minutes from 1 to 60.
        /// </summary>
        private void btnSetupDefrostRunTime_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0} : 1~60{1}", Res2Str("range"), Res2Str("minute"));
            ParameterSetupControllerValue(Res2Str("defrost_time"), txtSetupDefrostRunTime.Text, Res2Str("minute"),
                                         332, 1, strRange, 1, 60);
        }

        /// <summary>
        /// Edits txtSetupAirblowDelay at address 333, which pairs with display bytes data[269] and
        /// data[270]; 0 is "unused".
        /// </summary>
        private void btnSetupDAAirblowDelay_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("airblow_delay"), txtSetupAirblowDelay.Text, Res2Str("sec"),
                                                    333, 1, strRange, 1, 250,
                                                    true, 0, Res2Str("unused"), controller.recent_data[133] == 0);
        }

        /// <summary>
        /// Reuses the cooling_delay title, but for address 334 and recent_data[134], not the
        /// cooling delay at 250.
        /// </summary>
        private void btnSetupDACoolingDelay_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("cooling_delay"), txtSetupDACoolingDelay.Text, Res2Str("sec"),
                                                    334, 1, strRange, 1, 250,
                                                    true, 0, Res2Str("unused"), controller.recent_data[134] == 0);
        }

        /// <summary>
        /// This delay is in minutes, 1 to 250, and reuses the alarm_high_temper title that the
        /// temperature alarm handler also uses.
        /// </summary>
        private void btnSetupDAHighTemperAlram_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("minute"));
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_high_temper"), txtSetupHighTemperAlram.Text, Res2Str("minute"),
                                 335, 1, strRange, 1, 250,
                                 true, 0, Res2Str("unused"), controller.recent_data[135] == 0);
        }

        /// <summary>
        /// Air blower alarm delay: 1 to 250 seconds, with 0 as "unused".
        /// </summary>
        private void btnSetupWarnAirBlow_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("air_blow_alarm"), txtSetupWarnAirBlow.Text, Res2Str("sec"),
                                                    338, 1, strRange, 1, 250,
                                                    true, 0, Res2Str("unused"), controller.recent_data[138] == 0);
        }

        /// <summary>
        /// One entered value is written to both 339 and 346. The current value is taken from
        /// recent_data[139] only, and sender is passed in place of a title and current text.
        /// </summary>
        private void btnSetupWarnComp_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValueMultiAddr(sender, Res2Str("sec"), new ushort[] { 339, 346 },
                                                    1, strRange, 1, 250,
                                                    true, 0, Res2Str("unused"), controller.recent_data[139] == 0);
        }

        /// <summary>
        /// Like the compressor alarm, this writes one value to 340 and 347.
        /// </summary>
        private void btnSetupWarnLP_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValueMultiAddr(sender, Res2Str("sec"), new ushort[] { 340, 347 },
                                                    1, strRange, 1, 250,
                                                    true, 0, Res2Str("unused"), controller.recent_data[140] == 0);
        }

        /// <summary>
        /// Writes one value to 341 and 348, with the current value taken from recent_data[141].
        /// </summary>
        private void btnSetupWarnHP_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValueMultiAddr(sender, Res2Str("sec"), new ushort[] { 341, 348 },
                                                    1, strRange, 1, 250,
                                                    true, 0, Res2Str("unused"), controller.recent_data[141] == 0);
        }

        /// <summary>
        /// Heater alarm delay has a single address, 345, unlike the paired alarm delays.
        /// </summary>
        private void btnSetupWarnHeater_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("heater_alarm"), txtSetupWarnHeater.Text, Res2Str("sec"),
                                                    345, 1, strRange, 1, 250,
                                                    true, 0, Res2Str("unused"), controller.recent_data[145] == 0);
        }

        /// <summary>
        /// Writes one value to 343 and 350.
        /// </summary>
        private void btnSetupWarnOP_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValueMultiAddr(sender, Res2Str("sec"), new ushort[] { 343, 350 },
                                                    1, strRange, 1, 250,
                                                    true, 0, Res2Str("unused"), controller.recent_data[143] == 0);
        }

        /// <summary>
        /// Writes one value to 342 and 349.
        /// </summary>
        private void btnSetupWarnInt_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValueMultiAddr(sender, Res2Str("sec"), new ushort[] { 342, 349 },
                                                    1, strRange, 1, 250,
                                                    true, 0, Res2Str("unused"), controller.recent_data[142] == 0);
        }

        /// <summary>
        /// Writes one value to 344 and 351.
        /// </summary>
        private void btnSetupWarnEOCR_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValueMultiAddr(sender, Res2Str("sec"), new ushort[] { 344, 351 },
                                                    1, strRange, 1, 250,
                                                    true, 0, Res2Str("unused"), controller.recent_data[144] == 0);
        }

        /// <summary>
        /// Remote alarm delay: 1 to 250 seconds at address 355, which pairs with display bytes
        /// data[313] and data[314].
        /// </summary>
        private void btnSetupWarnRemote_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0} : 1~250{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("remote_alarm"), txtSetupWarnRemote.Text, Res2Str("sec"),
                                                    355, 1, strRange, 1, 250,
                                                    true, 0, Res2Str("unused"), controller.recent_data[155] == 0);
        }

        /// <summary>
        /// Uses -201 as the "unused" value, just as UpdateUI does, so any temperature from -20.0 to
        /// 80.0℃, including 0.0, stays selectable.
        /// </summary>
        private void btnSetupWarnLowTemper_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0} : -20.0~80.0℃", Res2Str("range"));
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_low_temper"), txtSetupWarnLowTemper.Text, "℃",
                                                    377, 10, strRange, -20.0, 80.0,
                                                    true, -201, Res2Str("unused"), controller.recent_data[177] == -201);
        }

        /// <summary>
        /// Uses the same -201 rule as the low-temperature alarm, at address 378.
        /// </summary>
        private void btnSetupWarnHighTemper_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0} : -20.0~80.0℃", Res2Str("range"));
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_high_temper"), txtSetupWarnHighTemper.Text, "℃",
                                                    378, 10, strRange, -20.0, 80.0,
                                                    true, -201, Res2Str("unused"), controller.recent_data[178] == -201);
        }

        /// <summary>
        /// Low humidity alarm accepts 0 to 100% in tenths with no "unused" option; the high
        /// humidity alarm below is the same.
        /// </summary>
        private void btnSetupWarnLowHumid_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0} : 0~100.0%", Res2Str("range"));
            ParameterSetupControllerValue(Res2Str("low_humi_alarm"), txtSetupWarnLowHumid.Text, "%",
                                          379, 10, strRange, 0, 100);
        }

        private void btnSetupWarnHighHumid_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0} : 0~100.0%", Res2Str("range"));
            ParameterSetupControllerValue(Res2Str("high_humi_alarm"), txtSetupWarnHighHumid.Text, "%",
                                          380, 10, strRange, 0, 100);
        }

        /// <summary>
        /// LP instability alarm accepts 1 to 20 counts per hour, or 0 as "unused".
        /// </summary>
        private void btnSetupWarnLPInSecurity_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0} : 1~20{1}", Res2Str("range"), Res2Str("count_per_hour"));
            SetupControllerValue_SingleMatchedValue(Res2Str("lp_unstable"), txtSetupWarnLPInSecurity.Text, Res2Str("count_per_hour"),
                                                    381, 1, strRange, 1, 20,
                                                    true, 0, Res2Str("unused"), controller.recent_data[181] == 0);
        }

        /// <summary>
        /// Entries 4 and 5 are added only for the two extended keys, matching the codes UpdateUI
        /// decodes for them. The title is the fixed text "AO1".
        /// </summary>
        private void btnSetupAO1_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems lvis = new ListValueItems();
            lvis.Add(0, Res2Str("air_blow"));
            lvis.Add(1, Res2Str("damper"));
            lvis.Add(2, Res2Str("temper"));
            lvis.Add(3, Res2Str("humi"));
            if (controller.ProtocolKey == "DRDDC470V536001" ||
                controller.ProtocolKey == "DRDDC470V541001")
            {
                lvis.Add(4, Res2Str("cooling"));
                lvis.Add(5, Res2Str("heating"));
            }
            SetupControllerListValue("AO1", controller.recent_data[161], 361, true, lvis);
        }

        /// <summary>
        /// AO2 uses the same list and rule as AO1, with address 362.
        /// </summary>
        private void btnSetupAO2_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems lvis = new ListValueItems();
            lvis.Add(0, Res2Str("air_blow"));
            lvis.Add(1, Res2Str("damper"));
            lvis.Add(2, Res2Str("temper"));
            lvis.Add(3, Res2Str("humi"));
            if (controller.ProtocolKey == "DRDDC470V536001" ||
                controller.ProtocolKey == "DRDDC470V541001")
            {
                lvis.Add(4, Res2Str("cooling"));
                lvis.Add(5, Res2Str("heating"));
            }
            SetupControllerListValue("AO2", controller.recent_data[162], 362, true, lvis);
        }

        /// <summary>
        /// AO3 uses the same list and rule as AO1, with address 363.
        /// </summary>
        private void btnSetuAO3_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems lvis = new ListValueItems();
            lvis.Add(0, Res2Str("air_blow"));
            lvis.Add(1, Res2Str("damper"));
            lvis.Add(2, Res2Str("temper"));
            lvis.Add(3, Res2Str("humi"));
            if (controller.ProtocolKey == "DRDDC470V536001" ||
                controller.ProtocolKey == "DRDDC470V541001")
            {
                lvis.Add(4, Res2Str("cooling"));
                lvis.Add(5, Res2Str("heating"));
            }
            SetupControllerListValue("AO3", controller.recent_data[163], 363, true, lvis);
        }

        /// <summary>
        /// AO4 uses the same list and rule as AO1, with address 364.
        /// </summary>
        private void btnSetupAO4_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems lvis = new ListValueItems();
            lvis.Add(0, Res2Str("air_blow"));
            lvis.Add(1, Res2Str("damper"));
            lvis.Add(2, Res2Str("temper"));
            lvis.Add(3, Res2Str("humi"));
            if (controller.ProtocolKey == "DRDDC470V536001" ||
                controller.ProtocolKey == "DRDDC470V541001")
            {
                lvis.Add(4, Res2Str("cooling"));
                lvis.Add(5, Res2Str("heating"));
            }
            SetupControllerListValue("AO4", controller.recent_data[164], 364, true, lvis);
        }

        /// <summary>
        /// AO calibration is whole percent with scale 1, range -50 to 50; the other three
        /// calibration handlers differ only in address.
        /// </summary>
        private void btnSetupCalAO1_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0} : -50~50%", Res2Str("range"));
            ParameterSetupControllerValue(Res2Str("ao1_cal"), txtSetupCalAO1.Text, "%",
                                          365, 1, strRange, -50, 50);
        }

        private void btnSetupCalAO2_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0} : -50~50%", Res2Str("range"));
            ParameterSetupControllerValue(Res2Str("ao2_cal"), txtSetupCalAO2.Text, "%",
                                         366, 1, strRange, -50, 50);
        }

        private void btnSetupCalAO3_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0} : -50~50%", Res2Str("range"));
            ParameterSetupControllerValue(Res2Str("ao3_cal"), txtSetupCalAO3.Text, "%",
                                        367, 1, strRange, -50, 50);
        }

        private void btnSetupCalAO4_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0} : -50~50%", Res2Str("range"));
            ParameterSetupControllerValue(Res2Str("ao4_cal"), txtSetupCalAO4.Text, "%",
                                       368, 1, strRange, -50, 50);
        }

        /// <summary>
        /// The upper limit goes to 372 and the lower limit to 371, both as tenths from -50.0 to
        /// 100.0℃.
        /// </summary>
        private void btnSetupTemperUpperLimit_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0} : -50.0~100.0℃", Res2Str("range"));
            ParameterSetupControllerValue(Res2Str("temper_max"), txtSetupTemperUpperLimit.Text, "℃",
                                           372, 10, strRange, -50.0, 100.0);
        }

        private void btnSetupTemperLowerLimit_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0} : -50.0~100.0℃", Res2Str("range"));
            ParameterSetupControllerValue(Res2Str("temper_min"), txtSetupTemperLowerLimit.Text, "℃",
                                        371, 10, strRange, -50.0, 100.0);
        }

        /// <summary>
        /// Temperature calibration is an offset in tenths limited to ±9.9℃.
        /// </summary>
        private void btnSetupCalTemperSensor_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0} : -9.9~9.9℃", Res2Str("range"));
            ParameterSetupControllerValue(Res2Str("temper_cal"), txtSetupCalTemperSensor.Text, "℃",
                                         359, 10, strRange, -9.9, 9.9); 
        }

        /// <summary>
        /// Humidity calibration is an offset in tenths limited to ±20.0%.
        /// </summary>
        private void btnSetupCalHumidSensor_Click(object sender, RoutedEventArgs e)
        {            
            string strRange = string.Format("{0} : -20.0~20.0%", Res2Str("range"));
            ParameterSetupControllerValue(Res2Str("humi_cal"), txtSetupCalHumidSensor.Text, "%",
                                          360, 10, strRange, -20.0, 20.0);            
        }

        /// <summary>
        /// Stores 0 for dry and 1 for refrigeration; UpdateUI treats any nonzero value as
        /// refrigeration and switches the visible setup block to match.
        /// </summary>
        private void btn_Setup_DriveMode_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems lvis = new ListValueItems();
            lvis.Add(0, Res2Str("dry"));
            lvis.Add(1, Res2Str("refrigeration"));
            SetupControllerListValue(Res2Str("op_mode"), controller.recent_data[57], 257, true, lvis);
        }
    }
}
