/*
 * Shows and edits one controller's register data in a WPF detail view. UpdateUI takes a raw byte
 * buffer and turns single bits into output and warning images. It scales signed 16-bit registers
 * by 0.1, shows unsigned ones as they are, and maps sentinel codes to "unused" or to option
 * labels. It also passes nine readings to a nine-line chart, which is appended to and trimmed only
 * on the plotter's dispatcher. The click handlers write settings back through BaseDetailView
 * helpers, using the register numbers UpdateUI reads and taking each current value from
 * controller.recent_data at register minus 200. Init must run after InitializeComponent, and the
 * nine graph collections must stay in the same order as UpdateRealtimeGraph's arguments.
 */
using Common;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Markup;
using System.Windows.Media;
using XProtocol.SetupWindows;

using Microsoft.Research.DynamicDataDisplay;
using Microsoft.Research.DynamicDataDisplay.Charts;
using Microsoft.Research.DynamicDataDisplay.DataSources;

namespace XProtocol.DetailView
{
    /// <summary>
    /// DV_HPDDC470DorlarioV103.xaml 校 옲丞
    /// </summary>
    public partial class DV_HPDDC470DorlarioV103 : BaseDetailView
    {
        /// <summary>
        /// 쩠 쌷??? 쟗
        /// 쥙쭹 1: Cashcade 
        /// 쥙쭹 2: Room
        /// 쥙쭹 3: Defrost
        /// 쥙쭹 4: HighTemperHP
        /// 쥙쭹 5: HighTemperLP
        /// 쥙쭹 6: LowTemperHP
        /// 쥙쭹 7: LowTemperLP
        /// 쥙쭹 8: HighTemperDischarge
        /// 쥙쭹 9: LowTemperDischarge
        /// </summary>

        private Color[] rt_colors = null;
        /// <summary>
        /// Cached once in Init from this control's resources; UpdateStateCall swaps a Border
        /// between them. The as cast leaves a field null if its key is missing or is not a Style,
        /// and assigning that null just clears the Border's style instead of throwing.
        /// </summary>
        private Style stateOnStyle = null;
        private Style stateOffStyle = null;

        /// <summary>
        /// One point buffer per chart line, in the order cashcade, room, defrost, the four HP/LP
        /// readings and the two discharge readings. This order must match both the AddLineGraph
        /// calls in Init and the value1..value9 order of UpdateRealtimeGraph. Apart from creation
        /// in Init, they are changed only inside UpdateRealtimeGraphCall.
        /// </summary>
        private ObservableCollection<RealtimeGraphItem> rtgraph_col1;
        private ObservableCollection<RealtimeGraphItem> rtgraph_col2;
        private ObservableCollection<RealtimeGraphItem> rtgraph_col3;
        private ObservableCollection<RealtimeGraphItem> rtgraph_col4;
        private ObservableCollection<RealtimeGraphItem> rtgraph_col5;
        private ObservableCollection<RealtimeGraphItem> rtgraph_col6;
        private ObservableCollection<RealtimeGraphItem> rtgraph_col7;
        private ObservableCollection<RealtimeGraphItem> rtgraph_col8;
        private ObservableCollection<RealtimeGraphItem> rtgraph_col9;

        /// <summary>
        /// Constructor.
        /// </summary>
        public DV_HPDDC470DorlarioV103()
        {
            // realtimePlotter, dateAxis, the Resources dictionary and every named text block and
            // image exist only after InitializeComponent, so it has to come before Init.
            this.InitializeComponent();

            // This constructor does not assign controller; imgPower_MouseUp and
            // imgForcedDefrosting_MouseUp test for a null controller and show an error message in
            // that case.
            this.Init();
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="ctrl">Controller object</param>
        public DV_HPDDC470DorlarioV103(Controller ctrl, string controllerName)
        {
            // Same order as the parameterless constructor: build the components, then fill the
            // header and run Init.
            this.InitializeComponent();
            // The caller-supplied name is only shown in this header text block; the class does not
            // keep it anywhere else.
            UpdateTextBlock(txtDetailController, controllerName);

            // controller supplies recent_data, which the setup and schedule handlers read for
            // current register values, and IsRunning, which the schedule handler checks before
            // writing.
            this.controller = ctrl;

            this.Init();
        }

        /// <summary>
        /// Builds the chart and caches the on/off styles. Each of the nine collections gets its own
        /// data source and is added as a 2-pixel line with its own colour and a localized legend
        /// name. Colour index i belongs to collection i+1. Adding a series therefore means growing
        /// rt_colors and adding a field, a line graph, a delegate parameter and an
        /// UpdateRealtimeGraph argument, all together.
        /// </summary>
        private void Init()
        {
            // Length 9, one colour per series; indexes 0 to 8 are read only by the AddLineGraph
            // calls below.
            this.rt_colors = new Color[9];
            this.rt_colors[0] = Color.FromRgb(255, 0, 0);
            this.rt_colors[1] = Color.FromRgb(0, 255, 54);
            this.rt_colors[2] = Color.FromRgb(42, 0, 255);
            this.rt_colors[3] = Color.FromRgb(167 , 150 , 255);
            this.rt_colors[4] = Color.FromRgb(251 , 95 , 255);
            this.rt_colors[5] = Color.FromRgb(90 , 170 , 107 );
            this.rt_colors[6] = Color.FromRgb(255 , 186 , 0 );
            this.rt_colors[7] = Color.FromRgb(120 , 88 , 0 );
            this.rt_colors[8] = Color.FromRgb(0 , 88 , 120 );

            // Each collection has to exist before CreateRealtimeGraphDataSource wraps it below.
            this.rtgraph_col1 = new ObservableCollection<RealtimeGraphItem>();
            this.rtgraph_col2 = new ObservableCollection<RealtimeGraphItem>();
            this.rtgraph_col3 = new ObservableCollection<RealtimeGraphItem>();
            this.rtgraph_col4 = new ObservableCollection<RealtimeGraphItem>();
            this.rtgraph_col5 = new ObservableCollection<RealtimeGraphItem>();
            this.rtgraph_col6 = new ObservableCollection<RealtimeGraphItem>();
            this.rtgraph_col7 = new ObservableCollection<RealtimeGraphItem>();
            this.rtgraph_col8 = new ObservableCollection<RealtimeGraphItem>();
            this.rtgraph_col9 = new ObservableCollection<RealtimeGraphItem>();

            // The Res2Str key only sets the legend label. Which reading the line plots depends
            // only on which collection UpdateRealtimeGraphCall appends value1..value9 to.
            this.realtimePlotter.AddLineGraph(this.CreateRealtimeGraphDataSource(this.rtgraph_col1), this.rt_colors[0], 2, Res2Str("cashcade"));
            this.realtimePlotter.AddLineGraph(this.CreateRealtimeGraphDataSource(this.rtgraph_col2), this.rt_colors[1], 2, Res2Str("room_temper"));
            this.realtimePlotter.AddLineGraph(this.CreateRealtimeGraphDataSource(this.rtgraph_col3), this.rt_colors[2], 2, Res2Str("defrost_temper"));
            this.realtimePlotter.AddLineGraph(this.CreateRealtimeGraphDataSource(this.rtgraph_col4), this.rt_colors[3], 2, Res2Str("high_temper_hp"));
            this.realtimePlotter.AddLineGraph(this.CreateRealtimeGraphDataSource(this.rtgraph_col5), this.rt_colors[4], 2, Res2Str("high_temper_lp"));
            this.realtimePlotter.AddLineGraph(this.CreateRealtimeGraphDataSource(this.rtgraph_col6), this.rt_colors[5], 2, Res2Str("low_temper_hp"));
            this.realtimePlotter.AddLineGraph(this.CreateRealtimeGraphDataSource(this.rtgraph_col7), this.rt_colors[6], 2, Res2Str("low_temper_lp"));
            this.realtimePlotter.AddLineGraph(this.CreateRealtimeGraphDataSource(this.rtgraph_col8), this.rt_colors[7], 2, Res2Str("high_temper_discharge"));
            this.realtimePlotter.AddLineGraph(this.CreateRealtimeGraphDataSource(this.rtgraph_col9), this.rt_colors[8], 2, Res2Str("low_temper_discharge"));

            // Places the chart legend at the right edge of the plot.
            this.realtimePlotter.NewLegend.HorizontalAlignment = HorizontalAlignment.Right;
           
            // Looked up by key in this control's own Resources; a missing key gives a null style
            // rather than an exception.
            this.stateOnStyle = this.Resources["StateON"] as Style;
            this.stateOffStyle = this.Resources["StateOFF"] as Style;
        }

        /// <summary>
        /// Create enumerable datasource for list of RealtimeGraphItem
        /// </summary>
        /// <param name="rates">List of RealtimeGraphItem</param>
        /// <returns>Datasource object</returns>
        protected EnumerableDataSource<RealtimeGraphItem> CreateRealtimeGraphDataSource(ObservableCollection<RealtimeGraphItem> rates)
        {
            // Wraps the live collection that UpdateRealtimeGraphCall later adds to and trims, so
            // the chart follows those changes instead of a snapshot taken here.
            EnumerableDataSource<RealtimeGraphItem> ds = new EnumerableDataSource<RealtimeGraphItem>(rates);
            // X is the point's timestamp converted by the chart's date axis, so the horizontal
            // axis is wall-clock time. A point stamped when UpdateRealtimeGraphCall ran sits at
            // that instant.
            ds.SetXMapping(ci => dateAxis.ConvertToDouble(ci.Date));
            // Y is the already-scaled reading, e.g. 23.5 for a raw register value of 235.
            ds.SetYMapping(ci => ci.Rate);
            return ds;
        }

        /// <summary>
        /// Update the state for Border object
        /// </summary>
        /// <param name="bd">Border object to change</param>
        /// <param name="bValue">State value</param>
        private void UpdateState(Border bd, bool bValue)
        {
            // CheckAccess is true only on the thread that owns the Border. UpdateUI may run on
            // another thread; there the style change is queued with BeginInvoke and this method
            // returns before the style is applied. Setting Style directly from a foreign thread
            // would throw.
            if (bd.CheckAccess())
                this.UpdateStateCall(bd, bValue);
            else
                bd.Dispatcher.BeginInvoke(new UpdateStateDelegate(this.UpdateStateCall), new object[] { bd, bValue });
        }

        /// <summary>
        /// Does the actual style swap and has to run on the Border's dispatcher thread, which
        /// UpdateState arranges.
        /// </summary>
        private void UpdateStateCall(Border bd, bool bValue)
        {
            // true selects the StateON style and false the StateOFF style cached in Init.
            if (bValue)
                bd.Style = this.stateOnStyle;
            else
                bd.Style = this.stateOffStyle;
        }

        /// <summary>
        /// UI 쩐첇퀛
        /// </summary>
        public override void UpdateUI(byte[] data)
        {
            // Only null and empty buffers are rejected here. Every read below indexes data by
            // register position, so a non-empty buffer must cover every register used, or a read
            // partway through throws after some controls have already been updated.
            if (data == null) return;
            if (data.Length == 0) return;

            byte[] bValues = new byte[2];
            // sValue receives the signed registers shown in tenths or as calibrations, and usValue
            // the unsigned ones (percentages, delays, counters and option codes). sValue2 holds
            // the display text for registers that have a sentinel or option mapping.
            short sValue;
            ushort usValue;
            string sValue2;

            // Each of the nine chart values is overwritten below before UpdateRealtimeGraph is
            // called, so a zero on the chart means a zero register, not a skipped read.
            double value_cashcade = 0.0;
            double value_room = 0.0;
            double value_defrost = 0.0;
            double value_highTemperHp = 0.0;
            double value_highTemperLp = 0.0;
            double value_lowTemperHp = 0.0;
            double value_lowTemperLp = 0.0;
            double value_highTemperDischarge = 0.0;
            double value_lowTemperDischarge = 0.0;

            // A byte index into data for the registers whose bits are tested one by one; it is
            // reset from mGetConverterAddressPos for each such register.
            int iPos = 0;

            #region Output Status
            // The byte one past the position returned for register 207 carries eight output flags.
            // Each SetLEDForSystem call tests one bit, from 0x01 up to 0x80, against one image.
            // Example: a byte of 0x05 lights imgOutputCompHighTemper (0x01) and imgOutputLSV1
            // (0x04) and shows the other six as off.
            iPos = Util.CalAddress.mGetConverterAddressPos(207) + 1;
            this.SetLEDForSystem(data[iPos], 0x01, this.imgOutputCompHighTemper);
            this.SetLEDForSystem(data[iPos], 0x02, this.imgOutputCompLowTemper);
            this.SetLEDForSystem(data[iPos], 0x04, this.imgOutputLSV1);
            this.SetLEDForSystem(data[iPos], 0x08, this.imgOutputLSV2);
            this.SetLEDForSystem(data[iPos], 0x10, this.imgOutputBypassSV);
            this.SetLEDForSystem(data[iPos], 0x20, this.imgOutputCPC);
            this.SetLEDForSystem(data[iPos], 0x40, this.imgOutputCashCade1);
            this.SetLEDForSystem(data[iPos], 0x80, this.imgOutputCashCade2);

            // Register 208 uses bits 0x01 to 0x20 only; bits 0x40 and 0x80 of this byte are not
            // shown anywhere.
            iPos = Util.CalAddress.mGetConverterAddressPos(208) + 1;
            this.SetLEDForSystem(data[iPos], 0x01, this.imgOutputDefrost);
            this.SetLEDForSystem(data[iPos], 0x02, this.imgOutputCoolerFan1);
            this.SetLEDForSystem(data[iPos], 0x04, this.imgOutputCoolerFan2);
            this.SetLEDForSystem(data[iPos], 0x08, this.imgOutputCoolerFan3);
            this.SetLEDForSystem(data[iPos], 0x10, this.imgOutputCoolerFan4);
            this.SetLEDForSystem(data[iPos], 0x20, this.imgOutputExpansionTankSV);

            // Register 209 uses bits 0x01 to 0x08 only.
            iPos = Util.CalAddress.mGetConverterAddressPos(209) + 1;
            this.SetLEDForSystem(data[iPos], 0x01, this.imgOutputCondenserFan1);
            this.SetLEDForSystem(data[iPos], 0x02, this.imgOutputCondenserFan2);
            this.SetLEDForSystem(data[iPos], 0x04, this.imgOutputCondenserFan3);
            this.SetLEDForSystem(data[iPos], 0x08, this.imgOutputAlarm);
            #endregion

            #region AO 힙
            // The AO registers 213 and 214 are read unsigned and shown without scaling: raw 75
            // becomes "75%".
            usValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 213);
            UpdateTextBlock(this.txtAO1, string.Format("{0}%", usValue));
            usValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 214);
            UpdateTextBlock(this.txtAO2, string.Format("{0}%", usValue));
            #endregion

            #region High Temper HP
            // A signed 16-bit read scaled by 0.1 and shown with one decimal: raw 152 gives 15.2
            // and "15.2K", and raw -35 gives "-3.5K". The scaled value is also kept for the chart.
            // Registers 219 to 221 repeat this with a K suffix and 222 to 223 with ℃.
            sValue = Util.CalAddress.mGetConverterAddrToInt16(data, 218);
            value_highTemperHp = sValue * 0.1;
            UpdateTextBlock(this.txtCurHighTemperHP, string.Format("{0:F1}K", value_highTemperHp));
            #endregion

            #region High Temper LP
            sValue = Util.CalAddress.mGetConverterAddrToInt16(data, 219);
            value_highTemperLp = sValue * 0.1;
            UpdateTextBlock(this.txtCurHighTemperLP, string.Format("{0:F1}K", value_highTemperLp));
            #endregion

            #region Low Temper HP
            sValue = Util.CalAddress.mGetConverterAddrToInt16(data, 220);
            value_lowTemperHp = sValue * 0.1;
            UpdateTextBlock(this.txtCurLowTemperHP, string.Format("{0:F1}K", value_lowTemperHp));
            #endregion

            #region Low Temper LP
            sValue = Util.CalAddress.mGetConverterAddrToInt16(data, 221);
            value_lowTemperLp = sValue * 0.1;
            UpdateTextBlock(this.txtCurLowTemperLP, string.Format("{0:F1}K", value_lowTemperLp));
            #endregion

            #region High Temper Discharge
            sValue = Util.CalAddress.mGetConverterAddrToInt16(data, 222);
            value_highTemperDischarge = sValue * 0.1;
            UpdateTextBlock(this.txtCurHighTemperDischarge, string.Format("{0:F1}℃", value_highTemperDischarge));
            #endregion

            #region Low Temper Discharge
            sValue = Util.CalAddress.mGetConverterAddrToInt16(data, 223);
            value_lowTemperDischarge = sValue * 0.1;
            UpdateTextBlock(this.txtCurLowTemperDischarge, string.Format("{0:F1}℃", value_lowTemperDischarge));
            #endregion

            #region Cashcade
            // Registers 231, 233 and 232 feed the cashcade, defrost and room values. They are read
            // out of address order, which has no effect because each read is independent.
            sValue = Util.CalAddress.mGetConverterAddrToInt16(data, 231);
            value_cashcade = sValue * 0.1;
            UpdateTextBlock(this.txtCurCashcade, string.Format("{0:F1}℃", value_cashcade));
            #endregion

            #region Defrost
            sValue = Util.CalAddress.mGetConverterAddrToInt16(data, 233);
            value_defrost = sValue * 0.1;
            UpdateTextBlock(this.txtCurDefrost, string.Format("{0:F1}℃", value_defrost));
            #endregion


            #region Room
            sValue = Util.CalAddress.mGetConverterAddrToInt16(data, 232);
            value_room = sValue * 0.1;
            UpdateTextBlock(this.txtCurRoom, string.Format("{0:F1}℃", value_room));
            #endregion

            #region Controller Status
            // Register 244 holds controller state bits: 0x01 drives the power button image, 0x02
            // the forced-defrost button image and 0x80 the cooling state border. The two MouseUp
            // handlers read these same bits from recent_data[44].
            iPos = Util.CalAddress.mGetConverterAddressPos(244) + 1;
            this.SetImagePowerButton(this.imgPower, data[iPos], 0x1);
            this.SetImageDefrostButton(this.imgForcedDefrosting, data[iPos], 0x2);
            // A set 0x80 bit gives true, so the border gets the StateON style. UpdateState
            // marshals the change to the UI thread when needed.
            this.UpdateState(this.stateCooling, (data[iPos] & 0x80) > 0);
            #endregion

            #region Warning Status
            // Warning register 245 spans two bytes. The byte one past the returned position gives
            // the first eight warnings, then iPos-- steps back one byte for the next eight.
            // Example: with 0x81 in the first byte and 0x02 in the second, imgWarnCompHighTemper,
            // imgWarnCoolerFan1 and imgWarnCoolerFan3 are lit.
            iPos = Util.CalAddress.mGetConverterAddressPos(245) + 1;
            this.SetLEDForWarning(data[iPos], 0x01, this.imgWarnCompHighTemper);
            this.SetLEDForWarning(data[iPos], 0x02, this.imgWarnINTHighTemper);
            this.SetLEDForWarning(data[iPos], 0x04, this.imgWarnOPHighTemper);
            this.SetLEDForWarning(data[iPos], 0x08, this.imgWarnCompLowTemper);
            this.SetLEDForWarning(data[iPos], 0x10, this.imgWarnINTLowTemper);
            this.SetLEDForWarning(data[iPos], 0x20, this.imgWarnOPLowTemper);
            this.SetLEDForWarning(data[iPos], 0x40, this.imgWarnDefrost);
            this.SetLEDForWarning(data[iPos], 0x80, this.imgWarnCoolerFan1);
            // Moves to the byte before; swapping the two bytes' roles would attach every warning
            // in this register to the wrong image.
            iPos--;
            this.SetLEDForWarning(data[iPos], 0x01, this.imgWarnCoolerFan2);
            this.SetLEDForWarning(data[iPos], 0x02, this.imgWarnCoolerFan3);
            this.SetLEDForWarning(data[iPos], 0x04, this.imgWarnCoolerFan4);
            this.SetLEDForWarning(data[iPos], 0x08, this.imgWarnCondenserFan1);
            this.SetLEDForWarning(data[iPos], 0x10, this.imgWarnCondenserFan2);
            this.SetLEDForWarning(data[iPos], 0x20, this.imgWarnCondenserFan3);
            this.SetLEDForWarning(data[iPos], 0x40, this.imgWarnHighTemperHPSensor);
            this.SetLEDForWarning(data[iPos], 0x80, this.imgWarnHighTemperLPSensor);

            // Register 246 repeats the two-byte layout of 245 for the sensor and limit warnings.
            iPos = Util.CalAddress.mGetConverterAddressPos(246) + 1;
            this.SetLEDForWarning(data[iPos], 0x01, this.imgWarnLowTemperHPSensor);
            this.SetLEDForWarning(data[iPos], 0x02, this.imgWarnLowTemperLPSensor);
            this.SetLEDForWarning(data[iPos], 0x04, this.imgWarnHighTemperDischargeSensor);
            this.SetLEDForWarning(data[iPos], 0x08, this.imgWarnLowTemperDischargeSensor);
            this.SetLEDForWarning(data[iPos], 0x10, this.imgWarnInhale2Sensor);
            this.SetLEDForWarning(data[iPos], 0x20, this.imgWarnEvaporation2Sensor);
            this.SetLEDForWarning(data[iPos], 0x40, this.imgWarnHighTemper);
            this.SetLEDForWarning(data[iPos], 0x80, this.imgWarnLowTemper);
            // In this second byte, bit 0x20 has no image and is not tested.
            iPos--;
            this.SetLEDForWarning(data[iPos], 0x01, this.imgWarnHighTemperHP);
            this.SetLEDForWarning(data[iPos], 0x02, this.imgWarnHighTemperLP);
            this.SetLEDForWarning(data[iPos], 0x04, this.imgWarnLowTemperHP);
            this.SetLEDForWarning(data[iPos], 0x08, this.imgWarnLowTemperLP);
            this.SetLEDForWarning(data[iPos], 0x10, this.imgWarnMC8PTSensor);
            this.SetLEDForWarning(data[iPos], 0x40, this.imgWarnHighTemperDischargeOverTemper);
            this.SetLEDForWarning(data[iPos], 0x80, this.imgWarnLowTemperDischargeOverTemper);
            #endregion

            #region Setup
            // Setpoint registers 248 to 257 are signed tenths, paired as a value and its
            // deviation. The matching btnSetup*_Click handlers write these addresses with a scale
            // of 10.
            sValue = Util.CalAddress.mGetConverterAddrToInt16(data, 248);
            UpdateTextBlock(this.txtSetupTemper, string.Format("{0:F1}℃", sValue * 0.1));
            sValue = Util.CalAddress.mGetConverterAddrToInt16(data, 249);
            UpdateTextBlock(this.txtSetupTemperDev, string.Format("{0:F1}℃", sValue * 0.1));

            sValue = Util.CalAddress.mGetConverterAddrToInt16(data, 250);
            UpdateTextBlock(this.txtSetupHighTemperLP, string.Format("{0:F1}K", sValue * 0.1));
            sValue = Util.CalAddress.mGetConverterAddrToInt16(data, 251);
            UpdateTextBlock(this.txtSetupHighTemperLPDev, string.Format("{0:F1}K", sValue * 0.1));

            sValue = Util.CalAddress.mGetConverterAddrToInt16(data, 252);
            UpdateTextBlock(this.txtSetupLowTemperLP, string.Format("{0:F1}K", sValue * 0.1));
            sValue = Util.CalAddress.mGetConverterAddrToInt16(data, 253);
            UpdateTextBlock(this.txtSetupLowTemperLPDev, string.Format("{0:F1}K", sValue * 0.1));

            sValue = Util.CalAddress.mGetConverterAddrToInt16(data, 254);
            UpdateTextBlock(this.txtSetupCASTemper, string.Format("{0:F1}℃", sValue * 0.1));
            sValue = Util.CalAddress.mGetConverterAddrToInt16(data, 255);
            UpdateTextBlock(this.txtSetupCASTemperDev, string.Format("{0:F1}℃", sValue * 0.1));

            sValue = Util.CalAddress.mGetConverterAddrToInt16(data, 256);
            UpdateTextBlock(this.txtSetupLSV2Temper, string.Format("{0:F1}℃", sValue * 0.1));
            sValue = Util.CalAddress.mGetConverterAddrToInt16(data, 257);
            UpdateTextBlock(this.txtSetupLSV2TemperDev, string.Format("{0:F1}℃", sValue * 0.1));

            // For delay registers, 0 means off and shows the localized "unused" text. Any other
            // value shows as that many seconds, e.g. 30 gives "30" followed by the "sec" text. The
            // SingleMatchedValue setup handlers offer this same 0 as their preset.
            usValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 258);
            if (usValue == 0) sValue2 = Res2Str("unused");
            else sValue2 = string.Format("{0}{1}", usValue, Res2Str("sec"));
            UpdateTextBlock(this.txtSetupOutageRecovery, sValue2);

            usValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 259);
            if (usValue == 0) sValue2 = Res2Str("unused");
            else sValue2 = string.Format("{0}{1}", usValue, Res2Str("sec"));
            UpdateTextBlock(this.txtSetupStopDelay, sValue2);

            usValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 260);
            if (usValue == 0) sValue2 = Res2Str("unused");
            else sValue2 = string.Format("{0}{1}", usValue, Res2Str("sec"));
            UpdateTextBlock(this.txtSetupCoolingDelay, sValue2);

            usValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 261);
            if (usValue == 0) sValue2 = Res2Str("unused");
            else sValue2 = string.Format("{0}{1}", usValue, Res2Str("sec"));
            UpdateTextBlock(this.txtSetupCompDelay, sValue2);

            // Pump-down has two special codes: 0 shows "unused" and 251 shows "lp_sensor"; 1 to
            // 250 are seconds. btnSetupPumpDown_Click puts the same two codes in its
            // ListValueItems.
            usValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 262);
            if (usValue == 0) sValue2 = Res2Str("unused");
            else if (usValue == (ushort)251) sValue2 = Res2Str("lp_sensor");
            else sValue2 = string.Format("{0}{1}", usValue, Res2Str("sec"));
            UpdateTextBlock(this.txtSetupPumpDown, sValue2);

            sValue = Util.CalAddress.mGetConverterAddrToInt16(data, 263);
            UpdateTextBlock(this.txtSetupExpansionSVPressure, string.Format("{0:F1}K", sValue * 0.1));
            sValue = Util.CalAddress.mGetConverterAddrToInt16(data, 264);
            UpdateTextBlock(this.txtSetupExpansionSVPressureDev, string.Format("{0:F1}K", sValue * 0.1));

            usValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 265);
            if (usValue == 0) sValue2 = Res2Str("unused");
            else sValue2 = string.Format("{0}{1}", usValue, Res2Str("sec"));
            UpdateTextBlock(this.txtSetupBypassValve, sValue2);

            sValue = Util.CalAddress.mGetConverterAddrToInt16(data, 266);
            UpdateTextBlock(this.txtSetupCPCPressure, string.Format("{0:F1}K", sValue * 0.1));
            sValue = Util.CalAddress.mGetConverterAddrToInt16(data, 267);
            UpdateTextBlock(this.txtSetupCPCPressureDev, string.Format("{0:F1}K", sValue * 0.1));

            // Option registers map small codes to localized names. Register 268 uses 0 for manual
            // and 1 for auto, the pairs btnSetupCoolerFanRunType_Click offers.
            usValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 268);
            if (usValue == 0) sValue2 = Res2Str("manual");
            else if (usValue == 1) sValue2 = Res2Str("auto");
            UpdateTextBlock(this.txtSetupCoolerFanRunType, sValue2);

            usValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 269);
            UpdateTextBlock(this.txtSetupCoolerFanRunStep, string.Format("{0}{1}", usValue, Res2Str("step")));

            sValue = Util.CalAddress.mGetConverterAddrToInt16(data, 270);
            UpdateTextBlock(this.txtSetupCoolerFanTemper, string.Format("{0:F1}℃", sValue * 0.1));
            sValue = Util.CalAddress.mGetConverterAddrToInt16(data, 271);
            UpdateTextBlock(this.txtSetupCoolerFanTemperDev, string.Format("{0:F1}℃", sValue * 0.1));

            usValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 272);
            if (usValue == 0) sValue2 = Res2Str("unused");
            else sValue2 = string.Format("{0}{1}", usValue, Res2Str("sec"));
            UpdateTextBlock(this.txtSetupCoolerFanStepDelay, sValue2);

            // Register 273 has three codes, 0 step, 1 step_prop and 2 proportion, matching
            // btnSetupCondenserFanOutput_Click's list.
            usValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 273);
            if (usValue == 0) sValue2 = Res2Str("step");
            else if (usValue == 1) sValue2 = Res2Str("step_prop");
            else if (usValue == 2) sValue2 = Res2Str("proportion");
            UpdateTextBlock(this.txtSetupCondenserFanOutput, sValue2);

            usValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 274);
            UpdateTextBlock(this.txtSetupCondenserFanStep, string.Format("{0}{1}", usValue, Res2Str("step")));

            sValue = Util.CalAddress.mGetConverterAddrToInt16(data, 275);
            UpdateTextBlock(this.txtSetupCondenserFanHighTemperHP, string.Format("{0:F1}K", sValue * 0.1));
            sValue = Util.CalAddress.mGetConverterAddrToInt16(data, 276);
            UpdateTextBlock(this.txtSetupCondenserFanHighTemperHPDev, string.Format("{0:F1}K", sValue * 0.1));

            usValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 277);
            if (usValue == 0) sValue2 = Res2Str("sequencial");
            else if (usValue == 1) sValue2 = Res2Str("runtime");
            UpdateTextBlock(this.txtSetupCondenserFanShift, sValue2);

            usValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 278);
            if (usValue == 0) sValue2 = Res2Str("natural");
            else if (usValue == 1) sValue2 = Res2Str("heater");
            UpdateTextBlock(this.txtSetupDefrostType, sValue2);

            // Defrost cycle and defrost time are shown raw with "hours" and "minute" suffixes and
            // have no "unused" case.
            usValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 279);
            UpdateTextBlock(this.txtSetupDefrostCycle, string.Format("{0}{1}", usValue, Res2Str("hours")));

            usValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 280);
            UpdateTextBlock(this.txtSetupDefrostTime, string.Format("{0}{1}", usValue, Res2Str("minute")));

            usValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 281);
            if (usValue == 0) sValue2 = Res2Str("unused");
            else sValue2 = string.Format("{0}{1}", usValue, Res2Str("sec"));
            UpdateTextBlock(this.txtSetupDefrostAirblowDelay, sValue2);

            usValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 282);
            if (usValue == 0) sValue2 = Res2Str("unused");
            else sValue2 = string.Format("{0}{1}", usValue, Res2Str("sec"));
            UpdateTextBlock(this.txtSetupDefrostCoolingDelay, sValue2);

            // Register 283 follows the 0-as-unused rule, but counts in minutes rather than
            // seconds.
            usValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 283);
            if (usValue == 0) sValue2 = Res2Str("unused");
            else sValue2 = string.Format("{0}{1}", usValue, Res2Str("minute"));
            UpdateTextBlock(this.txtSetupDefrostHighTemperAlarm, sValue2);

            // This view displays alarm delay registers 286 to 288, 292, 293, 297 and 303. The
            // handlers for several of them also write companion addresses (289 to 291, 294 to 296,
            // 298 and 299) that UpdateUI never reads.
            usValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 286);
            if (usValue == 0) sValue2 = Res2Str("unused");
            else sValue2 = string.Format("{0}{1}", usValue, Res2Str("sec"));
            UpdateTextBlock(this.txtSetupAlarmComp, sValue2);

            usValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 287);
            if (usValue == 0) sValue2 = Res2Str("unused");
            else sValue2 = string.Format("{0}{1}", usValue, Res2Str("sec"));
            UpdateTextBlock(this.txtSetupAlarmINT, sValue2);

            usValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 288);
            if (usValue == 0) sValue2 = Res2Str("unused");
            else sValue2 = string.Format("{0}{1}", usValue, Res2Str("sec"));
            UpdateTextBlock(this.txtSetupAlarmOP, sValue2);

            usValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 292);
            if (usValue == 0) sValue2 = Res2Str("unused");
            else sValue2 = string.Format("{0}{1}", usValue, Res2Str("sec"));
            UpdateTextBlock(this.txtSetupAlarmDefrost, sValue2);

            usValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 293);
            if (usValue == 0) sValue2 = Res2Str("unused");
            else sValue2 = string.Format("{0}{1}", usValue, Res2Str("sec"));
            UpdateTextBlock(this.txtSetupAlarmCoolerFan, sValue2);

            usValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 297);
            if (usValue == 0) sValue2 = Res2Str("unused");
            else sValue2 = string.Format("{0}{1}", usValue, Res2Str("sec"));
            UpdateTextBlock(this.txtSetupAlarmCondenserFan, sValue2);

            usValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 303);
            if (usValue == 0) sValue2 = Res2Str("unused");
            else sValue2 = string.Format("{0}{1}", usValue, Res2Str("sec"));
            UpdateTextBlock(this.txtSetupAlarmRemote, sValue2);

            // Registers 304 and 305 treat raw -801 (-80.1, one step below the -80.0 minimum) as
            // "unused". Any other value is tenths, e.g. -150 shows "-15.0℃".
            sValue = Util.CalAddress.mGetConverterAddrToInt16(data, 304);
            if (sValue == -801) sValue2 = Res2Str("unused");
            else sValue2 = string.Format("{0:F1}℃", sValue * 0.1);
            UpdateTextBlock(this.txtSetupAlarmHighTemper, sValue2);

            sValue = Util.CalAddress.mGetConverterAddrToInt16(data, 305);
            if (sValue == -801) sValue2 = Res2Str("unused");
            else sValue2 = string.Format("{0:F1}℃", sValue * 0.1);
            UpdateTextBlock(this.txtSetupAlarmLowTemper, sValue2);

            // Registers 306 to 309 use raw -1 as "unused"; 0 is a real value here and shows
            // "0.0K".
            sValue = Util.CalAddress.mGetConverterAddrToInt16(data, 306);
            if (sValue == -1) sValue2 = Res2Str("unused");
            else sValue2 = string.Format("{0:F1}K", sValue * 0.1);
            UpdateTextBlock(this.txtSetupAlarmHighTemperHP, sValue2);

            sValue = Util.CalAddress.mGetConverterAddrToInt16(data, 307);
            if (sValue == -1) sValue2 = Res2Str("unused");
            else sValue2 = string.Format("{0:F1}K", sValue * 0.1);
            UpdateTextBlock(this.txtSetupAlarmHighTemperLP, sValue2);

            sValue = Util.CalAddress.mGetConverterAddrToInt16(data, 308);
            if (sValue == -1) sValue2 = Res2Str("unused");
            else sValue2 = string.Format("{0:F1}K", sValue * 0.1);
            UpdateTextBlock(this.txtSetupAlarmLowTemperHP, sValue2);

            sValue = Util.CalAddress.mGetConverterAddrToInt16(data, 309);
            if (sValue == -1) sValue2 = Res2Str("unused");
            else sValue2 = string.Format("{0:F1}K", sValue * 0.1);
            UpdateTextBlock(this.txtSetupAlarmLowTemperLP, sValue2);

            // Calibration offsets 318 to 323 are signed tenths, so a negative raw value such as
            // -12 shows "-1.2K".
            sValue = Util.CalAddress.mGetConverterAddrToInt16(data, 318);
            UpdateTextBlock(this.txtSetupHighTemperHPCal, string.Format("{0:F1}K", sValue * 0.1));

            sValue = Util.CalAddress.mGetConverterAddrToInt16(data, 319);
            UpdateTextBlock(this.txtSetupHighTemperLPCal, string.Format("{0:F1}K", sValue * 0.1));

            sValue = Util.CalAddress.mGetConverterAddrToInt16(data, 320);
            UpdateTextBlock(this.txtSetupLowTemperHPCal, string.Format("{0:F1}K", sValue * 0.1));

            sValue = Util.CalAddress.mGetConverterAddrToInt16(data, 321);
            UpdateTextBlock(this.txtSetupLowTemperLPCal, string.Format("{0:F1}K", sValue * 0.1));

            sValue = Util.CalAddress.mGetConverterAddrToInt16(data, 322);
            UpdateTextBlock(this.txtSetupHighTemperDischargeCal, string.Format("{0:F1}℃", sValue * 0.1));

            sValue = Util.CalAddress.mGetConverterAddrToInt16(data, 323);
            UpdateTextBlock(this.txtSetupLowTemperDischargeCal, string.Format("{0:F1}℃", sValue * 0.1));

            // AO calibrations 349 and 350 are shown unscaled, so raw -3 appears as "-3%". This
            // matches the scale of 1 their setup handlers use.
            sValue = Util.CalAddress.mGetConverterAddrToInt16(data, 349);
            UpdateTextBlock(this.txtSetupAO1Cal, string.Format("{0}%", sValue));
            sValue = Util.CalAddress.mGetConverterAddrToInt16(data, 350);
            UpdateTextBlock(this.txtSetupAO2Cal, string.Format("{0}%", sValue));

            // Accumulated run hours 355 to 360 are shown raw with the "hours" suffix; no setup
            // handler in this view writes them.
            usValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 355);
            UpdateTextBlock(this.txtAccumCompHighTemper, string.Format("{0}{1}", usValue, Res2Str("hours")));
            usValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 356);
            UpdateTextBlock(this.txtAccumCompLowTemper, string.Format("{0}{1}", usValue, Res2Str("hours")));
            usValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 357);
            UpdateTextBlock(this.txtAccumCoolerFan, string.Format("{0}{1}", usValue, Res2Str("hours")));
            usValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 358);
            UpdateTextBlock(this.txtAccumCondenserFan1, string.Format("{0}{1}", usValue, Res2Str("hours")));
            usValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 359);
            UpdateTextBlock(this.txtAccumCondenserFan2, string.Format("{0}{1}", usValue, Res2Str("hours")));
            usValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 360);
            UpdateTextBlock(this.txtAccumCondenserFan3, string.Format("{0}{1}", usValue, Res2Str("hours")));


            // Calibrations 363 to 365 belong to the cashcade, room and defrost readings and are
            // signed tenths.
            sValue = Util.CalAddress.mGetConverterAddrToInt16(data, 363);
            UpdateTextBlock(this.txtSetupCashcadeCal, string.Format("{0:F1}℃", sValue * 0.1));
            sValue = Util.CalAddress.mGetConverterAddrToInt16(data, 364);
            UpdateTextBlock(this.txtSetupRoomTemperCal, string.Format("{0:F1}℃", sValue * 0.1));
            sValue = Util.CalAddress.mGetConverterAddrToInt16(data, 365);
            UpdateTextBlock(this.txtSetupDefrostTemperCal, string.Format("{0:F1}℃", sValue * 0.1));

            // Register 366 treats raw -701 as "unused", the same raw value
            // btnSetupDefrostEndTemper_Click passes as its preset.
            sValue = Util.CalAddress.mGetConverterAddrToInt16(data, 366);
            if (sValue == -701) sValue2 = Res2Str("unused");
            else sValue2 = string.Format("{0:F1}℃", sValue * 0.1);
            UpdateTextBlock(this.txtSetupDefrostEndTemper, sValue2);

            // For 367 and 368 zero is the "unused" code, so the smallest real setting shown is 0.1
            // (raw 1).
            sValue = Util.CalAddress.mGetConverterAddrToInt16(data, 367);
            if (sValue == 0) sValue2 = Res2Str("unused");
            else sValue2 = string.Format("{0:F1}℃", sValue * 0.1);
            UpdateTextBlock(this.txtSetupAlarmHighTemperDischargeOverTemper, sValue2);

            sValue = Util.CalAddress.mGetConverterAddrToInt16(data, 368);
            if (sValue == 0) sValue2 = Res2Str("unused");
            else sValue2 = string.Format("{0:F1}℃", sValue * 0.1);
            UpdateTextBlock(this.txtSetupAlarmLowTemperDischargeOverTemper, sValue2);

            #endregion

            //  Realtime Graph Update
            this.UpdateRealtimeGraph(value_cashcade,
                                        value_room,
                                        value_defrost,
                                        value_highTemperHp,
                                        value_highTemperLp,
                                        value_lowTemperHp,
                                        value_lowTemperLp,
                                        value_highTemperDischarge,
                                        value_lowTemperDischarge
                                        );         
        }

        
        #region Realtime Graph Function
        /// <summary>
        /// Called from UpdateUI, which may run off the UI thread. It only queues
        /// UpdateRealtimeGraphCall on the plotter's dispatcher and returns, so the nine collections
        /// are changed only on the thread that owns the chart.
        /// </summary>
        private void UpdateRealtimeGraph(double value1, double value2, double value3, 
                                            double value4, double value5, double value6, 
                                            double value7, double value8, double value9)
        {
            // The nine doubles travel as a params object array and are bound in order to
            // UpdateRealtimGraphDelegate's parameters. A different count or order would fail when
            // the dispatcher invokes the call or plot values on the wrong lines.
            realtimePlotter.Dispatcher.BeginInvoke(new UpdateRealtimGraphDelegate(this.UpdateRealtimeGraphCall), 
                value1, value2, value3, value4, value5, value6, value7, value8, value9);
        }

        /// <summary>
        /// Runs on the dispatcher. It first trims old points from the front of each collection,
        /// then appends one point with a shared timestamp to all nine. Because every append touches
        /// all nine and each trim uses the same age limit, the collections stay in step. That is
        /// why only rtgraph_col1 is checked for a repeated timestamp below.
        /// </summary>
        private void UpdateRealtimeGraphCall(double value1, double value2, double value3, 
                                                double value4, double value5, double value6, 
                                                double value7, double value8, double value9)
        {
            // One timestamp for the whole call, shared by all nine new points. It is the time the
            // dispatcher ran this call, not the time the data buffer arrived.
            DateTime now = DateTime.Now;
            try
            {
                // Removes front points while the oldest is older than RealtimeGraphWidth minutes.
                // Points are appended in time order, so once the front point is young enough every
                // later one is too and the loop stops. Example: with a width of 5 the limit is 300
                // seconds; a 301-second-old point is removed and a 299-second-old one ends the
                // loop. An empty collection ends it at once.
                while (true)
                {
                    if (this.rtgraph_col1.Count > 0)
                    {
                        RealtimeGraphItem oldItem = this.rtgraph_col1[0];
                        // The width is multiplied by 60 because it is compared against
                        // TotalSeconds. Each check measures age against a fresh DateTime.Now
                        // rather than the captured now.
                        if ((DateTime.Now - oldItem.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                            this.rtgraph_col1.RemoveAt(0);
                        else
                            break;
                    }
                    else
                        break;
                }

                // Same trimming for the room series; the blocks that follow repeat it for
                // collections 3 to 9, each against its own front point.
                while (true)
                {
                    if (this.rtgraph_col2.Count > 0)
                    {
                        RealtimeGraphItem oldItem = this.rtgraph_col2[0];
                        if ((DateTime.Now - oldItem.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                            this.rtgraph_col2.RemoveAt(0);
                        else
                            break;
                    }
                    else
                        break;
                }

                while (true)
                {
                    if (this.rtgraph_col3.Count > 0)
                    {
                        RealtimeGraphItem oldItem = this.rtgraph_col3[0];
                        if ((DateTime.Now - oldItem.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                            this.rtgraph_col3.RemoveAt(0);
                        else
                            break;
                    }
                    else
                        break;
                }

                while (true)
                {
                    if (this.rtgraph_col4.Count > 0)
                    {
                        RealtimeGraphItem oldItem = this.rtgraph_col4[0];
                        if ((DateTime.Now - oldItem.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                            this.rtgraph_col4.RemoveAt(0);
                        else
                            break;
                    }
                    else
                        break;
                }

                while (true)
                {
                    if (this.rtgraph_col5.Count > 0)
                    {
                        RealtimeGraphItem oldItem = this.rtgraph_col5[0];
                        if ((DateTime.Now - oldItem.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                            this.rtgraph_col5.RemoveAt(0);
                        else
                            break;
                    }
                    else
                        break;
                }

                while (true)
                {
                    if (this.rtgraph_col6.Count > 0)
                    {
                        RealtimeGraphItem oldItem = this.rtgraph_col6[0];
                        if ((DateTime.Now - oldItem.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                            this.rtgraph_col6.RemoveAt(0);
                        else
                            break;
                    }
                    else
                        break;
                }

                while (true)
                {
                    if (this.rtgraph_col7.Count > 0)
                    {
                        RealtimeGraphItem oldItem = this.rtgraph_col7[0];
                        if ((DateTime.Now - oldItem.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                            this.rtgraph_col7.RemoveAt(0);
                        else
                            break;
                    }
                    else
                        break;
                }

                while (true)
                {
                    if (this.rtgraph_col8.Count > 0)
                    {
                        RealtimeGraphItem oldItem = this.rtgraph_col8[0];
                        if ((DateTime.Now - oldItem.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                            this.rtgraph_col8.RemoveAt(0);
                        else
                            break;
                    }
                    else
                        break;
                }

                while (true)
                {
                    if (this.rtgraph_col9.Count > 0)
                    {
                        RealtimeGraphItem oldItem = this.rtgraph_col9[0];
                        if ((DateTime.Now - oldItem.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                            this.rtgraph_col9.RemoveAt(0);
                        else
                            break;
                    }
                    else
                        break;
                }

                // Skips the append when the new timestamp is not later than the last stored one,
                // e.g. when two calls land within the same clock tick or the system clock moves
                // back. This keeps the points in time order, which the front-only trimming loops
                // depend on.
                if (this.rtgraph_col1.Count > 0)
                {
                    RealtimeGraphItem lastItem = this.rtgraph_col1[this.rtgraph_col1.Count - 1];
                    if (now <= lastItem.Date)
                        return;
                }

                // Each series receives its reading at the same X. value1 is cashcade and value9
                // the low discharge reading, following the order in which UpdateUI passes them.
                this.rtgraph_col1.Add(new RealtimeGraphItem() { Date = now, Rate = value1 });
                this.rtgraph_col2.Add(new RealtimeGraphItem() { Date = now, Rate = value2 });
                this.rtgraph_col3.Add(new RealtimeGraphItem() { Date = now, Rate = value3 });
                this.rtgraph_col4.Add(new RealtimeGraphItem() { Date = now, Rate = value4 });
                this.rtgraph_col5.Add(new RealtimeGraphItem() { Date = now, Rate = value5 });
                this.rtgraph_col6.Add(new RealtimeGraphItem() { Date = now, Rate = value6 });
                this.rtgraph_col7.Add(new RealtimeGraphItem() { Date = now, Rate = value7 });
                this.rtgraph_col8.Add(new RealtimeGraphItem() { Date = now, Rate = value8 });
                this.rtgraph_col9.Add(new RealtimeGraphItem() { Date = now, Rate = value9 });
            }
            catch (Exception ex)
            {
                // Any exception from trimming or appending is logged with its message and stack
                // trace and not rethrown, so it does not propagate into the dispatcher and later
                // updates still run.
                Util.Logging.PrintLog("DV_HPDDC470DorlarioV103::UpdateRealtimeGraphCall() : " + ex.Message + "\n" + ex.StackTrace);
            }
        }
        #endregion Realtime Graph Function

        #region HVAC 힙쌷
        /// <summary>
        /// Temper Setup 
        /// 쳀첔챹 -70.0 ~ 50.0
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupTemper_Click(object sender, RoutedEventArgs e)
        {
            // Writes setpoint register 248. The arguments are the unit text, the register, a
            // scale, the range message and the minimum and maximum in display units. The scale 10
            // mirrors the 0.1 factor UpdateUI uses for this register: display -12.5 corresponds to
            // raw -125. The range text is built separately from the numeric limits, so both must
            // be changed together.
            this.SetupControllerValue(sender, "℃", 248, 10, string.Format("{0}:-70.0~50.0℃",
                Res2Str("range")), -70, 50);
        }

        /// <summary>
        /// TemperDev Setup 
        /// 쳀첔챹 0.1 ~ 20.0
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupTemperDev_Click(object sender, RoutedEventArgs e)
        {
             // Deviation limits start at 0.1, so zero lies outside the accepted range for register
             // 249.
             this.SetupControllerValue(sender, "℃", 249, 10, string.Format("{0}:0.1~20.0℃",
                Res2Str("range")), 0.1, 20);
        }

        /// <summary>
        /// HighTemperLP Setup 
        /// 쳀첔챹 0 ~ 35.0
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupHighTemperLP_Click(object sender, RoutedEventArgs e)
        {
            // Register 250 is shown by UpdateUI with a K suffix, matching the "K" unit passed
            // here.
            this.SetupControllerValue(sender, "K", 250, 10, string.Format("{0}:0~35.0K",
                Res2Str("range")), 0, 35);
        }

        /// <summary>
        /// HighTemperLP Setup 
        /// 쳀첔챹 0.1 ~ 5.0
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupHighTemperLPDev_Click(object sender, RoutedEventArgs e)
        {
            this.SetupControllerValue(sender, "K", 251, 10, string.Format("{0}:0.1~5.0K",
               Res2Str("range")), 0.1, 5);
        }

        /// <summary>
        /// LowTemperLP Setup 
        /// 쳀첔챹 0 ~ 35.0
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupLowTemperLP_Click(object sender, RoutedEventArgs e)
        {
            this.SetupControllerValue(sender, "K", 252, 10, string.Format("{0}:0~35.0K",
                Res2Str("range")), 0, 35);
        }

        /// <summary>
        /// LowTemperLP Setup 
        /// 쳀첔챹 0.1 ~ 5.0
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupLowTemperLPDev_Click(object sender, RoutedEventArgs e)
        {
            this.SetupControllerValue(sender, "K", 253, 10, string.Format("{0}:0.1~5.0K",
               Res2Str("range")), 0.1, 5);
        }

        /// <summary>
        /// CASTemper Setup 
        /// 쳀첔챹 -70.0 ~ 50.0
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupCASTemper_Click(object sender, RoutedEventArgs e)
        {
            this.SetupControllerValue(sender, "℃", 254, 10, string.Format("{0}:-70.0~50.0℃",
                Res2Str("range")), -70, 50);
        }

        /// <summary>
        /// CASTemperDev Setup 
        /// 쳀첔챹 0.1 ~ 10.0
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupCASTemperDev_Click(object sender, RoutedEventArgs e)
        {
            this.SetupControllerValue(sender, "℃", 255, 10, string.Format("{0}:0.1~10.0℃",
               Res2Str("range")), 0.1, 10);
        }

        /// <summary>
        /// LSV2Temper Setup 
        /// 쳀첔챹 -70.0 ~ 50.0
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupLSV2Temper_Click(object sender, RoutedEventArgs e)
        {
            this.SetupControllerValue(sender, "℃", 256, 10, string.Format("{0}:-70.0~50.0℃",
                Res2Str("range")), -70, 50);
        }

        /// <summary>
        /// LSV2TemperDev Setup 
        /// 쳀첔챹 0.1 ~ 10.0
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupLSV2TemperDev_Click(object sender, RoutedEventArgs e)
        {
            this.SetupControllerValue(sender, "℃", 257, 10, string.Format("{0}:0.1~10.0℃",
               Res2Str("range")), 0.1, 10);
        }

        /// <summary>
        /// OutageRecovery Setup 
        /// 쳀첔챹 0, 1 ~ 250
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupOutageRecovery_Click(object sender, RoutedEventArgs e)
        {
            // Seconds settings use a scale of 1. The range message covers only 1 to 250; 0 is
            // offered separately as the preset labelled "unused", the value UpdateUI shows as
            // "unused" for register 258.
            string unit = Res2Str("sec");
            string msg_range = string.Format("{0}:1~250{1}", Res2Str("range"), unit);

            // After the limits come a flag, the preset raw value 0 and its label; the same layout
            // recurs in every SingleMatchedValue call below with its own register.
            this.SetupControllerValue_SingleMatchedValue(sender, unit, 258, 1, msg_range, 1, 250, true, 0, Res2Str("unused"));
        }

        /// <summary>
        /// StopDelay Setup 
        /// 쳀첔챹 0, 1 ~ 250
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupStopDelay_Click(object sender, RoutedEventArgs e)
        {
            string unit = Res2Str("sec");
            string msg_range = string.Format("{0}:1~250{1}", Res2Str("range"), unit);

            this.SetupControllerValue_SingleMatchedValue(sender, unit, 259, 1, msg_range, 1, 250, true, 0, Res2Str("unused"));
        }

        /// <summary>
        /// CoolingDelay Setup 
        /// 쳀첔챹 0, 1 ~ 250
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupCoolingDelay_Click(object sender, RoutedEventArgs e)
        {
            string unit = Res2Str("sec");
            string msg_range = string.Format("{0}:1~250{1}", Res2Str("range"), unit);

            this.SetupControllerValue_SingleMatchedValue(sender, unit, 260, 1, msg_range, 1, 250, true, 0, Res2Str("unused"));
        }

        /// <summary>
        /// CompDelay Setup 
        /// 쳀첔챹 0, 1 ~ 250
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupCompDelay_Click(object sender, RoutedEventArgs e)
        {
            string unit = Res2Str("sec");
            string msg_range = string.Format("{0}:1~250{1}", Res2Str("range"), unit);

            this.SetupControllerValue_SingleMatchedValue(sender, unit, 261, 1, msg_range, 1, 250, true, 0, Res2Str("unused"));
        }

        /// <summary>
        /// PumpDown Setup
        /// 쳀첔챹 : 0, 1 ~ 250&amp;251(LP Sensor)
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupPumpDown_Click(object sender, RoutedEventArgs e)
        {
            // Pump-down needs two presets, so it uses a ListValueItems table instead of the
            // single-preset overload. The entries are 0 for "unused" and 251 for "lp_sensor", the
            // two codes UpdateUI decodes for register 262.
            ListValueItems lvitems = new ListValueItems();
            lvitems.Add(0, Res2Str("unused") );
            lvitems.Add(251, Res2Str("lp_sensor"));

            string unit = Res2Str("sec");
            string msg_range = string.Format("{0}:1~250{1}", Res2Str("range"), unit);

            // The current value comes from recent_data[62]. Throughout this view recent_data is
            // indexed by register address minus 200, here 262 - 200 = 62, so another index would
            // hand the helper a different register's value.
            this.SetupControllerValue_MultiMatchedValue(sender, unit, (ushort)262, 1, msg_range, 1, 250, true, lvitems, this.controller.recent_data[62]);

        }

        /// <summary>
        /// ExpansionSVPressure Setup 
        /// 쳀첔챹 0 ~ 35.0
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupExpansionSVPressure_Click(object sender, RoutedEventArgs e)
        {
            // Registers 263 and 264 go through ParameterSetupControllerValue rather than
            // SetupControllerValue, with the same argument layout and the same scale-10 pairing
            // with UpdateUI's 0.1 factor.
            this.ParameterSetupControllerValue(sender, "K", 263, 10, string.Format("{0}:0~35.0K",
                Res2Str("range")), 0, 35);
        }

        /// <summary>
        /// ExpansionSVPressureDev Setup 
        /// 쳀첔챹 0.1 ~ 5.0
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupExpansionSVPressureDev_Click(object sender, RoutedEventArgs e)
        {
            this.ParameterSetupControllerValue(sender, "K", 264, 10, string.Format("{0}:0.1~5.0K",
               Res2Str("range")), 0.1, 5);
        }

        /// <summary>
        /// BypassValve Setup 
        /// 쳀첔챹 0, 1~360
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupBypassValve_Click(object sender, RoutedEventArgs e)
        {
            string unit = Res2Str("sec");
            string msg_range = string.Format("{0}:1~360{1}", Res2Str("range"), unit);

            // The bypass valve accepts 1 to 360 seconds, wider than the 1 to 250 of the other
            // delay settings; 0 is again "unused".
            this.SetupControllerValue_SingleMatchedValue(sender, unit, 265, 1, msg_range, 1, 360, true, 0, Res2Str("unused"));
        }

        /// <summary>
        /// CPCPressure Setup 
        /// 쳀첔챹 0 ~ 35.0
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupCPCPressure_Click(object sender, RoutedEventArgs e)
        {
            this.ParameterSetupControllerValue(sender, "K", 266, 10, string.Format("{0}:0~35.0K",
                Res2Str("range")), 0, 35);
        }

        /// <summary>
        /// CPCPressureDev Setup 
        /// 쳀첔챹 0.1 ~ 5.0
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupCPCPressureDev_Click(object sender, RoutedEventArgs e)
        {
            this.ParameterSetupControllerValue(sender, "K", 267, 10, string.Format("{0}:0.1~5.0K",
               Res2Str("range")), 0.1, 5);
        }

        /// <summary>
        /// CoolerFanRunType Setup
        /// 쳀첔챹 : Manual, Auto
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupCoolerFanRunType_Click(object sender, RoutedEventArgs e)
        {
            // Option list for register 268. Its codes must stay the ones UpdateUI decodes: 0
            // manual, 1 auto.
            ListValueItems lvitems = new ListValueItems();
            lvitems.Add(0, Res2Str("manual"));
            lvitems.Add(1, Res2Str("auto"));

            // recent_data[68] is register 268's current code (268 - 200).
            this.SetupControllerListValue(sender, this.controller.recent_data[68], 268, true, lvitems);
        }

        /// <summary>
        /// CoolerFanRunStep Setup 
        /// 쳀첔챹 1 ~ 4
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupCoolerFanRunStep_Click(object sender, RoutedEventArgs e)
        {
            string unit = Res2Str("step");
            string msg_range = string.Format("{0}:1~4{1}", Res2Str("range"), unit);
            // Step counts are whole numbers, written with scale 1 and limited to 1 to 4 steps.
            ParameterSetupControllerValue(sender, unit, 269, 1, msg_range, 1, 4);
        }

        /// <summary>
        /// CoolerFanTemper Setup 
        /// 쳀첔챹 -70.0 ~ 50.0
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupCoolerFanTemper_Click(object sender, RoutedEventArgs e)
        {
            this.ParameterSetupControllerValue(sender, "℃", 270, 10, string.Format("{0}:-70.0~50.0℃",
                Res2Str("range")), -70, 50);
        }

        /// <summary>
        /// CoolerFanTemperDev Setup 
        /// 쳀첔챹 0.1 ~ 10.0
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupCoolerFanTemperDev_Click(object sender, RoutedEventArgs e)
        {
            this.ParameterSetupControllerValue(sender, "℃", 271, 10, string.Format("{0}:0.1~10.0℃",
               Res2Str("range")), 0.1, 10);
        }

        /// <summary>
        /// CoolerFanStepDelay Setup 
        /// 쳀첔챹 0, 1 ~ 250
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupCoolerFanStepDelay_Click(object sender, RoutedEventArgs e)
        {
            string unit = Res2Str("sec");
            string msg_range = string.Format("{0}:1~250{1}", Res2Str("range"), unit);

            this.SetupControllerValue_SingleMatchedValue(sender, unit, 272, 1, msg_range, 1, 250, true, 0, Res2Str("unused"));
        }

        /// <summary>
        /// CondenserFanOutput Setup
        /// 쳀첔챹 : Step, Step + Proportion. Proportion
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupCondenserFanOutput_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems lvitems = new ListValueItems();
            lvitems.Add(0, Res2Str("step"));
            lvitems.Add(1, Res2Str("step_prop"));
            lvitems.Add(2, Res2Str("proportion"));

            // recent_data[73] holds register 273's current code; the three list codes match
            // UpdateUI's decoding.
            this.SetupControllerListValue(sender, this.controller.recent_data[73], 273, true, lvitems);
        }

        /// <summary>
        /// CondenserFanStep Setup 
        /// 쳀첔챹 1 ~ 3
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupCondenserFanStep_Click(object sender, RoutedEventArgs e)
        {
            string unit = Res2Str("step");
            string msg_range = string.Format("{0}:1~3{1}", Res2Str("range"), unit);

            this.ParameterSetupControllerValue(sender, unit, 274, 1, msg_range, 1, 3);
        }

        /// <summary>
        /// CondenserFanTopHighTemperHP Setup 
        /// 쳀첔챹 0 ~ 35.0
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupCondenserFanHighTemperHP_Click(object sender, RoutedEventArgs e)
        {
            this.ParameterSetupControllerValue(sender, "K", 275, 10, string.Format("{0}:0~35.0K",
                Res2Str("range")), 0, 35);
        }

        /// <summary>
        /// CondenserFanTopHighTemperHP Setup 
        /// 쳀첔챹 0.1 ~ 5.0
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupCondenserFanHighTemperHPDev_Click(object sender, RoutedEventArgs e)
        {
            this.ParameterSetupControllerValue(sender, "K", 276, 10, string.Format("{0}:0.1~5.0K",
               Res2Str("range")), 0.1, 5);
        }

        /// <summary>
        /// CondenserFanShiftType Setup
        /// 쳀첔챹 : Sequencial, Runtime
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupCondenserFanShift_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems lvitems = new ListValueItems();
            lvitems.Add(0, Res2Str("sequencial"));
            lvitems.Add(1, Res2Str("runtime"));

            // recent_data[77] is register 277 (277 - 200), shown by UpdateUI as sequencial for 0
            // and runtime for 1.
            this.SetupControllerListValue(sender, this.controller.recent_data[77], 277, true, lvitems);
        }

        /// <summary>
        /// DefrostType Setup
        /// 쳀첔챹 : Natural, Heater
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupDefrostType_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems lvitems = new ListValueItems();
            lvitems.Add(0, Res2Str("natural"));
            lvitems.Add(1, Res2Str("heater"));

            // recent_data[78] is register 278, shown by UpdateUI as natural for 0 and heater for
            // 1.
            this.SetupControllerListValue(sender, this.controller.recent_data[78], 278, true, lvitems);
        }

        /// <summary>
        /// DefrostCycle Setup 
        /// 쳀첔챹 1 ~ 24
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupDefrostCycle_Click(object sender, RoutedEventArgs e)
        {
            string unit = Res2Str("hours");
            string msg_range = string.Format("{0}:1~24{1}", Res2Str("range"), unit);
            this.ParameterSetupControllerValue(sender, unit, 279, 1, msg_range, 1, 24);
        }

        /// <summary>
        /// DefrostTime Setup 
        /// 쳀첔챹 1 ~ 60
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupDefrostTime_Click(object sender, RoutedEventArgs e)
        {
            string unit = Res2Str("minute");
            string msg_range = string.Format("{0}:1~60{1}", Res2Str("range"), unit);
            this.ParameterSetupControllerValue(sender, unit, (ushort)280, 1, msg_range, 1, 60);
        }

        /// <summary>
        /// DefrostEndTemper Setup 
        /// 쳀첔챹 unused, -70.1 ~ 50.0
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupDefrostEndTemper_Click(object sender, RoutedEventArgs e)
        {
            string unit = "℃";
            string msg_range = string.Format("{0}:-70.1~50.0℃", Res2Str("range"));

            // -70.1 times the scale 10 is -701, the same raw value used as the "unused" preset.
            // The lowest value in the stated range and "unused" therefore share one raw code, and
            // UpdateUI shows -701 as "unused".
            this.SetupControllerValue_SingleMatchedValue(sender, unit, (ushort)366, 10, msg_range, -70.1, 50, true, -701, Res2Str("unused"));
        }

        /// <summary>
        /// DefrostAirblowDelay Setup 
        /// 쳀첔챹 0, 1 ~ 250
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupDefrostAirblowDelay_Click(object sender, RoutedEventArgs e)
        {
            string unit = Res2Str("sec");
            string msg_range = string.Format("{0}:1~250{1}", Res2Str("range"), unit);

            this.SetupControllerValue_SingleMatchedValue(sender, unit, 281, 1, msg_range, 1, 250, true, 0, Res2Str("unused"));
        }

        /// <summary>
        /// DefrostCoolingDelay Setup 
        /// 쳀첔챹 0, 1 ~ 250
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupDefrostCoolingDelay_Click(object sender, RoutedEventArgs e)
        {
            string unit = Res2Str("sec");
            string msg_range = string.Format("{0}:1~250{1}", Res2Str("range"), unit);

            this.SetupControllerValue_SingleMatchedValue(sender, unit, 282, 1, msg_range, 1, 250, true, 0, Res2Str("unused"));
        }

        /// <summary>
        /// DefrostHighTemperAlarm Setup 
        /// 쳀첔챹 0, 1 ~ 250
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupDefrostHighTemperAlarm_Click(object sender, RoutedEventArgs e)
        {
            string unit = Res2Str("minute");
            string msg_range = string.Format("{0}:1~250{1}", Res2Str("range"), unit);

            this.SetupControllerValue_SingleMatchedValue(sender, unit, 283, 1, msg_range, 1, 250, true, 0, Res2Str("unused"));
        }

        /// <summary>
        /// AlarmComp Setup 
        /// 쳀첔챹 0, 1 ~ 250
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupAlarmComp_Click(object sender, RoutedEventArgs e)
        {
            string unit = Res2Str("sec");
            string msg_range = string.Format("{0}:1~250{1}", Res2Str("range"), unit);

            // The same seconds value goes to both 286 and 289. UpdateUI reads only 286, so the
            // display reflects the first address in the array.
            this.SetupControllerValue_SingleMatchedValueMultiAddr(sender, unit, new ushort[] { 286, 289 }, 1, msg_range, 1, 250, true, 0, Res2Str("unused"));
        }

        /// <summary>
        /// AlarmINT Setup 
        /// 쳀첔챹 0, 1 ~ 250
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupAlarmINT_Click(object sender, RoutedEventArgs e)
        {
            string unit = Res2Str("sec");
            string msg_range = string.Format("{0}:1~250{1}", Res2Str("range"), unit);

            this.SetupControllerValue_SingleMatchedValueMultiAddr(sender, unit, new ushort[] { 287, 290 }, 1, msg_range, 1, 250, true, 0, Res2Str("unused"));
        }

        /// <summary>
        /// AlarmOP Setup 
        /// 쳀첔챹 0, 1 ~ 250
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupAlarmOP_Click(object sender, RoutedEventArgs e)
        {
            string unit = Res2Str("sec");
            string msg_range = string.Format("{0}:1~250{1}", Res2Str("range"), unit);

            this.SetupControllerValue_SingleMatchedValueMultiAddr(sender, unit, new ushort[] { 288, 291 }, 1, msg_range, 1, 250, true, 0, Res2Str("unused"));
        }

        /// <summary>
        /// AlarmDefrost Setup 
        /// 쳀첔챹 0, 1 ~ 250
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupAlarmDefrost_Click(object sender, RoutedEventArgs e)
        {
            string unit = Res2Str("sec");
            string msg_range = string.Format("{0}:1~250{1}", Res2Str("range"), unit);

            this.SetupControllerValue_SingleMatchedValue(sender, unit, 292, 1, msg_range, 1, 250, true, 0, Res2Str("unused"));
        }

        /// <summary>
        /// AlarmCoolerFan Setup 
        /// 쳀첔챹 0, 1 ~ 250
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupAlarmCoolerFan_Click(object sender, RoutedEventArgs e)
        {
            string unit = Res2Str("sec");
            string msg_range = string.Format("{0}:1~250{1}", Res2Str("range"), unit);

            // One value is written to the four addresses 293 to 296; only 293 is displayed by
            // UpdateUI.
            this.SetupControllerValue_SingleMatchedValueMultiAddr(sender, unit, new ushort[] { 293, 294, 295, 296 }, 1, msg_range, 1, 250, true, 0, Res2Str("unused"));
        }

        /// <summary>
        /// AlarmCondenserFan Setup 
        /// 쳀첔챹 0, 1 ~ 250
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupAlarmCondenserFan_Click(object sender, RoutedEventArgs e)
        {
            string unit = Res2Str("sec");
            string msg_range = string.Format("{0}:1~250{1}", Res2Str("range"), unit);

            // One value is written to the three addresses 297 to 299; only 297 is displayed by
            // UpdateUI.
            this.SetupControllerValue_SingleMatchedValueMultiAddr(sender, unit, new ushort[] { 297, 298,299 }, 1, msg_range, 1, 250, true, 0, Res2Str("unused"));
        }

        /// <summary>
        /// AlarmRemote Setup 
        /// 쳀첔챹 0, 1 ~ 250
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupAlarmRemote_Click(object sender, RoutedEventArgs e)
        {
            string unit = Res2Str("sec");
            string msg_range = string.Format("{0}:1~250{1}", Res2Str("range"), unit);

            this.SetupControllerValue_SingleMatchedValue(sender, unit, 303, 1, msg_range, 1, 250, true, 0, Res2Str("unused"));
        }

        /// <summary>
        /// AlarmHighTemper Setup 
        /// 쳀첔챹 -80.0 ~ 100.0
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupAlarmHighTemper_Click(object sender, RoutedEventArgs e)
        {
            string msg_range = string.Format("{0}:-80.0~100.0℃", Res2Str("range"));

            // The "unused" choice is -80.1, just below the -80.0 minimum. The preset is written
            // unscaled, so it is given as the raw -801 that UpdateUI turns back into "unused".
            this.SetupControllerValue_SingleMatchedValue(sender, "℃", 304, 10, msg_range, -80, 100, true, -801, Res2Str("unused"));
        }

        /// <summary>
        /// AlarmLowTemper Setup 
        /// 쳀첔챹 -80.0 ~ 100.0
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupAlarmLowTemper_Click(object sender, RoutedEventArgs e)
        {
            // Register 305 uses the same -801 "unused" code and the same -80 to 100 range as
            // register 304 above.
            string msg_range = string.Format("{0}:-80.0~100.0℃", Res2Str("range"));

            this.SetupControllerValue_SingleMatchedValue(sender, "℃", 305, 10, msg_range, -80, 100, true, -801, Res2Str("unused"));
        }

        /// <summary>
        /// AlarmHighTemperHP Setup 
        /// 쳀첔챹 0 ~ 35.0
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupAlarmHighTemperHP_Click(object sender, RoutedEventArgs e)
        {
            string msg_range = string.Format("{0}:0~35.0K", Res2Str("range"));

            // The "unused" choice is -0.1, just below the 0 minimum. The preset is written unscaled,
            // so it is given as the raw -1 that UpdateUI shows as "unused" for registers 306 to 309.
            this.SetupControllerValue_SingleMatchedValue(sender, "K", 306, 10, msg_range, 0, 35, true, -1, Res2Str("unused"));
        }
        
        /// <summary>
        /// AlarmHighTemperLP Setup 
        /// 쳀첔챹 0 ~ 35.0
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupAlarmHighTemperLP_Click(object sender, RoutedEventArgs e)
        {
            string msg_range = string.Format("{0}:0~35.0K", Res2Str("range"));

            // Register 307 uses the same raw -1 "unused" code as 306, within the same 0 to 35
            // range.
            this.SetupControllerValue_SingleMatchedValue(sender, "K", 307, 10, msg_range, 0, 35, true, -1, Res2Str("unused"));
        }

        /// <summary>
        /// AlarmLowTemperHP Setup 
        /// 쳀첔챹 0 ~ 35.0
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupAlarmLowTemperHP_Click(object sender, RoutedEventArgs e)
        {
            string msg_range = string.Format("{0}:0~35.0K", Res2Str("range"));

            this.SetupControllerValue_SingleMatchedValue(sender, "K", 308, 10, msg_range, 0, 35, true, -1, Res2Str("unused"));
        }

        /// <summary>
        /// AlarmLowTemperLP Setup 
        /// 쳀첔챹 0 ~ 35.0
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupAlarmLowTemperLP_Click(object sender, RoutedEventArgs e)
        {
            string msg_range = string.Format("{0}:0~35.0K", Res2Str("range"));

            this.SetupControllerValue_SingleMatchedValue(sender, "K", 309, 10, msg_range, 0, 35, true, -1, Res2Str("unused"));
        }

        /// <summary>
        /// AlarmHighTemperDischargeOverTemper Setup 
        /// 쳀첔챹 0, 0.1 ~ 150.0
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupAlarmHighTemperDischargeOverTemper_Click(object sender, RoutedEventArgs e)
        {
            string msg_range = string.Format("{0}:0.1~150.0℃", Res2Str("range"));

            // For 367 and 368 the "unused" preset is 0 and the minimum is 0.1, so raw 0 never
            // stands for a real setting; UpdateUI shows it as "unused".
            this.SetupControllerValue_SingleMatchedValue(sender, "℃", 367, 10, msg_range, 0.1, 150, true, 0, Res2Str("unused"));
        }

        /// <summary>
        /// AlarmLowTemperDischargeOverTemper Setup 
        /// 쳀첔챹 0, 0.1 ~ 150.0
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupAlarmLowTemperDischargeOverTemper_Click(object sender, RoutedEventArgs e)
        {
            string msg_range = string.Format("{0}:0.1~150.0℃", Res2Str("range"));

            this.SetupControllerValue_SingleMatchedValue(sender, "℃", 368, 10, msg_range, 0.1, 150, true, 0, Res2Str("unused"));
        }

        /// <summary>
        /// CashcadeCal Setup 
        /// 쳀첔챹 -9.9 ~ 9.9
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupCashcadeCal_Click(object sender, RoutedEventArgs e)
        {
            // Calibration offsets allow ±9.9 in display units, which is raw -99 to 99 at a scale
            // of 10.
            this.ParameterSetupControllerValue(sender, "℃", 363, 10, string.Format("{0}:-9.9~9.9℃",
                Res2Str("range")), -9.9, 9.9);
        }

        /// <summary>
        /// RoomTemperCal Setup 
        /// 쳀첔챹 -9.9 ~ 9.9
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupRoomTemperCal_Click(object sender, RoutedEventArgs e)
        {
            this.ParameterSetupControllerValue(sender, "℃", 364, 10, string.Format("{0}:-9.9~9.9℃",
                Res2Str("range")), -9.9, 9.9);
        }

        /// <summary>
        /// DefrostTemperCal Setup 
        /// 쳀첔챹 -9.9 ~ 9.9
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupDefrostTemperCal_Click(object sender, RoutedEventArgs e)
        {
            this.ParameterSetupControllerValue(sender, "℃", 365, 10, string.Format("{0}:-9.9~9.9℃",
                Res2Str("range")), -9.9, 9.9);
        }

        /// <summary>
        /// HighTemperHPCal Setup 
        /// 쳀첔챹 -10.0 ~ 10.0
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupHighTemperHPCal_Click(object sender, RoutedEventArgs e)
        {
            // HP/LP calibration allows ±10.0 in display units, which is raw -100 to 100 at a scale
            // of 10, as UpdateUI reads register 318 back in tenths.
            this.ParameterSetupControllerValue(sender, "K", 318, 10, string.Format("{0}:-10.0~10.0℃",
                Res2Str("range")), -10, 10);
        }

        /// <summary>
        /// HighTemperLPCal Setup 
        /// 쳀첔챹 -10.0 ~ 10.0
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupHighTemperLPCal_Click(object sender, RoutedEventArgs e)
        {
            this.ParameterSetupControllerValue(sender, "K", 319, 10, string.Format("{0}:-10.0~10.0℃",
                Res2Str("range")), -10, 10);
        }

        /// <summary>
        /// LowTemperHPCal Setup 
        /// 쳀첔챹 -10.0 ~ 10.0
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupLowTemperHPCal_Click(object sender, RoutedEventArgs e)
        {
            this.ParameterSetupControllerValue(sender, "K", 320, 10, string.Format("{0}:-10.0~10.0℃",
                Res2Str("range")), -10, 10);
        }

        /// <summary>
        /// LowTemperLPCal Setup 
        /// 쳀첔챹 -10.0 ~ 10.0
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupLowTemperLPCal_Click(object sender, RoutedEventArgs e)
        {
            this.ParameterSetupControllerValue(sender, "K", 321, 10, string.Format("{0}:-10.0~10.0℃",
                Res2Str("range")), -10, 10);
        }

        /// <summary>
        /// HighTemperDischargeCal Setup 
        /// 쳀첔챹 -9.9 ~ 9.9
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupHighTemperDischargeCal_Click(object sender, RoutedEventArgs e)
        {
            this.ParameterSetupControllerValue(sender, "℃", 322, 10, string.Format("{0}:-9.9~9.9℃",
                Res2Str("range")), -9.9, 9.9);
        }

        /// <summary>
        /// LowTemperDischargeCal Setup 
        /// 쳀첔챹 -9.9 ~ 9.9
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupLowTemperDischargeCal_Click(object sender, RoutedEventArgs e)
        {
            this.ParameterSetupControllerValue(sender, "℃", 323, 10, string.Format("{0}:-9.9~9.9℃",
                Res2Str("range")), -9.9, 9.9);
        }

        /// <summary>
        /// AO1Cal Setup 
        /// 쳀첔챹 -5.0 ~ 5.0%
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupAO1Cal_Click(object sender, RoutedEventArgs e)
        {
            // Scale 1 matches UpdateUI, which shows register 349 without scaling.
            this.ParameterSetupControllerValue(sender, "%", 349, 1, string.Format("{0}:-5.0~5.0%",
                Res2Str("range")), -5, 5);
        }

        /// <summary>
        /// AO2Cal Setup 
        /// 쳀첔챹 -5.0 ~ 5.0%
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupAO2Cal_Click(object sender, RoutedEventArgs e)
        {
            this.ParameterSetupControllerValue(sender, "%", 350, 1, string.Format("{0}:-5.0~5.0%",
                Res2Str("range")), -5, 5);
        }

        /// <summary>
        /// Opens the weekly schedule dialog prefilled from recent_data. After it closes with a true
        /// result, only the registers whose value changed are written. The registers are 326 for
        /// the master flag, 328 to 334 for the Sunday to Saturday enable flags, 335 to 341 for
        /// start times and 342 to 348 for end times, each read from recent_data at address minus
        /// 200.
        /// </summary>
        private void btnSetupSchedule_Click(object sender, RoutedEventArgs e)
        {
            //  창 띄우기
            SetupWindows.ScheduleWndForHVAC schdWnd = new SetupWindows.ScheduleWndForHVAC();
            // Becomes true after the first write, and then decides that later writes leave out
            // change_name, so the change text goes only with the first changed register.
            bool changeValue = false;

            // Index 0 is the master schedule flag and indexes 1 to 7 are Sunday to Saturday, so
            // day flags sit one index higher than in the time arrays.
            bool[] bPrevSelect = new bool[8];
            // Indexes 0 to 6 hold the Sunday to Saturday combo indexes as loaded; they are
            // compared after the dialog closes to find changes.
            int[] nPrevStartTime = new int[7];
            int[] nPrevEndTime = new int[7];

            //  쌰챹 좾왇 찌
            if (this.controller.recent_data[126] > 0)
            {
                // Any nonzero register value counts as enabled. The loaded state is remembered so
                // that an untouched checkbox causes no write.
                schdWnd.chkUseSchedule.IsChecked = true;
                bPrevSelect[0] = true;
            }


            if (this.controller.recent_data[128] > 0)
            {
                schdWnd.chkSundayUse.IsChecked = true;
                bPrevSelect[1] = true;
            }
            // The stored register value is used directly as SelectedIndex, so the combo items must
            // be ordered to match the controller's time codes. The write-back below casts
            // SelectedIndex back to the register value.
            schdWnd.cmbSundayStartTime.SelectedIndex = this.controller.recent_data[135];
            schdWnd.cmbSundayEndTime.SelectedIndex = this.controller.recent_data[142];
            // The baseline is read back from the combo rather than from recent_data, so the later
            // comparison starts from the index the combo actually holds.
            nPrevStartTime[0] = schdWnd.cmbSundayStartTime.SelectedIndex;
            nPrevEndTime[0] = schdWnd.cmbSundayEndTime.SelectedIndex;

            if (this.controller.recent_data[129] > 0)
            {
                schdWnd.chkMondayUse.IsChecked = true;
                bPrevSelect[2] = true;
            }
            schdWnd.cmbMondayStartTime.SelectedIndex = this.controller.recent_data[136];
            schdWnd.cmbMondayEndTime.SelectedIndex = this.controller.recent_data[143];
            nPrevStartTime[1] = schdWnd.cmbMondayStartTime.SelectedIndex;
            nPrevEndTime[1] = schdWnd.cmbMondayEndTime.SelectedIndex;

            if (this.controller.recent_data[130] > 0)
            {
                schdWnd.chkTuesdayUse.IsChecked = true;
                bPrevSelect[3] = true;
            }
            schdWnd.cmbTuesdayStartTime.SelectedIndex = this.controller.recent_data[137];
            schdWnd.cmbTuesdayEndTime.SelectedIndex = this.controller.recent_data[144];
            nPrevStartTime[2] = schdWnd.cmbTuesdayStartTime.SelectedIndex;
            nPrevEndTime[2] = schdWnd.cmbTuesdayEndTime.SelectedIndex;

            if (this.controller.recent_data[131] > 0)
            {
                schdWnd.chkWednsdayUse.IsChecked = true;
                bPrevSelect[4] = true;
            }
            schdWnd.cmbWednsdayStartTime.SelectedIndex = this.controller.recent_data[138];
            schdWnd.cmbWednsdayEndTime.SelectedIndex = this.controller.recent_data[145];
            nPrevStartTime[3] = schdWnd.cmbWednsdayStartTime.SelectedIndex;
            nPrevEndTime[3] = schdWnd.cmbWednsdayEndTime.SelectedIndex;

            if (this.controller.recent_data[132] > 0)
            {
                schdWnd.chkThursdayUse.IsChecked = true;
                bPrevSelect[5] = true;
            }
            schdWnd.cmbThursdayStartTime.SelectedIndex = this.controller.recent_data[139];
            schdWnd.cmbThursdayEndTime.SelectedIndex = this.controller.recent_data[146];
            nPrevStartTime[4] = schdWnd.cmbThursdayStartTime.SelectedIndex;
            nPrevEndTime[4] = schdWnd.cmbThursdayEndTime.SelectedIndex;

            if (this.controller.recent_data[133] > 0)
            {
                schdWnd.chkFridayUse.IsChecked = true;
                bPrevSelect[6] = true;
            }
            schdWnd.cmbFridayStartTime.SelectedIndex = this.controller.recent_data[140];
            schdWnd.cmbFridayEndTime.SelectedIndex = this.controller.recent_data[147];
            nPrevStartTime[5] = schdWnd.cmbFridayStartTime.SelectedIndex;
            nPrevEndTime[5] = schdWnd.cmbFridayEndTime.SelectedIndex;

            if (this.controller.recent_data[134] > 0)
            {
                schdWnd.chkSaturdayUse.IsChecked = true;
                bPrevSelect[7] = true;
            }
            schdWnd.cmbSaturdayStartTime.SelectedIndex = this.controller.recent_data[141];
            schdWnd.cmbSaturdayEndTime.SelectedIndex = this.controller.recent_data[148];
            nPrevStartTime[6] = schdWnd.cmbSaturdayStartTime.SelectedIndex;
            nPrevEndTime[6] = schdWnd.cmbSaturdayEndTime.SelectedIndex;

            // Only a true dialog result goes on; a cancelled dialog writes nothing. The authority
            // and running checks come after the dialog, so a user can open and edit it, but
            // nothing is written when either check fails.
            if (schdWnd.ShowDialog().Value)
            {
                // NORMAL users may not write, and the edits made in the dialog are dropped.
                if (this.OwnerAuthority == UserAuthority.NORMAL)
                {
                    MessageBox.Show(Res2Str("cant_set_value_unauth_user"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Error);
                    return;
                }

                // Schedule changes are refused while the controller reports that it is running.
                if (this.controller.IsRunning)
                {
                    MessageBox.Show(Res2Str("cant_change_on_running"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Error);
                    return;
                }

                //  Setup Data 쩠
                ushort value = 0;
                ushort addr;
                // Localized change text, attached only to the first register written in this
                // session.
                string change_name = Res2Str("changed_schedule");

                //  spts::쌷쮩::HVAC::쌷쭭::Schedule (0:Unused, 1:Weekly)
                #region Change Schedule Use
                addr = 326;
                // Master flag 326 is written as 1 or 0, and only when the checkbox differs from
                // what recent_data[126] gave. It is the first possible write, so when written it
                // carries change_name.
                if (bPrevSelect[0] != schdWnd.chkUseSchedule.IsChecked.Value)
                {
                    this.SetValueForController(addr, schdWnd.chkUseSchedule.IsChecked.Value ? (double)1 : (double)0, change_name);
                    changeValue = true;
                }
                #endregion Change Schedule Use

                //  spts::HVAC::Schedule::Sunday::StartTime
                #region Sunday Start time
                addr = 335;
                // Start times are checked in Sunday to Saturday order and written to 335..341 only
                // if the combo index changed. Example: Monday loaded at index 8 and left there
                // writes nothing; moved to 9, it writes 9 to register 336.
                if (nPrevStartTime[0] != schdWnd.cmbSundayStartTime.SelectedIndex)
                {
                    value = (ushort)schdWnd.cmbSundayStartTime.SelectedIndex;
                    // The first write of the session carries change_name; every later one uses the
                    // two-argument overload.
                    if (changeValue)
                        this.SetValueForController(addr, value);
                    else
                        this.SetValueForController(addr, value, change_name);
                    // Set after the write, so the remaining start times, the end times and the day
                    // flags omit the change text.
                    changeValue = true;
                }
                #endregion Sunday Start time

                //  spts::HVAC::Schedule::Monday::StartTime
                #region Monday Start time
                addr = 336;
                if (nPrevStartTime[1] != schdWnd.cmbMondayStartTime.SelectedIndex)
                {
                    value = (ushort)schdWnd.cmbMondayStartTime.SelectedIndex;
                    if (changeValue)
                        this.SetValueForController(addr, value);
                    else
                        this.SetValueForController(addr, value, change_name);
                    changeValue = true;
                }
                #endregion Monday Start time

                //  spts::HVAC::Schedule::Tuesday::StartTime
                #region Tuesday Start time
                addr = 337;
                if (nPrevStartTime[2] != schdWnd.cmbTuesdayStartTime.SelectedIndex)
                {
                    value = (ushort)schdWnd.cmbTuesdayStartTime.SelectedIndex;
                    if (changeValue)
                        this.SetValueForController(addr, value);
                    else
                        this.SetValueForController(addr, value, change_name);
                    changeValue = true;
                }
                #endregion Tuesday Start time

                //  spts::HVAC::Schedule::Wednsday::StartTime
                #region Wednsday Start time
                addr = 338;
                if (nPrevStartTime[3] != schdWnd.cmbWednsdayStartTime.SelectedIndex)
                {
                    value = (ushort)schdWnd.cmbWednsdayStartTime.SelectedIndex;
                    if (changeValue)
                        this.SetValueForController(addr, value);
                    else
                        this.SetValueForController(addr, value, change_name);
                    changeValue = true;
                }
                #endregion Wednsday Start time

                //  spts::HVAC::Schedule::Thursday::StartTime
                #region Thursday Start time
                addr = 339;
                if (nPrevStartTime[4] != schdWnd.cmbThursdayStartTime.SelectedIndex)
                {
                    value = (ushort)schdWnd.cmbThursdayStartTime.SelectedIndex;
                    if (changeValue)
                        this.SetValueForController(addr, value);
                    else
                        this.SetValueForController(addr, value, change_name);
                    changeValue = true;
                }
                #endregion Thursday Start time

                //  spts::HVAC::Schedule::Friday::StartTime
                #region Friday Start time
                addr = 340;
                if (nPrevStartTime[5] != schdWnd.cmbFridayStartTime.SelectedIndex)
                {
                    value = (ushort)schdWnd.cmbFridayStartTime.SelectedIndex;
                    if (changeValue)
                        this.SetValueForController(addr, value);
                    else
                        this.SetValueForController(addr, value, change_name);
                    changeValue = true;
                }
                #endregion Friday Start time

                //  spts::HVAC::Schedule::Saturday::StartTime
                #region Saturday Start time
                addr = 341;
                if (nPrevStartTime[6] != schdWnd.cmbSaturdayStartTime.SelectedIndex)
                {
                    value = (ushort)schdWnd.cmbSaturdayStartTime.SelectedIndex;
                    if (changeValue)
                        this.SetValueForController(addr, value);
                    else
                        this.SetValueForController(addr, value, change_name);
                    changeValue = true;
                }
                #endregion Saturday Start time

                //  spts::HVAC::Schedule::Sunday::EndTime
                #region Sunday End time
                addr = 342;
                // End times follow in the same order to 342..348, with the same only-if-changed
                // rule.
                if (nPrevEndTime[0] != schdWnd.cmbSundayEndTime.SelectedIndex)
                {
                    value = (ushort)schdWnd.cmbSundayEndTime.SelectedIndex;
                    if (changeValue)
                        this.SetValueForController(addr, value);
                    else
                        this.SetValueForController(addr, value, change_name);
                    changeValue = true;
                }
                #endregion Sunday End time

                //  spts::HVAC::Schedule::Monday::EndTime
                #region Monday End time
                addr = 343;
                if (nPrevEndTime[1] != schdWnd.cmbMondayEndTime.SelectedIndex)
                {
                    value = (ushort)schdWnd.cmbMondayEndTime.SelectedIndex;
                    if (changeValue)
                        this.SetValueForController(addr, value);
                    else
                        this.SetValueForController(addr, value, change_name);
                    changeValue = true;
                }
                #endregion Monday End time

                //  spts::HVAC::Schedule::Tuesday::EndTime
                #region Tuesday End time
                addr = 344;
                if (nPrevEndTime[2] != schdWnd.cmbTuesdayEndTime.SelectedIndex)
                {
                    value = (ushort)schdWnd.cmbTuesdayEndTime.SelectedIndex;
                    if (changeValue)
                        this.SetValueForController(addr, value);
                    else
                        this.SetValueForController(addr, value, change_name);
                    changeValue = true;
                }
                #endregion Tuesday End time

                //  spts::HVAC::Schedule::Wednsday::EndTime
                #region Wednsday End time
                addr = 345;
                if (nPrevEndTime[3] != schdWnd.cmbWednsdayEndTime.SelectedIndex)
                {
                    value = (ushort)schdWnd.cmbWednsdayEndTime.SelectedIndex;
                    if (changeValue)
                        this.SetValueForController(addr, value);
                    else
                        this.SetValueForController(addr, value, change_name);
                    changeValue = true;
                }
                #endregion Wednsday End time

                //  spts::HVAC::Schedule::Thursday::EndTime
                #region Thursday End time
                addr = 346;
                if (nPrevEndTime[4] != schdWnd.cmbThursdayEndTime.SelectedIndex)
                {
                    value = (ushort)schdWnd.cmbThursdayEndTime.SelectedIndex;
                    if (changeValue)
                        this.SetValueForController(addr, value);
                    else
                        this.SetValueForController(addr, value, change_name);
                    changeValue = true;
                }
                #endregion Thursday End time

                //  spts::HVAC::Schedule::Friday::EndTime
                #region Friday End time
                addr = 347;
                if (nPrevEndTime[5] != schdWnd.cmbFridayEndTime.SelectedIndex)
                {
                    value = (ushort)schdWnd.cmbFridayEndTime.SelectedIndex;
                    if (changeValue)
                        this.SetValueForController(addr, value);
                    else
                        this.SetValueForController(addr, value, change_name);
                    changeValue = true;
                }
                #endregion Friday End time

                //  spts::HVAC::Schedule::Saturday::EndTime
                #region Saturday End time
                addr = 348;
                if (nPrevEndTime[6] != schdWnd.cmbSaturdayEndTime.SelectedIndex)
                {
                    value = (ushort)schdWnd.cmbSaturdayEndTime.SelectedIndex;
                    if (changeValue)
                        this.SetValueForController(addr, value);
                    else
                        this.SetValueForController(addr, value, change_name);
                    changeValue = true;
                }
                #endregion Saturday End time

                //  spts::HVAC::Schedule::Sunday::Use
                #region Sunday Use
                addr = 328;
                // Day enable flags are written last, to 328..334, as 1 or 0. bPrevSelect[1] is
                // Sunday because index 0 holds the master flag.
                if (bPrevSelect[1] != schdWnd.chkSundayUse.IsChecked.Value)
                {
                    value = (ushort)((schdWnd.chkSundayUse.IsChecked.Value ? 1 : 0));
                    if (changeValue)
                        this.SetValueForController(addr, value);
                    else
                        this.SetValueForController(addr, value, change_name);
                    changeValue = true;
                }
                #endregion Sunday Use

                //  spts::HVAC::Schedule::Monday::Use
                #region Monday Use
                addr = 329;
                if (bPrevSelect[2] != schdWnd.chkMondayUse.IsChecked.Value)
                {
                    value = (ushort)((schdWnd.chkMondayUse.IsChecked.Value ? 1 : 0));
                    if (changeValue)
                        this.SetValueForController(addr, value);
                    else
                        this.SetValueForController(addr, value, change_name);
                    changeValue = true;
                }
                #endregion Monday Use

                //  spts::HVAC::Schedule::Tuesday::Use
                #region Tuesday Use
                addr = 330;
                if (bPrevSelect[3] != schdWnd.chkTuesdayUse.IsChecked.Value)
                {
                    value = (ushort)((schdWnd.chkTuesdayUse.IsChecked.Value ? 1 : 0));
                    if (changeValue)
                        this.SetValueForController(addr, value);
                    else
                        this.SetValueForController(addr, value, change_name);
                    changeValue = true;
                }
                #endregion Tuesday Use

                //  spts::HVAC::Schedule::Wednsday::Use
                #region Wednsday Use
                addr = 331;
                if (bPrevSelect[4] != schdWnd.chkWednsdayUse.IsChecked.Value)
                {
                    value = (ushort)((schdWnd.chkWednsdayUse.IsChecked.Value ? 1 : 0));
                    if (changeValue)
                        this.SetValueForController(addr, value);
                    else
                        this.SetValueForController(addr, value, change_name);
                    changeValue = true;
                }
                #endregion Wednsday Use

                //  spts::HVAC::Schedule::Thursday::Use
                #region Thursday Use
                addr = 332;
                if (bPrevSelect[5] != schdWnd.chkThursdayUse.IsChecked.Value)
                {
                    value = (ushort)((schdWnd.chkThursdayUse.IsChecked.Value ? 1 : 0));
                    if (changeValue)
                        this.SetValueForController(addr, value);
                    else
                        this.SetValueForController(addr, value, change_name);
                    changeValue = true;
                }
                #endregion Thursday Use

                //  spts::HVAC::Schedule::Friday::Use
                #region Friday Use
                addr = 333;
                if (bPrevSelect[6] != schdWnd.chkFridayUse.IsChecked.Value)
                {
                    value = (ushort)((schdWnd.chkFridayUse.IsChecked.Value ? 1 : 0));
                    if (changeValue)
                        this.SetValueForController(addr, value);
                    else
                        this.SetValueForController(addr, value, change_name);
                    changeValue = true;
                }
                #endregion Friday Use

                //  spts::HVAC::Schedule::Saturday::Use
                #region Saturday Use
                addr = 334;
                // Saturday is the final possible write, so changeValue is not updated after it.
                if (bPrevSelect[7] != schdWnd.chkSaturdayUse.IsChecked.Value)
                {
                    value = (ushort)((schdWnd.chkSaturdayUse.IsChecked.Value ? 1 : 0));
                    if (changeValue)
                        this.SetValueForController(addr, value);
                    else
                        this.SetValueForController(addr, value, change_name);
                }
                #endregion Saturday Use
            }
        }
        #endregion HVAC 힙쌷

        #region OutputButton Setting
        /// <summary>
        /// Power 캣
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void imgPower_MouseUp(object sender, MouseButtonEventArgs e)
        {
            // Checked before recent_data is read, since the cached values come from controller.
            if (this.controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }

            // Power is bit 0x01 of register 244. Its current value is cached at recent_data[44]
            // (244 - 200), and UpdateUI draws the button from the same bit.
            ushort addr = 244;
            ushort preValue = (ushort)controller.recent_data[44];
            byte bChk = 0x01;

            // NORMAL users are stopped before any prompt is shown.
            if (this.OwnerAuthority == UserAuthority.NORMAL)
            {
                MessageBox.Show(Res2Str("cant_set_value_unauth_user"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }


            // The current state comes from the cached bit, not from the button image. The prompt
            // asks to stop when the bit is set and to start when it is clear.
            bool status = (preValue & bChk) > 0;

            MessageBoxResult result;
            if (status)
                result = MessageBox.Show(Res2Str("stop_run"), Res2Str("operation"), MessageBoxButton.YesNo, MessageBoxImage.Question);
            else
                result = MessageBox.Show(Res2Str("start_run"), Res2Str("operation"), MessageBoxButton.YesNo, MessageBoxImage.Question);

            if (result == MessageBoxResult.No)
                return;

            // The new state is the opposite of the cached one.
            status = !status;

            // Starts at 0 and gets bit 0x01 only when the new state is run, so the value written
            // is 0x01 or 0x00.
            ushort value = 0x00;
            if (status)
                value |= bChk;

            // The change text is the "operation" label, " : " and the "run" or "stop" label,
            // chosen from the new state.
            string strChange = string.Format("{0} : {1}", Res2Str("operation"), status ? Res2Str("run") : Res2Str("stop"));

            // SetValueForController reports success as a bool. Besides the register value it
            // receives a byte of 1 and the new state again as 1 or 0. Success shows the "applied"
            // notice.
            if (this.SetValueForController(addr, value, strChange, (byte)1, status ? (double)1 : (double)0))
            {
                MessageBox.Show(Res2Str("applied"), Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Information);
                return;
            }
            else
            {
                // On failure the message shown is XProtocolManager's DisplayErrMsg, so its text
                // depends on what the failed write left there.
                MessageBox.Show(XProtocolManager.Instance().DisplayErrMsg, Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        /// <summary>
        /// Forced defrost uses bit 0x02 of the same register 244 and its cached value
        /// recent_data[44]; SetupChangeDefrostValue does the rest of the change.
        /// </summary>
        private void imgForcedDefrosting_MouseUp(object sender, MouseButtonEventArgs e)
        {
            if (this.controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }

            SetupChangeDefrostValue((ushort)244, (ushort)controller.recent_data[44], (byte)0x02);
        }
        #endregion OutputButton Setting

        #region Init UI
        /// <summary>
        /// Resets every indicator and text field to off or blank. The LED and button helpers get 0
        /// as both data and mask, where UpdateUI passes a register byte and a single-bit mask. The
        /// chart collections are not cleared here; old points are trimmed only by a later
        /// UpdateRealtimeGraphCall.
        /// </summary>
        public override void InitializeUI()
        {
            this.SetImagePowerButton(this.imgPower , 0 , 0);
            this.SetImageDefrostButton(this.imgForcedDefrosting , 0 , 0);
            // Goes through UpdateState, so the style change is marshalled to the Border's thread
            // when this runs elsewhere.
            this.UpdateState(this.stateCooling, false);
            this.SetLEDForSystem(0, 0, imgOutputAlarm);
            this.SetLEDForSystem(0, 0, imgOutputBypassSV);
            this.SetLEDForSystem(0, 0, imgOutputCashCade1);
            this.SetLEDForSystem(0, 0, imgOutputCashCade2);
            this.SetLEDForSystem(0, 0, imgOutputCompHighTemper);
            this.SetLEDForSystem(0, 0, imgOutputCompLowTemper);
            this.SetLEDForSystem(0, 0, imgOutputCondenserFan1);
            this.SetLEDForSystem(0, 0, imgOutputCondenserFan2);
            this.SetLEDForSystem(0, 0, imgOutputCondenserFan3);
            this.SetLEDForSystem(0, 0, imgOutputCoolerFan1);
            this.SetLEDForSystem(0, 0, imgOutputCoolerFan2);
            this.SetLEDForSystem(0, 0, imgOutputCoolerFan3);
            this.SetLEDForSystem(0, 0, imgOutputCoolerFan4);
            this.SetLEDForSystem(0, 0, imgOutputCPC);
            this.SetLEDForSystem(0, 0, imgOutputDefrost);
            this.SetLEDForSystem(0, 0, imgOutputExpansionTankSV);
            this.SetLEDForSystem(0, 0, imgOutputLSV1);
            this.SetLEDForSystem(0, 0, imgOutputLSV2);
            this.SetLEDForWarning(0, 0, imgWarnCompHighTemper);
            this.SetLEDForWarning(0, 0, imgWarnCompLowTemper);
            this.SetLEDForWarning(0, 0, imgWarnCondenserFan1);
            this.SetLEDForWarning(0, 0, imgWarnCondenserFan2);
            this.SetLEDForWarning(0, 0, imgWarnCondenserFan3);
            this.SetLEDForWarning(0, 0, imgWarnCoolerFan1);
            this.SetLEDForWarning(0, 0, imgWarnCoolerFan2);
            this.SetLEDForWarning(0, 0, imgWarnCoolerFan3);
            this.SetLEDForWarning(0, 0, imgWarnCoolerFan4);
            this.SetLEDForWarning(0, 0, imgWarnDefrost);
            this.SetLEDForWarning(0, 0, imgWarnEvaporation2Sensor);
            this.SetLEDForWarning(0, 0, imgWarnHighTemper);
            this.SetLEDForWarning(0, 0, imgWarnHighTemperDischargeOverTemper);
            this.SetLEDForWarning(0, 0, imgWarnHighTemperDischargeSensor);
            this.SetLEDForWarning(0, 0, imgWarnHighTemperHP);
            this.SetLEDForWarning(0, 0, imgWarnHighTemperHPSensor);
            this.SetLEDForWarning(0, 0, imgWarnHighTemperLP);
            this.SetLEDForWarning(0, 0, imgWarnHighTemperLPSensor);
            this.SetLEDForWarning(0, 0, imgWarnInhale2Sensor);
            this.SetLEDForWarning(0, 0, imgWarnINTHighTemper);
            this.SetLEDForWarning(0, 0, imgWarnINTLowTemper);
            this.SetLEDForWarning(0, 0, imgWarnLowTemper);
            this.SetLEDForWarning(0, 0, imgWarnLowTemperDischargeOverTemper);
            this.SetLEDForWarning(0, 0, imgWarnLowTemperDischargeSensor);
            this.SetLEDForWarning(0, 0, imgWarnLowTemperHP);
            this.SetLEDForWarning(0, 0, imgWarnLowTemperHPSensor);
            this.SetLEDForWarning(0, 0, imgWarnLowTemperLP);
            this.SetLEDForWarning(0, 0, imgWarnLowTemperLPSensor);
            this.SetLEDForWarning(0, 0, imgWarnMC8PTSensor);
            this.SetLEDForWarning(0, 0, imgWarnOPHighTemper);
            this.SetLEDForWarning(0, 0, imgWarnOPLowTemper);

            // Empty text leaves each field blank until the next UpdateUI call fills it.
            UpdateTextBlock(this.txtAccumCompHighTemper, "");
            UpdateTextBlock(this.txtAccumCompLowTemper, "");
            UpdateTextBlock(this.txtAccumCondenserFan1, "");
            UpdateTextBlock(this.txtAccumCondenserFan2, "");
            UpdateTextBlock(this.txtAccumCondenserFan3, "");
            UpdateTextBlock(this.txtAccumCoolerFan, "");
            UpdateTextBlock(this.txtAO1, "");
            UpdateTextBlock(this.txtAO2, "");
            UpdateTextBlock(this.txtCurCashcade, "");
            UpdateTextBlock(this.txtCurDefrost, "");
            UpdateTextBlock(this.txtCurHighTemperDischarge, "");
            UpdateTextBlock(this.txtCurHighTemperHP, "");
            UpdateTextBlock(this.txtCurHighTemperLP, "");
            UpdateTextBlock(this.txtCurLowTemperDischarge, "");
            UpdateTextBlock(this.txtCurLowTemperHP, "");
            UpdateTextBlock(this.txtCurLowTemperLP, "");
            UpdateTextBlock(this.txtCurRoom, "");
            UpdateTextBlock(this.txtSetupAlarmComp, "");
            UpdateTextBlock(this.txtSetupAlarmCondenserFan, "");
            UpdateTextBlock(this.txtSetupAlarmCoolerFan, "");
            UpdateTextBlock(this.txtSetupAlarmDefrost, "");
            UpdateTextBlock(this.txtSetupAlarmHighTemper, "");
            UpdateTextBlock(this.txtSetupAlarmHighTemperDischargeOverTemper, "");
            UpdateTextBlock(this.txtSetupAlarmHighTemperHP, "");
            UpdateTextBlock(this.txtSetupAlarmHighTemperLP, "");
            UpdateTextBlock(this.txtSetupAlarmINT, "");
            UpdateTextBlock(this.txtSetupAlarmLowTemper, "");
            UpdateTextBlock(this.txtSetupAlarmLowTemperDischargeOverTemper, "");
            UpdateTextBlock(this.txtSetupAlarmLowTemperHP, "");
            UpdateTextBlock(this.txtSetupAlarmLowTemperLP, "");
            UpdateTextBlock(this.txtSetupAlarmOP, "");
            UpdateTextBlock(this.txtSetupAlarmRemote, "");
            UpdateTextBlock(this.txtSetupAO1Cal, "");
            UpdateTextBlock(this.txtSetupAO2Cal, "");
            UpdateTextBlock(this.txtSetupBypassValve, "");
            UpdateTextBlock(this.txtSetupCashcadeCal, "");
            UpdateTextBlock(this.txtSetupCASTemper, "");
            UpdateTextBlock(this.txtSetupCASTemperDev, "");
            UpdateTextBlock(this.txtSetupCompDelay, "");
            UpdateTextBlock(this.txtSetupCondenserFanHighTemperHP, "");
            UpdateTextBlock(this.txtSetupCondenserFanHighTemperHPDev, "");
            UpdateTextBlock(this.txtSetupCondenserFanOutput, "");
            UpdateTextBlock(this.txtSetupCondenserFanShift, "");
            UpdateTextBlock(this.txtSetupCondenserFanStep, "");
            UpdateTextBlock(this.txtSetupCoolerFanRunStep, "");
            UpdateTextBlock(this.txtSetupCoolerFanRunType, "");
            UpdateTextBlock(this.txtSetupCoolerFanStepDelay, "");
            UpdateTextBlock(this.txtSetupCoolerFanTemper, "");
            UpdateTextBlock(this.txtSetupCoolerFanTemperDev, "");
            UpdateTextBlock(this.txtSetupCoolingDelay, "");
            UpdateTextBlock(this.txtSetupCPCPressure, "");
            UpdateTextBlock(this.txtSetupCPCPressureDev, "");
            UpdateTextBlock(this.txtSetupDefrostAirblowDelay, "");
            UpdateTextBlock(this.txtSetupDefrostCoolingDelay, "");
            UpdateTextBlock(this.txtSetupDefrostCycle, "");
            UpdateTextBlock(this.txtSetupDefrostEndTemper, "");
            UpdateTextBlock(this.txtSetupDefrostHighTemperAlarm, "");
            UpdateTextBlock(this.txtSetupDefrostTemperCal, "");
            UpdateTextBlock(this.txtSetupDefrostTime, "");
            UpdateTextBlock(this.txtSetupDefrostType, "");
            UpdateTextBlock(this.txtSetupExpansionSVPressure, "");
            UpdateTextBlock(this.txtSetupExpansionSVPressureDev, "");
            UpdateTextBlock(this.txtSetupHighTemperDischargeCal, "");
            UpdateTextBlock(this.txtSetupHighTemperHPCal, "");
            UpdateTextBlock(this.txtSetupHighTemperLP, "");
            UpdateTextBlock(this.txtSetupHighTemperLPCal, "");
            UpdateTextBlock(this.txtSetupHighTemperLPDev, "");
            UpdateTextBlock(this.txtSetupLowTemperDischargeCal, "");
            UpdateTextBlock(this.txtSetupLowTemperHPCal, "");
            UpdateTextBlock(this.txtSetupLowTemperLP, "");
            UpdateTextBlock(this.txtSetupLowTemperLPCal, "");
            UpdateTextBlock(this.txtSetupLowTemperLPDev, "");
            UpdateTextBlock(this.txtSetupLSV2Temper, "");
            UpdateTextBlock(this.txtSetupLSV2TemperDev, "");
            UpdateTextBlock(this.txtSetupOutageRecovery, "");
            UpdateTextBlock(this.txtSetupPumpDown, "");
            UpdateTextBlock(this.txtSetupRoomTemperCal, "");
            UpdateTextBlock(this.txtSetupStopDelay, "");
            UpdateTextBlock(this.txtSetupTemper, "");
            UpdateTextBlock(this.txtSetupTemperDev, "");
        }
        #endregion Init UI

        /// <summary>
        /// Must keep the nine-double signature of UpdateRealtimeGraphCall; the BeginInvoke in
        /// UpdateRealtimeGraph binds its nine boxed arguments to these parameters in order.
        /// </summary>
        private delegate void UpdateRealtimGraphDelegate(double value1, double value2, double value3, double value4, double value5, double value6, double value7, double value8, double value9);

        #region Delegate
        /// <summary>
        /// Matches UpdateStateCall's (Border, bool) signature for the queued call in UpdateState,
        /// which passes its arguments as an object array.
        /// </summary>
        private delegate void UpdateStateDelegate(Border bd, bool bValue);
        #endregion Delegate
    }
}
