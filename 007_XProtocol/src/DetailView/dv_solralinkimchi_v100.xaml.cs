/*
 * Shows one controller's exhaust, air-supply and fan-coil state as text, LEDs, hidden rows and a
 * live six-line temperature and humidity chart, and opens setup dialogs that write its registers.
 * UpdateUI takes each raw register block, decodes values by register address through CalAddress,
 * and fills the controls. It then passes the three exhaust temperature and humidity pairs to
 * UpdateRealtimeGraph, which queues the chart update on the plotter's dispatcher. The six graph
 * collections built in Init are the only state shared between these paths. InitializeUI blanks the
 * same controls, and the click handlers pass each setting's register address, range and scale to
 * base-class setup helpers.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using XProtocol.SetupWindows;
using XControls;

using XProtocol;
using Common;

using Util;
using Microsoft.Research.DynamicDataDisplay;
using Microsoft.Research.DynamicDataDisplay.Charts;
using Microsoft.Research.DynamicDataDisplay.DataSources;
using XLanguage;
using Microsoft.Win32;

namespace XProtocol.DetailView
{
    /// <summary>
    /// DV_SolralinKimchi_V100.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class DV_SolralinKimchi_V100 : BaseDetailView
    {
        /// <summary>
        /// Scale passed to the setup dialogs for values with one decimal place. It matches the 0.1
        /// factor UpdateUI applies when displaying them, so 25.0 on screen pairs with raw 250.
        /// </summary>
        private double lpMultiply = 10;
        private int lpDecimalPlace = 1;
        private bool IsUsedControlTemper = false;

        /// <summary>
        /// The six chart series in legend order: exhaust 1 temperature, exhaust 1 humidity, exhaust
        /// 2 temperature, exhaust 2 humidity, exhaust 3 temperature, exhaust 3 humidity.
        /// UpdateRealtimeGraphCall appends to and trims all six together, so they stay the same
        /// length and index-aligned.
        /// </summary>
        private ObservableCollection<RealtimeGraphItem> rtgraph_col1;
        private ObservableCollection<RealtimeGraphItem> rtgraph_col2;
        private ObservableCollection<RealtimeGraphItem> rtgraph_col3;
        private ObservableCollection<RealtimeGraphItem> rtgraph_col4;
        private ObservableCollection<RealtimeGraphItem> rtgraph_col5;
        private ObservableCollection<RealtimeGraphItem> rtgraph_col6;

        public DV_SolralinKimchi_V100()
        {
            InitializeComponent();

            Init();
        }

        /// <summary>
        /// Sets controller before Init, so the instance the click handlers use is in place when the
        /// view is built, and shows the given name in the header text block.
        /// </summary>
        public DV_SolralinKimchi_V100(Controller ctrl, string controllerName)
        {
            InitializeComponent();

            controller = ctrl;
            UpdateTextBlock(txtDetailController, controllerName);

            Init();
        }

        /// <summary>
        /// Builds the chart once: each exhaust gets a strong colour for temperature and a lighter
        /// tint of the same hue for humidity. Each collection is wrapped in its own data source, so
        /// rtgraph_colN feeds exactly the line added here with that colour and localized label.
        /// </summary>
        private void Init()
        {
            Color[] colors = new Color[6];
            colors[0] = Color.FromRgb(255, 3, 7);
            colors[1] = Color.FromRgb(252, 145, 146);
            colors[2] = Color.FromRgb(0,14, 255);
            colors[3] = Color.FromRgb(161, 166, 252);
            colors[4] = Color.FromRgb(0, 146, 15);
            colors[5] = Color.FromRgb(161, 251, 170);

            rtgraph_col1 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col2 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col3 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col4 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col5 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col6 = new ObservableCollection<RealtimeGraphItem>();

            // Line width is 2 for every series, and the add order fixes the legend order.
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col1), colors[0], 2, Res2Str("exhaust_1_current_temperature"));
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col2), colors[1], 2, Res2Str("exhaust_1_current_humidity"));
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col3), colors[2], 2, Res2Str("exhaust_2_current_temperature"));
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col4), colors[3], 2, Res2Str("exhaust_2_current_humidity"));
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col5), colors[4], 2, Res2Str("exhaust_3_current_temperature"));
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col6), colors[5], 2, Res2Str("exhaust_3_current_humidity"));

            realtimePlotter.NewLegend.HorizontalAlignment = HorizontalAlignment.Right;
        }

        /// <summary>
        /// Adapts a collection for the plotter: X is the item's Date converted through dateAxis, so
        /// points line up with the time axis, and Y is Rate as stored. The plotter reads these
        /// collections directly, so whatever UpdateRealtimeGraphCall adds or removes is what the
        /// chart shows.
        /// </summary>
        protected EnumerableDataSource<RealtimeGraphItem> CreateRealtimeGraphDataSource(ObservableCollection<RealtimeGraphItem> rates)
        {
            EnumerableDataSource<RealtimeGraphItem> ds = new EnumerableDataSource<RealtimeGraphItem>(rates);
            ds.SetXMapping(ci => dateAxis.ConvertToDouble(ci.Date));
            ds.SetYMapping(ci => ci.Rate);

            return ds;
        }

        /// <summary>
        /// Decodes one raw register block and refreshes every control. A null or zero-length block
        /// is ignored and the previous display stays. Values are looked up by controller register
        /// address (202–279), not by byte offset. CalAddress maps the address either to a decoded
        /// 16-bit value or, through mGetConverterAddressPos, to the byte pair where data[pos + 1]
        /// and data[pos] are bit-tested separately.
        /// </summary>
        public override void UpdateUI(byte[] data)
        {
            if (data == null)
                return;

            if (data.Length == 0)
                return;

            // Raw 16-bit values for the setup fields are scaled by 0.1 and shown with one decimal.
            // Because iRawData is signed, raw -15 displays as "-1.5℃" and raw 255 as "25.5℃".
            byte[] bPos = new byte[2];

            Int16 iRawData = 0;
            UInt16 iIRawData = 0;
            string sTemp = string.Empty;

            double rtEA1CurTemp = 0.0;
            double rtEA2CurTemp = 0.0;
            double rtEA3CurTemp = 0.0;

            double rtEA1CurHumi = 0.0;
            double rtEA2CurHumi = 0.0;
            double rtEA3CurHumi = 0.0;

            //냉방 편차설정 : 202
            iRawData = CalAddress.mGetConverterAddrToInt16(data, 202);
            // Deviation setpoints use the same 0.1 scaling that btnSetupCoolingDev_Click and
            // btnSetupHeatingDev_Click assume through lpMultiply.
            UpdateTextBlock(txtSetupCoolingDev, string.Format("{0:F1}℃", iRawData * 0.1));

            //난방 편차설정 : 203
            iRawData = CalAddress.mGetConverterAddrToInt16(data, 203);
            UpdateTextBlock(txtSetupHeatingDev, string.Format("{0:F1}℃", iRawData * 0.1));

            //급기 상시/자동 설정 : 205
            iIRawData = CalAddress.mGetConverterAddrToUInt16(data, 205);
            // Only 0 and 1 have labels. sTemp has not been set earlier in this call, so any other
            // value leaves it empty and the text block is blanked.
            if (iIRawData == 0) sTemp = Res2Str("always");
            else if (iIRawData == 1) sTemp = Res2Str("auto");
            UpdateTextBlock(txtSetupAirSupplyOperation, sTemp);

            //정전복구설정 : 206
            iIRawData = CalAddress.mGetConverterAddrToUInt16(data, 206);
            // For every seconds-based setting, 0 shows the localized "unused" text and any other
            // value is shown with the seconds unit, e.g. 30 becomes "30" followed by the localized
            // "sec". This matches the special value 0 offered by the matching setup dialog.
            if (iIRawData == 0) sTemp = Res2Str("unused");
            else sTemp = string.Format("{0}{1}", iIRawData, Res2Str("sec"));
            UpdateTextBlock(txtSetupOutageRecovery, sTemp);

            //정지지연설정 : 207
            iIRawData = CalAddress.mGetConverterAddrToUInt16(data, 207);
            if (iIRawData == 0) sTemp = Res2Str("unused");
            else sTemp = string.Format("{0}{1}", iIRawData, Res2Str("sec"));
            UpdateTextBlock(txtSetupStopDelay, sTemp);

            //급기지연설정 : 208
            iIRawData = CalAddress.mGetConverterAddrToUInt16(data, 208);
            if (iIRawData == 0) sTemp = Res2Str("unused");
            else sTemp = string.Format("{0}{1}", iIRawData, Res2Str("sec"));
            UpdateTextBlock(txtSetupAirSupplyDelay, sTemp);

            //배기지연설정 : 209
            iIRawData = CalAddress.mGetConverterAddrToUInt16(data, 209);
            if (iIRawData == 0) sTemp = Res2Str("unused");
            else sTemp = string.Format("{0}{1}", iIRawData, Res2Str("sec"));
            UpdateTextBlock(txtSetupExhaustDelay, sTemp);

            //냉온풍기 지연설정 : 210
            iIRawData = CalAddress.mGetConverterAddrToUInt16(data, 210);
            if (iIRawData == 0) sTemp = Res2Str("unused");
            else sTemp = string.Format("{0}{1}", iIRawData, Res2Str("sec"));
            UpdateTextBlock(txtSetupFCUDelay, sTemp);

            //일괄 운전 경보 표시 정지 설정 : 213
            iIRawData = CalAddress.mGetConverterAddrToUInt16(data, 213);
            if (iIRawData == 0) sTemp = Res2Str("unused");
            else sTemp = string.Format("{0}{1}", iIRawData, Res2Str("sec"));
            UpdateTextBlock(txtSetupAlarmRemote, sTemp);

            //급기운전 경보 표시 정지 설정 : 214
            iIRawData = CalAddress.mGetConverterAddrToUInt16(data, 214);
            if (iIRawData == 0) sTemp = Res2Str("unused");
            else sTemp = string.Format("{0}{1}", iIRawData, Res2Str("sec"));
            UpdateTextBlock(txtSetupAlarmAirSupply, sTemp);

            //배기운전 경보 표시 정지 설정 : 215
            iIRawData = CalAddress.mGetConverterAddrToUInt16(data, 215);
            if (iIRawData == 0) sTemp = Res2Str("unused");
            else sTemp = string.Format("{0}{1}", iIRawData, Res2Str("sec"));
            UpdateTextBlock(txtSetupAlarmExhaust, sTemp);

            //냉온풍기 운전 경보 표시 정지 설정 : 216
            iIRawData = CalAddress.mGetConverterAddrToUInt16(data, 216);
            if (iIRawData == 0) sTemp = Res2Str("unused");
            else sTemp = string.Format("{0}{1}", iIRawData, Res2Str("sec"));
            UpdateTextBlock(txtSetupAlarmFCU, sTemp);

            //외부 접점 선택 비트 1~9
            iIRawData = CalAddress.mGetConverterAddrToUInt16(data, 223);            
            // Each of nine bits selects N.C when set and N.O when clear. For example, raw 257
            // (bits 1 and 256) marks Remote and FCU4 as N.C and the rest as N.O. The mask 256
            // needs the full 16-bit read done above.
            UpdateTextBlock(txtCPRemote, (iIRawData & 1) > 0 ? "N.C" : "N.O");
            UpdateTextBlock(txtCPAirSupply, (iIRawData & 2) > 0 ? "N.C" : "N.O");
            UpdateTextBlock(txtCPExhaust1, (iIRawData & 4) > 0 ? "N.C" : "N.O");
            UpdateTextBlock(txtCPExhaust2, (iIRawData & 8) > 0 ? "N.C" : "N.O");
            UpdateTextBlock(txtCPExhaust3, (iIRawData & 16) > 0 ? "N.C" : "N.O");
            UpdateTextBlock(txtCPFCU1, (iIRawData & 32) > 0 ? "N.C" : "N.O");
            UpdateTextBlock(txtCPFCU2, (iIRawData & 64) > 0 ? "N.C" : "N.O");
            UpdateTextBlock(txtCPFCU3, (iIRawData & 128) > 0 ? "N.C" : "N.O");
            UpdateTextBlock(txtCPFCU4, (iIRawData & 256) > 0 ? "N.C" : "N.O");

            //배기 습도 설정 1~3
            iRawData = CalAddress.mGetConverterAddrToInt16(data, 224);
            UpdateTextBlock(txtSetupExhaustHumi1, string.Format("{0:F1}%", iRawData * 0.1));

            iRawData = CalAddress.mGetConverterAddrToInt16(data, 225);
            UpdateTextBlock(txtSetupExhaustHumi2, string.Format("{0:F1}%", iRawData * 0.1));

            iRawData = CalAddress.mGetConverterAddrToInt16(data, 226);
            UpdateTextBlock(txtSetupExhaustHumi3, string.Format("{0:F1}%", iRawData * 0.1));

            //습도 편차설정 : 227
            iRawData = CalAddress.mGetConverterAddrToInt16(data, 227);
            UpdateTextBlock(txtSetupExhaustDev, string.Format("{0:F1}℃", iRawData * 0.1));

            //냉온풍기 운전상태 : 228
            iRawData = CalAddress.mGetConverterAddrToInt16(data, 228);
            // Only 0 means cooling; every other value, not just 1, is shown as heating.
            if (iRawData == 0) sTemp = Res2Str("cooling");
            else sTemp = Res2Str("heating");
            UpdateTextBlock(txtSetupFCUOperation, sTemp);

            //밸브 온도설정 : 229~232
            iRawData = CalAddress.mGetConverterAddrToInt16(data, 229);
            UpdateTextBlock(txtSetupFCUTemp1, string.Format("{0:F1}℃", iRawData * 0.1));

            iRawData = CalAddress.mGetConverterAddrToInt16(data, 230);
            UpdateTextBlock(txtSetupFCUTemp2, string.Format("{0:F1}℃", iRawData * 0.1));

            iRawData = CalAddress.mGetConverterAddrToInt16(data, 231);
            UpdateTextBlock(txtSetupFCUTemp3, string.Format("{0:F1}℃", iRawData * 0.1));

            iRawData = CalAddress.mGetConverterAddrToInt16(data, 232);
            UpdateTextBlock(txtSetupFCUTemp4, string.Format("{0:F1}℃", iRawData * 0.1));

            //배기온도보정 : 235~237
            iRawData = CalAddress.mGetConverterAddrToInt16(data, 235);
            UpdateTextBlock(txtSetupExhaustTempCal1, string.Format("{0:F1}℃", iRawData * 0.1));

            iRawData = CalAddress.mGetConverterAddrToInt16(data, 236);
            UpdateTextBlock(txtSetupExhaustTempCal2, string.Format("{0:F1}℃", iRawData * 0.1));

            iRawData = CalAddress.mGetConverterAddrToInt16(data, 237);
            UpdateTextBlock(txtSetupExhaustTempCal3, string.Format("{0:F1}℃", iRawData * 0.1));

            //배기습도보정 : 238~240
            iRawData = CalAddress.mGetConverterAddrToInt16(data, 238);
            UpdateTextBlock(txtSetupExhaustHumiCal1, string.Format("{0:F1}%", iRawData * 0.1));

            iRawData = CalAddress.mGetConverterAddrToInt16(data, 239);
            UpdateTextBlock(txtSetupExhaustHumiCal2, string.Format("{0:F1}%", iRawData * 0.1));

            iRawData = CalAddress.mGetConverterAddrToInt16(data, 240);
            UpdateTextBlock(txtSetupExhaustHumiCal3, string.Format("{0:F1}%", iRawData * 0.1));

            //냉온풍기 보정 : 241~244
            iRawData = CalAddress.mGetConverterAddrToInt16(data, 241);
            UpdateTextBlock(txtSetupFCUTempCal1, string.Format("{0:F1}℃", iRawData * 0.1));

            iRawData = CalAddress.mGetConverterAddrToInt16(data, 242);
            UpdateTextBlock(txtSetupFCUTempCal2, string.Format("{0:F1}℃", iRawData * 0.1));

            iRawData = CalAddress.mGetConverterAddrToInt16(data, 243);
            UpdateTextBlock(txtSetupFCUTempCal3, string.Format("{0:F1}℃", iRawData * 0.1));

            iRawData = CalAddress.mGetConverterAddrToInt16(data, 244);
            UpdateTextBlock(txtSetupFCUTempCal4, string.Format("{0:F1}℃", iRawData * 0.1));

            //배기팬 사용유무 설정 245 (data[pos+1]:비트1~3) (hidden)
            int pos = CalAddress.mGetConverterAddressPos(245);

            // Each flag sets both the used/unused text and the grid row height: 40 px shows that
            // exhaust's row, and 0 px collapses it so an unused fan disappears from the view. Bits
            // 1, 2 and 4 of data[pos + 1] map to exhausts 1–3.
            sTemp = (data[pos + 1] & 1) > 0 ? Res2Str("used") : Res2Str("unused");
            if ((data[pos + 1] & 1) > 0) SetRowDefinitionHeight(rdfEA1, 40, GridUnitType.Pixel);
            else                         SetRowDefinitionHeight(rdfEA1, 0, GridUnitType.Pixel);
            UpdateTextBlock(txtSetupExhaustUse1, sTemp);

            sTemp = (data[pos + 1] & 2) > 0 ? Res2Str("used") : Res2Str("unused");
            if ((data[pos + 1] & 2) > 0) SetRowDefinitionHeight(rdfEA2, 40, GridUnitType.Pixel);
            else                         SetRowDefinitionHeight(rdfEA2, 0, GridUnitType.Pixel);
            UpdateTextBlock(txtSetupExhaustUse2, sTemp);

            sTemp = (data[pos + 1] & 4) > 0 ? Res2Str("used") : Res2Str("unused");
            if ((data[pos + 1] & 4) > 0) SetRowDefinitionHeight(rdfEA3, 40, GridUnitType.Pixel);
            else                         SetRowDefinitionHeight(rdfEA3, 0, GridUnitType.Pixel);
            UpdateTextBlock(txtSetupExhaustUse3, sTemp);

            //냉온풍기 사용유무 설정 246 (data[pos+1]:비트1~4) (hidden)
            pos = CalAddress.mGetConverterAddressPos(246);

            // Same pattern for the four fan-coil units: bits 1, 2, 4 and 8 of data[pos + 1]
            // control the text and the visibility of rows rdfFCU1 to rdfFCU4.
            sTemp = (data[pos + 1] & 1) > 0 ? Res2Str("used") : Res2Str("unused");
            if ((data[pos + 1] & 1) > 0) SetRowDefinitionHeight(rdfFCU1, 40, GridUnitType.Pixel);
            else                         SetRowDefinitionHeight(rdfFCU1, 0, GridUnitType.Pixel);
            UpdateTextBlock(txtSetupFCUUse1, sTemp);

            sTemp = (data[pos + 1] & 2) > 0 ? Res2Str("used") : Res2Str("unused");
            if ((data[pos + 1] & 2) > 0) SetRowDefinitionHeight(rdfFCU2, 40, GridUnitType.Pixel);
            else                         SetRowDefinitionHeight(rdfFCU2, 0, GridUnitType.Pixel);
            UpdateTextBlock(txtSetupFCUUse2, sTemp);

            sTemp = (data[pos + 1] & 4) > 0 ? Res2Str("used") : Res2Str("unused");
            if ((data[pos + 1] & 4) > 0) SetRowDefinitionHeight(rdfFCU3, 40, GridUnitType.Pixel);
            else                         SetRowDefinitionHeight(rdfFCU3, 0, GridUnitType.Pixel);
            UpdateTextBlock(txtSetupFCUUse3, sTemp);

            sTemp = (data[pos + 1] & 8) > 0 ? Res2Str("used") : Res2Str("unused");
            if ((data[pos + 1] & 8) > 0) SetRowDefinitionHeight(rdfFCU4, 40, GridUnitType.Pixel);
            else                         SetRowDefinitionHeight(rdfFCU4, 0, GridUnitType.Pixel);
            UpdateTextBlock(txtSetupFCUUse4, sTemp);

            //Status 254
            pos = CalAddress.mGetConverterAddressPos(254);
            //power button
            SetImagePowerButton(imgPower, data[pos + 1], 1);
            //system : run
            SetLEDForSystem(data[pos + 1], 2, imgSystemRun);
            // Bits 4, 8 and 16 of the status low byte drive the air-supply, exhaust and fan-coil
            // system LEDs, after bit 1 for the power button and bit 2 for run.
            SetLEDForSystem(data[pos + 1], 4, imgSystemAirSupply);
            SetLEDForSystem(data[pos + 1], 8, imgSystemExhaust);
            SetLEDForSystem(data[pos + 1], 16, imgSystemFCU);
            //schedule stop
            SetLEDForSystem(data[pos], 2, imgSystemScheduleStop);
            // Schedule stop lives in data[pos], the other byte of register 254. The text label is
            // shown only while bit 2 there is set, so it appears and disappears with its LED.
            ShowControl(txtScheduleStop, ((data[pos] & 2) > 0));
            //경보정보 255
            pos = CalAddress.mGetConverterAddressPos(255);

            // Register 255 carries fifteen warnings: bits 1–128 of data[pos + 1] cover air supply,
            // exhausts 1–3 and fan coils 1–4, and bits 1–64 of data[pos] cover the four fan-coil
            // sensors and three exhaust humidity warnings.
            SetLEDForWarning(data[pos + 1], 1, imgWarnAirSupply);
            SetLEDForWarning(data[pos + 1], 2, imgWarnExhaust1);
            SetLEDForWarning(data[pos + 1], 4, imgWarnExhaust2);
            SetLEDForWarning(data[pos + 1], 8, imgWarnExhaust3);
            SetLEDForWarning(data[pos + 1], 16, imgWarnFCU1);
            SetLEDForWarning(data[pos + 1], 32, imgWarnFCU2);
            SetLEDForWarning(data[pos + 1], 64, imgWarnFCU3);
            SetLEDForWarning(data[pos + 1], 128, imgWarnFCU4);
            SetLEDForWarning(data[pos], 1, imgWarnFCUSensor1);
            SetLEDForWarning(data[pos], 2, imgWarnFCUSensor2);
            SetLEDForWarning(data[pos], 4, imgWarnFCUSensor3);
            SetLEDForWarning(data[pos], 8, imgWarnFCUSensor4);
            SetLEDForWarning(data[pos], 16, imgWarnExhaustHumi1);
            SetLEDForWarning(data[pos], 32, imgWarnExhaustHumi2);
            SetLEDForWarning(data[pos], 64, imgWarnExhaustHumi3);

            //출력정보 264
            pos = CalAddress.mGetConverterAddressPos(264);
            // Register 264's low byte has one output LED per fan: bit 1 for air supply, bits 2–8
            // for exhaust fans 1–3, and bits 16–128 for fan coils 1–4.
            SetLEDForSystem(data[pos + 1], 1, imgOutputAirSupplyFan);
            SetLEDForSystem(data[pos + 1], 2, imgOutputExhaustFan1);
            SetLEDForSystem(data[pos + 1], 4, imgOutputExhaustFan2);
            SetLEDForSystem(data[pos + 1], 8, imgOutputExhaustFan3);
            SetLEDForSystem(data[pos + 1], 16, imgOutputFCU1);
            SetLEDForSystem(data[pos + 1], 32, imgOutputFCU2);
            SetLEDForSystem(data[pos + 1], 64, imgOutputFCU3);
            SetLEDForSystem(data[pos + 1], 128, imgOutputFCU4);

            //출력정보 265 : 7
            pos = CalAddress.mGetConverterAddressPos(265);
            // Only bit 64 of register 265's data[pos + 1] is read here; no other bit of 265
            // affects the view.
            SetLEDForSystem(data[pos + 1], 64, imgOutputFullWarning);

            //냉온풍기1 현재온도 268
            iRawData = CalAddress.mGetConverterAddrToInt16(data, 268);
            UpdateTextBlock(txtCurFCU1Temp, string.Format("{0:F1}℃", iRawData * 0.1));

            //냉온풍기2 현재온도 269
            iRawData = CalAddress.mGetConverterAddrToInt16(data, 269);
            UpdateTextBlock(txtCurFCU2Temp, string.Format("{0:F1}℃", iRawData * 0.1));

            //냉온풍기3 현재온도 270
            iRawData = CalAddress.mGetConverterAddrToInt16(data, 270);
            UpdateTextBlock(txtCurFCU3Temp, string.Format("{0:F1}℃", iRawData * 0.1));

            //냉온풍기4 현재온도 271
            iRawData = CalAddress.mGetConverterAddrToInt16(data, 271);
            UpdateTextBlock(txtCurFCU4Temp, string.Format("{0:F1}℃", iRawData * 0.1));

            //배기1 현재온도 274
            //배기1 현재습도 277
            Int16 iRawData1 = CalAddress.mGetConverterAddrToInt16(data, 274);
            // Exhaust temperatures sit at 274–276 and humidities at 277–279, so exhaust N pairs
            // 273+N with 276+N. Each pair is scaled to real units once and reused for both the
            // text and the chart.
            Int16 iRawData2 = CalAddress.mGetConverterAddrToInt16(data, 277);
            rtEA1CurTemp = (double)iRawData1 * 0.1;
            rtEA1CurHumi = (double)iRawData2 * 0.1;
            UpdateTextBlock(txtCurEA1TempHumi, string.Format("{0:F1}℃ / {1:F1}%", rtEA1CurTemp, rtEA1CurHumi));

            //배기2 현재온도 275
            //배기2 현재습도 278
            iRawData1 = CalAddress.mGetConverterAddrToInt16(data, 275);
            iRawData2 = CalAddress.mGetConverterAddrToInt16(data, 278);
            rtEA2CurTemp = (double)iRawData1 * 0.1;
            rtEA2CurHumi = (double)iRawData2 * 0.1;
            UpdateTextBlock(txtCurEA2TempHumi, string.Format("{0:F1}℃ / {1:F1}%", rtEA2CurTemp, rtEA2CurHumi));

            //배기3 현재온도 276
            //배기3 현재습도 279
            iRawData1 = CalAddress.mGetConverterAddrToInt16(data, 276);
            iRawData2 = CalAddress.mGetConverterAddrToInt16(data, 279);
            rtEA3CurTemp = (double)iRawData1 * 0.1;
            rtEA3CurHumi = (double)iRawData2 * 0.1;
            UpdateTextBlock(txtCurEA3TempHumi, string.Format("{0:F1}℃ / {1:F1}%", rtEA3CurTemp, rtEA3CurHumi));

            // Argument order must match the rtgraph_col1..6 order set in Init, or a humidity value
            // would be drawn on a temperature line.
            UpdateRealtimeGraph(rtEA1CurTemp, rtEA1CurHumi, rtEA2CurTemp, rtEA2CurHumi, rtEA3CurTemp, rtEA3CurHumi);
        }

        /// <summary>
        /// Queues the append with BeginInvoke on the plotter's dispatcher, so the collections the
        /// chart reads are changed only on that thread. The caller is not blocked; the point is
        /// added later, stamped with the time it actually runs.
        /// </summary>
        private void UpdateRealtimeGraph(double value1, double value2, double value3, double value4, double value5, double value6)
        {
            realtimePlotter.Dispatcher.BeginInvoke(new UpdateRealtimGraphDelegate(UpdateRealtimeGraphCall), value1, value2, value3, value4, value5, value6);
        }

        private delegate void UpdateRealtimGraphDelegate(double value1, double value2, double value3, double value4, double value5, double value6);
        /// <summary>
        /// Trims then appends one point per series. dt is read once, so all six new points share
        /// the same timestamp. Any exception is written to the log and swallowed, so a failed
        /// update only loses that point.
        /// </summary>
        private void UpdateRealtimeGraphCall(double value1, double value2, double value3, double value4, double value5, double value6)
        {
            DateTime dt = DateTime.Now;
            try
            {
                // 오래된건 삭제
                while (rtgraph_col1.Count > 0)
                {
                    // Only rtgraph_col1's oldest item is checked, because all six collections are
                    // appended together. When it is older than RealtimeGraphWidth minutes, index 0
                    // is removed from every series. For example, with a width of 10 the window is
                    // 600 s, so a point 601 s old is dropped and the loop checks the next one.
                    RealtimeGraphItem old = rtgraph_col1[0];
                    if ((DateTime.Now - old.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                    {
                        if (rtgraph_col1 != null && rtgraph_col1.Count > 0)
                            rtgraph_col1.RemoveAt(0);

                        if (rtgraph_col2 != null && rtgraph_col2.Count > 0)
                            rtgraph_col2.RemoveAt(0);

                        if (rtgraph_col3 != null && rtgraph_col3.Count > 0)
                            rtgraph_col3.RemoveAt(0);

                        if (rtgraph_col4 != null && rtgraph_col4.Count > 0)
                            rtgraph_col4.RemoveAt(0);

                        if (rtgraph_col5 != null && rtgraph_col5.Count > 0)
                            rtgraph_col5.RemoveAt(0);

                        if (rtgraph_col6 != null && rtgraph_col6.Count > 0)
                            rtgraph_col6.RemoveAt(0);
                    }
                    else
                        break;
                }

                // 마지막꺼와 너무 시간간격이 짧으면
                if (rtgraph_col1.Count > 0)
                {
                    // Skips the new point when its time is not after the last one, e.g. two calls
                    // in the same clock tick or a clock set backwards. This keeps X values
                    // increasing and avoids duplicate timestamps. The early return leaves all six
                    // series unchanged, so they stay aligned.
                    RealtimeGraphItem prev = rtgraph_col1[rtgraph_col1.Count - 1];
                    if (dt <= prev.Date)
                        return;
                }

                rtgraph_col1.Add(new RealtimeGraphItem() { Date = dt, Rate = value1 });
                rtgraph_col2.Add(new RealtimeGraphItem() { Date = dt, Rate = value2 });
                rtgraph_col3.Add(new RealtimeGraphItem() { Date = dt, Rate = value3 });
                rtgraph_col4.Add(new RealtimeGraphItem() { Date = dt, Rate = value4 });
                rtgraph_col5.Add(new RealtimeGraphItem() { Date = dt, Rate = value5 });
                rtgraph_col6.Add(new RealtimeGraphItem() { Date = dt, Rate = value6 });
            }
            catch (Exception ex)
            {
                Logging.PrintLog("UpdateRealtimeGraph::UpdateRealtimeGraphCall() : " + ex.Message + "\n" + ex.StackTrace);
            }
        }

        /// <summary>
        /// Returns the view to its no-data state: every LED gets value 0 with mask 0, the
        /// schedule-stop label is hidden, and every value text block is cleared. Row heights and
        /// chart contents are not touched, so they keep what the last UpdateUI set.
        /// </summary>
        public override void InitializeUI()
        {
            SetImagePowerButton(imgPower, 0, 0);
            ShowControl(txtScheduleStop, false);
            SetLEDForSystem(0, 0, imgSystemRun);
            SetLEDForSystem(0, 0, imgSystemAirSupply);
            SetLEDForSystem(0, 0, imgSystemExhaust);
            SetLEDForSystem(0, 0, imgSystemFCU);
            SetLEDForSystem(0, 0, imgSystemScheduleStop);

            //출력정보
            SetLEDForSystem(0, 0, imgOutputAirSupplyFan);
            SetLEDForSystem(0, 0, imgOutputExhaustFan1);
            SetLEDForSystem(0, 0, imgOutputExhaustFan2);
            SetLEDForSystem(0, 0, imgOutputExhaustFan3);
            SetLEDForSystem(0, 0, imgOutputFCU1);
            SetLEDForSystem(0, 0, imgOutputFCU2);
            SetLEDForSystem(0, 0, imgOutputFCU3);
            SetLEDForSystem(0, 0, imgOutputFCU4);

            //경보정보
            SetLEDForWarning(0, 0, imgWarnAirSupply);
            SetLEDForWarning(0, 0, imgWarnExhaust1);
            SetLEDForWarning(0, 0, imgWarnExhaust2);
            SetLEDForWarning(0, 0, imgWarnExhaust3);
            SetLEDForWarning(0, 0, imgWarnFCU1);
            SetLEDForWarning(0, 0, imgWarnFCU2);
            SetLEDForWarning(0, 0, imgWarnFCU3);
            SetLEDForWarning(0, 0, imgWarnFCU4);
            SetLEDForWarning(0, 0, imgWarnFCUSensor1);
            SetLEDForWarning(0, 0, imgWarnFCUSensor2);
            SetLEDForWarning(0, 0, imgWarnFCUSensor3);
            SetLEDForWarning(0, 0, imgWarnFCUSensor4);
            SetLEDForWarning(0, 0, imgWarnExhaustHumi1);
            SetLEDForWarning(0, 0, imgWarnExhaustHumi2);
            SetLEDForWarning(0, 0, imgWarnExhaustHumi3);
            SetLEDForWarning(0, 0, imgOutputFullWarning);

            //상태 표시
            UpdateTextBlock(txtSetupCoolingDev, "");
            UpdateTextBlock(txtSetupHeatingDev, "");
            UpdateTextBlock(txtSetupAirSupplyOperation, "");

            UpdateTextBlock(txtSetupOutageRecovery, "");
            UpdateTextBlock(txtSetupStopDelay, "");
            UpdateTextBlock(txtSetupAirSupplyDelay, "");
            UpdateTextBlock(txtSetupExhaustDelay, "");
            UpdateTextBlock(txtSetupFCUDelay, "");

            UpdateTextBlock(txtSetupAlarmRemote, "");
            UpdateTextBlock(txtSetupAlarmAirSupply, "");
            UpdateTextBlock(txtSetupAlarmExhaust, "");
            UpdateTextBlock(txtSetupAlarmFCU, "");

            UpdateTextBlock(txtCPRemote, "");
            UpdateTextBlock(txtCPAirSupply, "");
            UpdateTextBlock(txtCPExhaust1, "");
            UpdateTextBlock(txtCPExhaust2, "");
            UpdateTextBlock(txtCPExhaust3, "");
            UpdateTextBlock(txtCPFCU1, "");
            UpdateTextBlock(txtCPFCU2, "");
            UpdateTextBlock(txtCPFCU3, "");
            UpdateTextBlock(txtCPFCU4, "");

            UpdateTextBlock(txtSetupExhaustHumi1, "");
            UpdateTextBlock(txtSetupExhaustHumi2, "");
            UpdateTextBlock(txtSetupExhaustHumi3, "");
            UpdateTextBlock(txtSetupExhaustDev, "");
            UpdateTextBlock(txtSetupFCUOperation, "");
            UpdateTextBlock(txtSetupFCUTemp1, "");
            UpdateTextBlock(txtSetupFCUTemp2, "");
            UpdateTextBlock(txtSetupFCUTemp3, "");
            UpdateTextBlock(txtSetupFCUTemp4, "");

            UpdateTextBlock(txtSetupExhaustTempCal1, "");
            UpdateTextBlock(txtSetupExhaustTempCal2, "");
            UpdateTextBlock(txtSetupExhaustTempCal3, "");

            UpdateTextBlock(txtSetupExhaustHumiCal1, "");
            UpdateTextBlock(txtSetupExhaustHumiCal2, "");
            UpdateTextBlock(txtSetupExhaustHumiCal3, "");

            UpdateTextBlock(txtSetupFCUTempCal1, "");
            UpdateTextBlock(txtSetupFCUTempCal2, "");
            UpdateTextBlock(txtSetupFCUTempCal3, "");
            UpdateTextBlock(txtSetupFCUTempCal4, "");

            UpdateTextBlock(txtSetupExhaustUse1, "");
            UpdateTextBlock(txtSetupExhaustUse2, "");
            UpdateTextBlock(txtSetupExhaustUse3, "");

            UpdateTextBlock(txtSetupFCUUse1, "");
            UpdateTextBlock(txtSetupFCUUse2, "");
            UpdateTextBlock(txtSetupFCUUse3, "");
            UpdateTextBlock(txtSetupFCUUse4, "");


            UpdateTextBlock(txtCurFCU1Temp, "");
            UpdateTextBlock(txtCurFCU2Temp, "");
            UpdateTextBlock(txtCurFCU3Temp, "");
            UpdateTextBlock(txtCurFCU4Temp, "");

            UpdateTextBlock(txtCurEA1TempHumi, "");
            UpdateTextBlock(txtCurEA2TempHumi, "");
            UpdateTextBlock(txtCurEA3TempHumi, "");
        }

        #region UI Event

        /// <summary>
        /// Shows an error and stops when no controller is attached. Otherwise it passes the current
        /// value of status register 254 to the power setup helper with mask 1, the bit UpdateUI
        /// reads for the power button. recent_data is indexed by address minus 200, so [54] holds
        /// address 254.
        /// </summary>
        private void imgPower_MouseUp(object sender, MouseButtonEventArgs e)
        {
            if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }
            SetupChangePowerValue(254, (ushort)controller.recent_data[54], 1);
        }

        /// <summary>
        /// Offers the same two choices UpdateUI labels for register 205. recent_data[5] supplies
        /// the current value, following the address-minus-200 rule.
        /// </summary>
        private void btnSetupAirSupplyOperation_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("always"));
            items.Add(1, Res2Str("auto"));

            SetupControllerListValue(sender, controller.recent_data[5], 205, true, items);
        }

        /// <summary>
        /// Humidity setpoint for exhaust 1, range 5.0 to 80.0 %. With lpMultiply 10, 45.5 %
        /// corresponds to raw 455, which UpdateUI shows again as "45.5%". The handlers for exhausts
        /// 2 and 3 below differ only in address (225, 226).
        /// </summary>
        private void btnSetupExhaustHumi1_Click(object sender, RoutedEventArgs e)
        {
            string units = "%";
            string help = string.Format("{0}:5.0~80.0{1}", Res2Str("range"), units);
            SetupControllerValue(sender, units, 224, lpMultiply, help, 5, 80);
        }
        private void btnSetupExhaustHumi2_Click(object sender, RoutedEventArgs e)
        {
            string units = "%";
            string help = string.Format("{0}:5.0~80.0{1}", Res2Str("range"), units);
            SetupControllerValue(sender, units, 225, lpMultiply, help, 5, 80);
        }
        private void btnSetupExhaustHumi3_Click(object sender, RoutedEventArgs e)
        {
            string units = "%";
            string help = string.Format("{0}:5.0~80.0{1}", Res2Str("range"), units);
            SetupControllerValue(sender, units, 226, lpMultiply, help, 5, 80);
        }
        /// <summary>
        /// Range 0.1 to 10.0. With scale 10 the smallest step is one raw unit, so 0.1 maps to 1 and
        /// 10.0 to 100.
        /// </summary>
        private void btnSetupExhaustDev_Click(object sender, RoutedEventArgs e)
        {
            string units = "℃";
            string help = string.Format("{0}:0.1~10.0{1}", Res2Str("range"), units);
            SetupControllerValue(sender, units, 227, lpMultiply, help, 0.1, 10);
        }
        /// <summary>
        /// Current fan-coil mode comes from recent_data[28], i.e. address 228. Choice 0 is cooling
        /// and 1 is heating, matching UpdateUI.
        /// </summary>
        private void btnSetupFCUOperation_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("cooling"));
            items.Add(1, Res2Str("heating"));

            SetupControllerListValue(sender, controller.recent_data[28], 228, true, items);
        }
        /// <summary>
        /// Cooling and heating deviations (202, 203) share the 0.1 to 10.0 ℃ range and the 10×
        /// scale.
        /// </summary>
        private void btnSetupCoolingDev_Click(object sender, RoutedEventArgs e)
        {
            string units = "℃";
            string help = string.Format("{0}:0.1~10.0{1}", Res2Str("range"), units);
            SetupControllerValue(sender, units, 202, lpMultiply, help, 0.1, 10);
        }
        private void btnSetupHeatingDev_Click(object sender, RoutedEventArgs e)
        {
            string units = "℃";
            string help = string.Format("{0}:0.1~10.0{1}", Res2Str("range"), units);
            SetupControllerValue(sender, units, 203, lpMultiply, help, 0.1, 10);
        }
        /// <summary>
        /// Valve temperature setpoints 229–232 allow -20.0 to 80.0 ℃. Negative values are possible
        /// because UpdateUI reads these registers as signed, e.g. -5.0 ↔ raw -50.
        /// </summary>
        private void btnSetupFCUTemp1_Click(object sender, RoutedEventArgs e)
        {
            string units = "℃";
            string help = string.Format("{0}:-20.0~80.0{1}", Res2Str("range"), units);
            SetupControllerValue(sender, units, 229, lpMultiply, help, -20, 80);
        }
        private void btnSetupFCUTemp2_Click(object sender, RoutedEventArgs e)
        {
            string units = "℃";
            string help = string.Format("{0}:-20.0~80.0{1}", Res2Str("range"), units);
            SetupControllerValue(sender, units, 230, lpMultiply, help, -20, 80);
        }
        private void btnSetupFCUTemp3_Click(object sender, RoutedEventArgs e)
        {
            string units = "℃";
            string help = string.Format("{0}:-20.0~80.0{1}", Res2Str("range"), units);
            SetupControllerValue(sender, units, 231, lpMultiply, help, -20, 80);
        }
        private void btnSetupFCUTemp4_Click(object sender, RoutedEventArgs e)
        {
            string units = "℃";
            string help = string.Format("{0}:-20.0~80.0{1}", Res2Str("range"), units);
            SetupControllerValue(sender, units, 232, lpMultiply, help, -20, 80);
        }
        /// <summary>
        /// Seconds settings use scale 1 and a range of 1 to 250. The value 0 is accepted as a
        /// separate "unused" choice, and the last argument is true when recent_data[6] (address
        /// 206) is currently 0, so the dialog can start in that state.
        /// </summary>
        private void btnSetupOutageRecovery_Click(object sender, RoutedEventArgs e)
        {
            string units = Res2Str("sec");
            string help = string.Format("{0}:1~250{1}", Res2Str("range"), units);
            SetupControllerValue_SingleMatchedValue(sender, units, 206, 1, help, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[6] == 0);
        }
        /// <summary>
        /// Same pattern as the outage-recovery setting; each delay handler reads its current value
        /// from recent_data at its own address minus 200.
        /// </summary>
        private void btnSetupStopDelay_Click(object sender, RoutedEventArgs e)
        {
            string units = Res2Str("sec");
            string help = string.Format("{0}:1~250{1}", Res2Str("range"), units);
            SetupControllerValue_SingleMatchedValue(sender, units, 207, 1, help, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[7] == 0);
        }
        private void btnSetupAirSupplyDelay_Click(object sender, RoutedEventArgs e)
        {
            string units = Res2Str("sec");
            string help = string.Format("{0}:1~250{1}", Res2Str("range"), units);
            SetupControllerValue_SingleMatchedValue(sender, units, 208, 1, help, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[8] == 0);
        }
        private void btnSetupExhaustDelay_Click(object sender, RoutedEventArgs e)
        {
            string units = Res2Str("sec");
            string help = string.Format("{0}:1~250{1}", Res2Str("range"), units);
            SetupControllerValue_SingleMatchedValue(sender, units, 209, 1, help, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[9] == 0);
        }
        private void btnSetupFCUDelay_Click(object sender, RoutedEventArgs e)
        {
            string units = Res2Str("sec");
            string help = string.Format("{0}:1~250{1}", Res2Str("range"), units);
            SetupControllerValue_SingleMatchedValue(sender, units, 210, 1, help, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[10] == 0);
        }
        /// <summary>
        /// Each "use" button targets one bit of a shared flag register: 245 for exhaust fans with
        /// masks 1, 2 and 4, and 246 for fan coils with masks 1 to 8. These are the bits UpdateUI
        /// tests to label the setting and show or collapse the matching row.
        /// </summary>
        private void btnSetupExhaustUse1_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 245;
            ushort bitvalue = 1;
            SettingBitValue3(sender, address, bitvalue, bitvalue,
                Res2Str("used"), Res2Str("unused"));
        }
        private void btnSetupExhaustUse2_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 245;
            ushort bitvalue = 2;
            SettingBitValue3(sender, address, bitvalue, bitvalue,
                Res2Str("used"), Res2Str("unused"));
        }
        private void btnSetupExhaustUse3_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 245;
            ushort bitvalue = 4;
            SettingBitValue3(sender, address, bitvalue, bitvalue,
                Res2Str("used"), Res2Str("unused"));
        }
        private void btnSetupFCUUse1_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 246;
            ushort bitvalue = 1;
            SettingBitValue3(sender, address, bitvalue, bitvalue,
                Res2Str("used"), Res2Str("unused"));
        }
        private void btnSetupFCUUse2_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 246;
            ushort bitvalue = 2;
            SettingBitValue3(sender, address, bitvalue, bitvalue,
                Res2Str("used"), Res2Str("unused"));
        }
        private void btnSetupFCUUse3_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 246;
            ushort bitvalue = 4;
            SettingBitValue3(sender, address, bitvalue, bitvalue,
                Res2Str("used"), Res2Str("unused"));
        }
        private void btnSetupFCUUse4_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 246;
            ushort bitvalue = 8;
            SettingBitValue3(sender, address, bitvalue, bitvalue,
                Res2Str("used"), Res2Str("unused"));
        }
        /// <summary>
        /// Contact-type buttons all target register 223, one mask per input. The masks 1 through
        /// 256 match the bits UpdateUI decodes, and set reads as N.C.
        /// </summary>
        private void btnCPRemote_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 223;
            ushort bitvalue = 1;
            SettingBitValue3(sender, address, bitvalue, bitvalue, "N.C", "N.O");
        }
        private void btnCPAirSupply_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 223;
            ushort bitvalue = 2;
            SettingBitValue3(sender, address, bitvalue, bitvalue, "N.C", "N.O");
        }
        private void btnCPExhaust1_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 223;
            ushort bitvalue = 4;
            SettingBitValue3(sender, address, bitvalue, bitvalue, "N.C", "N.O");
        }
        private void btnCPExhaust2_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 223;
            ushort bitvalue = 8;
            SettingBitValue3(sender, address, bitvalue, bitvalue, "N.C", "N.O");
        }
        private void btnCPExhaust3_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 223;
            ushort bitvalue = 16;
            SettingBitValue3(sender, address, bitvalue, bitvalue, "N.C", "N.O");
        }
        private void btnCPFCU1_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 223;
            ushort bitvalue = 32;
            SettingBitValue3(sender, address, bitvalue, bitvalue, "N.C", "N.O");
        }
        private void btnCPFCU2_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 223;
            ushort bitvalue = 64;
            SettingBitValue3(sender, address, bitvalue, bitvalue, "N.C", "N.O");
        }
        private void btnCPFCU3_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 223;
            ushort bitvalue = 128;
            SettingBitValue3(sender, address, bitvalue, bitvalue, "N.C", "N.O");
        }
        /// <summary>
        /// Mask 256 is the ninth bit, above the low byte, so this setting depends on 223 being
        /// treated as a full 16-bit register.
        /// </summary>
        private void btnCPFCU4_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 223;
            ushort bitvalue = 256;
            SettingBitValue3(sender, address, bitvalue, bitvalue, "N.C", "N.O");
        }
        /// <summary>
        /// Alarm display-stop times allow 1 to 255 seconds instead of the 1 to 250 used by the
        /// delay settings. 0 still stands for "unused", and recent_data[13] holds the current value
        /// of address 213.
        /// </summary>
        private void btnSetupAlarmRemote_Click(object sender, RoutedEventArgs e)
        {
            string units = Res2Str("sec");
            string help = string.Format("{0}:1~255{1}", Res2Str("range"), units);
            SetupControllerValue_SingleMatchedValue(sender, units, 213, 1, help, 1, 255, true, 0, Res2Str("unused"), controller.recent_data[13] == 0);
        }
        private void btnSetupAlarmAirSupply_Click(object sender, RoutedEventArgs e)
        {
            string units = Res2Str("sec");
            string help = string.Format("{0}:1~255{1}", Res2Str("range"), units);
            SetupControllerValue_SingleMatchedValue(sender, units, 214, 1, help, 1, 255, true, 0, Res2Str("unused"), controller.recent_data[14] == 0);
        }
        private void btnSetupAlarmExhaust_Click(object sender, RoutedEventArgs e)
        {
            string units = Res2Str("sec");
            string help = string.Format("{0}:1~255{1}", Res2Str("range"), units);
            SetupControllerValue_SingleMatchedValue(sender, units, 215, 1, help, 1, 255, true, 0, Res2Str("unused"), controller.recent_data[15] == 0);
        }
        private void btnSetupAlarmFCU_Click(object sender, RoutedEventArgs e)
        {
            string units = Res2Str("sec");
            string help = string.Format("{0}:1~255{1}", Res2Str("range"), units);
            SetupControllerValue_SingleMatchedValue(sender, units, 216, 1, help, 1, 255, true, 0, Res2Str("unused"), controller.recent_data[16] == 0);
        }
        /// <summary>
        /// Calibration offsets 235–244 go through ParameterSetupControllerValue rather than
        /// SetupControllerValue, with a range of -10.0 to 10.0 and the 10× scale. For example, -2.5
        /// ↔ raw -25, which UpdateUI reads back as signed and shows as "-2.5℃".
        /// </summary>
        private void btnSetupExhaustTempCal1_Click(object sender, RoutedEventArgs e)
        {
            string units = "℃";
            string help = string.Format("{0}:-10.0~10.0{1}", Res2Str("range"), units);
            ParameterSetupControllerValue(sender, units, 235, lpMultiply, help, -10, 10);
        }
        private void btnSetupExhaustTempCal2_Click(object sender, RoutedEventArgs e)
        {
            string units = "℃";
            string help = string.Format("{0}:-10.0~10.0{1}", Res2Str("range"), units);
            ParameterSetupControllerValue(sender, units, 236, lpMultiply, help, -10, 10);
        }
        private void btnSetupExhaustTempCal3_Click(object sender, RoutedEventArgs e)
        {
            string units = "℃";
            string help = string.Format("{0}:-10.0~10.0{1}", Res2Str("range"), units);
            ParameterSetupControllerValue(sender, units, 237, lpMultiply, help, -10, 10);
        }
        /// <summary>
        /// Humidity offsets 238–240 use the same signed range and scale as the temperature offsets;
        /// only the unit shown in the dialog differs.
        /// </summary>
        private void btnSetupExhaustHumiCal1_Click(object sender, RoutedEventArgs e)
        {
            string units = "%";
            string help = string.Format("{0}:-10.0~10.0{1}", Res2Str("range"), units);
            ParameterSetupControllerValue(sender, units, 238, lpMultiply, help, -10, 10);
        }
        private void btnSetupExhaustHumiCal2_Click(object sender, RoutedEventArgs e)
        {
            string units = "%";
            string help = string.Format("{0}:-10.0~10.0{1}", Res2Str("range"), units);
            ParameterSetupControllerValue(sender, units, 239, lpMultiply, help, -10, 10);
        }
        private void btnSetupExhaustHumiCal3_Click(object sender, RoutedEventArgs e)
        {
            string units = "%";
            string help = string.Format("{0}:-10.0~10.0{1}", Res2Str("range"), units);
            ParameterSetupControllerValue(sender, units, 240, lpMultiply, help, -10, 10);
        }
        /// <summary>
        /// Fan-coil temperature offsets 241–244 complete the calibration block. Each handler's
        /// address is the one UpdateUI reads for the matching txtSetupFCUTempCal text block.
        /// </summary>
        private void btnSetupFCUTempCal1_Click(object sender, RoutedEventArgs e)
        {
            string units = "℃";
            string help = string.Format("{0}:-10.0~10.0{1}", Res2Str("range"), units);
            ParameterSetupControllerValue(sender, units, 241, lpMultiply, help, -10, 10);
        }
        private void btnSetupFCUTempCal2_Click(object sender, RoutedEventArgs e)
        {
            string units = "℃";
            string help = string.Format("{0}:-10.0~10.0{1}", Res2Str("range"), units);
            ParameterSetupControllerValue(sender, units, 242, lpMultiply, help, -10, 10);
        }
        private void btnSetupFCUTempCal3_Click(object sender, RoutedEventArgs e)
        {
            string units = "℃";
            string help = string.Format("{0}:-10.0~10.0{1}", Res2Str("range"), units);
            ParameterSetupControllerValue(sender, units, 243, lpMultiply, help, -10, 10);
        }
        private void btnSetupFCUTempCal4_Click(object sender, RoutedEventArgs e)
        {
            string units = "℃";
            string help = string.Format("{0}:-10.0~10.0{1}", Res2Str("range"), units);
            ParameterSetupControllerValue(sender, units, 244, lpMultiply, help, -10, 10);
        }
        #endregion
    }
}
