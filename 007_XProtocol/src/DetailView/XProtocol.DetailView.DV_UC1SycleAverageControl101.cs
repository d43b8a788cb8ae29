/*
 * Decodes a controller's register snapshot into a WPF detail view and sends the operator's setting
 * changes back to that controller. UpdateUI is the entry point: it turns the byte array into LED
 * images, status borders, text fields and one sample for each of four live graph series. Every UI
 * change it makes goes through a dispatcher, so it can run off the UI thread. The click handlers
 * each name a register from 256 to 371, read its current value from controller.recent_data at
 * index address minus 200, and pass bounds, units and scale to base-class setup dialogs. A flicker
 * thread and an optional defrost schedule dialog share state with UpdateUI through fields.
 */
using System;
using System.Collections.ObjectModel;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using Microsoft.Research.DynamicDataDisplay;
using Microsoft.Research.DynamicDataDisplay.DataSources;
using Microsoft.Research.DynamicDataDisplay.Common;
using Common;
using XProtocol;
using XProtocol.SetupWindows;

namespace XProtocol.DetailView
{
    public partial class DV_UC1SycleAverageControl101 : BaseDetailView
    {
        /// <summary>
        /// Non-null only while the defrost schedule dialog opened by btnSetupDefrostSchedule_Click
        /// is showing. UpdateUI feeds the dialog's chart only when this field is set.
        /// </summary>
        ScheduleChartWnd defrostScheduleWnd = null;

        /// <summary>
        /// Styles taken from the control's resources in Init. SetHVACStateCall picks one of them
        /// for the cooling, heating, humidify and dehumidify borders. Both are null until Init has
        /// run.
        /// </summary>
        Style hvacOnStyle = null;
        Style hvacOffStyle = null;

        /// <summary>
        /// Scale selector for setting registers. GetMulty maps mul0 to a divisor of 1.0 and mul01
        /// to 10.0, so a mul01 register holds tenths of the displayed unit.
        /// </summary>
        private enum Emulty { mul0, mul01 }
        /// <summary>
        /// Unit selector for GetUnit. The first three members map to fixed symbols and the rest to
        /// localized resource strings.
        /// </summary>
        private enum Eunit { tem, per, co2, step, sec, hour, min, count, hours }

        /// <summary>
        /// Builds the view without a controller or controller name. Init is still called, so the
        /// styles, colours and graph series are ready for UpdateUI.
        /// </summary>
        public DV_UC1SycleAverageControl101()
        {
            InitializeComponent();
            Init();
        }
        /// <summary>
        /// Sets the caption and the controller before Init. The click handlers read
        /// controller.recent_data, so this is the constructor to use when settings will be edited.
        /// </summary>
        public DV_UC1SycleAverageControl101(Common.Controller ctrl, string controllerName)
        {
            InitializeComponent();
            UpdateTextBlock(txtDetailController, controllerName);
            controller = ctrl;
            Init();
        }

        /// <summary>
        /// Line colours for the four graph series, in the same order as rtgraph_col1 to
        /// rtgraph_col4.
        /// </summary>
        Color[] rtColors = null;
        /// <summary>
        /// Sample buffers for the four graph series. UpdateRealtimeGraphCall appends to them and
        /// trims old points from their front, so each buffer stays in time order, oldest first.
        /// </summary>
        ObservableCollection<RealtimeGraphItem> rtgraph_col1 = null;
        ObservableCollection<RealtimeGraphItem> rtgraph_col2 = null;
        ObservableCollection<RealtimeGraphItem> rtgraph_col3 = null;
        ObservableCollection<RealtimeGraphItem> rtgraph_col4 = null;

        /// <summary>
        /// Runs once from each constructor after InitializeComponent, because it needs the XAML
        /// resources and realtimePlotter to exist.
        /// </summary>
        private void Init()
        {
            // The as-casts leave a field null instead of throwing when a resource key is missing
            // or holds a different type.
            hvacOnStyle = this.Resources["HVACStateON"] as Style;
            hvacOffStyle = this.Resources["HVACStateOFF"] as Style;

            // Index 0 to 3 match the four AddLineGraph calls below: temperature, humidity, CO2 and
            // material temperature.
            rtColors = new Color[]
                {
                    Color.FromRgb(0xF7,0xDB,0x02),
                    Color.FromRgb(0xC3,0x00,0x10),
                    Color.FromRgb(0x92,0x00,0x33),
                    Color.FromRgb(0x2f,0x4f,0x7e),
                };

            rtgraph_col1 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col2 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col3 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col4 = new ObservableCollection<RealtimeGraphItem>();

            // Series order matters: UpdateUI passes val1 to val4 in this same order through
            // UpdateRealtimeGraph, and each value lands in the collection with the same number.
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col1), rtColors[0], 2, Res2Str("temper"));
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col2), rtColors[1], 2, Res2Str("humi"));
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col3), rtColors[2], 2, "CO₂");
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col4), rtColors[3], 2, Res2Str("material_temper"));

            // Places the plotter's legend on the right-hand side.
            realtimePlotter.NewLegend.HorizontalAlignment = HorizontalAlignment.Right;
        }

        /// <summary>
        /// Wraps one sample collection as a plotter data source. The data source keeps the
        /// collection itself, so items added to it later are the points that get plotted.
        /// </summary>
        protected EnumerableDataSource<RealtimeGraphItem> CreateRealtimeGraphDataSource(System.Collections.ObjectModel.ObservableCollection<RealtimeGraphItem> rates)
        {
            EnumerableDataSource<RealtimeGraphItem> ds = new EnumerableDataSource<RealtimeGraphItem>(rates);

            // X is the sample time converted through dateAxis so it lines up with the date axis,
            // and Y is the stored Rate value.
            ds.SetXMapping(ci => dateAxis.ConvertToDouble(ci.Date));
            ds.SetYMapping(ci => ci.Rate);

            return ds;
        }

        /// <summary>
        /// Shows or hides the remote-stop text. It can be called from any thread, including the
        /// flicker thread.
        /// </summary>
        public void RemoteVisibility(bool bVal)
        {
            // When called from outside the UI thread, the method re-queues itself through
            // BeginInvoke with the same argument and returns without waiting. Hidden keeps the
            // text's layout space, so the blinking does not shift other elements.
            if (txtRemoteStop.CheckAccess())
            {
                if (bVal) txtRemoteStop.Visibility = Visibility.Visible;
                else txtRemoteStop.Visibility = Visibility.Hidden;
            }
            else
                txtRemoteStop.Dispatcher.BeginInvoke(new UPdateRemoteVisibility(RemoteVisibility), bVal);
        }

        /// <summary>
        /// Phase flag for RemoteFlicker: true means the next step shows the text, false means it
        /// hides it.
        /// </summary>
        bool bFlicker = false;
        /// <summary>
        /// The background blinking thread. It is replaced only when it is null or no longer alive,
        /// so UpdateUI never runs two of them at once.
        /// </summary>
        Thread thFlicker = null;
        /// <summary>
        /// Run flag for RemoteFlicker's loop. UpdateUI sets it true before starting the thread and
        /// false to stop it.
        /// </summary>
        bool bthFlicker = false;

        /// <summary>
        /// Thread body. It alternates the remote-stop text between shown for 1500 ms and hidden for
        /// 500 ms until bthFlicker turns false. The flag is checked only at the top of each pass,
        /// so the loop ends after the current sleep finishes.
        /// </summary>
        public void RemoteFlicker()
        {
            while (bthFlicker)
            {
                // Each branch flips bFlicker, so the next pass takes the other branch and the
                // phases alternate. UpdateUI sets bFlicker true before starting, so the first pass
                // shows the text.
                if (bFlicker)
                {
                    RemoteVisibility(true);
                    bFlicker = false;
                    Thread.Sleep(1500);
                }
                else
                {
                    RemoteVisibility(false);
                    bFlicker = true;
                    Thread.Sleep(500);
                }
            }
        }

        /// <summary>
        /// Delegate shape for RemoteVisibility's own re-dispatch.
        /// </summary>
        private delegate void UPdateRemoteVisibility(bool bVal);

        private delegate void SetHVACStateDelegate(Border bd, bool bHVACState);

        /// <summary>
        /// Always queues the style change on the border's dispatcher, so UpdateUI can call it from
        /// a non-UI thread. The change is applied later, not before this method returns.
        /// </summary>
        private void SetHVACState(Border bd, bool bHVACState)
        {
            bd.Dispatcher.BeginInvoke(new SetHVACStateDelegate(SetHVACStateCall), bd, bHVACState);
        }

        /// <summary>
        /// Runs on the UI thread. True applies hvacOnStyle and false applies hvacOffStyle.
        /// </summary>
        private void SetHVACStateCall(Border bd, bool bHVACState)
        {
            if (bHVACState)
                bd.Style = hvacOnStyle;
            else
                bd.Style = hvacOffStyle;
        }

        /// <summary>
        /// GetData to data, UI 업데이트
        /// </summary>
        /// <param name="data"></param>
        public override void UpdateUI(byte[] data)
        {
            // A null or empty snapshot leaves the whole view unchanged. No partial update happens
            // and no graph sample is added.
            if (data == null)
                return;

            if (data.Length == 0)
                return;

            byte[] buff = new byte[2];
            int nd;
            // Reused scratch string: each block below writes a label into it and then passes it to
            // one or more text blocks.
            string RemoteStr = null;
            int pos = 0;

			// mGetConverterAddressPos turns a register number into a byte offset in data. Each
			// register takes two bytes: data[pos+1] carries bits 0 to 7 and data[pos] bits 8 to
			// 15. This matches the Control handlers, which test register 288 with 0x100 and 0x200
			// where this method reads data[pos] with 0x01 and 0x02.
			pos = Util.CalAddress.mGetConverterAddressPos(207);

			// Register 207's low byte drives eight output LEDs, one bit each from 0x01 to 0x80.
			// Each call gets the byte and the mask for its image.
			SetLEDForSystem(data[pos + 1], 0x01, imgOutputColerFan);
            SetLEDForSystem(data[pos + 1], 0x02, imgOutputCirculationFan);

            SetLEDForSystem(data[pos + 1], 0x04, imgOutputLiquidLineSv);

            SetLEDForSystem(data[pos + 1], 0x08, imgOutputComp);
            SetLEDForSystem(data[pos + 1], 0x10, imgOutputHeating);
            SetLEDForSystem(data[pos + 1], 0x20, imgOutputDefrost);
            SetLEDForSystem(data[pos + 1], 0x40, imgOutputHumidify);
            SetLEDForSystem(data[pos + 1], 0x80, imgOutputInjection);

            // Register 208 has output bits 0x01, 0x02, 0x04 and 0x10 only; bit 0x08 is not read
            // here.
            pos = Util.CalAddress.mGetConverterAddressPos(208);

            SetLEDForSystem(data[pos + 1], 0x01, imgOutputHatchOpen);
            SetLEDForSystem(data[pos + 1], 0x02, imgOutputHatchClose);
            SetLEDForSystem(data[pos + 1], 0x04, imgOutputVentilation);
            SetLEDForSystem(data[pos + 1], 0x10, imgOutputDehumi);

            // Signed register in tenths of a degree: raw 253 shows as "25.3℃" and raw -55 as
            // "-5.5℃", using the {0:F1} one-decimal format.
            nd = Util.CalAddress.mGetConverterAddrToInt16(data, 211);
            UpdateTextBlock(txtAI1, string.Format("{0:F1}{1}", ((double)nd * 0.1), GetUnit(Eunit.tem)));

            // Register 318 holds the enable bits for the four material temperature sensors. The
            // same bits are toggled by btnSetupMaterialTemper1_Click to
            // btnSetupMaterialTemper4_Click.
            pos = Util.CalAddress.mGetConverterAddressPos(318);

            // When bit 0x02 is set, AI2 shows register 212 scaled by 0.1 and the status reads
            // "used". When it is clear, AI2 shows "-" and register 212 is not read at all. Bits
            // 0x04, 0x08 and 0x10 gate AI3 to AI5 from registers 213 to 215 the same way.
            if ((data[pos + 1] & 0x02) > 0)
            {
                RemoteStr = Res2Str("used");

				nd = Util.CalAddress.mGetConverterAddrToInt16(data, 212);
				UpdateTextBlock(txtAI2, string.Format("{0:F1}{1}", ((double)nd * 0.1), GetUnit(Eunit.tem)));
            }

            else
            {
                RemoteStr = Res2Str("unused");
                UpdateTextBlock(txtAI2, "-");
            }

            // The used/unused label chosen above goes to the sensor's setup row, next to the live
            // value.
            UpdateTextBlock(txtSetupMaterialTemper1, RemoteStr);

            if ((data[pos + 1] & 0x04) > 0)
            {
                RemoteStr = Res2Str("used");

                nd = Util.CalAddress.mGetConverterAddrToInt16(data, 213);

                UpdateTextBlock(txtAI3, string.Format("{0:F1}{1}", ((double)nd * 0.1), GetUnit(Eunit.tem)));
            }

            else
            {
                RemoteStr = Res2Str("unused");
                UpdateTextBlock(txtAI3, "-");
            }

            UpdateTextBlock(txtSetupMaterialTemper2, RemoteStr);

            if ((data[pos + 1] & 0x08) > 0)
            {
                RemoteStr = Res2Str("used");

                nd = Util.CalAddress.mGetConverterAddrToInt16(data, 214);

                UpdateTextBlock(txtAI4, string.Format("{0:F1}{1}", ((double)nd * 0.1), GetUnit(Eunit.tem)));
            }

            else
            {
                RemoteStr = Res2Str("unused");
                UpdateTextBlock(txtAI4, "-");
            }

            UpdateTextBlock(txtSetupMaterialTemper3, RemoteStr);

            if ((data[pos + 1] & 0x10) > 0)
            {
                RemoteStr = Res2Str("used");
                nd = Util.CalAddress.mGetConverterAddrToInt16(data, 215);
                UpdateTextBlock(txtAI5, string.Format("{0:F1}{1}", ((double)nd * 0.1), GetUnit(Eunit.tem)));
            }

            else
            {
                RemoteStr = Res2Str("unused");
                UpdateTextBlock(txtAI5, "-");
            }

            UpdateTextBlock(txtSetupMaterialTemper4, RemoteStr);

            // Registers 219 to 226 are shown as whole percents with no scaling, so raw 45 shows as
            // "45%".
            nd = Util.CalAddress.mGetConverterAddrToInt16(data, 219);
            UpdateTextBlock(txtAO1, string.Format("{0}{1}", nd, GetUnit(Eunit.per)));
            nd = Util.CalAddress.mGetConverterAddrToInt16(data, 220);
            UpdateTextBlock(txtAO2, string.Format("{0}{1}", nd, GetUnit(Eunit.per)));
            nd = Util.CalAddress.mGetConverterAddrToInt16(data, 221);
            UpdateTextBlock(txtAO3, string.Format("{0}{1}", nd, GetUnit(Eunit.per)));
            nd = Util.CalAddress.mGetConverterAddrToInt16(data, 222);
            UpdateTextBlock(txtAO4, string.Format("{0}{1}", nd, GetUnit(Eunit.per)));
            nd = Util.CalAddress.mGetConverterAddrToInt16(data, 223);
            UpdateTextBlock(txtAO5, string.Format("{0}{1}", nd, GetUnit(Eunit.per)));
            nd = Util.CalAddress.mGetConverterAddrToInt16(data, 224);
            UpdateTextBlock(txtAO6, string.Format("{0}{1}", nd, GetUnit(Eunit.per)));
            nd = Util.CalAddress.mGetConverterAddrToInt16(data, 225);
            UpdateTextBlock(txtAO7, string.Format("{0}{1}", nd, GetUnit(Eunit.per)));
            nd = Util.CalAddress.mGetConverterAddrToInt16(data, 226);
            UpdateTextBlock(txtAO8, string.Format("{0}{1}", nd, GetUnit(Eunit.per)));


            // The four current readings are kept in val1 to val4 because the graph update at the
            // end of the method reuses them.
            nd = Util.CalAddress.mGetConverterAddrToInt16(data, 236);
            double val1 = ((double)nd * 0.1);
            UpdateTextBlock(curTemper, string.Format("{0:F1}{1}", val1, GetUnit(Eunit.tem)));

            // Humidity is stored in tenths of a percent: raw 654 shows as "65.4%".
            nd = Util.CalAddress.mGetConverterAddrToInt16(data, 237);
            double val2 = ((double)nd * 0.1);
            UpdateTextBlock(curHumi, string.Format("{0:F1}{1}", val2, GetUnit(Eunit.per)));

            // CO2 is the only current reading not scaled: raw 850 shows and plots as 850 ppm.
            nd = Util.CalAddress.mGetConverterAddrToInt16(data, 238);
            double val3 = nd;
            UpdateTextBlock(curCo2, string.Format("{0}{1}", val3, GetUnit(Eunit.co2)));

            nd = Util.CalAddress.mGetConverterAddrToInt16(data, 239);
            double val4 = ((double)nd * 0.1);
            UpdateTextBlock(curMaterialTemper, string.Format("{0:F1}{1}", val4, GetUnit(Eunit.tem)));

            // Register 256 low byte: 0x02 power, 0x40 forced defrost, and 0x04, 0x08, 0x10, 0x20
            // for the cooling, heating, humidify and dehumidify borders. Its high-byte bit 0x80
            // drives the remote-stop blinking below.
            pos = Util.CalAddress.mGetConverterAddressPos(256);

            // The power and defrost image helpers get the whole byte plus the mask for their bit,
            // not a boolean.
            SetImagePowerButton(imgPower, data[pos + 1], 0x02);
            SetImageDefrostButton(imgForcedDefrost, data[pos + 1], 0x40);

            // Each border gets either the ON or the OFF style on every update, so a bit that
            // clears switches its border back.
            if ((data[pos + 1] & 0x04) > 0)
                SetHVACState(bdCooing, true);
            else
                SetHVACState(bdCooing, false);

            if ((data[pos + 1] & 0x08) > 0)
                SetHVACState(bdHeating, true);
            else
                SetHVACState(bdHeating, false);

            if ((data[pos + 1] & 0x10) > 0)
                SetHVACState(bdHumid, true);
            else
                SetHVACState(bdHumid, false);

            if ((data[pos + 1] & 0x20) > 0)
                SetHVACState(bdDehumid, true);
            else
                SetHVACState(bdDehumid, false);

            //현장조작 이미지 전면 깜빡임 처리부
            if ((data[pos] & 0x80) > 0)
            {
                // When the remote bit is set, a new blinking thread starts only if none is
                // running. Repeated snapshots with the bit set do not stack threads. The flags are
                // set before Start so the loop sees them on its first pass.
                if (thFlicker == null || !thFlicker.IsAlive)
                {
                    bFlicker = true;
                    bthFlicker = true;
                    thFlicker = new Thread(new ThreadStart(RemoteFlicker));
                    thFlicker.IsBackground = true;
                    thFlicker.Start();
                }
            }
            else
            {
                // When the bit is clear, the text is hidden and both flags are cleared, so a
                // running loop exits after its current sleep.
                RemoteVisibility(false);
                bFlicker = false;
                bthFlicker = false;

                if (thFlicker != null)
                {
                    if (thFlicker.IsAlive)
                    {
                        // Waits at most 500 ms for the blinking thread. UpdateUI does not block
                        // longer than that, even though the thread may still be in a 1500 ms
                        // sleep.
                        thFlicker.Join(500);
                    }
                }
            }

            // Register 257 warnings: the low byte holds the discharge and four material
            // temperature alarms. The high byte, read from data[pos] below, holds the sensor,
            // communication, fan, compressor, LP, HP and oil level alarms.
            pos = Util.CalAddress.mGetConverterAddressPos(257);

            SetLEDForWarning(data[pos + 1], 0x01, imgWarnDischargeTemp);
            SetLEDForWarning(data[pos + 1], 0x02, imgWarnMaterialTemp1);
            SetLEDForWarning(data[pos + 1], 0x04, imgWarnMaterialTemp2);
            SetLEDForWarning(data[pos + 1], 0x08, imgWarnMaterialTemp3);
            SetLEDForWarning(data[pos + 1], 0x10, imgWarnMaterialTemp4);

            // These use data[pos], the register's high byte, so mask 0x01 here stands for register
            // bit 8.
            SetLEDForWarning(data[pos], 0x01, imgWarnSTHC250Sensor);
            SetLEDForWarning(data[pos], 0x02, imgWarnSTHC250Comm);

            SetLEDForWarning(data[pos], 0x04, imgWarnCoolerFan);
            SetLEDForWarning(data[pos], 0x08, imgWarnCirculationFan);
            SetLEDForWarning(data[pos], 0x10, imgWarnComp);
            SetLEDForWarning(data[pos], 0x20, imgWarnLp);
            SetLEDForWarning(data[pos], 0x40, imgWarnHp);
            SetLEDForWarning(data[pos], 0x80, imgWarnOilLevel);

            // Register 258 fills all 16 bits: eight alarms in the low byte and eight in the high
            // byte. The high byte alternates high and low alarms for material sensors 1 to 3.
            pos = Util.CalAddress.mGetConverterAddressPos(258);

            SetLEDForWarning(data[pos + 1], 0x01, imgWarnHeater);
            SetLEDForWarning(data[pos + 1], 0x02, imgWarnSuperCooling);
            SetLEDForWarning(data[pos + 1], 0x04, imgWarnINT);
            SetLEDForWarning(data[pos + 1], 0x08, imgWarnRP);
            SetLEDForWarning(data[pos + 1], 0x10, imgWarnLowTemp);
            SetLEDForWarning(data[pos + 1], 0x20, imgWarnHighTemp);
            SetLEDForWarning(data[pos + 1], 0x40, imgWarnLowHumi);
            SetLEDForWarning(data[pos + 1], 0x80, imgWarnHighHumi);

            SetLEDForWarning(data[pos], 0x01, imgWarnLPUnstable);
            SetLEDForWarning(data[pos], 0x02, imgWarnMaterialControlSensor);
            SetLEDForWarning(data[pos], 0x04, imgWarnMaterialTempHigh1);
            SetLEDForWarning(data[pos], 0x08, imgWarnMaterialTempLow1);
            SetLEDForWarning(data[pos], 0x10, imgWarnMaterialTempHigh2);
            SetLEDForWarning(data[pos], 0x20, imgWarnMaterialTempLow2);
            SetLEDForWarning(data[pos], 0x40, imgWarnMaterialTempHigh3);
            SetLEDForWarning(data[pos], 0x80, imgWarnMaterialTempLow3);

            // Register 259 carries only sensor 4's high and low material temperature alarms, in
            // bits 0x01 and 0x02.
            pos = Util.CalAddress.mGetConverterAddressPos(259);

            SetLEDForWarning(data[pos + 1], 0x01, imgWarnMaterialTempHigh4);
            SetLEDForWarning(data[pos + 1], 0x02, imgWarnMaterialTempLow4);


            //set
            nd = Util.CalAddress.mGetConverterAddrToInt16(data, 261);
            // Setpoint registers 261 to 266 are in tenths, like the live readings. The matching
            // click handlers use Emulty.mul01 for the same scale.
            UpdateTextBlock(txtSetupTemper, string.Format("{0:F1}{1}", ((double)nd * 0.1), GetUnit(Eunit.tem)));

            nd = Util.CalAddress.mGetConverterAddrToInt16(data, 262);
            UpdateTextBlock(txtSetupCoolingDeviation, string.Format("{0:F1}{1}", ((double)nd * 0.1), GetUnit(Eunit.tem)));
            nd = Util.CalAddress.mGetConverterAddrToInt16(data, 263);
            UpdateTextBlock(txtSetupHeatingDeviation, string.Format("{0:F1}{1}", ((double)nd * 0.1), GetUnit(Eunit.tem)));
            nd = Util.CalAddress.mGetConverterAddrToInt16(data, 264);
            UpdateTextBlock(txtSetupHumi, string.Format("{0:F1}{1}", ((double)nd * 0.1), GetUnit(Eunit.per)));
            nd = Util.CalAddress.mGetConverterAddrToInt16(data, 265);
            UpdateTextBlock(txtSetupHumidifyDeviation, string.Format("{0:F1}{1}", ((double)nd * 0.1), GetUnit(Eunit.per)));
            nd = Util.CalAddress.mGetConverterAddrToInt16(data, 266);
            UpdateTextBlock(txtSetupDehumidifyDeviation, string.Format("{0:F1}{1}", ((double)nd * 0.1), GetUnit(Eunit.per)));
            nd = Util.CalAddress.mGetConverterAddrToInt16(data, 267);
            // CO2 setpoint and deviation, registers 267 and 268, are whole ppm with no scaling,
            // matching mul0 in their handlers.
            UpdateTextBlock(txtSetupCO2, string.Format("{0}{1}", nd, GetUnit(Eunit.co2)));
            nd = Util.CalAddress.mGetConverterAddrToInt16(data, 268);
            UpdateTextBlock(txtSetupCO2Deviation, string.Format("{0}{1}", nd, GetUnit(Eunit.co2)));

            // Register 269 low-byte bits 0x01, 0x02 and 0x04 are manual switches shown as ON or
            // OFF. btnControllCirculationfan_Click, btnManualControllHatchOpen_Click and
            // btnManualControllHatchClose_Click toggle them.
            pos = Util.CalAddress.mGetConverterAddressPos(269);

            // string.Format with "{0}" just returns the literal, so the label is exactly "ON" or
            // "OFF".
            if ((data[pos + 1] & 0x01) > 0)
            {
                RemoteStr = string.Format("{0}", "ON");
            }
            else
            {
                RemoteStr = string.Format("{0}", "OFF");
            }

            UpdateTextBlock(txtControllCirculationfan, RemoteStr);
            if ((data[pos + 1] & 0x02) > 0)
            {
                RemoteStr = string.Format("{0}",  "ON");
            }
            else
            {
                RemoteStr = string.Format("{0}","OFF");
            }

            UpdateTextBlock(txtManualControllHatchOpen, RemoteStr);

            if ((data[pos + 1] & 0x04) > 0)
            {
                RemoteStr = string.Format("{0}",  "ON");
            }
            else
            {
                RemoteStr = string.Format("{0}", "OFF");
            }

            UpdateTextBlock(txtManualControllHatchClose, RemoteStr);

            // Registers 271 to 278 are delays in seconds where 0 means "unused": raw 0 shows the
            // unused label and raw 30 shows "30" plus the seconds unit. The handlers offer 0 as
            // that special value.
            UInt16 num0 = Util.CalAddress.mGetConverterAddrToUInt16(data, 271);
            RemoteStr = num0 == 0 ? Res2Str("unused") : string.Format("{0}{1}", num0, GetUnit(Eunit.sec));
            UpdateTextBlock(txtSetupPowerReturn, RemoteStr);

            UInt16 num1 = Util.CalAddress.mGetConverterAddrToUInt16(data, 272);
            RemoteStr = num1 == 0 ? Res2Str("unused") : string.Format("{0}{1}", num1, GetUnit(Eunit.sec));
            UpdateTextBlock(txtSetupStopDelay, RemoteStr);

            UInt16 num2 = Util.CalAddress.mGetConverterAddrToUInt16(data, 273);
            RemoteStr = num2 == 0 ? Res2Str("unused") : string.Format("{0}{1}", num2, GetUnit(Eunit.sec));
            UpdateTextBlock(txtSetupCoolingDelay, RemoteStr);

            UInt16 num3 = Util.CalAddress.mGetConverterAddrToUInt16(data, 274);
            RemoteStr = num3 == 0 ? Res2Str("unused") : string.Format("{0}{1}", num3, GetUnit(Eunit.sec));
            UpdateTextBlock(txtSetupHeatingDelay, RemoteStr);

            UInt16 num4 = Util.CalAddress.mGetConverterAddrToUInt16(data, 275);
            RemoteStr = num4 == 0 ? Res2Str("unused") : string.Format("{0}{1}", num4, GetUnit(Eunit.sec));
            UpdateTextBlock(txtSetupHumiDelay, RemoteStr);

            UInt16 num5 = Util.CalAddress.mGetConverterAddrToUInt16(data, 276);
            RemoteStr = num5 == 0 ? Res2Str("unused") : string.Format("{0}{1}", num5, GetUnit(Eunit.sec));
            UpdateTextBlock(txtSetupDehumiDelay, RemoteStr);

            UInt16 num6 = Util.CalAddress.mGetConverterAddrToUInt16(data, 277);
            RemoteStr = num6 == 0 ? Res2Str("unused") : string.Format("{0}{1}", num6, GetUnit(Eunit.sec));
            UpdateTextBlock(txtSetupCompDelay, RemoteStr);

            UInt16 num7 = Util.CalAddress.mGetConverterAddrToUInt16(data, 278);
            RemoteStr = num7 == 0 ? Res2Str("unused") : string.Format("{0}{1}", num7, GetUnit(Eunit.sec));
            UpdateTextBlock(txtSetupPumpDown, RemoteStr);

            UInt16 num8 = Util.CalAddress.mGetConverterAddrToUInt16(data, 279);
            // Register 279: 0 selects the sensor labelled "STHC-250", and any non-zero value
            // selects the material sensor. The setup list in btnSetupControlSensor_Click offers
            // only 0 and 1.
            RemoteStr = num8 == 0 ? "STHC-250" : Res2Str("material");
            UpdateTextBlock(txtSetupControlSensor, RemoteStr);

            UInt16 num9 = Util.CalAddress.mGetConverterAddrToUInt16(data, 280);
            // Registers 280 and 281 both read 0 as manual and any non-zero value as auto.
            RemoteStr = num9 == 0 ? Res2Str("manual") : Res2Str("auto");
            UpdateTextBlock(txtSetupCirculationFan, RemoteStr);

            UInt16 num10 = Util.CalAddress.mGetConverterAddrToUInt16(data, 281);
            RemoteStr = num10 == 0 ? Res2Str("manual") : Res2Str("auto");
            UpdateTextBlock(txtSetupHatch, RemoteStr);

            UInt16 num11 = Util.CalAddress.mGetConverterAddrToUInt16(data, 282);
            // Register 282 is a whole number of hours and 283 a whole number of minutes, both
            // unscaled.
            UpdateTextBlock(txtSetupHatchStartCycle, string.Format("{0}{1}", num11, GetUnit(Eunit.hours)));

            UInt16 num12 = Util.CalAddress.mGetConverterAddrToUInt16(data, 283);
            UpdateTextBlock(txtSetupHatchRunningTime, string.Format("{0}{1}", num12, GetUnit(Eunit.min)));

            // Registers 284 and 285 are tenths of a degree; their handlers allow 10.0 to 150.0 and
            // 0.1 to 30.0.
            nd = Util.CalAddress.mGetConverterAddrToInt16(data, 284);
            UpdateTextBlock(txtSetupInjectionOutputTemp, string.Format("{0:F1}{1}", ((double)nd * 0.1), GetUnit(Eunit.tem)));

            nd = Util.CalAddress.mGetConverterAddrToInt16(data, 285);
            UpdateTextBlock(txtSetupInjectionDev, string.Format("{0:F1}{1}", ((double)nd * 0.1), GetUnit(Eunit.tem)));

            // Read unsigned into the int nd, so only 0 selects "INT" and every other value selects
            // the rp label.
            nd = Util.CalAddress.mGetConverterAddrToUInt16(data, 286);

            if (nd == 0)
            {
                RemoteStr = "INT";
            }
            else
            {
                RemoteStr = Res2Str("rp");
            }

            // The INT/rp choice is copied into three places: the setup value and two titles that
            // name the input elsewhere in the view.
            UpdateTextBlock(txtSetupDI11, RemoteStr);
            UpdateTextBlock(txtSetupDITimeINTorRPTitle, RemoteStr);
            UpdateTextBlock(txtCPINTorRPTitle, RemoteStr);

            // Register 287: 0 shows the cooling label and any other value the dehumidify-output
            // label.
            nd = Util.CalAddress.mGetConverterAddrToUInt16(data, 287);

            if (nd == 0)
            {
                RemoteStr = Res2Str("cooling");
            }
            else
            {
                RemoteStr = Res2Str("dehumi_output");
            }

            UpdateTextBlock(txtSetupDehumiType, RemoteStr);

            // Register 288 is a 10-bit enable mask. The low-byte bits 0x01 to 0x80 and the
            // high-byte bits 0x01 and 0x02 each show "used" or "unused". The btnControl handlers
            // toggle the same bits.
            pos = Util.CalAddress.mGetConverterAddressPos(288);

            if ((data[pos + 1] & 0x01) > 0)
                RemoteStr = Res2Str("used");
            else
                RemoteStr = Res2Str("unused");

            UpdateTextBlock(txtControlCoolerFan, RemoteStr);

            if ((data[pos + 1] & 0x02) > 0)
                RemoteStr = Res2Str("used");
            else
                RemoteStr = Res2Str("unused");

            UpdateTextBlock(txtControlCirculationFan, RemoteStr);

            if ((data[pos + 1] & 0x04) > 0)
                RemoteStr = Res2Str("used");
            else
                RemoteStr = Res2Str("unused");

            UpdateTextBlock(txtControlCooling, RemoteStr);

            if ((data[pos + 1] & 0x08) > 0)
                RemoteStr = Res2Str("used");
            else
                RemoteStr = Res2Str("unused");

            UpdateTextBlock(txtControlHeating, RemoteStr);

            if ((data[pos + 1] & 0x10) > 0)
                RemoteStr = Res2Str("used");
            else
                RemoteStr = Res2Str("unused");

            UpdateTextBlock(txtControlHumidify, RemoteStr);

            if ((data[pos + 1] & 0x20) > 0)
                RemoteStr = Res2Str("used");
            else
                RemoteStr = Res2Str("unused");

            UpdateTextBlock(txtControlDehumi, RemoteStr);

            if ((data[pos + 1] & 0x40) > 0)
                RemoteStr = Res2Str("used");
            else
                RemoteStr = Res2Str("unused");

            UpdateTextBlock(txtControlDefrost, RemoteStr);

            if ((data[pos + 1] & 0x80) > 0)
                RemoteStr = Res2Str("used");
            else
                RemoteStr = Res2Str("unused");

            UpdateTextBlock(txtControlInjection, RemoteStr);

            // data[pos] bit 0x01 is register bit 0x100 and bit 0x02 is 0x200, the values
            // btnControlHatch_Click and btnControlVentilation_Click test.
            if ((data[pos] & 0x01) > 0)
                RemoteStr = Res2Str("used");
            else
                RemoteStr = Res2Str("unused");

            UpdateTextBlock(txtControlHatch, RemoteStr);

            if ((data[pos] & 0x02) > 0)
                RemoteStr = Res2Str("used");
            else
                RemoteStr = Res2Str("unused");

            UpdateTextBlock(txtControlVentilation, RemoteStr);

            // Register 289: 0 natural, 1 heater, and any other value falls to the hot-gas label.
            // So a raw 7 also shows as hot gas, though the setup list offers only 0 to 2.
            UInt16 num = Util.CalAddress.mGetConverterAddrToUInt16(data, 289);

            switch (num)
            {
                case 0:
                    RemoteStr = Res2Str("natural");
                    break;
                case 1:
                    RemoteStr = Res2Str("heater");
                    break;
                default:
                    RemoteStr = Res2Str("hotgas");
                    break;
            }

            UpdateTextBlock(txtSetupDefrostType, RemoteStr);

            // Register 290: 0 shows the cycle label and any non-zero value the input label.
            num = Util.CalAddress.mGetConverterAddrToUInt16(data, 290);
            RemoteStr = num == 0 ? Res2Str("cycle") : Res2Str("input");
            UpdateTextBlock(txtSetupDefrostRun, RemoteStr);

            // Register 291 is the number of defrosts, shown unscaled with the count unit.
            num = Util.CalAddress.mGetConverterAddrToUInt16(data, 291);
            UpdateTextBlock(txtSetupDefrostCycle, string.Format("{0}{1}", num, GetUnit(Eunit.count)));

            // num is overwritten here with register 301, the defrost time in minutes. That
            // register 301 value, not the cycle count from 291, is what each SetDefrostTime call
            // below receives as its last argument.
            num = Util.CalAddress.mGetConverterAddrToUInt16(data, 301);
            UpdateTextBlock(txtSetupDefrostTime, string.Format("{0}{1}", num, GetUnit(Eunit.min)));

            // Runs only while the schedule dialog is open. It pushes the clock and the nine
            // defrost slots into its chart on every snapshot, so the chart follows the controller
            // live.
            if (defrostScheduleWnd != null)
            {
                // Passes the low byte of register 200 and the low byte of register 201 as
                // SetCurrentTime's two arguments.
                defrostScheduleWnd.scheduleChart.SetCurrentTime(Util.CalAddress.mGetConverterAddrToLowByte(data, 200), Util.CalAddress.mGetConverterAddrToLowByte(data, 201));

                // Registers 292 to 300 hold defrost slots 1 to 9. Each slot passes its two bytes
                // in the order data[pos], data[pos+1], plus the register 301 value.
                // SetDefrostTimeForDWController writes these registers with hour in the high byte
                // and minute in the low byte.
                pos = Util.CalAddress.mGetConverterAddressPos(292);

                defrostScheduleWnd.scheduleChart.SetDefrostTime(1, data[pos], data[pos + 1], num);
                
                pos = Util.CalAddress.mGetConverterAddressPos(293);

                defrostScheduleWnd.scheduleChart.SetDefrostTime(2, data[pos], data[pos + 1], num);

                pos = Util.CalAddress.mGetConverterAddressPos(294);

                defrostScheduleWnd.scheduleChart.SetDefrostTime(3, data[pos], data[pos + 1], num);

                pos = Util.CalAddress.mGetConverterAddressPos(295);

                defrostScheduleWnd.scheduleChart.SetDefrostTime(4, data[pos], data[pos + 1], num);

                pos = Util.CalAddress.mGetConverterAddressPos(296);

                defrostScheduleWnd.scheduleChart.SetDefrostTime(5, data[pos], data[pos + 1], num);

                pos = Util.CalAddress.mGetConverterAddressPos(297);

                defrostScheduleWnd.scheduleChart.SetDefrostTime(6, data[pos], data[pos + 1], num);

                pos = Util.CalAddress.mGetConverterAddressPos(298);

                defrostScheduleWnd.scheduleChart.SetDefrostTime(7, data[pos], data[pos + 1], num);

                pos = Util.CalAddress.mGetConverterAddressPos(299);

                defrostScheduleWnd.scheduleChart.SetDefrostTime(8, data[pos], data[pos + 1], num);

                pos = Util.CalAddress.mGetConverterAddressPos(300);

                defrostScheduleWnd.scheduleChart.SetDefrostTime(9, data[pos], data[pos + 1], num);
            }

            // Registers 302 to 309 are output type codes turned into labels by GetAOType. Codes
            // above 8 show "unknown".
            nd = Util.CalAddress.mGetConverterAddrToUInt16(data, 302);
            UpdateTextBlock(txtSetupAO1Type, GetAOType((uint)nd));

            nd = Util.CalAddress.mGetConverterAddrToUInt16(data, 303);
            UpdateTextBlock(txtSetupAO2Type, GetAOType((uint)nd));

            nd = Util.CalAddress.mGetConverterAddrToUInt16(data, 304);
            UpdateTextBlock(txtSetupAO3Type, GetAOType((uint)nd));

            nd = Util.CalAddress.mGetConverterAddrToUInt16(data, 305);
            UpdateTextBlock(txtSetupAO4Type, GetAOType((uint)nd));

            nd = Util.CalAddress.mGetConverterAddrToUInt16(data, 306);
            UpdateTextBlock(txtSetupAO5Type, GetAOType((uint)nd));

            nd = Util.CalAddress.mGetConverterAddrToUInt16(data, 307);
            UpdateTextBlock(txtSetupAO6Type, GetAOType((uint)nd));

            nd = Util.CalAddress.mGetConverterAddrToUInt16(data, 308);
            UpdateTextBlock(txtSetupAO7Type, GetAOType((uint)nd));

            nd = Util.CalAddress.mGetConverterAddrToUInt16(data, 309);
            UpdateTextBlock(txtSetupAO8Type, GetAOType((uint)nd));

            // Registers 310 to 317 are signed whole-percent corrections; their handlers allow -20
            // to 20.
            nd = Util.CalAddress.mGetConverterAddrToInt16(data, 310);
            UpdateTextBlock(txtSetupAO1Cal, string.Format("{0}{1}", nd, GetUnit(Eunit.per)));
            nd = Util.CalAddress.mGetConverterAddrToInt16(data, 311);
            UpdateTextBlock(txtSetupAO2Cal, string.Format("{0}{1}", nd, GetUnit(Eunit.per)));
            nd = Util.CalAddress.mGetConverterAddrToInt16(data, 312);
            UpdateTextBlock(txtSetupAO3Cal, string.Format("{0}{1}", nd, GetUnit(Eunit.per)));
            nd = Util.CalAddress.mGetConverterAddrToInt16(data, 313);
            UpdateTextBlock(txtSetupAO4Cal, string.Format("{0}{1}", nd, GetUnit(Eunit.per)));
            nd = Util.CalAddress.mGetConverterAddrToInt16(data, 314);
            UpdateTextBlock(txtSetupAO5Cal, string.Format("{0}{1}", nd, GetUnit(Eunit.per)));
            nd = Util.CalAddress.mGetConverterAddrToInt16(data, 315);
            UpdateTextBlock(txtSetupAO6Cal, string.Format("{0}{1}", nd, GetUnit(Eunit.per)));
            nd = Util.CalAddress.mGetConverterAddrToInt16(data, 316);
            UpdateTextBlock(txtSetupAO7Cal, string.Format("{0}{1}", nd, GetUnit(Eunit.per)));
            nd = Util.CalAddress.mGetConverterAddrToInt16(data, 317);
            UpdateTextBlock(txtSetupAO8Cal, string.Format("{0}{1}", nd, GetUnit(Eunit.per)));

            // Calibration offsets in tenths of a degree: raw -15 shows as "-1.5℃". Registers 324
            // to 326 are not read in this method.
            nd = Util.CalAddress.mGetConverterAddrToInt16(data, 319);
            UpdateTextBlock(txtSetupDischargeTemperCal, string.Format("{0:F1}{1}", ((double)nd * 0.1), GetUnit(Eunit.tem)));
            nd = Util.CalAddress.mGetConverterAddrToInt16(data, 320);
            UpdateTextBlock(txtSetupMaterialTemper1Cal, string.Format("{0:F1}{1}", ((double)nd * 0.1), GetUnit(Eunit.tem)));
            nd = Util.CalAddress.mGetConverterAddrToInt16(data, 321);
            UpdateTextBlock(txtSetupMaterialTemper2Cal, string.Format("{0:F1}{1}", ((double)nd * 0.1), GetUnit(Eunit.tem)));
            nd = Util.CalAddress.mGetConverterAddrToInt16(data, 322);
            UpdateTextBlock(txtSetupMaterialTemper3Cal, string.Format("{0:F1}{1}", ((double)nd * 0.1), GetUnit(Eunit.tem)));
            nd = Util.CalAddress.mGetConverterAddrToInt16(data, 323);
            UpdateTextBlock(txtSetupMaterialTemper4Cal, string.Format("{0:F1}{1}", ((double)nd * 0.1), GetUnit(Eunit.tem)));

            // Temperature and humidity calibration, registers 327 and 328, are in tenths; CO2
            // calibration, register 329, is whole ppm.
            nd = Util.CalAddress.mGetConverterAddrToInt16(data, 327);
            UpdateTextBlock(txtSetupTemperCal, string.Format("{0:F1}{1}", ((double)nd * 0.1), GetUnit(Eunit.tem)));
            nd = Util.CalAddress.mGetConverterAddrToInt16(data, 328);
            UpdateTextBlock(txtSetupHumiCal, string.Format("{0:F1}{1}", ((double)nd * 0.1), GetUnit(Eunit.per)));

             nd = Util.CalAddress.mGetConverterAddrToInt16(data, 329);
             UpdateTextBlock(txtSetupCo2Cal, string.Format("{0}{1}", nd, GetUnit(Eunit.co2)));

            // Register 330 holds one contact-type bit per input: a set bit shows "N.C" and a clear
            // bit "N.O". The low byte covers eight inputs and the high byte four more.
            pos = Util.CalAddress.mGetConverterAddressPos(330);

            if ((data[pos + 1] & 0x01) > 0)
            {
                RemoteStr = "N.C";
            }

            else
            {
                RemoteStr = "N.O";
            }

            UpdateTextBlock(txtCPCoolerFan, RemoteStr);

            if ((data[pos + 1] & 0x02) > 0)
            {
                RemoteStr = "N.C";
            }

            else
            {
                RemoteStr = "N.O";
            }

            UpdateTextBlock(txtCPCirculationFan, RemoteStr);

            if ((data[pos + 1] & 0x04) > 0)
            {
                RemoteStr = "N.C";
            }

            else
            {
                RemoteStr = "N.O";
            }

            UpdateTextBlock(txtCPComp, RemoteStr);

            if ((data[pos + 1] & 0x08) > 0)
            {
                RemoteStr = "N.C";
            }

            else
            {
                RemoteStr = "N.O";
            }

            UpdateTextBlock(txtCPLP, RemoteStr);

            if ((data[pos + 1] & 0x10) > 0)
            {
                RemoteStr = "N.C";
            }

            else
            {
                RemoteStr = "N.O";
            }

            UpdateTextBlock(txtCPHP, RemoteStr);

            if ((data[pos + 1] & 0x20) > 0)
            {
                RemoteStr = "N.C";
            }

            else
            {
                RemoteStr = "N.O";
            }

            UpdateTextBlock(txtCPOilLevel, RemoteStr);

            if ((data[pos + 1] & 0x40) > 0)
            {
                RemoteStr = "N.C";
            }

            else
            {
                RemoteStr = "N.O";
            }

            UpdateTextBlock(txtCPDefrostStart, RemoteStr);

            if ((data[pos + 1] & 0x80) > 0)
            {
                RemoteStr = "N.C";
            }

            else
            {
                RemoteStr = "N.O";
            }

            UpdateTextBlock(txtCPHeater, RemoteStr);

            // From here the bits come from data[pos], the high byte, covering inputs 9 to 12 of
            // register 330.
            if ((data[pos] & 0x01) > 0)
            {
                RemoteStr = "N.C";
            }

            else
            {
                RemoteStr = "N.O";
            }

            UpdateTextBlock(txtCPDefrostAlarm, RemoteStr);

            if ((data[pos] & 0x02) > 0)
            {
                RemoteStr = "N.C";
            }

            else
            {
                RemoteStr = "N.O";
            }

            UpdateTextBlock(txtCPSuoerCooling, RemoteStr);

            if ((data[pos] & 0x04) > 0)
            {
                RemoteStr = "N.C";
            }

            else
            {
                RemoteStr = "N.O";
            }

            UpdateTextBlock(txtCPINTorRP, RemoteStr);

            if ((data[pos] & 0x08) > 0)
            {
                RemoteStr = "N.C";
            }

            else
            {
                RemoteStr = "N.O";
            }

            UpdateTextBlock(txtCPRemote, RemoteStr);

            // Registers 331 to 342 are input delay times in seconds where 0 shows "unused". Most
            // of their handlers allow 1 to 250 but still offer 0 as the special value.
            nd = Util.CalAddress.mGetConverterAddrToUInt16(data, 331);
            RemoteStr = nd == 0 ? Res2Str("unused") : string.Format("{0}{1}", nd, GetUnit(Eunit.sec));
            UpdateTextBlock(txtSetupDITimeCoolerFan, RemoteStr);

            nd = Util.CalAddress.mGetConverterAddrToUInt16(data, 332);
            RemoteStr = nd == 0 ? Res2Str("unused") : string.Format("{0}{1}", nd, GetUnit(Eunit.sec));
            UpdateTextBlock(txtSetupDITimeCirculationFan, RemoteStr);

            nd = Util.CalAddress.mGetConverterAddrToUInt16(data, 333);
            RemoteStr = nd == 0 ? Res2Str("unused") : string.Format("{0}{1}", nd, GetUnit(Eunit.sec));
            UpdateTextBlock(txtSetupDITimeComp, RemoteStr);

            nd = Util.CalAddress.mGetConverterAddrToUInt16(data, 334);
            RemoteStr = nd == 0 ? Res2Str("unused") : string.Format("{0}{1}", nd, GetUnit(Eunit.sec));
            UpdateTextBlock(txtSetupDITimeLP, RemoteStr);

            nd = Util.CalAddress.mGetConverterAddrToUInt16(data, 335);
            RemoteStr = nd == 0 ? Res2Str("unused") : string.Format("{0}{1}", nd, GetUnit(Eunit.sec));
            UpdateTextBlock(txtSetupDITimeHP, RemoteStr);

            nd = Util.CalAddress.mGetConverterAddrToUInt16(data, 336);
            RemoteStr = nd == 0 ? Res2Str("unused") : string.Format("{0}{1}", nd, GetUnit(Eunit.sec));
            UpdateTextBlock(txtSetupDITimeOilLevel, RemoteStr);

            nd = Util.CalAddress.mGetConverterAddrToUInt16(data, 337);
            RemoteStr = nd == 0 ? Res2Str("unused") : string.Format("{0}{1}", nd, GetUnit(Eunit.sec));
            UpdateTextBlock(txtSetupDITimeDefrosting, RemoteStr);

            nd = Util.CalAddress.mGetConverterAddrToUInt16(data, 338);
            RemoteStr = nd == 0 ? Res2Str("unused") : string.Format("{0}{1}", nd, GetUnit(Eunit.sec));
            UpdateTextBlock(txtSetupDITimeHeating, RemoteStr);

            nd = Util.CalAddress.mGetConverterAddrToUInt16(data, 339);
            RemoteStr = nd == 0 ? Res2Str("unused") : string.Format("{0}{1}", nd, GetUnit(Eunit.sec));
            UpdateTextBlock(txtSetupDITimeDefrostAlarm, RemoteStr);

            nd = Util.CalAddress.mGetConverterAddrToUInt16(data, 340);
            RemoteStr = nd == 0 ? Res2Str("unused") : string.Format("{0}{1}", nd, GetUnit(Eunit.sec));
            UpdateTextBlock(txtSetupDITimeSuperCooling, RemoteStr);

            nd = Util.CalAddress.mGetConverterAddrToUInt16(data, 341);
            RemoteStr = nd == 0 ? Res2Str("unused") : string.Format("{0}{1}", nd, GetUnit(Eunit.sec));
            UpdateTextBlock(txtSetupDITimeINTorRP, RemoteStr);

            nd = Util.CalAddress.mGetConverterAddrToUInt16(data, 342);
            RemoteStr = nd == 0 ? Res2Str("unused") : string.Format("{0}{1}", nd, GetUnit(Eunit.sec));
            UpdateTextBlock(txtSetupDITimeRemoteStop, RemoteStr);

            // For the temperature alarm limits, -201 is the "unused" marker. It is one below the
            // -200 (-20.0℃) minimum the handlers allow, so no real limit can collide with it. Raw
            // 350 shows "35.0℃".
            nd = Util.CalAddress.mGetConverterAddrToInt16(data, 343);
            RemoteStr = nd == -201 ? Res2Str("unused") : string.Format("{0:F1}{1}", ((double)nd * 0.1), GetUnit(Eunit.tem));
            UpdateTextBlock(txtSetupLowTemper, RemoteStr);

            nd = Util.CalAddress.mGetConverterAddrToInt16(data, 344);
            RemoteStr = nd == -201 ? Res2Str("unused") : string.Format("{0:F1}{1}", ((double)nd * 0.1), GetUnit(Eunit.tem));
            UpdateTextBlock(txtSetupHighTemper, RemoteStr);

            // For the humidity alarm limits, raw 0 means unused instead of -201; the handlers'
            // minimum of 1 (0.1%) keeps 0 free for that.
            nd = Util.CalAddress.mGetConverterAddrToInt16(data, 345);
            RemoteStr = nd == 0 ? Res2Str("unused") : string.Format("{0:F1}{1}", ((double)nd * 0.1), GetUnit(Eunit.per));
            UpdateTextBlock(txtSetupLowHumi, RemoteStr);

            nd = Util.CalAddress.mGetConverterAddrToInt16(data, 346);
            RemoteStr = nd == 0 ? Res2Str("unused") : string.Format("{0:F1}{1}", ((double)nd * 0.1), GetUnit(Eunit.per));
            UpdateTextBlock(txtSetupHighHumi, RemoteStr);

            // Register 347 is a count where 0 shows unused; its handler allows 1 to 20.
            nd = Util.CalAddress.mGetConverterAddrToUInt16(data, 347);
            RemoteStr = nd == 0 ? Res2Str("unused") : string.Format("{0}{1}", nd, GetUnit(Eunit.count));
            UpdateTextBlock(txtSetuppLPUnstable, RemoteStr);

            // Registers 348 to 354 are unsigned running totals shown as whole hours, up to 65535.
            nd = Util.CalAddress.mGetConverterAddrToUInt16(data, 348);
            UpdateTextBlock(txtCoolerFanAccumTime, string.Format("{0}{1}", nd, GetUnit(Eunit.hours)));
            nd = Util.CalAddress.mGetConverterAddrToUInt16(data, 349);
            UpdateTextBlock(txtCirculationFanAccumTime, string.Format("{0}{1}", nd, GetUnit(Eunit.hours)));
            nd = Util.CalAddress.mGetConverterAddrToUInt16(data, 350);
            UpdateTextBlock(txtCompAccumTime, string.Format("{0}{1}", nd, GetUnit(Eunit.hours)));
            nd = Util.CalAddress.mGetConverterAddrToUInt16(data, 351);
            UpdateTextBlock(txtHeaterAccumTime, string.Format("{0}{1}", nd, GetUnit(Eunit.hours)));
            nd = Util.CalAddress.mGetConverterAddrToUInt16(data, 352);
            UpdateTextBlock(txtDefrostAccumTime, string.Format("{0}{1}", nd, GetUnit(Eunit.hours)));
            nd = Util.CalAddress.mGetConverterAddrToUInt16(data, 353);
            UpdateTextBlock(txthumiAccumTime, string.Format("{0}{1}", nd, GetUnit(Eunit.hours)));
            nd = Util.CalAddress.mGetConverterAddrToUInt16(data, 354);
            UpdateTextBlock(txtDehumiAccumTime, string.Format("{0}{1}", nd, GetUnit(Eunit.hours)));

            #region Key Value Setting Check
            // Register 360 enables the STHC250 sensor. It also shows or hides the three KeyValue
            // grid rows: 45 pixels tall when enabled, 0 when not.
            nd = Util.CalAddress.mGetConverterAddrToUInt16(data, 360);
            if (nd == 0)
            {
                RemoteStr = Res2Str("unused");
                ValuesVisibilityControlValuesPanel(KeyValue1, false);
                ValuesVisibilityControlValuesPanel(KeyValue2, false);
                ValuesVisibilityControlValuesPanel(KeyValue3, false);
            }
            else
            {
                RemoteStr = Res2Str("used");
                ValuesVisibilityControlValuesPanel(KeyValue1, true);
                ValuesVisibilityControlValuesPanel(KeyValue2, true);
                ValuesVisibilityControlValuesPanel(KeyValue3, true);
            }

            UpdateTextBlock(txtSetupSTHC250, RemoteStr);

            // Register 361 picks the material temperature source: 0 average, 1 to 4 one sensor.
            // Other values show the literal "unknown".
            nd = Util.CalAddress.mGetConverterAddrToUInt16(data, 361);
            switch (nd)
            {
                case 0: RemoteStr = Res2Str("avg"); break;
                case 1: RemoteStr = Res2Str("material_temper1"); break;
                case 2: RemoteStr = Res2Str("material_temper2"); break;
                case 3: RemoteStr = Res2Str("material_temper3"); break;
                case 4: RemoteStr = Res2Str("material_temper4"); break;
                default: RemoteStr = "unknown"; break;
            }

            UpdateTextBlock(txtSetupMaterialProcess, RemoteStr);

            // Register 362: 0 shows the always label and any non-zero value the interlock2 label.
            nd = Util.CalAddress.mGetConverterAddrToUInt16(data, 362);
            RemoteStr = nd == 0x00 ? Res2Str("always") : Res2Str("interlock2");
            UpdateTextBlock(txtSetupCoolerFan, RemoteStr);
            #endregion

            // Registers 363 to 366 are record limits in tenths; 367 and 368 are CO2 limits in
            // whole ppm.
            nd = Util.CalAddress.mGetConverterAddrToInt16(data, 363);
            UpdateTextBlock(txtSetupRecordTempLowerLimit, string.Format("{0:F1}{1}", ((double)nd * 0.1), GetUnit(Eunit.tem)));

            nd = Util.CalAddress.mGetConverterAddrToInt16(data, 364);
            UpdateTextBlock(txtSetupRecordTempUpperLimit, string.Format("{0:F1}{1}", ((double)nd * 0.1), GetUnit(Eunit.tem)));

            nd = Util.CalAddress.mGetConverterAddrToInt16(data, 365);
            UpdateTextBlock(txtSetupRecordHumiLowerLimit, string.Format("{0:F1}{1}", ((double)nd * 0.1), GetUnit(Eunit.per)));

            nd = Util.CalAddress.mGetConverterAddrToInt16(data, 366);
            UpdateTextBlock(txtSetupRecordHumiUpperLimit, string.Format("{0:F1}{1}", ((double)nd * 0.1), GetUnit(Eunit.per)));

            nd = Util.CalAddress.mGetConverterAddrToInt16(data, 367);
            UpdateTextBlock(txtSetupRecordCo2LowerLimit, string.Format("{0}{1}", nd, GetUnit(Eunit.co2)));

            nd = Util.CalAddress.mGetConverterAddrToInt16(data, 368);
            UpdateTextBlock(txtSetupRecordCo2UpperLimit, string.Format("{0}{1}", nd, GetUnit(Eunit.co2)));

            // Material high and low temperature limits, registers 369 and 370, use the same -201
            // unused marker as registers 343 and 344.
            nd = Util.CalAddress.mGetConverterAddrToInt16(data, 369);
            RemoteStr = nd == -201 ? Res2Str("unused") : string.Format("{0:F1}{1}", ((double)nd * 0.1), GetUnit(Eunit.tem));
            UpdateTextBlock(txtSetupMaterialHighTemper, RemoteStr);

            nd = Util.CalAddress.mGetConverterAddrToInt16(data, 370);
            RemoteStr = nd == -201 ? Res2Str("unused") : string.Format("{0:F1}{1}", ((double)nd * 0.1), GetUnit(Eunit.tem));
            UpdateTextBlock(txtSetupMaterialLowTemper, RemoteStr);

            // Register 371: 0 and 1 map to labels and anything else shows "unknown".
            nd = Util.CalAddress.mGetConverterAddrToUInt16(data, 371);
            switch (nd)
            {
                case 0: RemoteStr = Res2Str("stop_operation"); break;
                case 1: RemoteStr = Res2Str("normal_op"); break;
                default: RemoteStr = "unknown"; break;
            }

            UpdateTextBlock(txtSetupAlarmCompControl, RemoteStr);

            // The graph sample is queued last, after every text and LED update has been queued. It
            // uses the four scaled readings kept from registers 236 to 239.
            UpdateRealtimeGraph(val1, val2, val3, val4);
        }

        /// <summary>
        /// Queues the row height change on the row's dispatcher so UpdateUI can call this from a
        /// background thread.
        /// </summary>
        private void ValuesVisibilityControlValuesPanel(RowDefinition rdef, bool bShow)
        {
            rdef.Dispatcher.BeginInvoke(new ShowValuesPanelDelegate(ShowValuesPanel), rdef, bShow); 
        }

        private delegate void ShowValuesPanelDelegate(RowDefinition rdef, bool bShow);
        /// <summary>
        /// Shows a row at a fixed 45-pixel height or collapses it to 0. An existing star or Auto
        /// height is replaced, not restored.
        /// </summary>
        private void ShowValuesPanel(RowDefinition rdef, bool bShow)
        {
            if (bShow)
                rdef.Height = new GridLength(45);
            else
                rdef.Height = new GridLength(0);
        }

        /// <summary>
        /// Event handler for the schedule chart. It unpacks a 7-byte message and forwards it to
        /// SetDefrostTimeForDWController, so the buffer must hold at least 7 bytes or the indexing
        /// throws.
        /// </summary>
        private void ChangeDefrostTime(byte[] buffer)
        {
            UInt16 converter_id = 0;
            byte controller_id = 0;
            byte eqpNo = 0;
            byte count = 0;
            byte hour = 0;
            byte minute = 0;

            // Byte layout: 0 to 1 converter id (read with BitConverter, so in the host's byte
            // order), 2 controller id, 3 equipment number, 4 slot count, 5 hour, 6 minute.
            converter_id = BitConverter.ToUInt16(buffer, 0);
            controller_id = buffer[2];
            eqpNo = buffer[3];
            count = buffer[4];
            hour = buffer[5];
            minute = buffer[6];

            // Only count, hour and minute affect the written register. The ids travel along as
            // parameters.
            SetDefrostTimeForDWController(converter_id, controller_id, eqpNo, count, hour, minute);
        }

        /// <summary>
        /// Writes one defrost slot (1 to 9) as a packed hour/minute word to the slot's register,
        /// using this view's own controller. With no controller attached it does nothing, and any
        /// exception is logged, not thrown.
        /// </summary>
        public void SetDefrostTimeForDWController(UInt16 converter_id, byte controller_id, byte eqpNo, byte count, byte hour, byte minute)
        {
            try
            {
                if (controller != null)
                {
                    UInt16 addr = 0;

                    // Slot count n maps to register 291 + n, so slot 1 is 292 and slot 9 is 300.
                    // These are the same registers UpdateUI reads back for the schedule chart.
                    switch (count)
                    {
                        case 1: addr = 292; break;
                        case 2: addr = 293; break;
                        case 3: addr = 294; break;
                        case 4: addr = 295; break;
                        case 5: addr = 296; break;
                        case 6: addr = 297; break;
                        case 7: addr = 298; break;
                        case 8: addr = 299; break;
                        case 9: addr = 300; break;
                    }

                    // Hour goes in byte 1 and minute in byte 0. On a little-endian host ToUInt16
                    // then gives hour * 256 + minute, which puts the hour in the register's high
                    // byte.
                    byte[] temp = new byte[2];

                    temp[1] = hour;
                    temp[0] = minute;

                    // Example: 13:30 packs as 13 * 256 + 30 = 3358 (0x0D1E).
                    UInt16 value = BitConverter.ToUInt16(temp, 0);

                    // The count and two-digit hour and minute are put into a summary text that
                    // travels with the write. {1:D2} turns 7 into "07".
                    string summuryMessage = string.Format("{0}회 제상시간을 {1:D2}시{2:D2}분으로 변경했습니다.", count, hour, minute);

                    // SetValueForController is the base-class write shared with the setting
                    // dialogs. It receives the address, the packed value and the summary.
                    SetValueForController(addr, value, summuryMessage);
                }
            }
            catch (Exception ex)
            {
                // Any exception in building or sending the write is logged with its message and
                // stack trace, then swallowed, so the caller sees no error.
                Util.Logging.PrintLog("DV_UC1SycleAverageControl::SetDefrostTimeForDWController() : " + ex.Message + "\n" + ex.StackTrace);
            }
        }

        /// <summary>
        /// Queues the four readings to the plotter's dispatcher. This keeps every change to the
        /// sample collections on that one thread, because this is their only path in besides Init.
        /// </summary>
        private void UpdateRealtimeGraph(double value1, double value2, double value3, double value4)
        {
            realtimePlotter.Dispatcher.BeginInvoke(new UpdateRealtimGraphDelegate(UpdateRealtimeGraphCall), value1, value2, value3, value4);
        }

        private delegate void UpdateRealtimGraphDelegate(double value1, double value2, double value3, double value4);

        /// <summary>
        /// Runs on the UI thread. It drops samples older than the graph window from the front of
        /// each series, then appends one new sample to all four series with a shared timestamp.
        /// </summary>
        private void UpdateRealtimeGraphCall(double value1, double value2, double value3, double value4)
        {
            // One timestamp for all four samples keeps the series aligned point by point, and the
            // same value is used for the duplicate check below.
            DateTime now = DateTime.Now;

            try
            {
                // Each series is trimmed on its own. The loop stops at the first sample still
                // inside the window or when the series is empty; this works because samples are
                // appended in time order.
                while (true)
                {
                    if (rtgraph_col1.Count > 0)
                    {
                        RealtimeGraphItem itm = rtgraph_col1[0];

                        // The window is RealtimeGraphWidth minutes, checked in seconds: with a
                        // width of 10, samples older than 600 seconds are removed.
                        if ((DateTime.Now - itm.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                            rtgraph_col1.RemoveAt(0);
                        else
                        {
                            break;
                        }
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
                        RealtimeGraphItem itm = rtgraph_col2[0];

                        if ((DateTime.Now - itm.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                            rtgraph_col2.RemoveAt(0);
                        else
                        {
                            break;
                        }
                    }
                    else
                    {
                        break;
                    }
                }

                while (true)
                {
                    if (rtgraph_col3.Count > 0)
                    {
                        RealtimeGraphItem itm = rtgraph_col3[0];

                        if ((DateTime.Now - itm.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                            rtgraph_col3.RemoveAt(0);
                        else
                        {
                            break;
                        }
                    }
                    else
                    {
                        break;
                    }
                }

                while (true)
                {
                    if (rtgraph_col4.Count > 0)
                    {
                        RealtimeGraphItem itm = rtgraph_col4[0];

                        if ((DateTime.Now - itm.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                            rtgraph_col4.RemoveAt(0);
                        else
                        {
                            break;
                        }
                    }
                    else
                    {
                        break;
                    }
                }

                // If the newest sample's time is not earlier than now, which covers two updates in
                // the same clock tick, the whole sample set is skipped. This keeps X values
                // strictly increasing. Only series 1 is checked, since all four get the same
                // timestamps.
                if (rtgraph_col1.Count > 0)
                {
                    RealtimeGraphItem item = rtgraph_col1[rtgraph_col1.Count - 1];

                    if (now <= item.Date)
                        return;
                }

                // Any exception in trimming or appending is caught by the empty handler below, and
                // that sample is dropped without a message.
                rtgraph_col1.Add(new RealtimeGraphItem { Date = now, Rate = value1 });
                rtgraph_col2.Add(new RealtimeGraphItem { Date = now, Rate = value2 });
                rtgraph_col3.Add(new RealtimeGraphItem { Date = now, Rate = value3 });
                rtgraph_col4.Add(new RealtimeGraphItem { Date = now, Rate = value4 });
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Toggles power from the power image. Without a controller it shows an error box and sends
        /// nothing.
        /// </summary>
        private void imgPower_MouseUp(object sender, MouseButtonEventArgs e)
        {
            if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }
            // 0x100 is register 256, so recent_data index 56 holds the current value that
            // SetupChangePowerValue receives with bit mask 0x01.
            SetupChangePowerValue(0x100, (ushort)controller.recent_data[0x100 - 200], 0x01);
        }

        /// <summary>
        /// Temperature setpoint, register 261, in tenths: raw bounds -200 to 800 become -20.0 to
        /// 80.0 in the dialog once divided by GetMulty's 10.0.
        /// </summary>
        private void btnSetupTemper_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 261;
            Eunit unit = Eunit.tem;
            Emulty mul = Emulty.mul01;
            int min = -200;
            int max = 800;

            // GetRange builds the hint text; for this call it gives the range label followed by ":
            // -20.0 ~ 80.0℃".
            string range = GetRange(min, max, mul, unit);
            SetupControllerValue(sender, GetUnit(unit), addr, GetMulty(mul), range, (double)min / GetMulty(mul), (double)max / GetMulty(mul));
        }

        /// <summary>
        /// Cooling deviation, register 262: raw 1 to 99 means 0.1 to 9.9℃. The heating, humidify
        /// and dehumidify deviation handlers below use the same bounds.
        /// </summary>
        private void btnSetupCoolingDeviation_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 262;
            Eunit unit = Eunit.tem;
            Emulty mul = Emulty.mul01;
            int min = 1;
            int max = 99;

            string range = GetRange(min, max, mul, unit);
            SetupControllerValue(sender, GetUnit(unit), addr, GetMulty(mul), range, (double)min / GetMulty(mul), (double)max / GetMulty(mul));
        }

        private void btnSetupHeatingDeviation_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 263;
            Eunit unit = Eunit.tem;
            Emulty mul = Emulty.mul01;
            int min = 1;
            int max = 99;

            string range = GetRange(min, max, mul, unit);
            SetupControllerValue(sender, GetUnit(unit), addr, GetMulty(mul), range, (double)min / GetMulty(mul), (double)max / GetMulty(mul));
        }

        /// <summary>
        /// Humidity setpoint, register 264: raw 0 to 1000 gives 0.0 to 100.0%.
        /// </summary>
        private void btnSetupHumi_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 264;
            Eunit unit = Eunit.per;
            Emulty mul = Emulty.mul01;
            int min = 0;
            int max = 1000;

            string range = GetRange(min, max, mul, unit);
            SetupControllerValue(sender, GetUnit(unit), addr, GetMulty(mul), range, (double)min / GetMulty(mul), (double)max / GetMulty(mul));
        }

        private void btnSetupHumidifyDeviation_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 265;
            Eunit unit = Eunit.per;
            Emulty mul = Emulty.mul01;
            int min = 1;
            int max = 99;

            string range = GetRange(min, max, mul, unit);
            SetupControllerValue(sender, GetUnit(unit), addr, GetMulty(mul), range, (double)min / GetMulty(mul), (double)max / GetMulty(mul));
        }

        private void btnSetupDehumidifyDeviation_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 266;
            Eunit unit = Eunit.per;
            Emulty mul = Emulty.mul01;
            int min = 1;
            int max = 99;

            string range = GetRange(min, max, mul, unit);
            SetupControllerValue(sender, GetUnit(unit), addr, GetMulty(mul), range, (double)min / GetMulty(mul), (double)max / GetMulty(mul));
        }

        /// <summary>
        /// CO2 setpoint, register 267, in whole ppm with a minimum of 1.
        /// </summary>
        private void btnSetupCO2_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 267;
            Eunit unit = Eunit.co2;
            Emulty mul = Emulty.mul0;
            int min = 1;
			int max = 0;
			// The upper bound depends on the controller's ProtocolKey: an exact match with this
			// one key allows up to 10000 ppm, and every other key allows 3000.
			if (controller.ProtocolKey.Equals("UCDDC4701CYCLEV100201"))
			{
				max = 10000;
			}
			else
			{
				max = 3000;
			}

            string range = GetRange(min, max, mul, unit);
            SetupControllerValue(sender, GetUnit(unit), addr, GetMulty(mul), range, (double)min / GetMulty(mul), (double)max / GetMulty(mul));
        }

        /// <summary>
        /// CO2 deviation, register 268: 1 to 1000 ppm, with no ProtocolKey dependence.
        /// </summary>
        private void btnSetupCO2Deviation_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 268;
            Eunit unit = Eunit.co2;
            Emulty mul = Emulty.mul0;
            int min = 1;
            int max = 1000;

            string range = GetRange(min, max, mul, unit);
            SetupControllerValue(sender, GetUnit(unit), addr, GetMulty(mul), range, (double)min / GetMulty(mul), (double)max / GetMulty(mul));
        }

        /// <summary>
        /// Power-return delay, register 271, in seconds, 0 to 250. The dialog also offers 0 as a
        /// named "unused" choice.
        /// </summary>
        private void btnSetupPowerReturn_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 271;
            Eunit unit = Eunit.sec;
            Emulty mul = Emulty.mul0;
            int min = 0;
            int max = 250;

            string range = GetRange(min, max, mul, unit);
            // The trailing arguments enable the special value, give its raw value 0 and its label,
            // and say whether the register already holds it. A current value of 0 therefore opens
            // on the unused choice.
            SetupControllerValue_SingleMatchedValue(sender, GetUnit(unit), addr, GetMulty(mul), range, (double)min / GetMulty(mul), (double)max / GetMulty(mul), true, 0, Res2Str("unused"), (controller.recent_data[addr - 200] == 0));
        }

        private void btnSetupStopDelay_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 272;
            Eunit unit = Eunit.sec;
            Emulty mul = Emulty.mul0;
            int min = 0;
            int max = 250;

            string range = GetRange(min, max, mul, unit);
            SetupControllerValue_SingleMatchedValue(sender, GetUnit(unit), addr, GetMulty(mul), range, (double)min / GetMulty(mul), (double)max / GetMulty(mul), true, 0, Res2Str("unused"), (controller.recent_data[addr - 200] == 0));
        }

        /// <summary>
        /// Cooling delay, register 273, allows up to 900 seconds, unlike the 250-second limit of
        /// the other delay handlers.
        /// </summary>
        private void btnSetupCoolingDelay_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 273;
            Eunit unit = Eunit.sec;
            Emulty mul = Emulty.mul0;
            int min = 0;
            int max = 900;

            string range = GetRange(min, max, mul, unit);
            SetupControllerValue_SingleMatchedValue(sender, GetUnit(unit), addr, GetMulty(mul), range, (double)min / GetMulty(mul), (double)max / GetMulty(mul), true, 0, Res2Str("unused"), (controller.recent_data[addr - 200] == 0));
        }

        private void btnSetupHeatingDelay_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 274;
            Eunit unit = Eunit.sec;
            Emulty mul = Emulty.mul0;
            int min = 0;
            int max = 250;

            string range = GetRange(min, max, mul, unit);
            SetupControllerValue_SingleMatchedValue(sender, GetUnit(unit), addr, GetMulty(mul), range, (double)min / GetMulty(mul), (double)max / GetMulty(mul), true, 0, Res2Str("unused"), (controller.recent_data[addr - 200] == 0));
        }

        private void btnSetupCompDelay_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 277;
            Eunit unit = Eunit.sec;
            Emulty mul = Emulty.mul0;
            int min = 0;
            int max = 250;

            string range = GetRange(min, max, mul, unit);
            SetupControllerValue_SingleMatchedValue(sender, GetUnit(unit), addr, GetMulty(mul), range, (double)min / GetMulty(mul), (double)max / GetMulty(mul), true, 0, Res2Str("unused"), (controller.recent_data[addr - 200] == 0));
        }

        private void btnSetupPumpDown_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 278;
            Eunit unit = Eunit.sec;
            Emulty mul = Emulty.mul0;
            int min = 0;
            int max = 250;

            string range = GetRange(min, max, mul, unit);
            SetupControllerValue_SingleMatchedValue(sender, GetUnit(unit), addr, GetMulty(mul), range, (double)min / GetMulty(mul), (double)max / GetMulty(mul), true, 0, Res2Str("unused"), (controller.recent_data[addr - 200] == 0));
        }

        private void btnSetupHumiDelay_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 275;
            Eunit unit = Eunit.sec;
            Emulty mul = Emulty.mul0;
            int min = 0;
            int max = 250;

            string range = GetRange(min, max, mul, unit);
            SetupControllerValue_SingleMatchedValue(sender, GetUnit(unit), addr, GetMulty(mul), range, (double)min / GetMulty(mul), (double)max / GetMulty(mul), true, 0, Res2Str("unused"), (controller.recent_data[addr - 200] == 0));
        }

        private void btnSetupDehumiDelay_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 276;
            Eunit unit = Eunit.sec;
            Emulty mul = Emulty.mul0;
            int min = 0;
            int max = 250;

            string range = GetRange(min, max, mul, unit);
            SetupControllerValue_SingleMatchedValue(sender, GetUnit(unit), addr, GetMulty(mul), range, (double)min / GetMulty(mul), (double)max / GetMulty(mul), true, 0, Res2Str("unused"), (controller.recent_data[addr - 200] == 0));
        }

        /// <summary>
        /// Control sensor choice, register 279. List keys are the raw values written, and 0 and 1
        /// match the labels UpdateUI shows.
        /// </summary>
        private void btnSetupControlSensor_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 279;
            ListValueItems list = new ListValueItems();
            list.Add(0, "STHC-250");
            list.Add(1, Res2Str("material"));

            // The current raw register value is passed so the list dialog can start at the present
            // choice. The boolean argument is true for every list handler in this view.
            SetupControllerListValue(sender, controller.recent_data[addr - 200], addr, true, list);
        }

        private void btnSetupCirculationFan_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 280;
            ListValueItems list = new ListValueItems();
            list.Add(0, Res2Str("manual"));
            list.Add(1, Res2Str("auto"));

            SetupControllerListValue(sender, controller.recent_data[addr - 200], addr, true, list);
        }

        /// <summary>
        /// Register 286: 0 is INT and 1 the rp option, the same labels UpdateUI copies into three
        /// text blocks.
        /// </summary>
        private void btnSetupDI11_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 286;
            ListValueItems list = new ListValueItems();
            list.Add(0, "INT");
            list.Add(1, Res2Str("rp"));

            SetupControllerListValue(sender, controller.recent_data[addr - 200], addr, true, list);
        }

        private void btnSetupDehumiType_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 287;
            ListValueItems list = new ListValueItems();
            list.Add(0, Res2Str("cooling"));
            list.Add(1, Res2Str("dehumi_output"));

            SetupControllerListValue(sender, controller.recent_data[addr - 200], addr, true, list);
        }

        private void btnSetupHatch_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 281;
            ListValueItems list = new ListValueItems();
            list.Add(0, Res2Str("manual"));
            list.Add(1, Res2Str("auto"));

            SetupControllerListValue(sender, controller.recent_data[addr - 200], addr, true, list);
        }

        /// <summary>
        /// Hatch start cycle, register 282: 1 to 24 hours. It goes through
        /// ParameterSetupControllerValue, not SetupControllerValue.
        /// </summary>
        private void btnSetupHatchStartCycle_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 282;
            Eunit unit = Eunit.hours;
            Emulty mul = Emulty.mul0;
            int min = 1;
            int max = 24;

            string range = GetRange(min, max, mul, unit);
            ParameterSetupControllerValue(sender, GetUnit(unit), addr, GetMulty(mul), range, (double)min / GetMulty(mul), (double)max / GetMulty(mul));
        }

        private void btnSetupHatchRunningTime_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 283;
            Eunit unit = Eunit.min;
            Emulty mul = Emulty.mul0;
            int min = 1;
            int max = 240;

            string range = GetRange(min, max, mul, unit);
            ParameterSetupControllerValue(sender, GetUnit(unit), addr, GetMulty(mul), range, (double)min / GetMulty(mul), (double)max / GetMulty(mul));
        }

        /// <summary>
        /// Injection output temperature, register 284: raw 100 to 1500 gives 10.0 to 150.0℃.
        /// </summary>
        private void btnSetupInjectionOutputTemp_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 284;
            Eunit unit = Eunit.tem;
            Emulty mul = Emulty.mul01;
            int min = 100;
            int max = 1500;

            string range = GetRange(min, max, mul, unit);
            ParameterSetupControllerValue(sender, GetUnit(unit), addr, GetMulty(mul), range, (double)min / GetMulty(mul), (double)max / GetMulty(mul));
        }

        private void btnSetupInjectionDev_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 285;
            Eunit unit = Eunit.tem;
            Emulty mul = Emulty.mul01;
            int min = 1;
            int max = 300;

            string range = GetRange(min, max, mul, unit);
            ParameterSetupControllerValue(sender, GetUnit(unit), addr, GetMulty(mul), range, (double)min / GetMulty(mul), (double)max / GetMulty(mul));
        }

        /// <summary>
        /// Register 362: 0 always, 1 interlock2, matching UpdateUI's zero/non-zero display.
        /// </summary>
        private void btnSetupCoolerFan_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 362;
            ListValueItems list = new ListValueItems();
            list.Add(0, Res2Str("always"));
            list.Add(1, Res2Str("interlock2"));

            SetupControllerListValue(sender, controller.recent_data[addr - 200], addr, true, list);
        }

        ////////////////////////////////////////////////////////////////
        //Control
        private void btnControlCoolerFan_Click(object sender, RoutedEventArgs e)
        {
            // Each Control handler toggles one bit of register 288. It reads the bit from the
            // cached recent_data and asks SetupBitControl for the opposite state.
            ushort addr = 288;
            int bitValue = 0x01;
            // Example: recent_data[88] = 0x05 and bit 0x04 give buttonValue true, so the request
            // is to clear the bit.
            bool buttonValue = (controller.recent_data[addr - 200] & bitValue) > 0;
            SetupBitControl(GetBtnTitle(sender), addr, bitValue, !buttonValue, Res2Str("used"), Res2Str("unused"), true);
        }

        private void btnControlCirculationFan_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 288;
            int bitValue = 0x02;
            bool buttonValue = (controller.recent_data[addr - 200] & bitValue) > 0;
            SetupBitControl(GetBtnTitle(sender), addr, bitValue, !buttonValue, Res2Str("used"), Res2Str("unused"), true);
        }

        private void btnControlCooling_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 288;
            int bitValue = 0x04;
            bool buttonValue = (controller.recent_data[addr - 200] & bitValue) > 0;
            SetupBitControl(GetBtnTitle(sender), addr, bitValue, !buttonValue, Res2Str("used"), Res2Str("unused"), true);
        }

        private void btnControlHeating_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 288;
            int bitValue = 0x08;
            bool buttonValue = (controller.recent_data[addr - 200] & bitValue) > 0;
            SetupBitControl(GetBtnTitle(sender), addr, bitValue, !buttonValue, Res2Str("used"), Res2Str("unused"), true);
        }

        private void btnControlHumidify_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 288;
            int bitValue = 0x10;
            bool buttonValue = (controller.recent_data[addr - 200] & bitValue) > 0;
            SetupBitControl(GetBtnTitle(sender), addr, bitValue, !buttonValue, Res2Str("used"), Res2Str("unused"), true);
        }

        private void btnControlDehumi_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 288;
            int bitValue = 0x20;
            bool buttonValue = (controller.recent_data[addr - 200] & bitValue) > 0;
            SetupBitControl(GetBtnTitle(sender), addr, bitValue, !buttonValue, Res2Str("used"), Res2Str("unused"), true);
        }

        private void btnControlDefrost_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 288;
            int bitValue = 0x40;
            bool buttonValue = (controller.recent_data[addr - 200] & bitValue) > 0;
            SetupBitControl(GetBtnTitle(sender), addr, bitValue, !buttonValue, Res2Str("used"), Res2Str("unused"), true);
        }

        private void btnControlInjection_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 288;
            int bitValue = 0x80;
            bool buttonValue = (controller.recent_data[addr - 200] & bitValue) > 0;
            SetupBitControl(GetBtnTitle(sender), addr, bitValue, !buttonValue, Res2Str("used"), Res2Str("unused"), true);
        }

        private void btnControlHatch_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 288;
            // The hatch and ventilation masks 0x100 and 0x200 are register bits 8 and 9, which
            // UpdateUI reads from the register's high byte.
            int bitValue = 0x100;
            bool buttonValue = (controller.recent_data[addr - 200] & bitValue) > 0;
            SetupBitControl(GetBtnTitle(sender), addr, bitValue, !buttonValue, Res2Str("used"), Res2Str("unused"), true);
        }

        private void btnControlVentilation_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 288;
            int bitValue = 0x200;
            bool buttonValue = (controller.recent_data[addr - 200] & bitValue) > 0;
            SetupBitControl(GetBtnTitle(sender), addr, bitValue, !buttonValue, Res2Str("used"), Res2Str("unused"), true);
        }
        /////////////////////////////////////////////////////////////////
        private void btnSetupAO1Type_Click(object sender, RoutedEventArgs e)
        {
            // Output type list for register 302. Keys 0 to 8 use the same labels as GetAOType, so
            // the choices match what UpdateUI shows; registers 303 to 309 below use identical
            // lists.
            ushort addr = 302;
            ListValueItems list = new ListValueItems();
            list.Add(0, GetAOType(0));
            list.Add(1, GetAOType(1));
            list.Add(2, GetAOType(2));
            list.Add(3, GetAOType(3));
            list.Add(4, GetAOType(4));
            list.Add(5, GetAOType(5));
            list.Add(6, GetAOType(6));
            list.Add(7, GetAOType(7));
            list.Add(8, GetAOType(8));
            SetupControllerListValue(sender, controller.recent_data[addr - 200], addr, true, list);
        }

        private void btnSetupAO2Type_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 303;
            ListValueItems list = new ListValueItems();
            list.Add(0, GetAOType(0));
            list.Add(1, GetAOType(1));
            list.Add(2, GetAOType(2));
            list.Add(3, GetAOType(3));
            list.Add(4, GetAOType(4));
            list.Add(5, GetAOType(5));
            list.Add(6, GetAOType(6));
            list.Add(7, GetAOType(7));
            list.Add(8, GetAOType(8));

            SetupControllerListValue(sender, controller.recent_data[addr - 200], addr, true, list);
        }

        private void btnSetupAO3Type_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 304;
            ListValueItems list = new ListValueItems();
            list.Add(0, GetAOType(0));
            list.Add(1, GetAOType(1));
            list.Add(2, GetAOType(2));
            list.Add(3, GetAOType(3));
            list.Add(4, GetAOType(4));
            list.Add(5, GetAOType(5));
            list.Add(6, GetAOType(6));
            list.Add(7, GetAOType(7));
            list.Add(8, GetAOType(8));

            SetupControllerListValue(sender, controller.recent_data[addr - 200], addr, true, list);
        }

        private void btnSetupAO4Type_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 305;
            ListValueItems list = new ListValueItems();
            list.Add(0, GetAOType(0));
            list.Add(1, GetAOType(1));
            list.Add(2, GetAOType(2));
            list.Add(3, GetAOType(3));
            list.Add(4, GetAOType(4));
            list.Add(5, GetAOType(5));
            list.Add(6, GetAOType(6));
            list.Add(7, GetAOType(7));
            list.Add(8, GetAOType(8));

            SetupControllerListValue(sender, controller.recent_data[addr - 200], addr, true, list);
        }

        private void btnSetupAO5Type_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 306;
            ListValueItems list = new ListValueItems();
            list.Add(0, GetAOType(0));
            list.Add(1, GetAOType(1));
            list.Add(2, GetAOType(2));
            list.Add(3, GetAOType(3));
            list.Add(4, GetAOType(4));
            list.Add(5, GetAOType(5));
            list.Add(6, GetAOType(6));
            list.Add(7, GetAOType(7));
            list.Add(8, GetAOType(8));

            SetupControllerListValue(sender, controller.recent_data[addr - 200], addr, true, list);
        }

        private void btnSetupAO6Type_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 307;
            ListValueItems list = new ListValueItems();
            list.Add(0, GetAOType(0));
            list.Add(1, GetAOType(1));
            list.Add(2, GetAOType(2));
            list.Add(3, GetAOType(3));
            list.Add(4, GetAOType(4));
            list.Add(5, GetAOType(5));
            list.Add(6, GetAOType(6));
            list.Add(7, GetAOType(7));
            list.Add(8, GetAOType(8));

            SetupControllerListValue(sender, controller.recent_data[addr - 200], addr, true, list);
        }

        private void btnSetupAO7Type_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 308;
            ListValueItems list = new ListValueItems();
            list.Add(0, GetAOType(0));
            list.Add(1, GetAOType(1));
            list.Add(2, GetAOType(2));
            list.Add(3, GetAOType(3));
            list.Add(4, GetAOType(4));
            list.Add(5, GetAOType(5));
            list.Add(6, GetAOType(6));
            list.Add(7, GetAOType(7));
            list.Add(8, GetAOType(8));

            SetupControllerListValue(sender, controller.recent_data[addr - 200], addr, true, list);
        }

        private void btnSetupAO8Type_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 309;
            ListValueItems list = new ListValueItems();
            list.Add(0, GetAOType(0));
            list.Add(1, GetAOType(1));
            list.Add(2, GetAOType(2));
            list.Add(3, GetAOType(3));
            list.Add(4, GetAOType(4));
            list.Add(5, GetAOType(5));
            list.Add(6, GetAOType(6));
            list.Add(7, GetAOType(7));
            list.Add(8, GetAOType(8));

            SetupControllerListValue(sender, controller.recent_data[addr - 200], addr, true, list);
        }

        /// <summary>
        /// Output calibration, register 310, in whole percent from -20 to 20. Registers 311 to 317
        /// below share these bounds.
        /// </summary>
        private void btnSetupAO1Cal_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 310;
            Eunit unit = Eunit.per;
            Emulty mul = Emulty.mul0;
            int min = -20;
            int max = 20;

            string range = GetRange(min, max, mul, unit);
            ParameterSetupControllerValue(sender, GetUnit(unit), addr, GetMulty(mul), range, (double)min / GetMulty(mul), (double)max / GetMulty(mul));
        }

        private void btnSetupAO2Cal_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 311;
            Eunit unit = Eunit.per;
            Emulty mul = Emulty.mul0;
            int min = -20;
            int max = 20;

            string range = GetRange(min, max, mul, unit);
            ParameterSetupControllerValue(sender, GetUnit(unit), addr, GetMulty(mul), range, (double)min / GetMulty(mul), (double)max / GetMulty(mul));
        }

        private void btnSetupAO3Cal_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 312;
            Eunit unit = Eunit.per;
            Emulty mul = Emulty.mul0;
            int min = -20;
            int max = 20;

            string range = GetRange(min, max, mul, unit);
            ParameterSetupControllerValue(sender, GetUnit(unit), addr, GetMulty(mul), range, (double)min / GetMulty(mul), (double)max / GetMulty(mul));
        }

        private void btnSetupAO4Cal_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 313;
            Eunit unit = Eunit.per;
            Emulty mul = Emulty.mul0;
            int min = -20;
            int max = 20;

            string range = GetRange(min, max, mul, unit);
            ParameterSetupControllerValue(sender, GetUnit(unit), addr, GetMulty(mul), range, (double)min / GetMulty(mul), (double)max / GetMulty(mul));
        }

        private void btnSetupAO5Cal_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 314;
            Eunit unit = Eunit.per;
            Emulty mul = Emulty.mul0;
            int min = -20;
            int max = 20;

            string range = GetRange(min, max, mul, unit);
            ParameterSetupControllerValue(sender, GetUnit(unit), addr, GetMulty(mul), range, (double)min / GetMulty(mul), (double)max / GetMulty(mul));
        }

        private void btnSetupAO6Cal_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 315;
            Eunit unit = Eunit.per;
            Emulty mul = Emulty.mul0;
            int min = -20;
            int max = 20;

            string range = GetRange(min, max, mul, unit);
            ParameterSetupControllerValue(sender, GetUnit(unit), addr, GetMulty(mul), range, (double)min / GetMulty(mul), (double)max / GetMulty(mul));
        }

        private void btnSetupAO7Cal_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 316;
            Eunit unit = Eunit.per;
            Emulty mul = Emulty.mul0;
            int min = -20;
            int max = 20;

            string range = GetRange(min, max, mul, unit);
            ParameterSetupControllerValue(sender, GetUnit(unit), addr, GetMulty(mul), range, (double)min / GetMulty(mul), (double)max / GetMulty(mul));
        }

        private void btnSetupAO8Cal_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 317;
            Eunit unit = Eunit.per;
            Emulty mul = Emulty.mul0;
            int min = -20;
            int max = 20;

            string range = GetRange(min, max, mul, unit);
            ParameterSetupControllerValue(sender, GetUnit(unit), addr, GetMulty(mul), range, (double)min / GetMulty(mul), (double)max / GetMulty(mul));
        }

        /// <summary>
        /// Record temperature upper limit, register 364: raw -400 to 1000 gives -40.0 to 100.0℃.
        /// The lower limit, register 363, uses the same bounds and is not checked against this one.
        /// </summary>
        private void btnSetupRecordTempUpperLimit_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 364;
            Eunit unit = Eunit.tem;
            Emulty mul = Emulty.mul01;
            int min = -400;
            int max = 1000;

            string range = GetRange(min, max, mul, unit);
            ParameterSetupControllerValue(sender, GetUnit(unit), addr, GetMulty(mul), range, (double)min / GetMulty(mul), (double)max / GetMulty(mul));
        }

        private void btnSetupRecordTempLowerLimit_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 363;
            Eunit unit = Eunit.tem;
            Emulty mul = Emulty.mul01;
            int min = -400;
            int max = 1000;

            string range = GetRange(min, max, mul, unit);
            ParameterSetupControllerValue(sender, GetUnit(unit), addr, GetMulty(mul), range, (double)min / GetMulty(mul), (double)max / GetMulty(mul));
        }

        private void btnSetupRecordHumiUpperLimit_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 366;
            Eunit unit = Eunit.per;
            Emulty mul = Emulty.mul01;
            int min = 0;
            int max = 1000;

            string range = GetRange(min, max, mul, unit);
            ParameterSetupControllerValue(sender, GetUnit(unit), addr, GetMulty(mul), range, (double)min / GetMulty(mul), (double)max / GetMulty(mul));
        }

        private void btnSetupRecordHumiLowerLimit_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 365;
            Eunit unit = Eunit.per;
            Emulty mul = Emulty.mul01;
            int min = 0;
            int max = 1000;

            string range = GetRange(min, max, mul, unit);
            ParameterSetupControllerValue(sender, GetUnit(unit), addr, GetMulty(mul), range, (double)min / GetMulty(mul), (double)max / GetMulty(mul));
        }

        /// <summary>
        /// CO2 record upper limit, register 368, 0 to 3000 ppm, or 10000 for the one matching
        /// ProtocolKey. The lower-limit handler applies the same rule.
        /// </summary>
        private void btnSetupRecordCo2UpperLimit_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 368;
            Eunit unit = Eunit.co2;
            Emulty mul = Emulty.mul0;
            int min = 0;
			int max = 0;
			if (controller.ProtocolKey.Equals("UCDDC4701CYCLEV100201"))
			{
				max = 10000;
			}
			else
			{
				max = 3000;
			}
            string range = GetRange(min, max, mul, unit);
            ParameterSetupControllerValue(sender, GetUnit(unit), addr, GetMulty(mul), range, (double)min / GetMulty(mul), (double)max / GetMulty(mul));
        }

        private void btnSetupRecordCo2LowerLimit_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 367;
            Eunit unit = Eunit.co2;
            Emulty mul = Emulty.mul0;
            int min = 0;
            int max = 0;
			if (controller.ProtocolKey.Equals("UCDDC4701CYCLEV100201"))
			{
				max = 10000;
			}
			else
			{
				max = 3000;
			}

            string range = GetRange(min, max, mul, unit);
            ParameterSetupControllerValue(sender, GetUnit(unit), addr, GetMulty(mul), range, (double)min / GetMulty(mul), (double)max / GetMulty(mul));
        }

        /// <summary>
        /// The four material sensor enables share register 318, bits 0x02 to 0x10. These are the
        /// bits that gate AI2 to AI5 in UpdateUI.
        /// </summary>
        private void btnSetupMaterialTemper1_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 318;
            int bitValue = 0x02;
            bool buttonValue = (controller.recent_data[addr - 200] & bitValue) > 0;
            SetupBitControl(GetBtnTitle(sender), addr, bitValue, !buttonValue, Res2Str("used"), Res2Str("unused"), true);
        }

        private void btnSetupMaterialTemper2_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 318;
            int bitValue = 0x04;
            bool buttonValue = (controller.recent_data[addr - 200] & bitValue) > 0;
            SetupBitControl(GetBtnTitle(sender), addr, bitValue, !buttonValue, Res2Str("used"), Res2Str("unused"), true);
        }

        private void btnSetupMaterialTemper3_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 318;
            int bitValue = 0x08;
            bool buttonValue = (controller.recent_data[addr - 200] & bitValue) > 0;
            SetupBitControl(GetBtnTitle(sender), addr, bitValue, !buttonValue, Res2Str("used"), Res2Str("unused"), true);
        }

        private void btnSetupMaterialTemper4_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 318;
            int bitValue = 0x10;
            bool buttonValue = (controller.recent_data[addr - 200] & bitValue) > 0;
            SetupBitControl(GetBtnTitle(sender), addr, bitValue, !buttonValue, Res2Str("used"), Res2Str("unused"), true);
        }

        /// <summary>
        /// Material sensor 1 calibration, register 320: raw -200 to 200 gives -20.0 to 20.0℃.
        /// </summary>
        private void btnSetupMaterialTemper1Cal_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 320;
            Eunit unit = Eunit.tem;
            Emulty mul = Emulty.mul01;
            int min = -200;
            int max = 200;

            string range = GetRange(min, max, mul, unit);
            ParameterSetupControllerValue(sender, GetUnit(unit), addr, GetMulty(mul), range, (double)min / GetMulty(mul), (double)max / GetMulty(mul));
        }

        private void btnSetupMaterialTemper2Cal_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 321;
            Eunit unit = Eunit.tem;
            Emulty mul = Emulty.mul01;
            int min = -200;
            int max = 200;

            string range = GetRange(min, max, mul, unit);
            ParameterSetupControllerValue(sender, GetUnit(unit), addr, GetMulty(mul), range, (double)min / GetMulty(mul), (double)max / GetMulty(mul));
        }

        private void btnSetupMaterialTemper3Cal_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 322;
            Eunit unit = Eunit.tem;
            Emulty mul = Emulty.mul01;
            int min = -200;
            int max = 200;

            string range = GetRange(min, max, mul, unit);
            ParameterSetupControllerValue(sender, GetUnit(unit), addr, GetMulty(mul), range, (double)min / GetMulty(mul), (double)max / GetMulty(mul));
        }

        private void btnSetupMaterialTemper4Cal_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 323;
            Eunit unit = Eunit.tem;
            Emulty mul = Emulty.mul01;
            int min = -200;
            int max = 200;

            string range = GetRange(min, max, mul, unit);
            ParameterSetupControllerValue(sender, GetUnit(unit), addr, GetMulty(mul), range, (double)min / GetMulty(mul), (double)max / GetMulty(mul));
        }

        private void btnSetupTemperCal_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 327;
            Eunit unit = Eunit.tem;
            Emulty mul = Emulty.mul01;
            int min = -200;
            int max = 200;

            string range = GetRange(min, max, mul, unit);
            ParameterSetupControllerValue(sender, GetUnit(unit), addr, GetMulty(mul), range, (double)min / GetMulty(mul), (double)max / GetMulty(mul));
        }

        private void btnSetupHumiCal_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 328;
            Eunit unit = Eunit.per;
            Emulty mul = Emulty.mul01;
            int min = -200;
            int max = 200;

            string range = GetRange(min, max, mul, unit);
            ParameterSetupControllerValue(sender, GetUnit(unit), addr, GetMulty(mul), range, (double)min / GetMulty(mul), (double)max / GetMulty(mul));
        }

        /// <summary>
        /// CO2 calibration, register 329, uses mul0, so -200 to 200 are whole ppm, unlike the
        /// temperature and humidity calibrations.
        /// </summary>
        private void btnSetupCo2Cal_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 329;
            Eunit unit = Eunit.co2;
            Emulty mul = Emulty.mul0;
            int min = -200;
            int max = 200;

            string range = GetRange(min, max, mul, unit);
            ParameterSetupControllerValue(sender, GetUnit(unit), addr, GetMulty(mul), range, (double)min / GetMulty(mul), (double)max / GetMulty(mul));
        }

        /// <summary>
        /// Register 360 list: 0 unused and 1 used. UpdateUI also uses this value to show or hide
        /// the KeyValue rows.
        /// </summary>
        private void btnSetupSTHC250_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 360;
            ListValueItems list = new ListValueItems();
            list.Add(0, Res2Str("unused"));
            list.Add(1, Res2Str("used"));

            SetupControllerListValue(sender, controller.recent_data[addr - 200], addr, true, list);
        }

        /// <summary>
        /// Register 361 list with keys 0 to 4, matching the cases of UpdateUI's switch.
        /// </summary>
        private void btnSetupMaterialProcess_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 361;
            ListValueItems list = new ListValueItems();
            list.Add(0, Res2Str("avg"));
            list.Add(1, Res2Str("material_temper1"));
            list.Add(2, Res2Str("material_temper2"));
            list.Add(3, Res2Str("material_temper3"));
            list.Add(4, Res2Str("material_temper4"));

            SetupControllerListValue(sender, controller.recent_data[addr - 200], addr, true, list);
        }

        private void btnSetupDischargeTemperCal_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 319;
            Eunit unit = Eunit.tem;
            Emulty mul = Emulty.mul01;
            int min = -200;
            int max = 200;

            string range = GetRange(min, max, mul, unit);
            ParameterSetupControllerValue(sender, GetUnit(unit), addr, GetMulty(mul), range, (double)min / GetMulty(mul), (double)max / GetMulty(mul));
        }

        /// <summary>
        /// Input delay, register 331: the typed range is 1 to 250 seconds, and the special value 0
        /// is the only way to pick unused.
        /// </summary>
        private void btnSetupDITimeCoolerFan_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 331;
            Eunit unit = Eunit.sec;
            Emulty mul = Emulty.mul0;
            int min = 1;
            int max = 250;

            string range = GetRange(min, max, mul, unit);
            SetupControllerValue_SingleMatchedValue(sender, GetUnit(unit), addr, GetMulty(mul), range, (double)min / GetMulty(mul), (double)max / GetMulty(mul), true, 0, Res2Str("unused"), (controller.recent_data[addr - 200] == 0));
        }

        private void btnSetupDITimeCirculationFan_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 332;
            Eunit unit = Eunit.sec;
            Emulty mul = Emulty.mul0;
            int min = 1;
            int max = 250;

            string range = GetRange(min, max, mul, unit);
            SetupControllerValue_SingleMatchedValue(sender, GetUnit(unit), addr, GetMulty(mul), range, (double)min / GetMulty(mul), (double)max / GetMulty(mul), true, 0, Res2Str("unused"), (controller.recent_data[addr - 200] == 0));
        }

        private void btnSetupDITimeComp_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 333;
            Eunit unit = Eunit.sec;
            Emulty mul = Emulty.mul0;
            int min = 1;
            int max = 250;

            string range = GetRange(min, max, mul, unit);
            SetupControllerValue_SingleMatchedValue(sender, GetUnit(unit), addr, GetMulty(mul), range, (double)min / GetMulty(mul), (double)max / GetMulty(mul), true, 0, Res2Str("unused"), (controller.recent_data[addr - 200] == 0));
        }

        private void btnSetupDITimeLP_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 334;
            Eunit unit = Eunit.sec;
            Emulty mul = Emulty.mul0;
            int min = 1;
            int max = 250;

            string range = GetRange(min, max, mul, unit);
            SetupControllerValue_SingleMatchedValue(sender, GetUnit(unit), addr, GetMulty(mul), range, (double)min / GetMulty(mul), (double)max / GetMulty(mul), true, 0, Res2Str("unused"), (controller.recent_data[addr - 200] == 0));
        }

        private void btnSetupDITimeHP_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 335;
            Eunit unit = Eunit.sec;
            Emulty mul = Emulty.mul0;
            int min = 1;
            int max = 250;

            string range = GetRange(min, max, mul, unit);
            SetupControllerValue_SingleMatchedValue(sender, GetUnit(unit), addr, GetMulty(mul), range, (double)min / GetMulty(mul), (double)max / GetMulty(mul), true, 0, Res2Str("unused"), (controller.recent_data[addr - 200] == 0));
        }

        /// <summary>
        /// The oil-level delay, register 336, is the only input delay whose typed range starts at
        /// 0, the same value as its unused choice.
        /// </summary>
        private void btnSetupDITimeOilLevel_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 336;
            Eunit unit = Eunit.sec;
            Emulty mul = Emulty.mul0;
            int min = 0;
            int max = 250;

            string range = GetRange(min, max, mul, unit);
            SetupControllerValue_SingleMatchedValue(sender, GetUnit(unit), addr, GetMulty(mul), range, (double)min / GetMulty(mul), (double)max / GetMulty(mul), true, 0, Res2Str("unused"), (controller.recent_data[addr - 200] == 0));
        }

        private void btnSetupDITimeDefrosting_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 337;
            Eunit unit = Eunit.sec;
            Emulty mul = Emulty.mul0;
            int min = 1;
            int max = 250;

            string range = GetRange(min, max, mul, unit);
            SetupControllerValue_SingleMatchedValue(sender, GetUnit(unit), addr, GetMulty(mul), range, (double)min / GetMulty(mul), (double)max / GetMulty(mul), true, 0, Res2Str("unused"), (controller.recent_data[addr - 200] == 0));
        }

        private void btnSetupDITimeHeating_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 338;
            Eunit unit = Eunit.sec;
            Emulty mul = Emulty.mul0;
            int min = 1;
            int max = 250;

            string range = GetRange(min, max, mul, unit);
            SetupControllerValue_SingleMatchedValue(sender, GetUnit(unit), addr, GetMulty(mul), range, (double)min / GetMulty(mul), (double)max / GetMulty(mul), true, 0, Res2Str("unused"), (controller.recent_data[addr - 200] == 0));
        }

        private void btnSetupDITimeDefrostAlarm_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 339;
            Eunit unit = Eunit.sec;
            Emulty mul = Emulty.mul0;
            int min = 1;
            int max = 250;

            string range = GetRange(min, max, mul, unit);
            SetupControllerValue_SingleMatchedValue(sender, GetUnit(unit), addr, GetMulty(mul), range, (double)min / GetMulty(mul), (double)max / GetMulty(mul), true, 0, Res2Str("unused"), (controller.recent_data[addr - 200] == 0));
        }

        private void btnSetupDITimeSuperCooling_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 340;
            Eunit unit = Eunit.sec;
            Emulty mul = Emulty.mul0;
            int min = 1;
            int max = 250;

            string range = GetRange(min, max, mul, unit);
            SetupControllerValue_SingleMatchedValue(sender, GetUnit(unit), addr, GetMulty(mul), range, (double)min / GetMulty(mul), (double)max / GetMulty(mul), true, 0, Res2Str("unused"), (controller.recent_data[addr - 200] == 0));
        }

        private void btnSetupDITimeINTorRP_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 341;
            Eunit unit = Eunit.sec;
            Emulty mul = Emulty.mul0;
            int min = 1;
            int max = 250;

            string range = GetRange(min, max, mul, unit);
            SetupControllerValue_SingleMatchedValue(sender, GetUnit(unit), addr, GetMulty(mul), range, (double)min / GetMulty(mul), (double)max / GetMulty(mul), true, 0, Res2Str("unused"), (controller.recent_data[addr - 200] == 0));
        }

        private void btnSetupDITimeRemoteStop_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 342;
            Eunit unit = Eunit.sec;
            Emulty mul = Emulty.mul0;
            int min = 1;
            int max = 250;

            string range = GetRange(min, max, mul, unit);
            SetupControllerValue_SingleMatchedValue(sender, GetUnit(unit), addr, GetMulty(mul), range, (double)min / GetMulty(mul), (double)max / GetMulty(mul), true, 0, Res2Str("unused"), (controller.recent_data[addr - 200] == 0));
        }

        /// <summary>
        /// LP-unstable count, register 347: 1 to 20, with 0 as the unused choice.
        /// </summary>
        private void btnSetupLPUnstable_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 347;
            Eunit unit = Eunit.count;
            Emulty mul = Emulty.mul0;
            int min = 1;
            int max = 20;

            string range = GetRange(min, max, mul, unit);
            SetupControllerValue_SingleMatchedValue(sender, GetUnit(unit), addr, GetMulty(mul), range, (double)min / GetMulty(mul), (double)max / GetMulty(mul), true, 0, Res2Str("unused"), (controller.recent_data[addr - 200] == 0));
        }

        /// <summary>
        /// High humidity alarm limit, register 346: raw 1 to 1000 (0.1 to 100.0%), with 0 as
        /// unused. This matches UpdateUI's zero test.
        /// </summary>
        private void btnSetupHighHumi_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 346;
            Eunit unit = Eunit.per;
            Emulty mul = Emulty.mul01;
            int min = 1;
            int max = 1000;

            string range = GetRange(min, max, mul, unit);
            SetupControllerValue_SingleMatchedValue(sender, GetUnit(unit), addr, GetMulty(mul), range, (double)min / GetMulty(mul), (double)max / GetMulty(mul), true, 0, Res2Str("unused"), (controller.recent_data[addr - 200] == 0));
        }

        private void btnSetupLowHumi_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 345;
            Eunit unit = Eunit.per;
            Emulty mul = Emulty.mul01;
            int min = 1;
            int max = 1000;

            string range = GetRange(min, max, mul, unit);
            SetupControllerValue_SingleMatchedValue(sender, GetUnit(unit), addr, GetMulty(mul), range, (double)min / GetMulty(mul), (double)max / GetMulty(mul), true, 0, Res2Str("unused"), (controller.recent_data[addr - 200] == 0));
        }

        /// <summary>
        /// Temperature alarm limits, registers 343 and 344, offer -201 as the unused choice, one
        /// below the -200 minimum.
        /// </summary>
        private void btnSetupHighTemper_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 344;
            Eunit unit = Eunit.tem;
            Emulty mul = Emulty.mul01;
            int min = -200;
            int max = 800;

            string range = GetRange(min, max, mul, unit);
            SetupControllerValue_SingleMatchedValue(sender, GetUnit(unit), addr, GetMulty(mul), range, (double)min / GetMulty(mul), (double)max / GetMulty(mul), true, -201, Res2Str("unused"), (controller.recent_data[addr - 200] == -201));
        }

        private void btnSetupLowTemper_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 343;
            Eunit unit = Eunit.tem;
            Emulty mul = Emulty.mul01;
            int min = -200;
            int max = 800;

            string range = GetRange(min, max, mul, unit);
            SetupControllerValue_SingleMatchedValue(sender, GetUnit(unit), addr, GetMulty(mul), range, (double)min / GetMulty(mul), (double)max / GetMulty(mul), true, -201, Res2Str("unused"), (controller.recent_data[addr - 200] == -201));
        }

        /// <summary>
        /// Register 289 list with keys 0 to 2; UpdateUI shows any value of 2 or more as hot gas.
        /// </summary>
        private void btnSetupDefrostType_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 289;
            ListValueItems list = new ListValueItems();
            list.Add(0, Res2Str("natural"));
            list.Add(1, Res2Str("heater"));
            list.Add(2, Res2Str("hotgas"));

            SetupControllerListValue(sender, controller.recent_data[addr - 200], addr, true, list);
        }

        private void btnSetupDefrostRun_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 290;
            ListValueItems list = new ListValueItems();
            list.Add(0, Res2Str("cycle"));
            list.Add(1, Res2Str("input"));

            SetupControllerListValue(sender, controller.recent_data[addr - 200], addr, true, list);
        }

        /// <summary>
        /// Passes min and max directly instead of dividing by GetMulty. With mul0 the divisor is
        /// 1.0, so the bounds are the same.
        /// </summary>
        private void btnSetupDefrostCycle_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 291;
            Eunit unit = Eunit.count;
            Emulty mul = Emulty.mul0;
            int min = 1;
            int max = 9;

            string range = GetRange(min, max, mul, unit);
            ParameterSetupControllerValue(sender, GetUnit(unit), addr, GetMulty(mul), range, min, max);
        }

        /// <summary>
        /// Defrost duration, register 301: 1 to 60 minutes. This is the value UpdateUI passes to
        /// every schedule slot.
        /// </summary>
        private void btnSetupDefrostTime_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 301;
            Eunit unit = Eunit.min;
            Emulty mul = Emulty.mul0;
            int min = 1;
            int max = 60;

            string range = GetRange(min, max, mul, unit);
            ParameterSetupControllerValue(sender, GetUnit(unit), addr, GetMulty(mul), range, min, max);
        }

        /// <summary>
        /// Manual switches in register 269 toggle the same way as the Control handlers. They use
        /// ON/OFF labels and pass false as the final flag where the used/unused handlers pass true.
        /// </summary>
        private void btnControllCirculationfan_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 269;
            int bitValue = 0x01;
            bool buttonValue = (controller.recent_data[addr - 200] & bitValue) > 0;
            SetupBitControl(GetBtnTitle(sender), addr, bitValue, !buttonValue, "ON", "OFF", false);
        }

        private void btnManualControllHatchOpen_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 269;
            int bitValue = 0x02;
            bool buttonValue = (controller.recent_data[addr - 200] & bitValue) > 0;
            SetupBitControl(GetBtnTitle(sender), addr, bitValue, !buttonValue, "ON", "OFF", false);
        }

        private void btnManualControllHatchClose_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 269;
            int bitValue = 0x04;
            bool buttonValue = (controller.recent_data[addr - 200] & bitValue) > 0;
            SetupBitControl(GetBtnTitle(sender), addr, bitValue, !buttonValue, "ON", "OFF", false);
        }

        #region Initialize UI Value Reset
        /// <summary>
        /// Resets the view's indicators and texts, passing zero bytes to the LED and button helpers
        /// and empty strings to the text blocks. It does not touch the graph series, the grid row
        /// heights or the blinking thread.
        /// </summary>
        public override void InitializeUI()
        {
            #region Controll
            // With a zero byte and a zero mask, the image helpers get no set bits for power and
            // defrost.
            SetImagePowerButton(imgPower, 0x00, 0x00);
            SetImageDefrostButton(imgForcedDefrost, 0x00, 0x00);
            #endregion

            #region Output
            // The output LEDs are reset with a zero byte and a zero mask.
            SetLEDForSystem(0x00, 0x00, imgOutputColerFan);
            SetLEDForSystem(0x00, 0x00, imgOutputCirculationFan);

            SetLEDForSystem(0x00, 0x00, imgOutputVentilation);

            SetLEDForSystem(0x00, 0x00, imgOutputLiquidLineSv);

            SetLEDForSystem(0x00, 0x00, imgOutputComp);
            SetLEDForSystem(0x00, 0x00, imgOutputHeating);
            SetLEDForSystem(0x00, 0x00, imgOutputDefrost);
            SetLEDForSystem(0x00, 0x00, imgOutputHumidify);
            SetLEDForSystem(0x00, 0x00, imgOutputInjection);

            SetLEDForSystem(0x00, 0x00, imgOutputHatchOpen);
            SetLEDForSystem(0x00, 0x00, imgOutputHatchClose);

            SetLEDForSystem(0x00, 0x00, imgOutputDehumi);
            #endregion

            #region Waring
            //상단 보호
            SetLEDForSystem(0x00, 0x00, imgWarnDischargeTemp);
            SetLEDForSystem(0x00, 0x00, imgWarnMaterialTemp1);
            SetLEDForSystem(0x00, 0x00, imgWarnMaterialTemp2);
            SetLEDForSystem(0x00, 0x00, imgWarnMaterialTemp3);
            SetLEDForSystem(0x00, 0x00, imgWarnMaterialTemp4);

            SetLEDForSystem(0x00, 0x00, imgWarnSTHC250Sensor);

            SetLEDForSystem(0x00, 0x00, imgWarnSTHC250Comm);


            //중단 보호
            SetLEDForSystem(0x00, 0x00, imgWarnCoolerFan);
            SetLEDForSystem(0x00, 0x00, imgWarnCirculationFan);
            SetLEDForSystem(0x00, 0x00, imgWarnComp);
            SetLEDForSystem(0x00, 0x00, imgWarnLp);
            SetLEDForSystem(0x00, 0x00, imgWarnHp);
            SetLEDForSystem(0x00, 0x00, imgWarnOilLevel);


            //하단 보호
            SetLEDForSystem(0x00, 0x00, imgWarnHeater);
            SetLEDForSystem(0x00, 0x00, imgWarnSuperCooling);
            SetLEDForSystem(0x00, 0x00, imgWarnINT);
            SetLEDForSystem(0x00, 0x00, imgWarnRP);
            SetLEDForSystem(0x00, 0x00, imgWarnLowTemp);
            SetLEDForSystem(0x00, 0x00, imgWarnHighTemp);
            SetLEDForSystem(0x00, 0x00, imgWarnLowHumi);
            SetLEDForSystem(0x00, 0x00, imgWarnHighHumi);

            SetLEDForSystem(0x00, 0x00, imgWarnLPUnstable);
            SetLEDForSystem(0x00, 0x00, imgWarnMaterialControlSensor);
            SetLEDForSystem(0x00, 0x00, imgWarnMaterialTempHigh1);
            SetLEDForSystem(0x00, 0x00, imgWarnMaterialTempHigh2);
            SetLEDForSystem(0x00, 0x00, imgWarnMaterialTempHigh3);
            SetLEDForSystem(0x00, 0x00, imgWarnMaterialTempHigh4);
            SetLEDForSystem(0x00, 0x00, imgWarnMaterialTempLow1);
            SetLEDForSystem(0x00, 0x00, imgWarnMaterialTempLow2);
            SetLEDForSystem(0x00, 0x00, imgWarnMaterialTempLow3);
            SetLEDForSystem(0x00, 0x00, imgWarnMaterialTempLow4);
            #endregion

            #region Accumulative Time
            // Blank strings, not "-" or "unused", so a reset view shows empty fields until the
            // next UpdateUI.
            UpdateTextBlock(txtCoolerFanAccumTime, "");
            UpdateTextBlock(txtCirculationFanAccumTime, "");
            UpdateTextBlock(txtCompAccumTime, "");
            UpdateTextBlock(txtHeaterAccumTime, "");
            UpdateTextBlock(txtDefrostAccumTime, "");
            UpdateTextBlock(txthumiAccumTime, "");
            UpdateTextBlock(txtDehumiAccumTime, "");
            #endregion

            #region Setup Connect Point
            UpdateTextBlock(txtCPCoolerFan, "");
            UpdateTextBlock(txtCPCirculationFan, "");
            UpdateTextBlock(txtCPComp, "");
            UpdateTextBlock(txtCPLP, "");
            UpdateTextBlock(txtCPHP, "");
            UpdateTextBlock(txtCPOilLevel, "");
            UpdateTextBlock(txtCPDefrostStart, "");
            UpdateTextBlock(txtCPHeater, "");
            UpdateTextBlock(txtCPDefrostAlarm, "");
            UpdateTextBlock(txtCPSuoerCooling, "");
            UpdateTextBlock(txtCPINTorRP, "");
            UpdateTextBlock(txtCPRemote, "");
            #endregion

            #region Setup Temper
            UpdateTextBlock(txtSetupTemper, "");
            UpdateTextBlock(txtSetupHumi, "");
            UpdateTextBlock(txtSetupCoolingDeviation, "");
            UpdateTextBlock(txtSetupHeatingDeviation, "");
            UpdateTextBlock(txtSetupHumidifyDeviation, "");
            UpdateTextBlock(txtSetupDehumidifyDeviation, "");
            UpdateTextBlock(txtSetupCO2, "");
            UpdateTextBlock(txtSetupCO2Deviation, "");
            #endregion

            #region Setup Manual Load
            UpdateTextBlock(txtControllCirculationfan, "");
            UpdateTextBlock(txtManualControllHatchOpen, "");
            UpdateTextBlock(txtManualControllHatchClose, "");
            #endregion

            #region Setup Time
            UpdateTextBlock(txtSetupPowerReturn, "");
            UpdateTextBlock(txtSetupStopDelay, "");
            UpdateTextBlock(txtSetupCoolingDelay, "");
            UpdateTextBlock(txtSetupHeatingDelay, "");
            UpdateTextBlock(txtSetupCompDelay, "");
            UpdateTextBlock(txtSetupPumpDown, "");
            UpdateTextBlock(txtSetupHumiDelay, "");
            UpdateTextBlock(txtSetupDehumiDelay, "");
            #endregion

            #region Setup System
            UpdateTextBlock(txtSetupControlSensor, "");
            UpdateTextBlock(txtSetupCirculationFan, "");
            UpdateTextBlock(txtSetupDI11, "");
            UpdateTextBlock(txtSetupDehumiType, "");   
            UpdateTextBlock(txtSetupHatch, "");
            UpdateTextBlock(txtSetupHatchStartCycle, "");
            UpdateTextBlock(txtSetupHatchRunningTime, "");
            UpdateTextBlock(txtSetupInjectionOutputTemp, "");
            UpdateTextBlock(txtSetupInjectionDev, "");
            UpdateTextBlock(txtSetupCoolerFan, "");
            #endregion

            #region Control
            UpdateTextBlock(txtControlCoolerFan, "");
            UpdateTextBlock(txtControlCirculationFan, "");
            UpdateTextBlock(txtControlCooling, "");
            UpdateTextBlock(txtControlHeating, "");
            UpdateTextBlock(txtControlHumidify, "");
            UpdateTextBlock(txtControlDehumi, "");
            UpdateTextBlock(txtControlDefrost, "");
            UpdateTextBlock(txtControlInjection, "");
            UpdateTextBlock(txtControlHatch, "");
            UpdateTextBlock(txtControlVentilation, "");
            #endregion

            #region Setup Defrost
            UpdateTextBlock(txtSetupDefrostType, "");
            UpdateTextBlock(txtSetupDefrostRun, "");
            UpdateTextBlock(txtSetupDefrostCycle, "");
            UpdateTextBlock(txtSetupDefrostTime, "");
            #endregion

            #region Setup AO
            UpdateTextBlock(txtSetupAO1Type, "");
            UpdateTextBlock(txtSetupAO2Type, "");
            UpdateTextBlock(txtSetupAO3Type, "");
            UpdateTextBlock(txtSetupAO4Type, "");
            UpdateTextBlock(txtSetupAO5Type, "");
            UpdateTextBlock(txtSetupAO6Type, "");
            UpdateTextBlock(txtSetupAO7Type, "");
            UpdateTextBlock(txtSetupAO8Type, "");
            UpdateTextBlock(txtSetupAO1Cal, "");
            UpdateTextBlock(txtSetupAO2Cal, "");
            UpdateTextBlock(txtSetupAO3Cal, "");
            UpdateTextBlock(txtSetupAO4Cal, "");
            UpdateTextBlock(txtSetupAO5Cal, "");
            UpdateTextBlock(txtSetupAO6Cal, "");
            UpdateTextBlock(txtSetupAO7Cal, "");
            UpdateTextBlock(txtSetupAO8Cal, "");
            #endregion

            #region Setup Record
            UpdateTextBlock(txtSetupRecordTempUpperLimit, "");
            UpdateTextBlock(txtSetupRecordTempLowerLimit, "");
            UpdateTextBlock(txtSetupRecordHumiUpperLimit, "");
            UpdateTextBlock(txtSetupRecordHumiLowerLimit, "");
            UpdateTextBlock(txtSetupRecordCo2UpperLimit, "");
            UpdateTextBlock(txtSetupRecordCo2LowerLimit, "");
            #endregion

            #region Setup Material Temper
            UpdateTextBlock(txtSetupMaterialTemper1, "");
            UpdateTextBlock(txtSetupMaterialTemper2, "");
            UpdateTextBlock(txtSetupMaterialTemper3, "");
            UpdateTextBlock(txtSetupMaterialTemper4, "");
            #endregion

            #region Setup Material Temper Calibration
            UpdateTextBlock(txtSetupMaterialTemper1Cal, "");
            UpdateTextBlock(txtSetupMaterialTemper2Cal, "");
            UpdateTextBlock(txtSetupMaterialTemper3Cal, "");
            UpdateTextBlock(txtSetupMaterialTemper4Cal, "");
            #endregion

            #region Setup System Calibration
            UpdateTextBlock(txtSetupTemperCal, "");
            UpdateTextBlock(txtSetupHumiCal, "");
            UpdateTextBlock(txtSetupCo2Cal, "");
            #endregion

            #region Setup Systme 2
            UpdateTextBlock(txtSetupSTHC250, "");
            UpdateTextBlock(txtSetupMaterialProcess, "");
            UpdateTextBlock(txtSetupDischargeTemperCal, "");
            #endregion

            #region Setup Discharge Temper
            UpdateTextBlock(txtSetupDITimeCoolerFan, "");
            UpdateTextBlock(txtSetupDITimeCirculationFan, "");
            UpdateTextBlock(txtSetupDITimeComp, "");
            UpdateTextBlock(txtSetupDITimeLP, "");
            UpdateTextBlock(txtSetupDITimeHP, "");
            UpdateTextBlock(txtSetupDITimeOilLevel, "");
            UpdateTextBlock(txtSetupDITimeDefrosting, "");
            UpdateTextBlock(txtSetupDITimeHeating, "");
            UpdateTextBlock(txtSetupDITimeDefrostAlarm, "");
            UpdateTextBlock(txtSetupDITimeSuperCooling, "");
            UpdateTextBlock(txtSetupDITimeINTorRP, "");
            UpdateTextBlock(txtSetupDITimeINTorRPTitle, "");    //INT or RP
            UpdateTextBlock(txtSetupDITimeRemoteStop, "");
            #endregion

            #region Setup Aram etc
            UpdateTextBlock(txtSetupLowTemper, "");
            UpdateTextBlock(txtSetupHighTemper, "");
            UpdateTextBlock(txtSetupLowHumi, "");
            UpdateTextBlock(txtSetupHighHumi, "");
            UpdateTextBlock(txtSetuppLPUnstable, "");
            #endregion

            #region Record
            UpdateTextBlock(curTemper, "");
            UpdateTextBlock(curHumi, "");
            UpdateTextBlock(curCo2, "");
            UpdateTextBlock(curMaterialTemper, "");
            #endregion

            #region AO
            UpdateTextBlock(txtAO1, "");
            UpdateTextBlock(txtAO2, "");
            UpdateTextBlock(txtAO3, "");
            UpdateTextBlock(txtAO4, "");
            UpdateTextBlock(txtAO5, "");
            UpdateTextBlock(txtAO6, "");
            UpdateTextBlock(txtAO7, "");
            UpdateTextBlock(txtAO8, "");
            #endregion

            #region AI
            UpdateTextBlock(txtAI1, "");
            UpdateTextBlock(txtAI2, "");
            UpdateTextBlock(txtAI3, "");
            UpdateTextBlock(txtAI4, "");
            UpdateTextBlock(txtAI5, "");
            #endregion
           
            // These three fields are cleared outside any region, after the AI block.
            UpdateTextBlock(txtSetupMaterialHighTemper, "");
            UpdateTextBlock(txtSetupMaterialLowTemper, "");

            UpdateTextBlock(txtSetupAlarmCompControl, "");
        }

        #endregion

        /// <summary>
        /// Opens the defrost schedule dialog modally for this controller. While it is open,
        /// UpdateUI feeds its chart, and the chart's changes come back through ChangeDefrostTime.
        /// </summary>
        private void btnSetupDefrostSchedule_Click(object sender, RoutedEventArgs e)
        {
            // A new window is made on every click. The field is assigned before ShowDialog so
            // UpdateUI can start feeding it as soon as it opens.
            defrostScheduleWnd = new ScheduleChartWnd();

            defrostScheduleWnd.scheduleChart.eqpNo = 0;

            // The chart is tagged with this controller's converter and controller ids and name,
            // read from controller here.
            defrostScheduleWnd.scheduleChart.converterID = controller.ConverterID;
            defrostScheduleWnd.scheduleChart.controllerID = controller.ID;

            defrostScheduleWnd.scheduleChart.SetControllerName(controller.Name);

            defrostScheduleWnd.Owner = XProtocolManager.Instance().Owner;
            // Chart edits raise this event with the 7-byte message that ChangeDefrostTime unpacks
            // into a register write.
            defrostScheduleWnd.scheduleChart.SetDefrostTimeForDWControllerHandler += new XControls.ScheduleChartControl.SetDefrostTimeForDWControllerDelegate(ChangeDefrostTime);

            // ShowDialog blocks this handler until the window closes, owned by the manager's main
            // window.
            defrostScheduleWnd.ShowDialog();

            // Clearing the field stops UpdateUI from pushing data into the closed window's chart.
            defrostScheduleWnd = null;
        }

        /// <summary>
        /// Maps a unit to its suffix: three fixed symbols, the rest localized through Res2Str. It
        /// returns an empty string for any value not listed.
        /// </summary>
        private string GetUnit(Eunit unit)
        {
            string text = string.Empty;
            switch (unit)
            {
                case Eunit.tem: text = "℃"; break;
                case Eunit.per: text = "%"; break;
                case Eunit.co2: text = "ppm"; break;
                case Eunit.step: text = Res2Str("step"); break;
                case Eunit.sec: text = Res2Str("sec"); break;
                case Eunit.hour: text = Res2Str("hour"); break;
                case Eunit.min: text = Res2Str("minute"); break;
                case Eunit.count: text = Res2Str("count"); break;
                case Eunit.hours: text = Res2Str("hours"); break;
            }
            return text;
        }

        /// <summary>
        /// Label for an output type code 0 to 8; any other code returns the literal "unknown". The
        /// setup lists reuse these same labels, so keys and display stay in step.
        /// </summary>
        private string GetAOType(uint value)
        {
            string text = string.Empty;
            switch (value)
            {
                case 0: text = Res2Str("unused"); break;  //"미사용";
                case 1: text = Res2Str("heating_defrost1"); break;
                case 2: text = Res2Str("temper_record"); break;
                case 3: text = Res2Str("humi_record"); break;
                case 4: text = Res2Str("co2_record"); break;
                case 5: text = Res2Str("heating"); break;      //"가열";
                case 6: text = Res2Str("defrost"); break;      //"재상";
                case 7: text = Res2Str("ventilation"); break;  //"환풍";
                case 8: text = Res2Str("humidify"); break;     //"가습";
                default: text = "unknown"; break;
            }

            return text;
        }

        /// <summary>
        /// Builds the range hint. mul0 prints the raw integers ("1 ~ 250"); mul01 divides by 10 and
        /// prints one decimal place ("-20.0 ~ 80.0").
        /// </summary>
        private string GetRange(int min, int max, Emulty mul, Eunit unit)
        {
            string text = string.Empty;

            if (mul == Emulty.mul0)
                text = string.Format("{0} : {1} ~ {2}{3}", Res2Str("range"), min, max, GetUnit(unit));
            else
                text = string.Format("{0} : {1:F1} ~ {2:F1}{3}", Res2Str("range"), (double)min / GetMulty(mul), (double)max / GetMulty(mul), GetUnit(unit));

            return text;
        }

        /// <summary>
        /// Divisor from raw register value to displayed value: 1.0 for mul0 and 10.0 for mul01.
        /// </summary>
        private double GetMulty(Emulty mul)
        {
            return mul == Emulty.mul0 ? 1.0 : 10.0;
        }

        /// <summary>
        /// Takes a dialog title from the clicked button's content, which must be a StackPanel whose
        /// first child is a TextBlock. Any other shape gives an empty title.
        /// </summary>
        private string GetBtnTitle(object obj)
        {
            Button btn = obj as Button;
            if (btn == null) return string.Empty;

            StackPanel stk = btn.Content as StackPanel;
            if (stk == null) return string.Empty;
            // A panel with fewer than two children is also rejected, even though only the first
            // child is read.
            if (stk.Children.Count < 2) return string.Empty;

            TextBlock text = stk.Children[0] as TextBlock;
            if (text == null) return string.Empty;

            // Colons are removed from the caption: "Cooling:" becomes "Cooling".
            return text.Text.Replace(":", "");
        }

        /// <summary>
        /// The picker offers -201 as the "unused" value. The last argument compares the current
        /// register with the same -201.
        /// </summary>
        private void btnSetupMaterialLowTemper_Click(object sender, RoutedEventArgs e)
        {
            // Material low temperature limit, register 370: raw -200 to 800 gives -20.0 to 80.0℃,
            // and UpdateUI reads the same -201 value back as unused.
            ushort addr = 370;
            Eunit unit = Eunit.tem;
            Emulty mul = Emulty.mul01;
            int min = -200;
            int max = 800;

            string range = GetRange(min, max, mul, unit);
            SetupControllerValue_SingleMatchedValue(sender, GetUnit(unit), addr, GetMulty(mul), range, (double)min / GetMulty(mul), (double)max / GetMulty(mul), true, -201, Res2Str("unused"), (controller.recent_data[addr - 200] == -201));
        }

        /// <summary>
        /// Material high temperature limit, register 369, with the same bounds and the same -201
        /// unused choice as register 370.
        /// </summary>
        private void btnSetupMaterialHighTemper_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 369;
            Eunit unit = Eunit.tem;
            Emulty mul = Emulty.mul01;
            int min = -200;
            int max = 800;

            string range = GetRange(min, max, mul, unit);
            SetupControllerValue_SingleMatchedValue(sender, GetUnit(unit), addr, GetMulty(mul), range, (double)min / GetMulty(mul), (double)max / GetMulty(mul), true, -201, Res2Str("unused"), (controller.recent_data[addr - 200] == -201));
        }

        /// <summary>
        /// Register 371 list with keys 0 and 1; UpdateUI shows any other raw value as "unknown".
        /// </summary>
        private void btnSetupAlarmCompControl_Click(object sender, RoutedEventArgs e)
        {
            ushort addr = 371;
            ListValueItems list = new ListValueItems();
            list.Add(0, Res2Str("stop_operation"));
            list.Add(1, Res2Str("normal_op"));

            SetupControllerListValue(sender, controller.recent_data[addr - 200], addr, true, list);
        }
    }
}
