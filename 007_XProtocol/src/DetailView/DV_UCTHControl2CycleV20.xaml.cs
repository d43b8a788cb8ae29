/*
 * Shows the live state of a refrigeration controller with temperature, humidity, two compressors
 * and optional product and discharge-gas temperature sensors, and lets the user change its
 * settings. UpdateUI decodes one received byte frame of 16-bit words into text blocks, LEDs and
 * flow animations. It then hands the four current readings to the plotter's dispatcher, which adds
 * them to four time-windowed chart series. The click handlers pass each setting to base-class
 * setup helpers together with a register number, scale and range. InitializeUI blanks all of this
 * again. Init must run before the first UpdateUI, because it creates the four series collections
 * that the graph update changes later.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using System.Collections.ObjectModel;
using System.Windows.Media;
using System.Windows.Media.Animation;
using Microsoft.Research.DynamicDataDisplay;
using Microsoft.Research.DynamicDataDisplay.DataSources;
using Microsoft.Research.DynamicDataDisplay.PointMarkers;
using Microsoft.Research.DynamicDataDisplay.Charts;

using Common;

using XProtocol.SetupWindows;

using Facilities;


namespace XProtocol.DetailView
{
    public partial class DV_UCTHControl2CycleV20 : BaseDetailView
    {
        #region (Declaration of Delegated function variables)
        private delegate void ResizeCurValuesPanelDelegate(bool bShowMaterialTemper, bool bShowDischargeTemper);
        /// <summary>
        /// Delegate types that let the panel-height and graph methods below be queued on a
        /// control's Dispatcher with BeginInvoke.
        /// </summary>
        private delegate void MaterialTemperInCurValuesPanelDelegate(bool bShowMaterialTemper);
        private delegate void DischargeTemperInCurValuesPanelDelegate(bool bShowDischargeTemper);
        /// <summary>
        /// The byte argument is a bit mask: 1 is temperature, 2 is humidity, 4 is product
        /// temperature and 8 is discharge-gas temperature; only series whose bit is set get a
        /// point.
        /// </summary>
        private delegate void UpdateRealtimGraphDelegate(double value1, double value2, double value3, double value4, byte bShowValues);
        #endregion

        #region  (Declaration of instance variables)
        /// <summary>
        /// Chart series in the order they are added in Init: col1 temperature, col2 humidity, col3
        /// product temperature, col4 discharge-gas temperature. After Init they are changed only
        /// inside UpdateRealtimeGraphCall, which runs on the plotter's dispatcher.
        /// </summary>
        private ObservableCollection<RealtimeGraphItem> rtgraph_col1;
        private ObservableCollection<RealtimeGraphItem> rtgraph_col2;
        private ObservableCollection<RealtimeGraphItem> rtgraph_col3;
        private ObservableCollection<RealtimeGraphItem> rtgraph_col4;
        #endregion

        #region (Constructors)
        /// <summary>
        /// Without a controller argument, controller keeps whatever the base class gives it, so the
        /// click handlers that read controller.recent_data need a controller set in some other way.
        /// </summary>
        public DV_UCTHControl2CycleV20() : base()
        {
            InitializeComponent();
            Init();
        }

        /// <summary>
        /// The controller name is shown before controller is stored; Init does not use controller,
        /// so this order does not matter to it.
        /// </summary>
        public DV_UCTHControl2CycleV20(Common.Controller ctrl, string controllerName) : base()
        {
            InitializeComponent();

            UpdateTextBlock(txtDetailController, controllerName);

            controller = ctrl;
            Init();
        }
        #endregion

        #region (Initializing methods)
        private void Init()
        {
            // Line colours are indexed in the same order as the four series added below.
            var colors = new[] { Color.FromRgb(255, 161, 0), Color.FromRgb(75, 250, 6), Color.FromRgb(255, 3, 199), Color.FromRgb(3, 15, 255) };

            rtgraph_col1 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col2 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col3 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col4 = new ObservableCollection<RealtimeGraphItem>();

            // Each collection is wrapped in its own data source, so adding to or removing from a
            // collection changes that line on the chart.
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col1), colors[0], 2, Res2Str("temper"));
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col2), colors[1], 2, Res2Str("humi"));
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col3), colors[2], 2, "품온온도");
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col4), colors[3], 2, "토출가스온도");

            // Moves the plotter's legend to the right edge.
            realtimePlotter.NewLegend.HorizontalAlignment = HorizontalAlignment.Right;
        }
        #endregion

        #region (Defining Methods)
        /// <summary>
        /// Builds a chart data source over a collection of time/value items. Each item's Date
        /// becomes X through dateAxis and its Rate becomes Y.
        /// </summary>
        protected EnumerableDataSource<RealtimeGraphItem> CreateRealtimeGraphDataSource(ObservableCollection<RealtimeGraphItem> rates)
        {
            EnumerableDataSource<RealtimeGraphItem> ds = new EnumerableDataSource<RealtimeGraphItem>(rates);
            ds.SetXMapping(ci => dateAxis.ConvertToDouble(ci.Date));
            ds.SetYMapping(ci => ci.Rate);
            return ds;
        }

        /// <summary>
        /// Fills the whole view from one status frame. Most values are 16-bit words with the high
        /// byte at an odd index and the low byte right after it, so word k sits at data[2k+3] and
        /// data[2k+4]. Setting words are shown with a unit or a special label, the bits of the
        /// status and alarm words drive LEDs and animations, and the current readings then go to
        /// the realtime graph.
        /// </summary>
        public override void UpdateUI(byte[] data)
        {
            // A null or empty frame leaves every control as it was.
            if (data == null)
                return;

            if (data.Length == 0)
                return;

            

            // tmpBytes is reused for every word. The two bytes are copied in swapped order because
            // BitConverter reads in host byte order, which puts the low byte first on
            // little-endian hosts.
            byte[] tmpBytes = new byte[2];
            short sVal;
            ushort usVal;
            double dRet = 0;
            string retString = null;

            double curValue_Temper = 0;
            double curValue_Himidity = 0;
            double curValue_DischargeGasTemper = 0;
            double curValue_MaterialTemper = 0;

            #region (상태표시 설정값)

            // Setpoint temperature is signed and held in tenths. Example: data[3]=0xFF and
            // data[4]=0x38 give 0xFF38 = -200, which is shown as -20℃.
            tmpBytes[0] = data[4]; tmpBytes[1] = data[3]; sVal = BitConverter.ToInt16(tmpBytes, 0); dRet = (sVal * 0.1); retString = dRet.ToString() + "℃";
            UpdateTextBlock(txtSetupTemper, retString); // 설정온도

            // Unsigned tenths; a raw 15 is shown as 1.5℃.
            tmpBytes[0] = data[6]; tmpBytes[1] = data[5]; usVal = BitConverter.ToUInt16(tmpBytes, 0); dRet = usVal * 0.1; retString = dRet.ToString() + "℃";
            UpdateTextBlock(txtSetupCoolingTolerance, retString); // 냉동편차

            // A raw 0 is shown as the "unused" text instead of "0 hours", matching the matched
            // value 0 that btnSetupDefrostCycle_Click passes.
            tmpBytes[0] = data[8]; tmpBytes[1] = data[7]; usVal = BitConverter.ToUInt16(tmpBytes, 0);
            if (usVal == 0)
                retString = Res2Str("unused");
            else retString = usVal.ToString() + Res2Str("hours");
            UpdateTextBlock(txtSetupDefrostCycle, retString);   // 제상주기

            tmpBytes[0] = data[10]; tmpBytes[1] = data[9]; usVal = BitConverter.ToUInt16(tmpBytes, 0); retString = usVal.ToString() + Res2Str("minute");
            UpdateTextBlock(txtSetupDefrostTime, retString); // 제상주기 시간

            // The product is rounded because a value like 19 * 0.1 in double need not equal the
            // literal 1.9 exactly. Raw 19 therefore shows OFF, the same matched value 19 that
            // btnSetupHiTemper_Click uses.
            tmpBytes[0] = data[16]; tmpBytes[1] = data[15]; usVal = BitConverter.ToUInt16(tmpBytes, 0); dRet = usVal * 0.1; dRet = Math.Round(dRet, 3);
            if (dRet == 1.9) retString = "OFF";
            else retString = dRet.ToString() + "℃";
            UpdateTextBlock(txtSetupHiTemper, retString); // 제상시 경보온도

            tmpBytes[0] = data[18]; tmpBytes[1] = data[17]; usVal = BitConverter.ToUInt16(tmpBytes, 0); dRet = usVal * 0.1; retString = dRet.ToString() + "%";
            UpdateTextBlock(txtSetupHumidity, retString);    // 설정습도

            // Any nonzero word shows the heater label; only 0 shows natural.
            tmpBytes[0] = data[20]; tmpBytes[1] = data[19]; usVal = BitConverter.ToUInt16(tmpBytes, 0);
            if (usVal == 0) retString = Res2Str("natural");
            else retString = Res2Str("heater");
            UpdateTextBlock(txtSetupDefrostType, retString);    // 제상종류

            // A raw 0 shows OFF instead of "0 minutes"; btnSetupAirBlowDelayAfterDefrost_Click
            // offers the same 0/OFF choice.
            tmpBytes[0] = data[24]; tmpBytes[1] = data[23]; usVal = BitConverter.ToUInt16(tmpBytes, 0);
            if (usVal == 0)
                retString = "OFF";
            else retString = usVal.ToString() + Res2Str("minute");
            UpdateTextBlock(txtSetupAirBlowDelayAfterDefrost, retString);    // 제상후 송풍지연

            tmpBytes[0] = data[26]; tmpBytes[1] = data[25]; usVal = BitConverter.ToUInt16(tmpBytes, 0);
            // Only 0 shows the always-on text; any other value shows the interlock label, the two
            // entries that btnSetupAirBlowControlWhenCooling_Click offers.
            if (usVal == 0)
                UpdateTextBlock(txtSetupAirBlowControlWhenCooling, "항상ON");
            else UpdateTextBlock(txtSetupAirBlowControlWhenCooling, Res2Str("interlock2"));

            // A raw 0 shows "LP" instead of a number of seconds, matching the "LP" choice in
            // btnSetupPumpDown_Click.
            tmpBytes[0] = data[28]; tmpBytes[1] = data[27]; usVal = BitConverter.ToUInt16(tmpBytes, 0);
            if (usVal == 0)
                retString = "LP";
            else retString = usVal.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupPumpDown, retString);   // 펌프다운 설정

            tmpBytes[0] = data[30]; tmpBytes[1] = data[29]; usVal = BitConverter.ToUInt16(tmpBytes, 0);
            if (usVal == 0)
                retString = "OFF";
            else retString = usVal.ToString() + Res2Str("minute");
            UpdateTextBlock(txtSetupSolenoidDelayAfterDefrosting, retString);   // 재상후 전자변지연 설정

            tmpBytes[0] = data[32]; tmpBytes[1] = data[31]; usVal = BitConverter.ToUInt16(tmpBytes, 0); dRet = usVal * 0.1; retString = dRet.ToString() + "℃";
            UpdateTextBlock(txtSetupHeatingTolerance, retString);    // 가열편차

            // data[34] is the low byte of the status word at data[33..34]. Bit 0x01 drives the
            // power button image and bit 0x02 drives the forced-defrost button image. The same bit
            // 0x02 also lights the defrost LED below.
            SetImagePowerButton(imgPower, data[34], 1);   // 전원
            SetImageDefrostButton(imgForcedDefrosting, data[34], 2);   // 강제 제상

            SetLEDForSystem(data[34], 2, imgSystemDefrost);    // 제상
            SetLEDForSystem(data[34], 4, imgSystemSol);   // 전자변
            SetLEDForSystem(data[34], 8, imgSystemComp1);  // 압축기1
            SetLEDForSystem(data[34], 16, imgSystemComp2);   // 압축기2
            SetLEDForSystem(data[34], 32, imgSystemHumid);     // 가습
            SetLEDForSystem(data[34], 64, imgSystemFan);    // 팬
            SetLEDForSystem(data[34], 128, imgSystemDefrostHeater);    // 제상휴터
            // These LEDs come from the high byte of the status word, data[33].
            SetLEDForSystem(data[33], 1, imgSystemHeater);
            SetLEDForSystem(data[33], 8, imgSystemCoolingStatus);   // 냉동상태
            SetLEDForSystem(data[33], 16, imgSystemDehumid); // 제습

            // The remote-stop LED gets the whole byte data[72], the low byte of the word at
            // data[71..72], not a single bit mask.
            SetLEDRemoteStop2(data[72], imgSystemRemoteStop);    // 원격정지

            // Alarm bits come from the word at data[35..36]: its low byte data[36] holds fan,
            // overload, low-pressure and high/low temperature alarms, and its high byte data[35]
            // holds the three sensor alarms.
            SetLEDForWarning(data[36], 2, imgWarnFan);  // EFFAN
            SetLEDForWarning(data[36], 4, imgWarnComp1);  // OL-T1
            SetLEDForWarning(data[36], 8, imgWarnComp2);   // OL-T2
            SetLEDForWarning(data[36], 16, imgWarnLP1);   // LP1
            SetLEDForWarning(data[36], 32, imgWarnLP2);   // LP2
            SetLEDForWarning(data[36], 64, imgWarnHiTemper);   // 고온경보
            SetLEDForWarning(data[36], 128, imgWarnLowTemper);   // 저온경보
            SetLEDForWarning(data[35], 1, imgWarnTHSensor);  // TH센서
            SetLEDForWarning(data[35], 2, imgWarnMaterialTemper);   // 품온센서
            SetLEDForWarning(data[35], 4, imgWarnDischargeTemper);   //  토출가스온도

            // The current temperature is signed tenths like the setpoint. Unlike the setpoints, it
            // is formatted with exactly one decimal, so -200 shows "-20.0℃" and not "-20℃". It is
            // also kept for the graph.
            tmpBytes[0] = data[38]; tmpBytes[1] = data[37]; sVal = BitConverter.ToInt16(tmpBytes, 0); dRet = (sVal * 0.1);
            curValue_Temper = dRet;
            retString = string.Format("{0:F1}℃", dRet);
            UpdateTextBlock(curTemper, retString);  // 현재온도


            // Current humidity is kept for the graph as well as shown.
            tmpBytes[0] = data[40]; tmpBytes[1] = data[39]; usVal = BitConverter.ToUInt16(tmpBytes, 0); dRet = usVal * 0.1;
            curValue_Himidity = dRet;
            retString = string.Format("{0:F1}%", dRet);
            UpdateTextBlock(curHumid, retString);   // 현재습도
            
            tmpBytes[0] = data[42]; tmpBytes[1] = data[41]; usVal = BitConverter.ToUInt16(tmpBytes, 0); dRet = usVal * 0.1; retString = dRet.ToString() + "%";
            UpdateTextBlock(txtSetupHumidDeviation, retString);    // 가습편차

            tmpBytes[0] = data[46]; tmpBytes[1] = data[45]; usVal = BitConverter.ToUInt16(tmpBytes, 0); dRet = usVal * 0.1; retString = dRet.ToString() + "%";
            UpdateTextBlock(txtSetupDehumidDeviation, retString);   // 제습편차

            tmpBytes[0] = data[48]; tmpBytes[1] = data[47]; usVal = BitConverter.ToUInt16(tmpBytes, 0); retString = usVal.ToString() + Res2Str("minute");
            UpdateTextBlock(txtSetupAirBlowDelayAfterDehumid, retString);    // 제습후 송풍지연

            // The product-temperature reading is decoded only when data[58] is nonzero. data[58]
            // is the low byte of the product-sensor "use" word that is decoded at its own place
            // further down. Otherwise curValue_MaterialTemper stays 0 and the "unused" text is
            // shown.
            if (data[58] > 0)
            {
                tmpBytes[0] = data[50]; tmpBytes[1] = data[49]; sVal = BitConverter.ToInt16(tmpBytes, 0); dRet = sVal * 0.1;
                curValue_MaterialTemper = dRet;
                retString = string.Format("{0:F1}℃", dRet);
                UpdateTextBlock(curMaterialTemper, retString);  // 품온온도
            }
            else
            {
                UpdateTextBlock(curMaterialTemper, Res2Str("unused"));  // 품온온도
            }
            
            // The four "use" words below show the "unused" text for 0 and the used label for any
            // other value.
            tmpBytes[0] = data[52]; tmpBytes[1] = data[51]; usVal = BitConverter.ToUInt16(tmpBytes, 0);
            if (usVal == 0)
                retString = Res2Str("unused");
            else retString = "사용";
            UpdateTextBlock(txtSetupUseFan, retString); // 휀 사용유무

            tmpBytes[0] = data[54]; tmpBytes[1] = data[53]; usVal = BitConverter.ToUInt16(tmpBytes, 0);
            if (usVal == 0)
                retString = Res2Str("unused");
            else retString = "사용";
            UpdateTextBlock(txtSetupUseHumidity, retString); // 가습 사용유무

            tmpBytes[0] = data[56]; tmpBytes[1] = data[55]; usVal = BitConverter.ToUInt16(tmpBytes, 0);
            if (usVal == 0)
                retString = Res2Str("unused");
            else retString = "사용";
            UpdateTextBlock(txtSetupUseDehumid, retString); // 제습 사용유무

            tmpBytes[0] = data[58]; tmpBytes[1] = data[57]; usVal = BitConverter.ToUInt16(tmpBytes, 0);
            if (usVal == 0)
                retString = Res2Str("unused");
            else retString = "사용";
            // This flag uses the full 16-bit word, while the reading and graph checks test only
            // its low byte data[58].
            bool bShowMaterialTemper = (usVal > 0) ? true : false;
            UpdateTextBlock(txtSetupUseMaterialTemper, retString); // 품온온도 사용유무

            tmpBytes[0] = data[60]; tmpBytes[1] = data[59]; usVal = BitConverter.ToUInt16(tmpBytes, 0);
            if (usVal == 0)
                retString = Res2Str("unused");
            else retString = "사용";
            bool bShowDischargeTemper = (usVal > 0) ? true : false;
            UpdateTextBlock(txtSetupUseDischargeGasTemper, retString); // 토출가스온도 사용유무

            // Row heights can only be changed on the UI thread, so the two panel updates are
            // queued on the panels' dispatchers.
            ValuesVisibilityControl_CurValuesPanel(bShowMaterialTemper, bShowDischargeTemper);
            
            // As with the product sensor, only the low byte data[60] of the discharge "use" word
            // decides whether the reading is decoded.
            if (data[60] > 0)
            {
                tmpBytes[0] = data[62]; tmpBytes[1] = data[61]; sVal = BitConverter.ToInt16(tmpBytes, 0); dRet = sVal * 0.1;
                curValue_DischargeGasTemper = dRet;
                retString = string.Format("{0:F1}℃", dRet);
                UpdateTextBlock(curDischargeTemper, retString);    // 토출가스온도
            }
            else
                UpdateTextBlock(curDischargeTemper, Res2Str("unused"));    // 토출가스온도
            

            // Calibration offsets are a single signed byte, the low byte of their word, in tenths:
            // 0xF6 is -10 and shows -1℃. The range is -12.8 to 12.7.
            sVal = (sbyte)data[64]; dRet = (sVal * 0.1); retString = dRet.ToString() + "℃";
            UpdateTextBlock(txtSetupCalDischargeGasTemper, retString); // 토출가스온도보정

            sVal = (sbyte)data[66]; dRet = (sVal * 0.1); retString = dRet.ToString() + "℃";
            UpdateTextBlock(txtSetupCalTemper, retString); // 현재온도 보정

            sVal = (sbyte)data[68]; dRet = (sVal * 0.1); retString = dRet.ToString() + "%";
            UpdateTextBlock(txtSetupCalHumid, retString); // 현재습도 보정

            // Any nonzero data[70] shows the dehumidify label; 0 shows cooling.
            if (data[70] > 0) retString = "제습";
            else retString = Res2Str("cooling");
            UpdateTextBlock(txtSetupDehumidTimeOutput, retString);  // 제습시 출력

            // The defrost animation runs while any of three bits is set: defrost (0x02) or defrost
            // heater (0x80) in data[34], or heater (0x01) in data[33].
            if ((data[34] & 0x02) > 0 || (data[34] & 0x80) > 0 || (data[33] & 0x01) > 0) UpdateAnimation(ani, "Defrost", true);
            else UpdateAnimation(ani, "Defrost", false);
            // Each component animation follows the same status bit as its LED: 0x04 solenoid, 0x08
            // compressor 1 with its condenser and pipe, 0x10 compressor 2, 0x40 fan/evaporator.
            if ((data[34] & 0x04) > 0)
            {
                UpdateAnimation(ani, "SolenoidValve1", true);
                UpdateAnimation(ani, "SolenoidValve2", true);
            }
            else
            {
                UpdateAnimation(ani, "SolenoidValve1", false);
                UpdateAnimation(ani, "SolenoidValve2", false);
            }

            if ((data[34] & 0x08) > 0)
            {
                UpdateAnimation(ani, "Compressor1", true);
                UpdateAnimation(ani, "Condensor1", true);
                UpdateAnimation(ani, "Pipe1", true);
            }
            else
            {
                UpdateAnimation(ani, "Compressor1", false);
                UpdateAnimation(ani, "Condensor1", false);
                UpdateAnimation(ani, "Pipe1", false);
            }

            if ((data[34] & 0x10) > 0)
            {
                UpdateAnimation(ani, "Compressor2", true);
                UpdateAnimation(ani, "Condensor2", true);
                UpdateAnimation(ani, "Pipe2", true);
            }
            else
            {
                UpdateAnimation(ani, "Compressor2", false);
                UpdateAnimation(ani, "Condensor2", false);
                UpdateAnimation(ani, "Pipe2", false);
            }

            if ((data[34] & 0x40) > 0)
                UpdateAnimation(ani, "Evaporator", true);
            else
                UpdateAnimation(ani, "Evaporator", false);

            #endregion

            #region (Realtime Graph)
            // Together the four branches cover every zero/nonzero combination of the two sensor
            // "use" bytes, so exactly one graph update is queued per frame. Temperature and
            // humidity (bits 1 and 2) are always included. A sensor that is not in use gets 0 and
            // its bit cleared, so its series gets no point.
            if (data[58] > 0 && data[60] > 0)
            {
                UpdateRealtimeGraph(curValue_Temper, curValue_Himidity, curValue_MaterialTemper, curValue_DischargeGasTemper, (byte)(1 + 2 + 4 + 8));
            }
            else if (data[58] == 0 && data[60] == 0)
            {
                UpdateRealtimeGraph(curValue_Temper, curValue_Himidity, 0, 0, (byte)(1 + 2));
            }
            else if (data[58] > 0 && data[60] == 0)
            {
                UpdateRealtimeGraph(curValue_Temper, curValue_Himidity, curValue_MaterialTemper, 0, (byte)(1 + 2 + 4));
            }
            else if (data[58] == 0 && data[60] > 0)
            {
                UpdateRealtimeGraph(curValue_Temper, curValue_Himidity, 0, curValue_DischargeGasTemper, (byte)(1 + 2 + 8));
            }
            #endregion
        }

        /// <summary>
        /// Queues the graph change on the plotter's dispatcher and returns at once. The point is
        /// added later, on the UI thread that owns the bound collections.
        /// </summary>
        private void UpdateRealtimeGraph(double value1, double value2, double value3, double value4, byte bShowValues)
        {
            realtimePlotter.Dispatcher.BeginInvoke(new UpdateRealtimGraphDelegate(UpdateRealtimeGraphCall), value1, value2, value3, value4, bShowValues);
        }

        /// <summary>
        /// Runs on the plotter's thread. It first trims points older than the configured window
        /// from every series, then appends one point per bit set in bShowValues, all sharing one
        /// timestamp.
        /// </summary>
        private void UpdateRealtimeGraphCall(double value1, double value2, double value3, double value4, byte bShowValues)
        {
            // The time is read once so the new points in all four series line up exactly on the X
            // axis.
            DateTime curDate = DateTime.Now;
            try
            {
                // Points are only ever appended with increasing time, so the oldest one is at
                // index 0. Removing from the front until one lies inside the window trims the
                // whole series. Example: RealtimeGraphWidth 5 gives a 300-second window, so any
                // point more than 300 s old is dropped.
                while (true)
                {
                    if (rtgraph_col1.Count > 0)
                    {
                        RealtimeGraphItem item = rtgraph_col1[0];
                        if ((DateTime.Now - item.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                            rtgraph_col1.RemoveAt(0);
                        else break;
                    }
                    else break;
                }

                while (true)
                {
                    if (rtgraph_col2.Count > 0)
                    {
                        RealtimeGraphItem item = rtgraph_col2[0];
                        if ((DateTime.Now - item.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                            rtgraph_col2.RemoveAt(0);
                        else break;
                    }
                    else break;
                }

                while (true)
                {
                    if (rtgraph_col3.Count > 0)
                    {
                        RealtimeGraphItem item = rtgraph_col3[0];
                        if ((DateTime.Now - item.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                            rtgraph_col3.RemoveAt(0);
                        else break;
                    }
                    else break;
                }

                while (true)
                {
                    if (rtgraph_col4.Count > 0)
                    {
                        RealtimeGraphItem item = rtgraph_col4[0];
                        if ((DateTime.Now - item.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                            rtgraph_col4.RemoveAt(0);
                        else break;
                    }
                    else break;
                }

                // If the newest temperature point is not older than curDate, for example when two
                // queued updates read the same clock value, the method returns without adding to
                // any series. This keeps X strictly increasing. Checking col1 alone is enough
                // because every mask UpdateUI builds includes bit 1.
                if (rtgraph_col1.Count > 0)
                {
                    RealtimeGraphItem item = rtgraph_col1[rtgraph_col1.Count - 1];
                    if (curDate <= item.Date) return;
                }

                // Each set bit in the mask adds a point to its matching series; cleared bits leave
                // that series untouched and it only shrinks through trimming.
                if ((bShowValues & 0x01) > 0)
                    rtgraph_col1.Add(new RealtimeGraphItem { Date = curDate, Rate = value1 });

                if ((bShowValues & 0x02) > 0)
                    rtgraph_col2.Add(new RealtimeGraphItem { Date = curDate, Rate = value2 });

                if ((bShowValues & 0x04) > 0)
                    rtgraph_col3.Add(new RealtimeGraphItem { Date = curDate, Rate = value3 });

                if ((bShowValues & 0x08) > 0)
                    rtgraph_col4.Add(new RealtimeGraphItem { Date = curDate, Rate = value4 });
            }
            catch (Exception ex)
            {
                // Any failure during trimming or adding is logged with its stack trace and
                // swallowed, so one bad update does not stop later ones.
                Util.Logging.PrintLog("DV_UCTHControl2CycleV20::UpdateRealtimeGraphCall() : " + ex.Message + "\n" + ex.StackTrace);
            }
        }

        /// <summary>
        /// Each call is queued on the dispatcher of the panel it resizes, since UpdateUI may run
        /// off the UI thread.
        /// </summary>
        private void ValuesVisibilityControl_CurValuesPanel(bool bShowMaterialTemper, bool bShowDischargeTemper)
        {
            MaterialTemperPanel.Dispatcher.BeginInvoke(new MaterialTemperInCurValuesPanelDelegate(ShowMaterialTemperInCurValuesPanel), bShowMaterialTemper);
            DischargeTemperPanel.Dispatcher.BeginInvoke(new DischargeTemperInCurValuesPanelDelegate(ShowDischargeTemperInCurValuesPanel), bShowDischargeTemper);
        }

        /// <summary>
        /// A row height of 45 shows the product-temperature row and 0 collapses it; 45 is the only
        /// visible height used.
        /// </summary>
        private void ShowMaterialTemperInCurValuesPanel(bool bShowMaterialTemper)
        {
            if(bShowMaterialTemper)
                MaterialTemperPanel.Height = new GridLength(45);
            else MaterialTemperPanel.Height = new GridLength(0);
        }

        private void ShowDischargeTemperInCurValuesPanel(bool bShowDischargeTemper)
        {
            if(bShowDischargeTemper)
                DischargeTemperPanel.Height = new GridLength(45);
            else DischargeTemperPanel.Height = new GridLength(0);
        }
        #endregion
        #region (Event handlers)
        

        /// <summary>
        /// 운전온도 Button 클릭 Event Handler
        /// </summary>
        private void btnSetupTemper_Click(object sender, RoutedEventArgs e)
        {
            // Register numbers follow the frame layout: 200 + k is the setting UpdateUI shows from
            // word k (200 here is the word at data[3..4]). The factor 10 matches the 0.1 scale
            // UpdateUI uses to show the value, and the range text and limits bound the input.
            SetupControllerValue(Res2Str("set_temp"), txtSetupTemper.Text, "℃", 200, 10, "범위:-45~80℃", -45, 80);
        }

        private void btnSetupHumidity_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(Res2Str("set_humi"), txtSetupHumidity.Text, "%", 207, 10, "범위:0~99.9%", 0, 99.9);
        }

        private void btnSetupCoolingTolerance_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(Res2Str("cooling_dev"), txtSetupCoolingTolerance.Text, "℃", 201, 10, "범위:0.1~9.9℃", 0.1, 9.9);
        }

        private void btnSetupHeatingTolerance_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(Res2Str("heating_dev"), txtSetupHeatingTolerance.Text, "℃", 214, 10, "범위:0.1~9.9℃", 0.1, 9.9);
        }

        private void btnSetupDefrostCycle_Click(object sender, RoutedEventArgs e)
        {
            // The matched value 0 with the "unused" text mirrors how UpdateUI shows a zero defrost
            // cycle. The last argument reports whether controller.recent_data[2], index 2 like
            // register 202, currently holds 0.
            SetupControllerValue_SingleMatchedValue(Res2Str("defrost_cycle"), txtSetupDefrostCycle.Text, Res2Str("hours"), 202, 1, "범위:1~24시간", 1, 24, false, 0, Res2Str("unused"), controller.recent_data[2] == 0);
        }

        private void btnSetupDefrostTime_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(Res2Str("defrost_time"), txtSetupDefrostTime.Text, Res2Str("minute"), 203, 1, "범위:1~59분", 1, 59);
        }

        private void btnSetupHiTemper_Click(object sender, RoutedEventArgs e)
        {
            // Raw 19 is the special OFF value UpdateUI shows for this word, so the matched value
            // is 19 rather than a temperature. The range is 2 to 80 at scale 10.
            SetupControllerValue_SingleMatchedValue(Res2Str("set_high_temper"), txtSetupHiTemper.Text, "℃", 206, 10, "범위:2.0~80.0℃", 2, 80, true, 19, "OFF", controller.recent_data[6] == 19);
        }

        private void btnSetupDefrostType_Click(object sender, RoutedEventArgs e)
        {
            // The list keys 0 and 1 are the raw values; UpdateUI shows 0 as natural and any
            // nonzero value as heater.
            ListValueItems items = new ListValueItems();

            items.Add(0, Res2Str("natural"));
            items.Add(1, Res2Str("heater"));

            SetupControllerListValue(Res2Str("defrost_type"), controller.recent_data[8], 208, true, items);
        }

        private void btnSetupPumpDown_Click(object sender, RoutedEventArgs e)
        {
            // 0 is offered as "LP", the same label UpdateUI shows when the pump-down word is 0.
            SetupControllerValue_SingleMatchedValue(Res2Str("pump_down"), txtSetupPumpDown.Text, Res2Str("sec"), 212, 1, "범위:1~250초", 1, 250, true, 0, "LP", controller.recent_data[12] == 0);
        }

        private void btnSetupAirBlowDelayAfterDefrost_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("airblow_delay_after_defrost"), txtSetupAirBlowDelayAfterDefrost.Text, Res2Str("minute"), 210, 1, "범위:1~30분", 1, 30, true, 0, "OFF", controller.recent_data[10] == 0);
        }

        private void btnSetupSolenoidDelayAfterDefrosting_Click(object sender, RoutedEventArgs e)
        {
            // Same pattern as the other delay settings: register 213, 1 to 60 minutes, with 0
            // shown as OFF.
            SetupControllerValue_SingleMatchedValue("제상후 전자변지연", txtSetupSolenoidDelayAfterDefrosting.Text, Res2Str("minute"), 213, 1, "범위:1~60분", 1, 60, false, 0, "OFF", controller.recent_data[13] == 0);
        }

        private void btnSetupHumidDeviation_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(Res2Str("humidifi_dev"), txtSetupHumidDeviation.Text, "%", 219, 10, "범위:0.1~9.9%", 0.1, 9.9);
        }

        private void btnSetupDehumidDeviation_Click(object sender, RoutedEventArgs e)
        {
            // Dehumidify deviation goes through ParameterSetupControllerValue, as do the three
            // calibration settings below, instead of SetupControllerValue.
            ParameterSetupControllerValue(Res2Str("dehumidifi_dev"), txtSetupDehumidDeviation.Text, "%", 221, 10, "범위:0.1~9.9%", 0.1, 9.9);
        }

        private void btnSetupAirBlowDelayAfterDehumid_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue("제습후송풍지연", txtSetupAirBlowDelayAfterDehumid.Text, Res2Str("minute"), 222, 1, "범위:1~60분", 1, 60);
        }

        private void btnSetupUseFan_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();

            items.Add(0,Res2Str("unused"));
            items.Add(1,Res2Str("used"));

            // The five "use" settings (registers 224 to 228) each read the matching
            // controller.recent_data entry, 24 to 28, as the current list selection.
            SetupControllerListValue("휀 사용유무", controller.recent_data[24], 224, true,items);
        }

        private void btnSetupUseHumidity_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();

            items.Add(0,Res2Str("unused"));
            items.Add(1,Res2Str("used"));

            SetupControllerListValue("가습 사용유무", controller.recent_data[25], 225, true,items);
        }

        private void btnSetupUseDehumid_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();

            items.Add(0,Res2Str("unused"));
            items.Add(1,Res2Str("used"));

            SetupControllerListValue("제습 사용유무", controller.recent_data[26], 226, true,items);
        }

        private void btnSetupUseMaterialTemper_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();

            items.Add(0,Res2Str("unused"));
            items.Add(1,Res2Str("used"));

            SetupControllerListValue("품온온도 사용유무", controller.recent_data[27], 227, true,items);
        }

        private void btnSetupUseDischargeGasTemper_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();

            items.Add(0,Res2Str("unused"));
            items.Add(1,Res2Str("used"));

            SetupControllerListValue("토출가스온도 사용유무", controller.recent_data[28], 228, true, items);
        }

        private void btnSetupCalTemper_Click(object sender, RoutedEventArgs e)
        {
            // The calibration registers 230 to 232 take -9.9 to 9.9 at scale 10. UpdateUI reads
            // them back as one signed byte in tenths.
            ParameterSetupControllerValue("현재온도보정", txtSetupCalTemper.Text, "℃", 231, 10, "범위:-9.9 ~ 9.9℃", -9.9, 9.9);
        }

        private void btnSetupCalHumid_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue("현재습도보정", txtSetupCalHumid.Text, "%", 232, 10, "범위:-9.9 ~ 9.9℃", -9.9, 9.9);
        }

        private void btnSetupCalDischargeGasTemper_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue("토출가스온도보정", txtSetupCalDischargeGasTemper.Text, "℃", 230, 10, "범위:-9.9 ~ 9.9℃", -9.9, 9.9);
        }

        private void btnSetupDehumidTimeOutput_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();

            items.Add(0,Res2Str("cooling"));
            items.Add(1,Res2Str("dehumi"));

            // Key 1 is the dehumidify label, matching UpdateUI, which shows that label for any
            // nonzero data[70].
            SetupControllerListValue("제습시 출력", controller.recent_data[33], 233, false, items);
        }

        private void btnSetupAirBlowControlWhenCooling_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, "항상ON");
            items.Add(1, Res2Str("interlock2"));

            // Register 211 is the word UpdateUI reads at data[25..26], where 0 shows always-on.
            SetupControllerListValue("냉동시 송풍제어", controller.recent_data[11], 211, true, items);
        }

        /// <summary>
        /// Without a controller no command can be built, so an error box is shown instead.
        /// </summary>
        private void imgPower_MouseUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            if (controller == null)
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
            else
            {
                // Power and forced defrost both write register 215, the status word at
                // data[33..34]. Each passes the current value from recent_data[15] with its own
                // bit: 0x0001 here, the same bit UpdateUI reads for the power button.
                SetupChangePowerValue(215, (ushort)controller.recent_data[15], 0x0001);
            }
        }

        private void imgForcedDefrosting_MouseUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            if (controller == null)
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
            else
            {
                // Bit 0x02 is the forced-defrost bit that UpdateUI uses for the defrost button
                // image and LED.
                SetupChangeDefrostValue(215, (ushort)controller.recent_data[15], 0x02);
            }
        }
        #endregion

        #region (Public Method : for inheriting interface)
        /// <summary>
        /// Returns the view to its blank state, for example before data arrives: animations stop,
        /// every LED gets a zero byte and a zero mask so no bit is set, and all value texts are
        /// emptied.
        /// </summary>
        public override void InitializeUI()
        {
            RunAnimation(ani, false);

            SetImagePowerButton(imgPower, 0, 0);            
            SetImageDefrostButton(imgForcedDefrosting, 0, 0);

            SetLEDForSystem(0, 0, imgSystemDefrost);    // 제상
            SetLEDForSystem(0, 0, imgSystemSol);   // 전자변
            SetLEDForSystem(0, 0, imgSystemComp1);  // 압축기1
            SetLEDForSystem(0, 0, imgSystemComp2);   // 압축기2
            SetLEDForSystem(0, 0, imgSystemHumid);     // 가습
            SetLEDForSystem(0, 0, imgSystemFan);    // 팬
            SetLEDForSystem(0, 0, imgSystemDefrostHeater);    // 제상휴터
            SetLEDForSystem(0, 0, imgSystemHeater);
            SetLEDForSystem(0, 0, imgSystemCoolingStatus);   // 냉동상태
            SetLEDForSystem(0, 0, imgSystemDehumid); // 제습
            SetLEDForSystem(0, 0, imgSystemRemoteStop);    // 원격정지

            // Alarm LEDs are cleared through SetLEDForSystem, not SetLEDForWarning, with the same
            // zero byte and mask.
            SetLEDForSystem(0, 0, imgWarnFan);  // EFFAN
            SetLEDForSystem(0, 0, imgWarnComp1);  // OL-T1
            SetLEDForSystem(0, 0, imgWarnComp2);   // OL-T2
            SetLEDForSystem(0, 0, imgWarnLP1);   // LP1
            SetLEDForSystem(0, 0, imgWarnLP2);   // LP2
            SetLEDForSystem(0, 0, imgWarnHiTemper);   // 고온경보
            SetLEDForSystem(0, 0, imgWarnLowTemper);   // 저온경보

            SetLEDForSystem(0, 0, imgWarnTHSensor);  // TH센서
            SetLEDForSystem(0, 0, imgWarnMaterialTemper);   // 품온센서
            SetLEDForSystem(0, 0, imgWarnDischargeTemper);   //  토출가스온도

            // The graph series are not touched here; only the text fields are cleared.
            UpdateTextBlock(curTemper, "");
            UpdateTextBlock(curHumid, "");
            UpdateTextBlock(curDischargeTemper, "");
            UpdateTextBlock(curMaterialTemper, "");

            UpdateTextBlock(txtSetupTemper, "");
            UpdateTextBlock(txtSetupHumidity, "");
            UpdateTextBlock(txtSetupCoolingTolerance, "");
            UpdateTextBlock(txtSetupHeatingTolerance, "");
            UpdateTextBlock(txtSetupDefrostCycle, "");
            UpdateTextBlock(txtSetupDefrostTime, "");
            UpdateTextBlock(txtSetupHiTemper, "");
            UpdateTextBlock(txtSetupDefrostType, "");
            UpdateTextBlock(txtSetupPumpDown, "");
            UpdateTextBlock(txtSetupAirBlowDelayAfterDefrost, "");
            UpdateTextBlock(txtSetupSolenoidDelayAfterDefrosting, "");
            UpdateTextBlock(txtSetupHumidDeviation, "");
            UpdateTextBlock(txtSetupDehumidDeviation, "");
            UpdateTextBlock(txtSetupAirBlowDelayAfterDehumid, "");
            UpdateTextBlock(txtSetupUseFan, "");
            UpdateTextBlock(txtSetupUseHumidity, "");
            UpdateTextBlock(txtSetupUseDehumid, "");
            UpdateTextBlock(txtSetupUseMaterialTemper, "");
            UpdateTextBlock(txtSetupUseDischargeGasTemper, "");
            UpdateTextBlock(txtSetupCalTemper, "");
            UpdateTextBlock(txtSetupCalHumid, "");
            UpdateTextBlock(txtSetupCalDischargeGasTemper, "");
            UpdateTextBlock(txtSetupDehumidTimeOutput, "");
            UpdateTextBlock(txtSetupAirBlowControlWhenCooling, "");
        }
        #endregion
    }
}
