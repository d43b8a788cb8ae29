/*
 * Shows one controller's live state in a WPF detail view and lets the user change its settings.
 * UpdateUI takes a raw register byte block and decodes bit fields into output and alarm LEDs,
 * 16-bit words scaled by 0.1 into temperatures, and single bytes into seconds, counts or run/stop
 * text. While doing so it builds an eight-bit mask of which temperature sensors are enabled. It
 * then passes the mask and the eight measured temperatures to a real-time plot, which is updated
 * on the plotter's dispatcher and trimmed to a configured time window. Click handlers open setup
 * dialogs through base-class helpers, passing a register address, scale and range, and the
 * schedule handler builds its own register-write frame. InitializeUI blanks every LED and text
 * field.
 */
using System;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Collections.ObjectModel;

using Microsoft.Research.DynamicDataDisplay;
using Microsoft.Research.DynamicDataDisplay.Common;
using Microsoft.Research.DynamicDataDisplay.Filters;
using Microsoft.Research.DynamicDataDisplay.DataSources;
using Microsoft.Research.DynamicDataDisplay.PointMarkers;

using Common;

namespace XProtocol.DetailView
{
    /// <summary>
    /// DV_RHRendarix_DDC470_V130.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class DV_RHRendarix_DDC470_V130 : BaseDetailView
    {
        /// <summary>
        /// One point list per plotted temperature series, in the order Init adds the line graphs.
        /// Bit n of the show mask built in UpdateUI feeds list n+1, so the mask bit 0x10 adds a
        /// point to rtgraph_col5 and 0x80 to rtgraph_col8.
        /// </summary>
        private ObservableCollection<RealtimeGraphItem> rtgraph_col1;
        private ObservableCollection<RealtimeGraphItem> rtgraph_col2;
        private ObservableCollection<RealtimeGraphItem> rtgraph_col3;
        private ObservableCollection<RealtimeGraphItem> rtgraph_col4;
        private ObservableCollection<RealtimeGraphItem> rtgraph_col5;
        private ObservableCollection<RealtimeGraphItem> rtgraph_col6;
        private ObservableCollection<RealtimeGraphItem> rtgraph_col7;
        private ObservableCollection<RealtimeGraphItem> rtgraph_col8;
        /// <summary>
        /// Line colours for the eight series, indexed 0 to 7 in the same order as rtgraph_col1 to
        /// rtgraph_col8.
        /// </summary>
        private Color[] rt_colors = null;

        public DV_RHRendarix_DDC470_V130()
        {
            InitializeComponent();
            Init();
        }

        /// <summary>
        /// Builds the view for a specific controller. The controller's name goes into the header
        /// text block, and the controller itself is stored for the decoding and setup calls that
        /// follow.
        /// </summary>
        public DV_RHRendarix_DDC470_V130(Controller ctrl, String controllerName)
        {
            InitializeComponent();
            UpdateTextBlock(txtDetailController, controllerName);
            // The controller is assigned before Init runs because Init reads
            // controller.ProtocolKey to decide whether the discharge-overheat button stays
            // visible.
            controller = ctrl;
            Init();
        }
        
        /// <summary>
        /// Prepares the parts of the view that do not depend on incoming data: it sets the
        /// visibility of one protocol-specific button, creates the colours and point lists, and
        /// attaches one line graph per list to the plotter.
        /// </summary>
        private void Init()
        {
            // Only controllers with this exact protocol key keep the discharge-overheat setup
            // button. UpdateUI applies the same key check before it decodes register 361, so the
            // button and the displayed value appear together or not at all.
            if (controller.ProtocolKey != "HRDDC470JAEWOOV140001")
            {
                btnSetupDischargeOverHeat.Visibility = System.Windows.Visibility.Collapsed;
            }

            // Eight colours, one per line graph. Entry k colours the series built from
            // rtgraph_col(k+1).
            rt_colors = new Color[8];
            rt_colors[0] = Color.FromRgb(255, 0, 0);
            rt_colors[1] = Color.FromRgb(0, 255, 54);
            rt_colors[2] = Color.FromRgb(42, 0, 255);
            rt_colors[3] = Color.FromRgb(167, 150, 255);
            rt_colors[4] = Color.FromRgb(251, 95, 255);
            rt_colors[5] = Color.FromRgb(90, 170, 107);
            rt_colors[6] = Color.FromRgb(255, 186, 0);
            rt_colors[7] = Color.FromRgb(120, 88, 0);
            // The lists are created before AddLineGraph because each data source wraps the list
            // instance itself. Replacing a field later would leave the plot bound to the old list.
            rtgraph_col1 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col2 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col3 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col4 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col5 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col6 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col7 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col8 = new ObservableCollection<RealtimeGraphItem>();

            // Each call wraps one list in a data source and adds it as a 2-pixel line with a
            // legend label. The order of these calls must match the bit order used by the show
            // mask and by UpdateRealtimeGraphCall.
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col1), rt_colors[0], 2, "급수1온도");
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col2), rt_colors[1], 2, "급수2온도");
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col3), rt_colors[2], 2, "폐수1온도");
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col4), rt_colors[3], 2, "폐수2/냉각탱크 온도");
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col5), rt_colors[4], 2, Res2Str("water_outlet_temper"));
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col6), rt_colors[5], 2, "토출가스온도");
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col7), rt_colors[6], 2, "탱크온도");
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col8), rt_colors[7], 2, "남여냉각온도");
            // Places the plot legend at the right edge of the plotter.
            realtimePlotter.NewLegend.HorizontalAlignment = System.Windows.HorizontalAlignment.Right;
        }

        /// <summary>
        /// Wraps a point list as a plottable source. Because the source keeps the same collection
        /// object, items added to that list later become points of the graph built from it.
        /// </summary>
        protected EnumerableDataSource<RealtimeGraphItem> CreateRealtimeGraphDataSource(ObservableCollection<RealtimeGraphItem> rates)
        {
            var ds = new EnumerableDataSource<RealtimeGraphItem>(rates);
            // X is the item's timestamp converted through dateAxis, so points line up with the
            // plotter's date axis. Y is the stored temperature, taken as is.
            ds.SetXMapping(ci => dateAxis.ConvertToDouble(ci.Date));
            // Rate already holds the temperature in degrees after the 0.1 scaling in UpdateUI, so
            // no further conversion happens here.
            ds.SetYMapping(ci => ci.Rate);
            return ds;
        }

        /// <summary>
        /// Decodes one block of controller data into the view. Each field is located with
        /// AddressToIndex(register address). Multi-byte words are read as the byte at that index
        /// plus the byte before it. The method finishes by queuing one plot update, so every field
        /// decoded above must be read before UpdateRealtimeGraph runs.
        /// </summary>
        public override void UpdateUI(Byte[] data)
        {
            // Null or empty input leaves the whole view unchanged, including the plot. There is no
            // further length check, so the block must reach every index used below.
            if (data == null) return;
            if (data.Length == 0) return;

            // A two-byte scratch buffer reused for every 16-bit field. Filling it as [data[index],
            // data[index-1]] makes data[index] the low byte when BitConverter runs on a
            // little-endian host, so each word is stored high byte first.
            byte[] numArray = new byte[2];
            short svalue;
            ushort uvalue;
            string strval;
            // These eight temperatures all start at 0. Each one is assigned from registers 218 to
            // 225 below, so the graph call at the end never receives a value left over from an
            // earlier call.
            double value1 = 0, value2 = 0, value3 = 0, value4 = 0, value5 = 0, value6 = 0, value7 = 0, value8 = 0;
            // Collects one bit per enabled temperature sensor in the sensor-use section below. A
            // series gets a new point only when its bit is set.
            byte bShowGraph = 0;

            int index = 0;
            // Register 207 holds the first output bit set. Bits 1, 2, 4 … 128 each drive one
            // output LED, and each SetLEDForSystem call tests its own mask against the same byte.
            index = AddressToIndex(207);
            SetLEDForSystem(data[index], 1, imgOutputAirblower);
            SetLEDForSystem(data[index], 2, imgOutputWasteWaterCirculationPump);
            SetLEDForSystem(data[index], 4, imgOutputComp1);
            SetLEDForSystem(data[index], 8, imgOutputComp2);
            SetLEDForSystem(data[index], 16, imgOutputComp3);
            SetLEDForSystem(data[index], 32, imgOutputComp4);
            SetLEDForSystem(data[index], 64, imgOutputCirculationPump);
            SetLEDForSystem(data[index], 128, imgOutputInletWaterSV);
            // Register 208 has a second set of output bits. Mask 4 is not tested here, so that bit
            // has no LED in this view.
            index = AddressToIndex(208);
            SetLEDForSystem(data[index], 1, imgOutputWasteWaterSV);
            SetLEDForSystem(data[index], 2, imgOutputRunning);
            SetLEDForSystem(data[index], 8, imgOutputCoolantCirculationPump);
            SetLEDForSystem(data[index], 16, imgOutputCoolingTankSwitchingSV);
            SetLEDForSystem(data[index], 32, imgOutputOutletWaterSV);
            // Register 209 uses bits 1, 4 and 8 only.
            index = AddressToIndex(209);
            SetLEDForSystem(data[index], 1, imgOutputInverter1);
            SetLEDForSystem(data[index], 4, imgOutputSystemOP);
            SetLEDForSystem(data[index], 8, imgOutputWarning);
            // 계측 온도표시값 (#')
            index = AddressToIndex(218);
            // Worked example: if data[index-1] is 0x00 and data[index] is 0xFA, the word is 250
            // and the display shows 25.0℃. If the bytes are 0xFF and 0xCE, the signed word is -50
            // and the display shows -5.0℃.
            numArray[0] = data[index];
            numArray[1] = data[index - 1];
            svalue = BitConverter.ToInt16(numArray, 0);
            // The temperature registers carry tenths of a degree, so multiplying by 0.1 gives
            // degrees. F1 keeps one decimal place.
            value1 = svalue * 0.1;
            strval = String.Format("{0:F1}℃", value1);
            UpdateTextBlock(keyValue1, strval);
            // Registers 218 to 225 are not in display order. In register order they fill value1,
            // value5, value3, value2, value6, value7, value4 and value8, and each valueN goes to
            // keyValueN and to graph series N.
            index = AddressToIndex(219);
            numArray[0] = data[index];
            numArray[1] = data[index - 1];
            svalue = BitConverter.ToInt16(numArray, 0);
            value5 = svalue * 0.1;
            strval = String.Format("{0:F1}℃", value5);
            UpdateTextBlock(keyValue5, strval);
            index = AddressToIndex(220);
            numArray[0] = data[index];
            numArray[1] = data[index - 1];
            svalue = BitConverter.ToInt16(numArray, 0);
            value3 = svalue * 0.1;
            strval = String.Format("{0:F1}℃", value3);
            UpdateTextBlock(keyValue3, strval);
            index = AddressToIndex(221);
            numArray[0] = data[index];
            numArray[1] = data[index - 1];
            svalue = BitConverter.ToInt16(numArray, 0);
            value2 = svalue * 0.1;
            strval = String.Format("{0:F1}℃", value2);
            UpdateTextBlock(keyValue2, strval);
            index = AddressToIndex(222);
            numArray[0] = data[index];
            numArray[1] = data[index - 1];
            svalue = BitConverter.ToInt16(numArray, 0);
            value6 = svalue * 0.1;
            strval = String.Format("{0:F1}℃", value6);
            UpdateTextBlock(keyValue6, strval);
            index = AddressToIndex(223);
            numArray[0] = data[index];
            numArray[1] = data[index - 1];
            svalue = BitConverter.ToInt16(numArray, 0);
            value7 = svalue * 0.1;
            strval = String.Format("{0:F1}℃", value7);
            UpdateTextBlock(keyValue7, strval);
            index = AddressToIndex(224);
            numArray[0] = data[index];
            numArray[1] = data[index - 1];
            svalue = BitConverter.ToInt16(numArray, 0);
            value4 = svalue * 0.1;
            strval = String.Format("{0:F1}℃", value4);
            UpdateTextBlock(keyValue4, strval);
            index = AddressToIndex(225);
            numArray[0] = data[index];
            numArray[1] = data[index - 1];
            svalue = BitConverter.ToInt16(numArray, 0);
            value8 = svalue * 0.1;
            strval = String.Format("{0:F1}℃", value8);
            UpdateTextBlock(keyValue8, strval);
            // Register 244 combines the power state (bit 1, shown on the power image), the
            // schedule LED (bit 4) and the system-operation LED (bit 128). The power and defrost
            // handlers below write to this same register.
            index = AddressToIndex(244);
            SetImagePowerButton(imgPower, data[index], 1);
            SetLEDForSystem(data[index], 4, imgSystemSchedule);
            SetLEDForSystem(data[index], 128, imgSystemOP);
            // 245 : 경보 운전정지 알림신호
            index = AddressToIndex(245);
            // Register 245 is a 16-bit alarm word. data[index] carries its low-byte bits (air
            // blower, pumps, compressors, water flow, inverter) and data[index - 1] its high-byte
            // bits from mask 1 to 8.
            SetLEDForWarning(data[index], 1, imgWarnAirBlower);
            SetLEDForWarning(data[index], 2, imgWarnCirculationPump);
            SetLEDForWarning(data[index], 4, imgWarnComp1);
            SetLEDForWarning(data[index], 8, imgWarnComp2);
            SetLEDForWarning(data[index], 16, imgWarnComp3);
            SetLEDForWarning(data[index], 32, imgWarnComp4);
            SetLEDForWarning(data[index], 64, imgWarnWaterFlow);
            SetLEDForWarning(data[index], 128, imgWarnInverter);
            SetLEDForWarning(data[index-1], 1, imgWarnLP);
            SetLEDForWarning(data[index - 1], 2, imgWarnLPUnstable);
            SetLEDForWarning(data[index-1], 4, imgWarnHP);
            SetLEDForWarning(data[index - 1], 8, imgWarnCoolingCirculationPump);
            // 246 : 경보 운전정지 알림신호
            index = AddressToIndex(246);
            // Register 246 holds the sensor alarm flags. All eight low-byte bits are used, but
            // only bit 1 of the high byte, which drives the cooling-tank sensor alarm.
            SetLEDForWarning(data[index], 1, imgWarnRP);
            SetLEDForWarning(data[index], 2, imgWarnWaterSupplySensor1);
            SetLEDForWarning(data[index], 4, imgWarnOutletWaterSensor);
            SetLEDForWarning(data[index], 8, imgWarnWasteWaterSensor1);
            SetLEDForWarning(data[index], 16, imgWarnWaterSupplySensor2);
            SetLEDForWarning(data[index], 32, imgWarnDischargeGasSensor);
            SetLEDForWarning(data[index], 64, imgWarnTankSensor);
            SetLEDForWarning(data[index], 128, imgWarnWasteWaterSensor2);
            SetLEDForWarning(data[index - 1], 1, imgWarnCoolingTankSensor);
            // Registers 248 to 251 are the first pair of setpoints and their deviations, all
            // signed tenths of a degree. The matching click handlers write them back with scale
            // 10.
            index = AddressToIndex(248);
            numArray[0] = data[index];
            numArray[1] = data[index - 1];
            svalue = BitConverter.ToInt16(numArray, 0);
            strval = String.Format("{0:F1}℃", svalue * 0.1);
            UpdateTextBlock(txtSetupWaterSupply1Temper, strval);
            index = AddressToIndex(249);
            numArray[0] = data[index];
            numArray[1] = data[index - 1];
            svalue = BitConverter.ToInt16(numArray, 0);
            strval = String.Format("{0:F1}℃", svalue * 0.1);
            UpdateTextBlock(txtSetupWasteWater1Temper, strval);
            index = AddressToIndex(250);
            numArray[0] = data[index];
            numArray[1] = data[index - 1];
            svalue = BitConverter.ToInt16(numArray, 0);
            strval = String.Format("{0:F1}℃", svalue * 0.1);
            UpdateTextBlock(txtSetupWaterSupply1Deviation, strval);
            index = AddressToIndex(251);
            numArray[0] = data[index];
            numArray[1] = data[index - 1];
            svalue = BitConverter.ToInt16(numArray, 0);
            strval = String.Format("{0:F1}℃", svalue * 0.1);
            UpdateTextBlock(txtSetupWasteWater1Deviation, strval);
            // Registers 256 to 259 are delay settings in whole seconds held in a single byte. A
            // value of 0 is shown as the localized unused text, and for example 30 is shown as 30
            // followed by the seconds unit.
            index = AddressToIndex(256);
            if (data[index] == 0)
                UpdateTextBlock(txtSetupParamOutageRecovery, Res2Str("unused"));
            else
            {
                strval = String.Format("{0}초", data[index]);
                UpdateTextBlock(txtSetupParamOutageRecovery, strval);
            }
            index = AddressToIndex(257);
            if (data[index] == 0)
                UpdateTextBlock(txtSetupParamStopDelay, Res2Str("unused"));
            else
            {
                strval = String.Format("{0}초", data[index]);
                UpdateTextBlock(txtSetupParamStopDelay, strval);
            }
            // The step delay has no unused case: 0 is shown as a plain zero seconds. Its setup
            // handler also offers no unused option.
            index = AddressToIndex(258);
            strval = String.Format("{0}초", data[index]);
            UpdateTextBlock(txtSetupParamStepDelay, strval);
            index = AddressToIndex(259);
            if (data[index] == 0)
                UpdateTextBlock(txtSetupParamPumpDelay, Res2Str("unused"));
            else
            {
                strval = String.Format("{0}초", data[index]);
                UpdateTextBlock(txtSetupParamPumpDelay, strval);
            }
            // Registers 260 to 264 are on/off switches. Only 0 is shown as stop, and any nonzero
            // byte is shown as run.
            index = AddressToIndex(260);
            if (data[index] == 0)
                UpdateTextBlock(txtSetupSystemOP, Res2Str("stop"));
            else UpdateTextBlock(txtSetupSystemOP, Res2Str("run"));
            index = AddressToIndex(261);
            if (data[index] == 0)
                UpdateTextBlock(txtSetupSystemComp1, Res2Str("stop"));
            else UpdateTextBlock(txtSetupSystemComp1, Res2Str("run"));
            index = AddressToIndex(262);
            if (data[index] == 0)
                UpdateTextBlock(txtSetupSystemComp2, Res2Str("stop"));
            else UpdateTextBlock(txtSetupSystemComp2, Res2Str("run"));
            index = AddressToIndex(263);
            if (data[index] == 0)
                UpdateTextBlock(txtSetupSystemComp3, Res2Str("stop"));
            else UpdateTextBlock(txtSetupSystemComp3, Res2Str("run"));
            index = AddressToIndex(264);
            if (data[index] == 0)
                UpdateTextBlock(txtSetupSystemComp4, Res2Str("stop"));
            else UpdateTextBlock(txtSetupSystemComp4, Res2Str("run"));
            // Register 270 holds one contact-type flag per input. A set bit is shown as N.C and a
            // clear bit as N.O. Low-byte masks 1, 2, 4, 64 and 128 are used, and high-byte masks 1
            // to 64.
            index = AddressToIndex(270);
            UpdateTextBlock(txtCPAirBlower, ((data[index] & 1) > 0) ? "N.C" : "N.O");
            UpdateTextBlock(txtCPWasteWaterCirculationPump, ((data[index] & 2) > 0) ? "N.C" : "N.O");
            UpdateTextBlock(txtCPComp, ((data[index] & 4) > 0) ? "N.C" : "N.O");
            UpdateTextBlock(txtCPWaterFlow, ((data[index] & 64) > 0) ? "N.C" : "N.O");
            UpdateTextBlock(txtCPInverter, ((data[index] & 128) > 0) ? "N.C" : "N.O");
            UpdateTextBlock(txtCPLP, ((data[index - 1] & 1) > 0) ? "N.C" : "N.O");
            UpdateTextBlock(txtCPHP, ((data[index - 1] & 2) > 0) ? "N.C" : "N.O");
            UpdateTextBlock(txtCPCoolantCirculationPump, ((data[index - 1] & 4) > 0) ? "N.C" : "N.O");
            UpdateTextBlock(txtCPCooling, ((data[index - 1] & 8) > 0) ? "N.C" : "N.O");
            UpdateTextBlock(txtCPRP, ((data[index - 1] & 16) > 0) ? "N.C" : "N.O");
            UpdateTextBlock(txtCPRemote, ((data[index - 1] & 32) > 0) ? "N.C" : "N.O");
            UpdateTextBlock(txtCPCirculationPump, ((data[index - 1] & 64) > 0) ? "N.C" : "N.O");
            // Registers 272 to 286 are alarm delay times in seconds, with 0 shown as unused.
            // Addresses 275 to 277 are skipped in this view.
            index = AddressToIndex(272);
            if (data[index] == 0)
                UpdateTextBlock(txtSetupWarningTimeAirBlow, Res2Str("unused"));
            else
            {
                strval = String.Format("{0}초", data[index]);
                UpdateTextBlock(txtSetupWarningTimeAirBlow, strval);
            }
            index = AddressToIndex(273);
            if (data[index] == 0)
                UpdateTextBlock(txtSetupWarningTimePump, Res2Str("unused"));
            else
            {
                strval = String.Format("{0}초", data[index]);
                UpdateTextBlock(txtSetupWarningTimePump, strval);
            }
            index = AddressToIndex(274);
            if (data[index] == 0)
                UpdateTextBlock(txtSetupWarningTimeComp, Res2Str("unused"));
            else
            {
                strval = String.Format("{0}초", data[index]);
                UpdateTextBlock(txtSetupWarningTimeComp, strval);
            }
            index = AddressToIndex(278);
            if (data[index] == 0)
                UpdateTextBlock(txtSetupWarningTimeWaterFlow, Res2Str("unused"));
            else
            {
                strval = String.Format("{0}초", data[index]);
                UpdateTextBlock(txtSetupWarningTimeWaterFlow, strval);
            }
            index = AddressToIndex(279);
            if (data[index] == 0)
                UpdateTextBlock(txtSetupWarningTimeInverter, Res2Str("unused"));
            else
            {
                strval = String.Format("{0}초", data[index]);
                UpdateTextBlock(txtSetupWarningTimeInverter, strval);
            }
            index = AddressToIndex(280);
            if (data[index] == 0)
                UpdateTextBlock(txtSetupWarningTimeLP, Res2Str("unused"));
            else
            {
                strval = String.Format("{0}초", data[index]);
                UpdateTextBlock(txtSetupWarningTimeLP, strval);
            }
            index = AddressToIndex(281);
            if (data[index] == 0)
                UpdateTextBlock(txtSetupWarningTimeHP, Res2Str("unused"));
            else
            {
                strval = String.Format("{0}초", data[index]);
                UpdateTextBlock(txtSetupWarningTimeHP, strval);
            }
            index = AddressToIndex(282);
            if (data[index] == 0)
                UpdateTextBlock(txtSetupWarningTimeCoolantCirculationPump, Res2Str("unused"));
            else
            {
                strval = String.Format("{0}초", data[index]);
                UpdateTextBlock(txtSetupWarningTimeCoolantCirculationPump, strval);
            }
            index = AddressToIndex(283);
            if (data[index] == 0)
                UpdateTextBlock(txtSetupWarningTimeCooling, Res2Str("unused"));
            else
            {
                strval = String.Format("{0}초", data[index]);
                UpdateTextBlock(txtSetupWarningTimeCooling, strval);
            }
            index = AddressToIndex(284);
            if (data[index] == 0)
                UpdateTextBlock(txtSetupWarningTimeRP, Res2Str("unused"));
            else
            {
                strval = String.Format("{0}초", data[index]);
                UpdateTextBlock(txtSetupWarningTimeRP, strval);
            }
            index = AddressToIndex(285);
            if (data[index] == 0)
                UpdateTextBlock(txtSetupWarningTimeRemote, Res2Str("unused"));
            else
            {
                strval = String.Format("{0}초", data[index]);
                UpdateTextBlock(txtSetupWarningTimeRemote, strval);
            }
            index = AddressToIndex(286);
            if (data[index] == 0)
                UpdateTextBlock(txtSetupWarningTimeCirculationPump, Res2Str("unused"));
            else
            {
                strval = String.Format("{0}초", data[index]);
                UpdateTextBlock(txtSetupWarningTimeCirculationPump, strval);
            }
            // Registers 313 to 320 are sensor-use settings. A disabled sensor gets a zero-height
            // row and no bit in bShowGraph. An enabled sensor gets a 45-pixel row and its series
            // bit, so its point list stops growing as soon as the sensor is turned off.
            index = AddressToIndex(313);
            if (data[index] == 0)
            {
                UpdateTextBlock(txtSetupSensorWaterSupply1, Res2Str("unused"));
                SetRowDefinitionHeight(rdefKeyValue1, 0, System.Windows.GridUnitType.Pixel);
            }
            else
            {
                UpdateTextBlock(txtSetupSensorWaterSupply1, Res2Str("used"));
                SetRowDefinitionHeight(rdefKeyValue1, 45, System.Windows.GridUnitType.Pixel);
                // Bit 0x01 selects rtgraph_col1, which holds value1 from register 218.
                bShowGraph |= 0x01;
            }
            index = AddressToIndex(314);
            if (data[index] == 0)
            {
                UpdateTextBlock(txtSetupSensorOutletWater, Res2Str("unused"));
                SetRowDefinitionHeight(rdefKeyValue5, 0, System.Windows.GridUnitType.Pixel);
            }
            else
            {
                UpdateTextBlock(txtSetupSensorOutletWater, Res2Str("used"));
                SetRowDefinitionHeight(rdefKeyValue5, 45, System.Windows.GridUnitType.Pixel);
                // The outlet-water sensor sets 0x10 rather than 0x02 because its reading is value5
                // and is plotted by rtgraph_col5.
                bShowGraph |= 0x10;
            }
            index = AddressToIndex(315);
            if (data[index] == 0)
            {
                UpdateTextBlock(txtSetupSensorWasteWater1, Res2Str("unused"));
                SetRowDefinitionHeight(rdefKeyValue3, 0, System.Windows.GridUnitType.Pixel);
            }
            else
            {
                UpdateTextBlock(txtSetupSensorWasteWater1, Res2Str("used"));
                SetRowDefinitionHeight(rdefKeyValue3, 45, System.Windows.GridUnitType.Pixel);
                // Waste water 1 is value3, read from register 220, so it sets bit 0x04 for
                // rtgraph_col3.
                bShowGraph |= 0x04;
            }
            index = AddressToIndex(316);
            if (data[index] == 0)
            {
                UpdateTextBlock(txtSetupSensorWaterSupply2, Res2Str("unused"));
                SetRowDefinitionHeight(rdefKeyValue2, 0, GridUnitType.Pixel);
            }
            else
            {
                UpdateTextBlock(txtSetupSensorWaterSupply2, Res2Str("used"));
                SetRowDefinitionHeight(rdefKeyValue2, 45, GridUnitType.Pixel);
                // Water supply 2 is value2, read from register 221, so it sets bit 0x02 for
                // rtgraph_col2.
                bShowGraph |= 0x02;
            }
            index = AddressToIndex(317);
            if (data[index] == 0)
            {
                UpdateTextBlock(txtSetupSensorDischargeGas, Res2Str("unused"));
                SetRowDefinitionHeight(rdefKeyValue6, 0, GridUnitType.Pixel);
            }
            else
            {
                UpdateTextBlock(txtSetupSensorDischargeGas, Res2Str("used"));
                SetRowDefinitionHeight(rdefKeyValue6, 45, GridUnitType.Pixel);
                // Discharge gas is value6, read from register 222, so it sets bit 0x20 for
                // rtgraph_col6.
                bShowGraph |= 0x20;
            }
            index = AddressToIndex(318);
            if (data[index] == 0)
            {
                UpdateTextBlock(txtSetupSensorTank, Res2Str("unused"));
                SetRowDefinitionHeight(rdefKeyValue7, 0, GridUnitType.Pixel);
            }
            else
            {
                UpdateTextBlock(txtSetupSensorTank, Res2Str("used"));
                SetRowDefinitionHeight(rdefKeyValue7, 45, GridUnitType.Pixel);
                // The tank sensor is value7, read from register 223, so it sets bit 0x40 for
                // rtgraph_col7.
                bShowGraph |= 0x40;
            }
            index = AddressToIndex(319);
            // Register 319 selects what the AI7 input measures: 1 renames three labels to cooling
            // tank temperature, 2 renames them to waste water 2 temperature, and either choice
            // shows row 4 and sets bit 0x08. Any other value, including 0, hides the row.
            if (data[index] == 1)
            {
                UpdateTextBlock(txtSetupSensorAI7, "냉각탱크온도");
                UpdateTextBlock(txtKeyValue4Title, "냉각탱크온도");
                UpdateTextBlock(txtSetupSensorCalAI7Title, "냉각탱크온도");
                SetRowDefinitionHeight(rdefKeyValue4, 45, GridUnitType.Pixel);
                bShowGraph |= 0x08;
            }
            else if (data[index] == 2)
            {
                UpdateTextBlock(txtSetupSensorAI7, "폐수2온도");
                UpdateTextBlock(txtKeyValue4Title, "폐수2온도");
                UpdateTextBlock(txtSetupSensorCalAI7Title, "폐수2온도");
                SetRowDefinitionHeight(rdefKeyValue4, 45, GridUnitType.Pixel);
                bShowGraph |= 0x08;
            }
            else
            {
                // The unused branch changes only the sensor setting text. The value and
                // calibration titles keep whichever label was set last.
                UpdateTextBlock(txtSetupSensorAI7, Res2Str("unused"));
                SetRowDefinitionHeight(rdefKeyValue4, 0, GridUnitType.Pixel);
            }
            index = AddressToIndex(320);
            if (data[index] == 0)
            {
                UpdateTextBlock(txtSetupSensorCoolingTemper, Res2Str("unused"));
                SetRowDefinitionHeight(rdefKeyValue8, 0, GridUnitType.Pixel);
            }
            else
            {
                UpdateTextBlock(txtSetupSensorCoolingTemper, Res2Str("used"));
                SetRowDefinitionHeight(rdefKeyValue8, 45, GridUnitType.Pixel);
                // The cooling-temperature sensor is value8, read from register 225, so it sets bit
                // 0x80 for rtgraph_col8.
                bShowGraph |= 0x80;
            }
            index = AddressToIndex(321);
            // Registers 321 to 328 are sensor calibration offsets, stored as signed tenths of a
            // degree in the same sensor order as the use settings at 313 to 320.
            numArray[0] = data[index];
            numArray[1] = data[index - 1];
            svalue = BitConverter.ToInt16(numArray, 0);
            strval = String.Format("{0:F1}℃", svalue * 0.1);
            UpdateTextBlock(txtSetupSensorCalWaterSupply1, strval);
            index = AddressToIndex(322);
            numArray[0] = data[index];
            numArray[1] = data[index - 1];
            svalue = BitConverter.ToInt16(numArray, 0);
            strval = String.Format("{0:F1}℃", svalue * 0.1);
            UpdateTextBlock(txtSetupSensorCalOutletWater, strval);
            index = AddressToIndex(323);
            numArray[0] = data[index];
            numArray[1] = data[index - 1];
            svalue = BitConverter.ToInt16(numArray, 0);
            strval = String.Format("{0:F1}℃", svalue * 0.1);
            UpdateTextBlock(txtSetupSensorCalWasteWater1, strval);
            index = AddressToIndex(324);
            numArray[0] = data[index];
            numArray[1] = data[index - 1];
            svalue = BitConverter.ToInt16(numArray, 0);
            strval = String.Format("{0:F1}℃", svalue * 0.1);
            UpdateTextBlock(txtSetupSensorCalWaterSupply2, strval);
            index = AddressToIndex(325);
            numArray[0] = data[index];
            numArray[1] = data[index - 1];
            svalue = BitConverter.ToInt16(numArray, 0);
            strval = String.Format("{0:F1}℃", svalue * 0.1);
            UpdateTextBlock(txtSetupSensorCalDischargeGas, strval);
            index = AddressToIndex(326);
            numArray[0] = data[index];
            numArray[1] = data[index - 1];
            svalue = BitConverter.ToInt16(numArray, 0);
            strval = String.Format("{0:F1}℃", svalue * 0.1);
            UpdateTextBlock(txtSetupSensorCalTank, strval);
            index = AddressToIndex(327);
            numArray[0] = data[index];
            numArray[1] = data[index - 1];
            svalue = BitConverter.ToInt16(numArray, 0);
            strval = String.Format("{0:F1}℃", svalue * 0.1);
            UpdateTextBlock(txtSetupSensorCalAI7, strval);
            index = AddressToIndex(328);
            numArray[0] = data[index];
            numArray[1] = data[index - 1];
            svalue = BitConverter.ToInt16(numArray, 0);
            strval = String.Format("{0:F1}℃", svalue * 0.1);
            UpdateTextBlock(txtSetupSensorCalCoolingTemper, strval);
            
            // Register 333 is read as an unsigned 16-bit count and shown with the hours unit, so
            // values above 32767 do not turn negative. The maximum is 65535.
            index = AddressToIndex(333);
            numArray[0] = data[index];
            numArray[1] = data[index - 1];
            uvalue = BitConverter.ToUInt16(numArray, 0);
            strval = String.Format("{0}시간", uvalue);
            UpdateTextBlock(txtATSystem, strval);
            // Registers 337 to 347 alternate: the odd addresses are signed 16-bit setpoints in
            // tenths of a degree.
            index = AddressToIndex(337);
            numArray[0] = data[index];
            numArray[1] = data[index - 1];
            svalue = BitConverter.ToInt16(numArray, 0);
            strval = String.Format("{0:F1}℃", svalue * 0.1);
            UpdateTextBlock(txtSetupWaterSupply2Temper, strval);
            index = AddressToIndex(338);
            // The even addresses 338 to 348 are deviations read from a single byte. For example, a
            // byte of 15 is shown as 1.5℃. The setup range of 0.2 to 20.0 scaled by 10 gives 2 to
            // 200, which fits in that byte.
            strval = String.Format("{0:F1}℃", data[index] * 0.1);
            UpdateTextBlock(txtSetupWaterSupply2Deviation, strval);
            index = AddressToIndex(339);
            numArray[0] = data[index];
            numArray[1] = data[index - 1];
            svalue = BitConverter.ToInt16(numArray, 0);
            strval = String.Format("{0:F1}℃", svalue * 0.1);
            UpdateTextBlock(txtSetupTankTemper, strval);
            index = AddressToIndex(340);
            strval = String.Format("{0:F1}℃", data[index] * 0.1);
            UpdateTextBlock(txtSetupTankTemperDeviation, strval);
            index = AddressToIndex(341);
            numArray[0] = data[index];
            numArray[1] = data[index - 1];
            svalue = BitConverter.ToInt16(numArray, 0);
            strval = String.Format("{0:F1}℃", svalue * 0.1);
            UpdateTextBlock(txtSetupWasteWater2Temper, strval);
            index = AddressToIndex(342);
            strval = String.Format("{0:F1}℃", data[index] * 0.1);
            UpdateTextBlock(txtSetupWasteWater2TemperDeviation, strval);
            index = AddressToIndex(343);
            numArray[0] = data[index];
            numArray[1] = data[index - 1];
            svalue = BitConverter.ToInt16(numArray, 0);
            strval = String.Format("{0:F1}℃", svalue * 0.1);
            UpdateTextBlock(txtSetupCoolingCirculationTemper, strval);
            index = AddressToIndex(344);
            strval = String.Format("{0:F1}℃", data[index] * 0.1);
            UpdateTextBlock(txtSetupCoolingCirculationTemperDeviation, strval);
            index = AddressToIndex(345);
            numArray[0] = data[index];
            numArray[1] = data[index - 1];
            svalue = BitConverter.ToInt16(numArray, 0);
            strval = String.Format("{0:F1}℃", svalue * 0.1);
            UpdateTextBlock(txtSetupCoolingTankTemper, strval);
            index = AddressToIndex(346);
            strval = String.Format("{0:F1}℃", data[index] * 0.1);
            UpdateTextBlock(txtSetupCoolingTankTemperDeviation, strval);
            index = AddressToIndex(347);
            numArray[0] = data[index];
            numArray[1] = data[index - 1];
            svalue = BitConverter.ToInt16(numArray, 0);
            strval = String.Format("{0:F1}℃", svalue * 0.1);
            UpdateTextBlock(txtSetupOutletWaterTemper, strval);
            index = AddressToIndex(348);
            strval = String.Format("{0:F1}℃", data[index] * 0.1);
            UpdateTextBlock(txtSetupOutletWaterTemperDeviation, strval);
            // Register 349 is a count shown with its own unit. A value of 0 is shown as unused,
            // which matches the 1 to 6 range offered by its handler.
            index = AddressToIndex(349);
            if (data[index] == 0)
                UpdateTextBlock(txtSetupWarningTimeLPUnstable, Res2Str("unused"));
            else
            {
                strval = String.Format("{0}회", data[index]);
                UpdateTextBlock(txtSetupWarningTimeLPUnstable, strval);
            }
            index = AddressToIndex(350);
            numArray[0] = data[index];
            numArray[1] = data[index - 1];
            // Register 350 is unsigned 16-bit because its setup range reaches 3600 seconds, which
            // does not fit in one byte. A value of 0 is shown as unused.
            uvalue = BitConverter.ToUInt16(numArray, 0);
            if (uvalue == 0)
                UpdateTextBlock(txtSetupParamRestartDelay, Res2Str("unused"));
            else
            {
                strval = String.Format("{0}초", uvalue);
                UpdateTextBlock(txtSetupParamRestartDelay, strval);
            }
            // Register 361 is decoded only for the protocol key checked in Init. For other keys
            // the text block keeps whatever it held before.
            if (controller.ProtocolKey == "HRDDC470JAEWOOV140001")
            {
                index = AddressToIndex(361);
                numArray[0] = data[index];
                numArray[1] = data[index - 1];
                svalue = BitConverter.ToInt16(numArray, 0);
                if (svalue == 0)
                    UpdateTextBlock(txtSetupDischargeOverHeat, Res2Str("unused"));
                else
                {
                    strval = String.Format("{0:F1}℃", svalue * 0.1);
                    UpdateTextBlock(txtSetupDischargeOverHeat, strval);
                }
            }
            // Queues the plot update with this block's temperatures and the enabled-sensor mask.
            // Values for disabled sensors are passed along but are not plotted.
            UpdateRealtimeGraph(value1, value2, value3, value4, value5, value6, value7, value8, bShowGraph);
        }

        /// <summary>
        /// Hands the plot update to the plotter's dispatcher. The point lists are therefore changed
        /// on the thread that owns the plotter, whichever thread called UpdateUI.
        /// </summary>
        private void UpdateRealtimeGraph(double value1, double value2, double value3, double value4, double value5, double value6, double value7, double value8, byte bShowGraph)
        {
            // BeginInvoke queues the call and returns at once, so UpdateUI does not wait for the
            // plot to change.
            realtimePlotter.Dispatcher.BeginInvoke(new UpdateRealtimGraphDelegate(this.UpdateRealtimeGraphCall), value1, value2, value3, value4, value5, value6, value7, value8, bShowGraph);
        }

        /// <summary>
        /// Delegate matching UpdateRealtimeGraphCall's parameters, so the dispatcher can invoke it
        /// with the nine queued arguments.
        /// </summary>
        private delegate void UpdateRealtimGraphDelegate(double value1, double value2, double value3, double value4, double value5, double value6, double value7, double value8, byte bShowGraph);
        /// <summary>
        /// Runs on the dispatcher. It first trims every series to the time window, then appends one
        /// timestamped point to each enabled series. Any exception is logged, and the view keeps
        /// running.
        /// </summary>
        private void UpdateRealtimeGraphCall(double value1, double value2, double value3, double value4, double value5, double value6, double value7, double value8, byte bShowGraph)
        {
            RealtimeGraphItem rtitem;
            // Captured once, so all series added in this call share the same timestamp and stay
            // aligned on the date axis.
            DateTime now = DateTime.Now;
            try
            {
                // Drops points from the front of the list while they are older than
                // RealtimeGraphWidth minutes. For example, a width of 10 gives 600 seconds, so a
                // point 601 seconds old is removed. The loop stops at the first newer point, which
                // relies on points being appended in time order.
                while (true)
                {
                    if(rtgraph_col1.Count > 0)
                    {
                        rtitem = rtgraph_col1[0];
                        if ((DateTime.Now - rtitem.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                            rtgraph_col1.RemoveAt(0);
                        else
                            break;
                    }
                    else
                        break;
                }
                while (true)
                {
                    if (rtgraph_col2.Count > 0)
                    {
                        rtitem = rtgraph_col2[0];
                        if ((DateTime.Now - rtitem.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                            rtgraph_col2.RemoveAt(0);
                        else
                            break;
                    }
                    else
                        break;
                }
                while (true)
                {
                    if (rtgraph_col3.Count > 0)
                    {
                        rtitem = rtgraph_col3[0];
                        if ((DateTime.Now - rtitem.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                            rtgraph_col3.RemoveAt(0);
                        else
                            break;
                    }
                    else
                        break;
                }
                while (true)
                {
                    if (rtgraph_col4.Count > 0)
                    {
                        rtitem = rtgraph_col4[0];
                        if ((DateTime.Now - rtitem.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                            rtgraph_col4.RemoveAt(0);
                        else
                            break;
                    }
                    else
                        break;
                }
                while (true)
                {
                    if (rtgraph_col5.Count > 0)
                    {
                        rtitem = rtgraph_col5[0];
                        if ((DateTime.Now - rtitem.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                            rtgraph_col5.RemoveAt(0);
                        else
                            break;
                    }
                    else
                        break;
                }
                while (true)
                {
                    if (rtgraph_col6.Count > 0)
                    {
                        rtitem = rtgraph_col6[0];
                        if ((DateTime.Now - rtitem.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                            rtgraph_col6.RemoveAt(0);
                        else
                            break;
                    }
                    else
                        break;
                }
                while (true)
                {
                    if (rtgraph_col7.Count > 0)
                    {
                        rtitem = rtgraph_col7[0];
                        if ((DateTime.Now - rtitem.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                            rtgraph_col7.RemoveAt(0);
                        else
                            break;
                    }
                    else
                        break;
                }
                while (true)
                {
                    if (rtgraph_col8.Count > 0)
                    {
                        rtitem = rtgraph_col8[0];
                        if ((DateTime.Now - rtitem.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                            rtgraph_col8.RemoveAt(0);
                        else
                            break;
                    }
                    else
                        break;
                }
                // If series 1's newest point is not older than now, the call returns without
                // adding anything to any series. This check uses only rtgraph_col1, so it has no
                // effect while series 1 is empty, for example when its sensor is disabled.
                if (rtgraph_col1.Count > 0)
                {
                    rtitem = rtgraph_col1[rtgraph_col1.Count - 1];
                    if (now <= rtitem.Date)
                        return;
                }

                // Each series receives a point only when its bit is set. Disabled series keep
                // their old points until the pruning above ages them out.
                if((bShowGraph & 0x01) > 0) rtgraph_col1.Add(new RealtimeGraphItem { Date = now, Rate = value1 });
                if ((bShowGraph & 0x02) > 0) rtgraph_col2.Add(new RealtimeGraphItem { Date = now, Rate = value2 });
                if ((bShowGraph & 0x04) > 0) rtgraph_col3.Add(new RealtimeGraphItem { Date = now, Rate = value3 });
                if ((bShowGraph & 0x08) > 0) rtgraph_col4.Add(new RealtimeGraphItem { Date = now, Rate = value4 });
                if ((bShowGraph & 0x10) > 0) rtgraph_col5.Add(new RealtimeGraphItem { Date = now, Rate = value5 });
                if ((bShowGraph & 0x20) > 0) rtgraph_col6.Add(new RealtimeGraphItem { Date = now, Rate = value6 });
                if ((bShowGraph & 0x40) > 0) rtgraph_col7.Add(new RealtimeGraphItem { Date = now, Rate = value7 });
                if ((bShowGraph & 0x80) > 0) rtgraph_col8.Add(new RealtimeGraphItem { Date = now, Rate = value8 });
            }
            catch (Exception e)
            {
                // The log entry names this method and includes the message and stack trace. The
                // exception is not rethrown.
                Util.Logging.PrintLog("DV_RHRendarix_DDC470_V130::UpdateRealtimeGraphCall() : " + e.Message + "\n" + e.StackTrace);
            }
        }

        /// <summary>
        /// Opens the numeric setup dialog for register 248. The value is scaled by 10 for the
        /// register, so 25.5℃ becomes 255, and the allowed range is -30 to 150.
        /// </summary>
        private void btnSetupWaterSupply1Temper_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue("급수1온도 설정", txtSetupWaterSupply1Temper.Text, "℃", 248, 10, "범위:-30.0~150.0℃", -30, 150);
        }

        private void btnSetupWasteWater1Temper_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue("폐수1온도 설정", txtSetupWasteWater1Temper.Text, "℃", 249, 10, "범위:-30.0~150.0℃", -30, 150);
        }

        /// <summary>
        /// Deviation settings for registers 250 and 251 accept 0.2 to 20.0℃, stored in tenths.
        /// </summary>
        private void btnSetupWaterSupply1Deviation_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue("급수1온도편차", txtSetupWaterSupply1Deviation.Text, "℃", 250, 10, "범위:0.2~20.0℃", 0.2, 20);
        }

        private void btnSetupWasteWater1Deviation_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue("폐수1온도편차", txtSetupWasteWater1Deviation.Text, "℃", 251, 10, "범위:0.2~20.0℃", 0.2, 20);
        }

        /// <summary>
        /// Register 361 is edited with the matched-value dialog, where 0 stands for unused. Unlike
        /// the delay handlers, this call passes false as the first flag. The stored value is
        /// checked at recent_data[161], which is the register address minus 200, like every
        /// recent_data lookup here.
        /// </summary>
        private void btnSetupDischargeOverHeat_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue("토출 과온", txtSetupDischargeOverHeat.Text, "℃", 361, 10, "범위:0.1~150.0℃", 0.1, 150,
                                                    false, 0, Res2Str("unused"), (controller.recent_data[161] == 0));
        }

        /// <summary>
        /// Registers 337 to 348 use the same scale-10 dialog. The even-numbered deviations are read
        /// back in UpdateUI as a single byte.
        /// </summary>
        private void btnSetupWaterSupply2Temper_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue("급수2온도 설정", txtSetupWaterSupply2Temper.Text, "℃", 337, 10, "범위:-30.0~150.0℃", -30, 150);
        }

        private void btnSetupWaterSupply2Deviation_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue("급수2온도편차", txtSetupWaterSupply2Deviation.Text, "℃", 338, 10, "범위:0.2~20.0℃", 0.2, 20);
        }

        private void btnSetupTankTemper_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue("탱크온도 설정", txtSetupTankTemper.Text, "℃", 339, 10, "범위:-30.0~150.0℃", -30, 150);
        }

        private void btnSetupTankTemperDeviation_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue("탱크온도 편차", txtSetupTankTemperDeviation.Text, "℃", 340, 10, "범위:0.2~20.0℃", 0.2, 20);
        }

        private void btnSetupWasteWater2Temper_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue("폐수2온도 설정", txtSetupWasteWater2Temper.Text, "℃", 341, 10, "범위:-30.0~150.0℃", -30, 150);
        }

        private void btnSetupWasteWater2TemperDeviation_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue("폐수2온도 편차", txtSetupWasteWater2TemperDeviation.Text, "℃", 342, 10, "범위:0.2~20.0℃", 0.2, 20);
        }

        private void btnSetupCoolingCirculationTemper_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue("냉각순환온도 설정", txtSetupCoolingCirculationTemper.Text, "℃", 343, 10, "범위:-30.0~150.0℃", -30, 150);
        }

        private void btnSetupCoolingCirculationTemperDeviation_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue("냉각순환온도 편차", txtSetupCoolingCirculationTemperDeviation.Text, "℃", 344, 10, "범위:0.2~20.0℃", 0.2, 20);
        }

        private void btnSetupCoolingTankTemper_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue("냉각탱크온도 설정", txtSetupCoolingTankTemper.Text, "℃", 345, 10, "범위:-30.0~150.0℃", -30, 150);
        }

        private void btnSetupCoolingTankTemperDeviation_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue("냉각탱크온도 편차", txtSetupCoolingTankTemperDeviation.Text, "℃", 346, 10, "범위:0.2~20.0℃", 0.2, 20);
        }

        private void btnSetupOutletWaterTemper_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue("출수온도 설정", txtSetupOutletWaterTemper.Text, "℃", 347, 10, "범위:-30.0~150.0℃", -30, 150);
        }

        private void btnSetupOutletWaterTemperDeviation_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue("출수온도 편차", txtSetupOutletWaterTemperDeviation.Text, "℃", 348, 10, "범위:0.2~20.0℃", 0.2, 20);
        }

        /// <summary>
        /// Delay settings allow 1 to 250 seconds with scale 1, plus the unused value 0. The last
        /// argument tells the dialog whether the stored byte, recent_data[56] for register 256, is
        /// currently 0.
        /// </summary>
        private void btnSetupParamOutageRecovery_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("outage_recovery"), txtSetupParamOutageRecovery.Text, Res2Str("sec"), 256, 1, "범위:1~250초", 1, 250, 
                                                    true, 0, Res2Str("unused"), (controller.recent_data[56] == 0));
        }

        private void btnSetupParamStopDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("stop_delay"), txtSetupParamStopDelay.Text, Res2Str("sec"), 257, 1, "범위:1~250초", 1, 250,
                                                    true, 0, Res2Str("unused"), (controller.recent_data[57] == 0));
        }

        /// <summary>
        /// The step delay uses the parameter dialog, which offers no unused choice, matching how
        /// UpdateUI shows register 258.
        /// </summary>
        private void btnSetupParamStepDelay_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue("스텝지연", txtSetupParamStepDelay.Text, Res2Str("sec"), 258, 1, "범위:1~250초", 1, 250);
        }

        private void btnSetupParamPumpDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("pump_delay"), txtSetupParamPumpDelay.Text, Res2Str("sec"), 259, 1, "범위:1~250초", 1, 250,
                                                    true, 0, Res2Str("unused"), (controller.recent_data[59] == 0));
        }

        /// <summary>
        /// The restart delay accepts up to 3600 seconds, which is why UpdateUI reads register 350
        /// as a 16-bit value instead of a single byte.
        /// </summary>
        private void btnSetupParamRestartDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue("재기동지연", txtSetupParamRestartDelay.Text, Res2Str("sec"), 350, 1, "범위:1~3600초", 1, 3600,
                                                    true, 0, Res2Str("unused"), (controller.recent_data[150] == 0));
        }

        /// <summary>
        /// Offers a two-entry list where 0 is stop and 1 is run, preselected from recent_data[60],
        /// and writes the chosen value to register 260.
        /// </summary>
        private void btnSetupSystemOP_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems values = new SetupWindows.ListValueItems();
            values.Add(0, Res2Str("stop"));
            values.Add(1, Res2Str("run"));
            SetupControllerListValue("시스템운전", controller.recent_data[60], 260, true, values);
        }

        /// <summary>
        /// Same stop/run list for the compressor switches at registers 261 to 264. Each reads its
        /// current value from recent_data at the address minus 200.
        /// </summary>
        private void btnSetupSystemComp1_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems values = new SetupWindows.ListValueItems();
            values.Add(0, Res2Str("stop"));
            values.Add(1, Res2Str("run"));
            SetupControllerListValue("Comp1 운전", controller.recent_data[61], 261, true, values);  
        }

        private void btnSetupSystemComp2_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems values = new SetupWindows.ListValueItems();
            values.Add(0, Res2Str("stop"));
            values.Add(1, Res2Str("run"));
            SetupControllerListValue("Comp2 운전", controller.recent_data[62], 262, true, values); 
        }

        private void btnSetupSystemComp3_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems values = new SetupWindows.ListValueItems();
            values.Add(0, Res2Str("stop"));
            values.Add(1, Res2Str("run"));
            SetupControllerListValue("Comp3 운전", controller.recent_data[63], 263, true, values); 
        }

        private void btnSetupSystemComp4_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems values = new SetupWindows.ListValueItems();
            values.Add(0, Res2Str("stop"));
            values.Add(1, Res2Str("run"));
            SetupControllerListValue("Comp4 운전", controller.recent_data[64], 264, true, values);
        }

        /// <summary>
        /// Alarm delay settings at registers 272 to 286 share the 1 to 250 second range and the
        /// unused value 0.
        /// </summary>
        private void btnSetupWarningTimeAirBlow_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue("송풍경보시간", txtSetupWarningTimeAirBlow.Text, Res2Str("sec"), 272, 1, "범위:1~250초", 1, 250,
                                                    true, 0, Res2Str("unused"), (controller.recent_data[72] == 0));
        }

        private void btnSetupWarningTimePump_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue("폐수순환펌프 경보시간", txtSetupWarningTimePump.Text, Res2Str("sec"), 273, 1, "범위:1~250초", 1, 250,
                                                    true, 0, Res2Str("unused"), (controller.recent_data[73] == 0));
        }

        /// <summary>
        /// The compressor alarm time uses the continuous variant with an extra argument of 4.
        /// Registers 275 to 277 after 274 are not displayed by this view.
        /// </summary>
        private void btnSetupWarningTimeComp_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedContinuousValue("COMP 경보시간", txtSetupWarningTimeComp.Text, Res2Str("sec"), 274, 1, "범위:1~250초", 1, 250,
                                                              4, true, 0, Res2Str("unused"), (controller.recent_data[74] == 0));
        }

        private void btnSetupWarningTimeWaterFlow_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue("물흐름 경보시간", txtSetupWarningTimeWaterFlow.Text, Res2Str("sec"), 278, 1, "범위:1~250초", 1, 250,
                                                    true, 0, Res2Str("unused"), (controller.recent_data[78] == 0));
        }

        private void btnSetupWarningTimeInverter_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue("인버터 경보시간", txtSetupWarningTimeInverter.Text, Res2Str("sec"), 279, 1, "범위:1~250초", 1, 250,
                                                    true, 0, Res2Str("unused"), (controller.recent_data[79] == 0));
        }

        private void btnSetupWarningTimeLP_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue("저압 경보시간", txtSetupWarningTimeLP.Text, Res2Str("sec"), 280, 1, "범위:1~250초", 1, 250,
                                                    true, 0, Res2Str("unused"), (controller.recent_data[80] == 0));
        }

        private void btnSetupWarningTimeHP_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue("고압 경보시간", txtSetupWarningTimeHP.Text, Res2Str("sec"), 281, 1, "범위:1~250초", 1, 250,
                                                    true, 0, Res2Str("unused"), (controller.recent_data[81] == 0));
        }

        private void btnSetupWarningTimeCoolantCirculationPump_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue("냉각수 순환펌프 경보시간", txtSetupWarningTimeCoolantCirculationPump.Text, Res2Str("sec"), 282, 1, "범위:1~250초", 1, 250,
                                                    true, 0, Res2Str("unused"), (controller.recent_data[82] == 0));
        }

        private void btnSetupWarningTimeCooling_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue("냉각운전 경보시간", txtSetupWarningTimeCooling.Text, Res2Str("sec"), 283, 1, "범위:1~250초", 1, 250,
                                                    true, 0, Res2Str("unused"), (controller.recent_data[83] == 0));
        }

        private void btnSetupWarningTimeRP_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue("역상 경보시간", txtSetupWarningTimeRP.Text, Res2Str("sec"), 284, 1, "범위:1~250초", 1, 250,
                                                    true, 0, Res2Str("unused"), (controller.recent_data[84] == 0));
        }

        private void btnSetupWarningTimeRemote_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue("리모트감지 경보시간", txtSetupWarningTimeRemote.Text, Res2Str("sec"), 285, 1, "범위:1~250초", 1, 250,
                                                    true, 0, Res2Str("unused"), (controller.recent_data[85] == 0));
        }

        /// <summary>
        /// Register 349 holds a count rather than seconds, so the unit is the count suffix and the
        /// range is 1 to 6.
        /// </summary>
        private void btnSetupWarningTimeLPUnstable_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue("LP 불안정횟수", txtSetupWarningTimeLPUnstable.Text, "회", 349, 1, "범위:1~6회", 1, 6, 
                                                    true, 0, Res2Str("unused"), (controller.recent_data[149] == 0));
        }

        private void btnSetupWarningTimeCirculationPump_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue("순환펌프 경보시간", txtSetupWarningTimeCirculationPump.Text, Res2Str("sec"), 286, 1, "범위:1~250초", 1, 250,
                                                    true, 0, Res2Str("unused"), (controller.recent_data[86] == 0));
        }

        /// <summary>
        /// Sensor-use lists write 0 for unused or 1 for used. UpdateUI treats any nonzero value as
        /// used.
        /// </summary>
        private void btnSetupSensorWaterSupply1_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems values = new SetupWindows.ListValueItems();
            values.Add(0, Res2Str("unused"));
            values.Add(1, Res2Str("used"));
            SetupControllerListValue("급수1온도 사용", controller.recent_data[113], 313, true, values);
        }

        private void btnSetupSensorOutletWater_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems values = new SetupWindows.ListValueItems();
            values.Add(0, Res2Str("unused"));
            values.Add(1, Res2Str("used"));
            SetupControllerListValue("출수온도 사용", controller.recent_data[114], 314, true, values);
        }

        private void btnSetupSensorWasteWater1_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems values = new SetupWindows.ListValueItems();
            values.Add(0, Res2Str("unused"));
            values.Add(1, Res2Str("used"));
            SetupControllerListValue("폐수1온도 사용", controller.recent_data[115], 315, true, values);
        }

        private void btnSetupSensorWaterSupply2_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems values = new SetupWindows.ListValueItems();
            values.Add(0, Res2Str("unused"));
            values.Add(1, Res2Str("used"));
            SetupControllerListValue("급수2온도 사용", controller.recent_data[116], 316, true, values);
        }

        private void btnSetupSensorDischargeGas_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems values = new SetupWindows.ListValueItems();
            values.Add(0, Res2Str("unused"));
            values.Add(1, Res2Str("used"));
            SetupControllerListValue("토출가스온도 사용", controller.recent_data[117], 317, true, values);
        }

        private void btnSetupSensorTank_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems values = new SetupWindows.ListValueItems();
            values.Add(0, Res2Str("unused"));
            values.Add(1, Res2Str("used"));
            SetupControllerListValue("탱크온도 사용", controller.recent_data[118], 318, true, values);
        }

        /// <summary>
        /// AI7 has three choices, matching the three branches UpdateUI applies to register 319.
        /// </summary>
        private void btnSetupSensorAI7_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems values = new SetupWindows.ListValueItems();
            values.Add(0, Res2Str("unused"));
            values.Add(1, "냉각탱크 온도");
            values.Add(2, "폐수2 온도");
            SetupControllerListValue("AI7 센서 사용", controller.recent_data[119], 319, true, values);
        }

        private void btnSetupSensorCoolingTemper_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems values = new SetupWindows.ListValueItems();
            values.Add(0, Res2Str("unused"));
            values.Add(1, Res2Str("used"));
            SetupControllerListValue("남여냉각 사용", controller.recent_data[120], 320, true, values);
        }

        /// <summary>
        /// Calibration offsets at registers 321 to 328 accept -20.0 to 20.0℃, scaled by 10, so
        /// -1.5℃ is stored as -15.
        /// </summary>
        private void btnSetupSensorCalWaterSupply1_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue("급수1온도 보정", txtSetupSensorCalWaterSupply1.Text, "℃", 321, 10, "범위:-20.0~20.0℃", -20, 20);
        }

        private void btnSetupSensorCalOutletWater_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue("출수온도 보정", txtSetupSensorCalOutletWater.Text, "℃", 322, 10, "범위:-20.0~20.0℃", -20, 20);
        }

        private void btnSetupSensorCalWasteWater1_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue("폐수1온도 보정", txtSetupSensorCalWasteWater1.Text, "℃", 323, 10, "범위:-20.0~20.0℃", -20, 20);
        }

        private void btnSetupSensorCalWaterSupply2_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue("급수2온도 보정", txtSetupSensorCalWaterSupply2.Text, "℃", 324, 10, "범위:-20.0~20.0℃", -20, 20);
        }

        private void btnSetupSensorCalDischargeGas_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue("토출가스온도 보정", txtSetupSensorCalDischargeGas.Text, "℃", 325, 10, "범위:-20.0~20.0℃", -20, 20);
        }

        private void btnSetupSensorCalTank_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue("탱크온도 보정", txtSetupSensorCalTank.Text, "℃", 326, 10, "범위:-20.0~20.0℃", -20, 20);
        }

        /// <summary>
        /// The AI7 calibration title follows the current AI7 selection in recent_data[119]. When
        /// AI7 is unused, the handler returns without opening any dialog.
        /// </summary>
        private void btnSetupSensorCalAI7_Click(object sender, RoutedEventArgs e)
        {
            String title = String.Empty;
            if (controller.recent_data[119] == 1)
                title = "냉각탱크온도 보정";
            else if (controller.recent_data[119] == 2)
                title = "폐수2온도 보정";
            else return;

            ParameterSetupControllerValue(title, txtSetupSensorCalAI7.Text, "℃", 327, 10, "범위:-20.0~20.0℃", -20, 20);
        }

        private void btnSetupSensorCalCoolingTemper_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue("남여냉각 보정", txtSetupSensorCalCoolingTemper.Text, "℃", 328, 10, "범위:-20.0~20.0℃", -20, 20);
        }

        /// <summary>
        /// Toggles the power bit of register 244 after checking that a controller is attached. If
        /// none is, an error box is shown and nothing is sent.
        /// </summary>
        private void imgPower_MouseUp(object sender, MouseButtonEventArgs e)
        {
            if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }
            // Mask 1 is the same bit UpdateUI passes to SetImagePowerButton, and recent_data[44]
            // supplies the current register value, cast to ushort.
            SetupChangePowerValue(244, (ushort)controller.recent_data[44], 1);
        }

        /// <summary>
        /// Works like the power handler but changes mask 0x02 of register 244. UpdateUI does not
        /// show that bit on any indicator.
        /// </summary>
        private void imgDefrost_MouseUp(object sender, MouseButtonEventArgs e)
        {
            if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }
            SetupChangeDefrostValue(244, (ushort)controller.recent_data[44], 0x02);
        }

        /// <summary>
        /// Opens the weekly schedule dialog prefilled from recent_data[90] to [112]. After the user
        /// confirms, it writes registers 290 to 312 in one frame.
        /// </summary>
        private void btnSetupSchedule_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ScheduleWndForHVAC wnd = new SetupWindows.ScheduleWndForHVAC();
            
            // Checkboxes are only ever set to checked here. A stored 0 leaves the dialog's own
            // default in place. Start and end times are used directly as combo-box indexes.
            if (controller.recent_data[90] > 0)
                wnd.chkUseSchedule.IsChecked = true;
            if (controller.recent_data[92] > 0)
                wnd.chkSundayUse.IsChecked = true;
            wnd.cmbSundayStartTime.SelectedIndex = controller.recent_data[99];
            wnd.cmbSundayEndTime.SelectedIndex = controller.recent_data[106];
            if (controller.recent_data[93] > 0)
                wnd.chkMondayUse.IsChecked = true;
            wnd.cmbMondayStartTime.SelectedIndex = controller.recent_data[100];
            wnd.cmbMondayEndTime.SelectedIndex = controller.recent_data[107];
            if (controller.recent_data[94] > 0)
                wnd.chkTuesdayUse.IsChecked = true;
            wnd.cmbTuesdayStartTime.SelectedIndex = controller.recent_data[101];
            wnd.cmbTuesdayEndTime.SelectedIndex = controller.recent_data[108];
            if (controller.recent_data[95] > 0)
                wnd.chkWednsdayUse.IsChecked = true;
            wnd.cmbWednsdayStartTime.SelectedIndex = controller.recent_data[102];
            wnd.cmbWednsdayEndTime.SelectedIndex = controller.recent_data[109];
            if (controller.recent_data[96] > 0)
                wnd.chkThursdayUse.IsChecked = true;
            wnd.cmbThursdayStartTime.SelectedIndex = controller.recent_data[103];
            wnd.cmbThursdayEndTime.SelectedIndex = controller.recent_data[110];
            if (controller.recent_data[97] > 0)
                wnd.chkFridayUse.IsChecked = true;
            wnd.cmbFridayStartTime.SelectedIndex = controller.recent_data[104];
            wnd.cmbFridayEndTime.SelectedIndex = controller.recent_data[111];
            if (controller.recent_data[98] > 0)
                wnd.chkSaturdayUse.IsChecked = true;
            wnd.cmbSaturdayStartTime.SelectedIndex = controller.recent_data[105];
            wnd.cmbSaturdayEndTime.SelectedIndex = controller.recent_data[112];

            // Nothing is sent unless the dialog returns true.
            if (wnd.ShowDialog().Value)
            {
                // Changes are refused while the controller is running, after the user has already
                // confirmed the dialog.
                if (controller.IsRunning)
                {
                    MessageBox.Show(Res2Str("cant_change_on_running"));
                    return;
                }
                ushort value = 0;
                byte[] numArray;
                // The frame is laid out like a Modbus RTU Write Multiple Registers request: 7
                // header bytes, 23 registers of 2 bytes each (46 bytes), and a 2-byte CRC, for 55
                // bytes in total.
                byte[] sendbuffer = new byte[55];
                sendbuffer[0] = controller.ID;
                // Function code 0x10 writes a block of consecutive registers.
                sendbuffer[1] = 0x10;
                // Start address 0x0122 is 290, the register whose stored value this handler reads
                // from recent_data[90].
                sendbuffer[2] = 0x01;
                sendbuffer[3] = 0x22;
                sendbuffer[4] = 0x00;
                // 0x0017 is 23 registers: 290 (schedule on), 291 (written as zero), 292 to 298
                // (day flags), 299 to 305 (start times) and 306 to 312 (end times).
                sendbuffer[5] = 0x17;
                // 0x2E is 46, the payload byte count, which is 23 registers times 2 bytes.
                sendbuffer[6] = 0x2E;
                int index = 7, i;
                //1
                sendbuffer[index] = 0;
                // Register 290: high byte 0, low byte 1 if the schedule is enabled and 0
                // otherwise.
                sendbuffer[index + 1] = wnd.chkUseSchedule.IsChecked.Value ? (byte)1 : (byte)0;
                index += 2;
                //2
                sendbuffer[index] = 0;
                // Register 291 is always sent as zero. Its stored value, recent_data[91], is not
                // read when the dialog is prefilled.
                sendbuffer[index + 1] = 0;
                index += 2;
                // Day flags for Sunday to Saturday go to registers 292 to 298. GetBytes returns
                // the low byte first on a little-endian host, so writing numArray[1] before
                // numArray[0] stores each word high byte first, the same order UpdateUI reads.
                value = wnd.chkSundayUse.IsChecked.Value ? (ushort)1 : (ushort)0;
                numArray = BitConverter.GetBytes(value);
                sendbuffer[index] = numArray[1];
                sendbuffer[index + 1] = numArray[0];
                index += 2;
                value = wnd.chkMondayUse.IsChecked.Value ? (ushort)1 : (ushort)0;
                numArray = BitConverter.GetBytes(value);
                sendbuffer[index] = numArray[1];
                sendbuffer[index + 1] = numArray[0];
                index += 2;
                value = wnd.chkTuesdayUse.IsChecked.Value ? (ushort)1 : (ushort)0;
                numArray = BitConverter.GetBytes(value);
                sendbuffer[index] = numArray[1];
                sendbuffer[index + 1] = numArray[0];
                index += 2;
                value = wnd.chkWednsdayUse.IsChecked.Value ? (ushort)1 : (ushort)0;
                numArray = BitConverter.GetBytes(value);
                sendbuffer[index] = numArray[1];
                sendbuffer[index + 1] = numArray[0];
                index += 2;
                value = wnd.chkThursdayUse.IsChecked.Value ? (ushort)1 : (ushort)0;
                numArray = BitConverter.GetBytes(value);
                sendbuffer[index] = numArray[1];
                sendbuffer[index + 1] = numArray[0];
                index += 2;
                value = wnd.chkFridayUse.IsChecked.Value ? (ushort)1 : (ushort)0;
                numArray = BitConverter.GetBytes(value);
                sendbuffer[index] = numArray[1];
                sendbuffer[index + 1] = numArray[0];
                index += 2;
                value = wnd.chkSaturdayUse.IsChecked.Value ? (ushort)1 : (ushort)0;
                numArray = BitConverter.GetBytes(value);
                sendbuffer[index] = numArray[1];
                sendbuffer[index + 1] = numArray[0];
                index += 2;
                //3
                value = (ushort)wnd.cmbSundayStartTime.SelectedIndex;
                // Start-time indexes for registers 299 to 305. A combo box with no selection gives
                // -1, and the ushort cast turns that into 0xFFFF.
                numArray = BitConverter.GetBytes(value);
                sendbuffer[index] = numArray[1];
                sendbuffer[index + 1] = numArray[0];
                index += 2;
                value = (ushort)wnd.cmbMondayStartTime.SelectedIndex;
                numArray = BitConverter.GetBytes(value);
                sendbuffer[index] = numArray[1];
                sendbuffer[index + 1] = numArray[0];
                index += 2;
                value = (ushort)wnd.cmbTuesdayStartTime.SelectedIndex;
                numArray = BitConverter.GetBytes(value);
                sendbuffer[index] = numArray[1];
                sendbuffer[index + 1] = numArray[0];
                index += 2;
                value = (ushort)wnd.cmbWednsdayStartTime.SelectedIndex;
                numArray = BitConverter.GetBytes(value);
                sendbuffer[index] = numArray[1];
                sendbuffer[index + 1] = numArray[0];
                index += 2;
                value = (ushort)wnd.cmbThursdayStartTime.SelectedIndex;
                numArray = BitConverter.GetBytes(value);
                sendbuffer[index] = numArray[1];
                sendbuffer[index + 1] = numArray[0];
                index += 2;
                value = (ushort)wnd.cmbFridayStartTime.SelectedIndex;
                numArray = BitConverter.GetBytes(value);
                sendbuffer[index] = numArray[1];
                sendbuffer[index + 1] = numArray[0];
                index += 2;
                value = (ushort)wnd.cmbSaturdayStartTime.SelectedIndex;
                numArray = BitConverter.GetBytes(value);
                sendbuffer[index] = numArray[1];
                sendbuffer[index + 1] = numArray[0];
                index += 2;
                //4
                value = (ushort)wnd.cmbSundayEndTime.SelectedIndex;
                // End-time indexes for registers 306 to 312, Sunday first.
                numArray = BitConverter.GetBytes(value);
                sendbuffer[index] = numArray[1];
                sendbuffer[index + 1] = numArray[0];
                index += 2;
                value = (ushort)wnd.cmbMondayEndTime.SelectedIndex;
                numArray = BitConverter.GetBytes(value);
                sendbuffer[index] = numArray[1];
                sendbuffer[index + 1] = numArray[0];
                index += 2;
                value = (ushort)wnd.cmbTuesdayEndTime.SelectedIndex;
                numArray = BitConverter.GetBytes(value);
                sendbuffer[index] = numArray[1];
                sendbuffer[index + 1] = numArray[0];
                index += 2;
                value = (ushort)wnd.cmbWednsdayEndTime.SelectedIndex;
                numArray = BitConverter.GetBytes(value);
                sendbuffer[index] = numArray[1];
                sendbuffer[index + 1] = numArray[0];
                index += 2;
                value = (ushort)wnd.cmbThursdayEndTime.SelectedIndex;
                numArray = BitConverter.GetBytes(value);
                sendbuffer[index] = numArray[1];
                sendbuffer[index + 1] = numArray[0];
                index += 2;
                value = (ushort)wnd.cmbFridayEndTime.SelectedIndex;
                numArray = BitConverter.GetBytes(value);
                sendbuffer[index] = numArray[1];
                sendbuffer[index + 1] = numArray[0];
                index += 2;
                value = (ushort)wnd.cmbSaturdayEndTime.SelectedIndex;
                numArray = BitConverter.GetBytes(value);
                sendbuffer[index] = numArray[1];
                sendbuffer[index + 1] = numArray[0];

                // After the last register, index is 53, the first byte after the payload.
                index += 2;
                // The CRC covers bytes 0 to 52, the whole frame before the checksum. This code
                // writes its high byte at offset 53 and its low byte at offset 54.
                value = Util.CRC.GetCRC16(sendbuffer, 53);
                numArray = BitConverter.GetBytes(value);
                sendbuffer[index] = numArray[1];
                sendbuffer[index + 1] = numArray[0];

                // Hands the full 55-byte frame to the base class, together with 271 and the
                // localized schedule-changed message.
                SetCommandForController(sendbuffer, sendbuffer.Length, 271, Res2Str("changed_schedule"));
            }
        }

        /// <summary>
        /// Returns the view to a blank state: every LED gets value 0 and mask 0, every setting and
        /// reading text is emptied, and the power image is reset. The point lists and row heights
        /// are left as they are.
        /// </summary>
        public override void InitializeUI()
        {
            // With value 0 and mask 0, no bit tests as set. Warning LEDs are reset through this
            // same helper too.
            SetLEDForSystem(0, 0, imgSystemSchedule);
            SetLEDForSystem(0, 0, imgSystemOP);
            SetLEDForSystem(0, 0, imgOutputAirblower);
            SetLEDForSystem(0, 0, imgOutputWasteWaterCirculationPump);
            SetLEDForSystem(0, 0, imgOutputComp1);
            SetLEDForSystem(0, 0, imgOutputComp2);
            SetLEDForSystem(0, 0, imgOutputComp3);
            SetLEDForSystem(0, 0, imgOutputComp4);
            SetLEDForSystem(0, 0, imgOutputCirculationPump);
            SetLEDForSystem(0, 0, imgOutputInletWaterSV);
            SetLEDForSystem(0, 0, imgOutputWasteWaterSV);
            SetLEDForSystem(0, 0, imgOutputRunning);
            SetLEDForSystem(0, 0, imgOutputCoolantCirculationPump);
            SetLEDForSystem(0, 0, imgOutputCoolingTankSwitchingSV);
            SetLEDForSystem(0, 0, imgOutputOutletWaterSV);
            SetLEDForSystem(0, 0, imgOutputInverter1);
            SetLEDForSystem(0, 0, imgOutputSystemOP);
            SetLEDForSystem(0, 0, imgOutputWarning);
            SetLEDForSystem(0, 0, imgWarnAirBlower);
            SetLEDForSystem(0, 0, imgWarnCirculationPump);
            SetLEDForSystem(0, 0, imgWarnComp1);
            SetLEDForSystem(0, 0, imgWarnComp2);
            SetLEDForSystem(0, 0, imgWarnComp3);
            SetLEDForSystem(0, 0, imgWarnComp4);
            SetLEDForSystem(0, 0, imgWarnWaterFlow);
            SetLEDForSystem(0, 0, imgWarnInverter);
            SetLEDForSystem(0, 0, imgWarnLP);
            SetLEDForSystem(0, 0, imgWarnLPUnstable);
            SetLEDForSystem(0, 0, imgWarnHP);
            SetLEDForSystem(0, 0, imgWarnCoolingCirculationPump);
            SetLEDForSystem(0, 0, imgWarnRP);
            SetLEDForSystem(0, 0, imgWarnWaterSupplySensor1);
            SetLEDForSystem(0, 0, imgWarnOutletWaterSensor);
            SetLEDForSystem(0, 0, imgWarnWasteWaterSensor1);
            SetLEDForSystem(0, 0, imgWarnWaterSupplySensor2);
            SetLEDForSystem(0, 0, imgWarnDischargeGasSensor);
            SetLEDForSystem(0, 0, imgWarnTankSensor);
            SetLEDForSystem(0, 0, imgWarnWasteWaterSensor2);
            SetLEDForSystem(0, 0, imgWarnCoolingTankSensor);
            // Contact-type texts go blank rather than showing N.O, which a zero byte in UpdateUI
            // would display.
            UpdateTextBlock(txtCPAirBlower, "");
            UpdateTextBlock(txtCPWasteWaterCirculationPump, "");
            UpdateTextBlock(txtCPComp, "");
            UpdateTextBlock(txtCPWaterFlow, "");
            UpdateTextBlock(txtCPInverter, "");
            UpdateTextBlock(txtCPLP, "");
            UpdateTextBlock(txtCPHP, "");
            UpdateTextBlock(txtCPCoolantCirculationPump, "");
            UpdateTextBlock(txtCPCooling, "");
            UpdateTextBlock(txtCPRP, "");
            UpdateTextBlock(txtCPRemote, "");
            UpdateTextBlock(txtCPCirculationPump, "");
            UpdateTextBlock(txtSetupWaterSupply1Temper, "");
            UpdateTextBlock(txtSetupWasteWater1Temper, "");
            UpdateTextBlock(txtSetupWaterSupply1Deviation, "");
            UpdateTextBlock(txtSetupWasteWater1Deviation, "");
            UpdateTextBlock(txtSetupParamOutageRecovery, "");
            UpdateTextBlock(txtSetupParamStopDelay, "");
            UpdateTextBlock(txtSetupParamStepDelay, "");
            UpdateTextBlock(txtSetupParamPumpDelay, "");
            UpdateTextBlock(txtSetupSystemOP, "");
            UpdateTextBlock(txtSetupSystemComp1, "");
            UpdateTextBlock(txtSetupSystemComp2, "");
            UpdateTextBlock(txtSetupSystemComp3, "");
            UpdateTextBlock(txtSetupSystemComp4, "");
            UpdateTextBlock(txtSetupWarningTimeAirBlow, "");
            UpdateTextBlock(txtSetupWarningTimePump, "");
            UpdateTextBlock(txtSetupWarningTimeComp, "");
            UpdateTextBlock(txtSetupWarningTimeWaterFlow, "");
            UpdateTextBlock(txtSetupWarningTimeInverter, "");
            UpdateTextBlock(txtSetupWarningTimeLP, "");
            UpdateTextBlock(txtSetupWarningTimeHP, "");
            UpdateTextBlock(txtSetupWarningTimeCoolantCirculationPump, "");
            UpdateTextBlock(txtSetupWarningTimeCooling, "");
            UpdateTextBlock(txtSetupWarningTimeRP, "");
            UpdateTextBlock(txtSetupWarningTimeRemote, "");
            UpdateTextBlock(txtSetupWarningTimeCirculationPump, "");
            UpdateTextBlock(txtSetupSensorWaterSupply1, "");
            UpdateTextBlock(txtSetupSensorOutletWater, "");
            UpdateTextBlock(txtSetupSensorWasteWater1, "");
            UpdateTextBlock(txtSetupSensorWaterSupply2, "");
            UpdateTextBlock(txtSetupSensorDischargeGas, "");
            UpdateTextBlock(txtSetupSensorTank, "");
            UpdateTextBlock(txtSetupSensorAI7, "");
            UpdateTextBlock(txtSetupSensorCoolingTemper, "");
            UpdateTextBlock(txtSetupSensorCalWaterSupply1, "");
            UpdateTextBlock(txtSetupSensorCalOutletWater, "");
            UpdateTextBlock(txtSetupSensorCalWasteWater1, "");
            UpdateTextBlock(txtSetupSensorCalWaterSupply2, "");
            UpdateTextBlock(txtSetupSensorCalDischargeGas, "");
            UpdateTextBlock(txtSetupSensorCalTank, "");
            UpdateTextBlock(txtSetupSensorCalAI7, "");
            UpdateTextBlock(txtSetupSensorCalCoolingTemper, "");
            UpdateTextBlock(txtATSystem, "");
            UpdateTextBlock(txtSetupWaterSupply2Temper, "");
            UpdateTextBlock(txtSetupWaterSupply2Deviation, "");
            UpdateTextBlock(txtSetupTankTemper, "");
            UpdateTextBlock(txtSetupTankTemperDeviation, "");
            UpdateTextBlock(txtSetupWasteWater2Temper, "");
            UpdateTextBlock(txtSetupWasteWater2TemperDeviation, "");
            UpdateTextBlock(txtSetupCoolingCirculationTemper, "");
            UpdateTextBlock(txtSetupCoolingCirculationTemperDeviation, "");
            UpdateTextBlock(txtSetupCoolingTankTemper, "");
            UpdateTextBlock(txtSetupCoolingTankTemperDeviation, "");
            UpdateTextBlock(txtSetupOutletWaterTemper, "");
            UpdateTextBlock(txtSetupOutletWaterTemperDeviation, "");
            UpdateTextBlock(txtSetupWarningTimeLPUnstable, "");
            UpdateTextBlock(txtSetupParamRestartDelay, "");
            UpdateTextBlock(txtSetupDischargeOverHeat, "");
            // The eight measured temperature fields in the key-value rows are cleared as well.
            UpdateTextBlock(keyValue1, "");
            UpdateTextBlock(keyValue2, "");
            UpdateTextBlock(keyValue3, "");
            UpdateTextBlock(keyValue4, "");
            UpdateTextBlock(keyValue5, "");
            UpdateTextBlock(keyValue6, "");
            UpdateTextBlock(keyValue7, "");
            UpdateTextBlock(keyValue8, "");
            // Value 0 with mask 0 puts the power image in its unset state.
            SetImagePowerButton(imgPower, 0, 0);
        }
    }
}
