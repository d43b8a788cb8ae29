/*
 * Shows and edits the settings and live state of one controller that runs heaters, pumps and
 * water-level contacts, in a WPF detail view. UpdateUI takes a raw byte frame and decodes 16-bit
 * registers at fixed offsets into text, contact labels and LED states. It then queues the decoded
 * current temperature to a realtime line graph through the plotter's dispatcher, and the graph
 * keeps a sliding time window in rtgraph_col1. The click handlers open setup dialogs through
 * base-class helpers, passing a setup code and the current value from controller.recent_data,
 * whose index is the code minus 200. InitializeUI blanks every decoded field and LED.
 */
using Microsoft.Research.DynamicDataDisplay;
using Microsoft.Research.DynamicDataDisplay.DataSources;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media;
using System.Windows.Media.Effects;
using System.Collections.ObjectModel;
using System.Windows.Input;

namespace XProtocol.DetailView
{
    public partial class DV_UCDWTankWaterLevelControlV100 : BaseDetailView
    {
        /// <summary>
        /// Builds the view with no controller attached. controller keeps whatever the base class
        /// gives it, which is why imgPower_MouseUp checks it for null.
        /// </summary>
        public DV_UCDWTankWaterLevelControlV100()
        {
            InitializeComponent();
            Init();
        }
        /// <summary>
        /// Sets controller before Init so the view is bound to its controller from the start. The
        /// controller name is shown once here, and UpdateUI never rewrites it.
        /// </summary>
        public DV_UCDWTankWaterLevelControlV100(Common.Controller ctrl, string controllerName)
        {
            InitializeComponent();

            controller = ctrl;
            this.UpdateTextBlock(this.txtDetailController, controllerName);

            Init();
        }
        /// <summary>
        /// Both constructors call this after InitializeComponent, because it uses realtimePlotter
        /// and dateAxis, which the XAML creates.
        /// </summary>
        private void Init()
        {
            Color[] colors = new Color[1] { Color.FromRgb(255, 161, 0) };
            this.rtgraph_col1 = new ObservableCollection<RealtimeGraphItem>();

            // Registers the single temperature series in orange with thickness 2, titled from the
            // "temper" resource. Points added later to rtgraph_col1 feed this line.
            this.realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(this.rtgraph_col1), colors[0], 2, Res2Str("temper"));
            this.realtimePlotter.NewLegend.HorizontalAlignment = HorizontalAlignment.Right;
        }

        /// <summary>
        /// Holds the temperature points, oldest first, in rising Date order. It is only changed
        /// inside UpdateRealtimeGraphCall, which runs on the plotter's dispatcher.
        /// </summary>
        ObservableCollection<RealtimeGraphItem> rtgraph_col1;
        /// <summary>
        /// Maps each item's Date through dateAxis to the X value and its Rate to the Y value, so
        /// the X values share the date axis's scale.
        /// </summary>
        protected EnumerableDataSource<RealtimeGraphItem> CreateRealtimeGraphDataSource(ObservableCollection<RealtimeGraphItem> rates)
        {
            EnumerableDataSource<RealtimeGraphItem> ds = new EnumerableDataSource<RealtimeGraphItem>(rates);
            ds.SetXMapping(ci => dateAxis.ConvertToDouble(ci.Date));
            ds.SetYMapping(ci => ci.Rate);
            return ds;
        }

        /// <summary>
        /// The frame stores register n as a big-endian 16-bit pair at bytes 2n+3 (high) and 2n+4
        /// (low). For example, the set temperature is register 1 at bytes 5 and 6, and its setup
        /// code is 201.
        /// </summary>
        public override void UpdateUI(byte[] data)
        {
            // Only a null or empty frame is skipped. The highest byte read is 126, so any shorter
            // frame that is not empty throws when a read passes its end.
            if (data == null) return;
            if (data.Length == 0) return;

            // tmp is reused for every 16-bit field, filled low byte first, which is the byte order
            // BitConverter reads on a little-endian machine.
            byte[] tmp = new byte[2];
            Int16 i16d;
            UInt16 u16d;
            double temper;
            string str = "";

            ushort startOffset = 0;

            startOffset = 6;    // 설정온도
            // Swaps the pair into little-endian order. For example, data[5]=0x01 and data[6]=0x2C
            // give tmp {0x2C,0x01}, which reads as 0x012C, or 300.
            tmp[0] = data[startOffset];
            tmp[1] = data[startOffset - 1];
            i16d = BitConverter.ToInt16(tmp, 0);
            // Temperatures are signed tenths of a degree. 300 becomes 30.0℃, and bytes 0xFF,0x38
            // give -200, which becomes -20.0℃.
            temper = (double)i16d * 0.1;
            str = temper.ToString() + "℃";
            this.UpdateTextBlock(this.txtSetupTemper, str);

            startOffset += 2;    // 가열편차
            tmp[0] = data[startOffset];
            tmp[1] = data[startOffset - 1];
            i16d = BitConverter.ToInt16(tmp, 0);
            temper = (double)i16d * 0.1;
            str = temper.ToString() + "℃";
            this.UpdateTextBlock(this.txtSetupHeatingTolerance, str);

            // Register 3 (heating delay) is a plain unsigned count of seconds with no scaling.
            startOffset += 2;    // 난방지연시간
            tmp[0] = data[startOffset];
            tmp[1] = data[startOffset - 1];
            u16d = BitConverter.ToUInt16(tmp, 0);
            str = u16d.ToString() + Res2Str("sec");
            this.UpdateTextBlock(this.txtSetupHeatingDelay, str);

            // Jumps to register 10 (temperature calibration), also signed tenths. Registers 4 to 9
            // are not shown in this view.
            startOffset = 24; // 온도보정
            tmp[0] = data[startOffset];
            tmp[1] = data[startOffset - 1];
            i16d = BitConverter.ToInt16(tmp, 0);
            temper = (double)i16d * 0.1;
            str = temper.ToString() + "℃";
            this.UpdateTextBlock(this.txtSetupTemperCal, str);

            // Registers 16 and 17 are second counts where 0 means the function is off. For
            // example, 0 shows the "unused" text and 30 shows "30" plus the seconds suffix.
            startOffset = 36;   // 정전시 유지(리턴)시간
            tmp[0] = data[startOffset];
            tmp[1] = data[startOffset - 1];
            u16d = BitConverter.ToUInt16(tmp, 0);
            if (u16d == 0) str = Res2Str("unused");
            else str = u16d.ToString() + Res2Str("sec");
            this.UpdateTextBlock(this.txtSetupPowerCutReturn, str);

            startOffset += 2;   // 정지 딜레이
            tmp[0] = data[startOffset];
            tmp[1] = data[startOffset - 1];
            u16d = BitConverter.ToUInt16(tmp, 0);
            if (u16d == 0) str = Res2Str("unused");
            else str = u16d.ToString() + Res2Str("sec");
            this.UpdateTextBlock(this.txtSetupStopDelay, str);

            // Register 18 is a bit field, and only its low byte (data[40]) is read. Bits 0 to 7
            // map to pump, water flow, pump run, heater, remote, and low, medium and high level. A
            // clear bit shows N.O and a set bit shows N.C, so 0x05 marks the pump and pump-run
            // contacts as N.C.
            startOffset += 2;   // 접점  일반/반전(NO,NC)
            this.UpdateTextBlock(this.txtPumpContact, (data[startOffset] & 0x01) == 0 ? "N.O" : "N.C");
            this.UpdateTextBlock(this.txtWaterFlowContact,  (data[startOffset] & 0x02) == 0 ? "N.O" : "N.C");
            this.UpdateTextBlock(this.txtPumpRunContact,  (data[startOffset] & 0x04) == 0 ? "N.O" : "N.C");
            this.UpdateTextBlock(this.txtHeaterContact,  (data[startOffset] & 0x08) == 0 ? "N.O" : "N.C");
            this.UpdateTextBlock(this.txtRemoteContact, (data[startOffset] & 0x10) == 0 ? "N.O" : "N.C");
            this.UpdateTextBlock(this.txtLowWaterLevelContact,  (data[startOffset] & 0x20) == 0 ? "N.O" : "N.C");
            this.UpdateTextBlock(this.txtMediumWaterLevelContact, (data[startOffset] & 0x40) == 0 ? "N.O" : "N.C");
            this.UpdateTextBlock(this.txtHighWaterLevelContact, (data[startOffset] & 0x80) == 0 ? "N.O" : "N.C");

            // Registers 19 to 26 are alarm input times at offsets 42 to 56, each in seconds with 0
            // shown as unused. Their order matches the contact bits above.
            startOffset += 2;    // 펌프 입력시간
            tmp[0] = data[startOffset];
            tmp[1] = data[startOffset - 1];
            u16d = BitConverter.ToUInt16(tmp, 0);
            if (u16d == 0) str = Res2Str("unused");
            else str = u16d.ToString() + Res2Str("sec");
            this.UpdateTextBlock(this.txtSetupAlarmPump, str);

            startOffset += 2;    // 물흐름 입력시간
            tmp[0] = data[startOffset];
            tmp[1] = data[startOffset - 1];
            u16d = BitConverter.ToUInt16(tmp, 0);
            if (u16d == 0) str = Res2Str("unused");
            else str = u16d.ToString() + Res2Str("sec");
            this.UpdateTextBlock(this.txtSetupAlarmWaterFlow, str);

            startOffset += 2;    // 펌프정지 입력시간
            tmp[0] = data[startOffset];
            tmp[1] = data[startOffset - 1];
            u16d = BitConverter.ToUInt16(tmp, 0);
            if (u16d == 0) str = Res2Str("unused");
            else str = u16d.ToString() + Res2Str("sec");
            this.UpdateTextBlock(this.txtSetupAlarmPumpRun, str);

            startOffset += 2;    // 히터 입력시간
            tmp[0] = data[startOffset];
            tmp[1] = data[startOffset - 1];
            u16d = BitConverter.ToUInt16(tmp, 0);
            if (u16d == 0) str = Res2Str("unused");
            else str = u16d.ToString() + Res2Str("sec");
            this.UpdateTextBlock(this.txtSetupAlarmHeater, str);

            startOffset += 2;    // 리모트 입력시간
            tmp[0] = data[startOffset];
            tmp[1] = data[startOffset - 1];
            u16d = BitConverter.ToUInt16(tmp, 0);
            if (u16d == 0) str = Res2Str("unused");
            else str = u16d.ToString() + Res2Str("sec");
            this.UpdateTextBlock(this.txtSetupAlarmRemote, str);

            startOffset += 2;    // 저수위 입력시간
            tmp[0] = data[startOffset];
            tmp[1] = data[startOffset - 1];
            u16d = BitConverter.ToUInt16(tmp, 0);
            if (u16d == 0) str = Res2Str("unused");
            else str = u16d.ToString() + Res2Str("sec");
            this.UpdateTextBlock(this.txtSetupAlarmLowWaterLevel, str);

            startOffset += 2;    // 중수위 입력시간
            tmp[0] = data[startOffset];
            tmp[1] = data[startOffset - 1];
            u16d = BitConverter.ToUInt16(tmp, 0);
            if (u16d == 0) str = Res2Str("unused");
            else str = u16d.ToString() + Res2Str("sec");
            this.UpdateTextBlock(this.txtSetupAlarmMediumWaterLevel, str);

            startOffset += 2;    // 고수위 입력시간
            tmp[0] = data[startOffset];
            tmp[1] = data[startOffset - 1];
            u16d = BitConverter.ToUInt16(tmp, 0);
            if (u16d == 0) str = Res2Str("unused");
            else str = u16d.ToString() + Res2Str("sec");
            this.UpdateTextBlock(this.txtSetupAlarmHighWaterLevel, str);

            // Register 28 is read from its low byte only. Values 0, 1 and 2 select the 32, 64 and
            // 128 labels that btnSetupSensorSensitivity_Click also offers.
            startOffset = 60;   // 센서감도 설정

            if (data[startOffset] == 0) str = "32회";
            else if (data[startOffset] == 1) str = "64회";
            else if (data[startOffset] == 2) str = "128회";

            this.UpdateTextBlock(this.txtSetupSensorSensitivity, str);

            // Registers 29 to 33 (offsets 62 to 70) are accumulated hours for the pump and heaters
            // 1 to 4, shown unscaled.
            startOffset += 2;

            tmp[0] = data[startOffset];
            tmp[1] = data[startOffset - 1];
            u16d = BitConverter.ToUInt16(tmp, 0);
            str = u16d.ToString() + Res2Str("hours");
            this.UpdateTextBlock(this.txtPumpAccumTime, str);


            startOffset += 2;

            tmp[0] = data[startOffset];
            tmp[1] = data[startOffset - 1];
            u16d = BitConverter.ToUInt16(tmp, 0);
            str = u16d.ToString() + Res2Str("hours");
            this.UpdateTextBlock(this.txtHeater1AccumTime, str);

            startOffset += 2;

            tmp[0] = data[startOffset];
            tmp[1] = data[startOffset - 1];
            u16d = BitConverter.ToUInt16(tmp, 0);
            str = u16d.ToString() + Res2Str("hours");
            this.UpdateTextBlock(this.txtHeater2AccumTime, str);

            startOffset += 2;

            tmp[0] = data[startOffset];
            tmp[1] = data[startOffset - 1];
            u16d = BitConverter.ToUInt16(tmp, 0);
            str = u16d.ToString() + Res2Str("hours");
            this.UpdateTextBlock(this.txtHeater3AccumTime, str);

            startOffset += 2;
            tmp[0] = data[startOffset];
            tmp[1] = data[startOffset - 1];
            u16d = BitConverter.ToUInt16(tmp, 0);
            str = u16d.ToString() + Res2Str("hours");
            this.UpdateTextBlock(this.txtHeater4AccumTime, str);


            // Register 35 holds the accumulated water-supply hours, and register 34 is skipped.
            startOffset = 74;
            tmp[0] = data[startOffset];
            tmp[1] = data[startOffset - 1];
            u16d = BitConverter.ToUInt16(tmp, 0);
            str = u16d.ToString() + Res2Str("hours");
            this.UpdateTextBlock(this.txtWaterSupplyAccumTime, str);
            

            // Register 37 is read from its low byte: 0 means sequential and 1 means runtime, which
            // matches the list in btnSetupHeatingSwitching_Click.
            startOffset = 78;
            if (data[startOffset] == 0) str = Res2Str("sequencial");
            else if (data[startOffset] == 1) str = Res2Str("runtime");
            this.UpdateTextBlock(this.txtSetupHeatingSwitching, str);

            // Register 38 is the heating step count. 0 shows unused and N shows N plus the step
            // suffix, matching the 0 to 4 list offered for setup code 238.
            startOffset += 2;
            tmp[0] = data[startOffset];
            tmp[1] = data[startOffset - 1];
            u16d = BitConverter.ToUInt16(tmp, 0);
            if (u16d == 0) str = Res2Str("unused");
            else str = u16d.ToString() + Res2Str("step");
            this.UpdateTextBlock(this.txtSetupHeatingStep, str);

            // Registers 39 and 40 are the level-fault and level-wiring alarm times, with the same
            // 0-means-unused rule as the other alarm times.
            startOffset += 2;    // 수위이상 입력시간
            tmp[0] = data[startOffset];
            tmp[1] = data[startOffset - 1];
            u16d = BitConverter.ToUInt16(tmp, 0);
            if (u16d == 0) str = Res2Str("unused");
            else str = u16d.ToString() + Res2Str("sec");
            this.UpdateTextBlock(this.txtSetupAlarmWaterLevelWarning, str);

            startOffset += 2;    // 수위검출결선 입력시간
            tmp[0] = data[startOffset];
            tmp[1] = data[startOffset - 1];
            u16d = BitConverter.ToUInt16(tmp, 0);
            if (u16d == 0) str = Res2Str("unused");
            else str = u16d.ToString() + Res2Str("sec");
            this.UpdateTextBlock(this.txtSetupAlarmWaterLevelConn, str);


            // Register 49 drives the power button image and the system LED from its low byte.
            // imgPower_MouseUp sends code 249 to change this same register.
            startOffset = 102;
            this.SetImagePowerButton(this.imgPower, data[startOffset], 1);   // 전원상태(ON/OFF) 표시

            // 시스템 상태(운전/정지) 표시
            this.SetLEDForSystem(data[startOffset], 0x0020, imgSystemPump);     // 순환펌프

            // Register 50 holds warning flags. Masks 0x10, 0x40 and 0x80 are tested on its low
            // byte (data[104]).
            startOffset += 2;
            this.SetLEDForWarning(data[startOffset], 0x0010, imgWarnTemperSensor); // 온도센서이상
            this.SetLEDForWarning(data[startOffset], 0x0040, imgWarnPump);         // 펌프제한
            this.SetLEDForWarning(data[startOffset], 0x0080, imgWarnWaterCirculation);   // 라인온도 이상

            // The next three warnings come from register 50's high byte (data[103]), so bits 0 to
            // 2 here are bits 8 to 10 of the register.
            this.SetLEDForWarning(data[startOffset - 1], 0x0001, imgWarnHeater);         // 히터/팬입력
            this.SetLEDForWarning(data[startOffset - 1], 0x0002, imgWarnWaterLevel);           // 수위입력
            this.SetLEDForWarning(data[startOffset - 1], 0x0004, imgWarnWaterLevelConnection);           // 수위센서 결선상태

            // 출력상태(on/off)
            startOffset = 108;
            // Register 52's low byte holds the output flags. Bits 0 to 4 are the pump and heaters
            // 1 to 4, and 0x40 is the water-supply pump. Bit 0x20 is not shown.
            this.SetLEDForSystem(data[startOffset], 0x0001, imgOutputPump);             // 순환 펌프출력
            this.SetLEDForSystem(data[startOffset], 0x0002, imgOutputHeater1);          // 히터1 출력 
            this.SetLEDForSystem(data[startOffset], 0x0004, imgOutputHeater2);          // 히터2 출력 
            this.SetLEDForSystem(data[startOffset], 0x0008, imgOutputHeater3);          // 히터3 출력
            this.SetLEDForSystem(data[startOffset], 0x0010, imgOutputHeater4);          // 히터4 출력
            this.SetLEDForSystem(data[startOffset], 0x0040, imgOutputWaterSupply);          // 급수펌프 출력

            // 로절 검출 온도
            startOffset = 126;

            // Register 61 is the measured temperature in signed tenths. The same decoded value
            // goes to the text block and to the graph, in that order.
            tmp[0] = data[startOffset];
            tmp[1] = data[startOffset - 1];
            i16d = BitConverter.ToInt16(tmp, 0);
            temper = (double)i16d * 0.1;
            str = temper.ToString() + "℃";
            this.UpdateTextBlock(this.curTemper, str);

            // 차트 업데이트
            this.UpdateRealtimeGraph(temper);
        }

        /// <summary>
        /// Lets BeginInvoke carry the double argument to UpdateRealtimeGraphCall.
        /// </summary>
        private delegate void UpdateRealtimGraphDelegate(double value);
        /// <summary>
        /// Queues the update on the plotter's dispatcher and returns at once. The collection is
        /// therefore always changed on the plotter's thread, whatever thread called UpdateUI.
        /// </summary>
        private void UpdateRealtimeGraph(double value)
        {
            this.realtimePlotter.Dispatcher.BeginInvoke(new UpdateRealtimGraphDelegate(UpdateRealtimeGraphCall), value);
        }
        private void UpdateRealtimeGraphCall(double value)
        {
            // This timestamp is taken once and is used both for the new point and for the
            // duplicate check below.
            DateTime now = System.DateTime.Now;
            try
            {
                // Drops points from the front while they are older than RealtimeGraphWidth
                // minutes. For example, a width of 5 removes points more than 300 seconds old. The
                // loop can stop at the first young point because the list is kept in time order.
                while (this.rtgraph_col1.Count > 0)
                {
                    RealtimeGraphItem cg_firstItem = this.rtgraph_col1[0];

                    if ((System.DateTime.Now - cg_firstItem.Date).TotalSeconds > (XProtocolManager.Instance()).RealtimeGraphWidth * 60)
                        this.rtgraph_col1.RemoveAt(0);
                    else
                        break;
                }
                if (this.rtgraph_col1.Count > 0)
                {
                    RealtimeGraphItem cgg = this.rtgraph_col1[this.rtgraph_col1.Count - 1];
                    // Skips the sample when the newest point is not older than now. This keeps
                    // Date strictly increasing, even when two samples share a clock tick or the
                    // clock has moved back.
                    if (now <= cgg.Date)
                        return;
                }

                RealtimeGraphItem cgItem = new RealtimeGraphItem();
                cgItem.Date = now;
                cgItem.Rate = value;

                this.rtgraph_col1.Add(cgItem);
            }
            catch (Exception ex)
            {
                // A failed update is only logged. The sample is lost, and the points already in
                // the graph are kept.
                Util.Logging.PrintLog("DV_UCDWTankControlV101::UpdateRealtimeGraphCall() : " + ex.Message + "\n" + ex.StackTrace);
            }
        }

        // 설정온도
        private void btnSetupTemper_Click(object sender, RoutedEventArgs e)
        {
            // Code 201 pairs with register 1. The factor 10 goes with the 0.1℃ scaling UpdateUI
            // applies to it, while second-count settings pass 1.
            this.SetupControllerValue(Res2Str("set_temp"), this.txtSetupTemper.Text, "℃", 201, 10, "범위:-20.0~80.0℃",
                -20, 80);
        }

        // 가열편차 설정
        private void btnSetupHeatingTolerance_Click(object sender, RoutedEventArgs e)
        {
            // Code 202 is register 2, in tenths like the set temperature, with a range of 0.2 to
            // 9.9.
            this.SetupControllerValue(Res2Str("heating_dev"), this.txtSetupHeatingTolerance.Text, "℃", 202, 10, "범위:0.2~9.9℃",
                0.2, 9.9);
        }

        // 정전시 유지(리턴)시간
        private void btnSetupPowerCutReturn_Click(object sender, RoutedEventArgs e)
        {
            // The value is limited to 1 to 250 seconds, and the extra arguments pair 0 with the
            // "unused" label. The last argument tells whether register 16 is currently 0, the same
            // test UpdateUI uses to show unused.
            this.SetupControllerValue_SingleMatchedValue(Res2Str("outage_recovery"), this.txtSetupPowerCutReturn.Text, Res2Str("sec"), 216, 1, "범위:1~250초",
                     1, 250, true, 0, Res2Str("unused"), (controller.recent_data[16] == 0));
        }

        // 정지 딜레이 설정
        private void btnSetupStopDelay_Click(object sender, RoutedEventArgs e)
        {
            // Same pattern as the power-cut time, for code 217 and register 17.
            this.SetupControllerValue_SingleMatchedValue(Res2Str("stop_delay"), this.txtSetupStopDelay.Text, Res2Str("sec"), 217, 1, "범위:1~250초",
                1, 250, true, 0, Res2Str("unused"), (controller.recent_data[17] == 0));
        }

        // 온도보정 설정
        private void btnSetupTemperCal_Click(object sender, RoutedEventArgs e)
        {
            // Code 210 is register 10, in signed tenths. This handler uses
            // ParameterSetupControllerValue and passes controller explicitly.
            ParameterSetupControllerValue(controller, Res2Str("temper_cal"), this.txtSetupTemperCal.Text, "℃", 210, 10, "범위:-9.9~9.9℃",
                    -9.9, 9.9);
        }

        // 난방지연시간 설정
        private void btnSetupHeatingDelay_Click(object sender, RoutedEventArgs e)
        {
            // Code 203 is register 3, in plain seconds with factor 1.
            ParameterSetupControllerValue(controller, "난방지연", this.txtSetupHeatingDelay.Text, Res2Str("sec"), 203, 1, "범위:1~240초",
                1, 240);
        }

        // 센서감도 설정
        private void btnSetupSensorSensitivity_Click(object sender, RoutedEventArgs e)
        {
            // The list keys are the raw register values, and each label matches the one UpdateUI
            // shows for that value.
            SetupWindows.ListValueItems cbitems = new SetupWindows.ListValueItems();

            cbitems.Add(0, "32회");
            cbitems.Add(1, "64회");
            cbitems.Add(2, "128회");

            // Passes register 28's current value so the dialog can start on it, and code 228 for
            // writing.
            this.SetupControllerListValue("센서감도", controller.recent_data[28],
                228, true, cbitems);
        }

        // 가열(히터)단수 설정 btnSetupHeatingStep
        private void btnSetupHeatingStep_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems cbitems = new SetupWindows.ListValueItems();

            cbitems.Add(0, Res2Str("unused"));
            cbitems.Add(1, Res2Str("step1"));
            cbitems.Add(2, Res2Str("step2"));
            cbitems.Add(3, Res2Str("step3"));
            cbitems.Add(4, Res2Str("step4"));

            // Register 38 and code 238. Key 0 is unused, and keys 1 to 4 are the step counts
            // decoded at offset 80.
            this.SetupControllerListValue(Res2Str("heating_step"), controller.recent_data[38],
                238, true, cbitems);
        }

        // 가열(히터)전환 설정
        private void btnSetupHeatingSwitching_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems cbitems = new SetupWindows.ListValueItems();

            cbitems.Add(0, Res2Str("sequencial"));
            cbitems.Add(1, Res2Str("runtime"));

            // Register 37 and code 237. The keys 0 and 1 match the two cases decoded at offset 78.
            this.SetupControllerListValue(Res2Str("heating_shift"), controller.recent_data[37],
                237, true, cbitems);
        }

        // 펌프 입력시간
        private void btnSetupAlarmPump_Click(object sender, RoutedEventArgs e)
        {
            // The alarm time handlers all follow this pattern: the code is 200 plus the register,
            // the range is 1 to 250 seconds, and 0 means unused, read from recent_data at the same
            // register index.
            this.SetupControllerValue_SingleMatchedValue("펌프입력시간", this.txtSetupAlarmPump.Text, Res2Str("sec"), 219, 1, "범위:1~250초",
                1, 250, true, 0, Res2Str("unused"), (controller.recent_data[19] == 0));
        }

        // 물흐름 입력시간
        private void btnSetupAlarmWaterFlow_Click(object sender, RoutedEventArgs e)
        {
            // Code 220 and register 20, for water flow.
            this.SetupControllerValue_SingleMatchedValue("물흐름입력시간", this.txtSetupAlarmWaterFlow.Text, Res2Str("sec"), 220, 1, "범위:1~250초",
                1, 250, true, 0, Res2Str("unused"), (controller.recent_data[20] == 0));
        }
        // 펌프정지 입력시간
        private void btnSetupAlarmPumpRun_Click(object sender, RoutedEventArgs e)
        {
            // Code 221 and register 21, for pump run.
            this.SetupControllerValue_SingleMatchedValue("펌프정지입력시간", this.txtSetupAlarmPumpRun.Text, Res2Str("sec"), 221, 1, "범위:1~250초",
                1, 250, true, 0, Res2Str("unused"), (controller.recent_data[21] == 0));
        }

        // 히터 입력시간
        private void btnSetupAlarmHeater_Click(object sender, RoutedEventArgs e)
        {
            // Code 222 and register 22, for the heater.
            this.SetupControllerValue_SingleMatchedValue("히터입력시간", this.txtSetupAlarmHeater.Text, Res2Str("sec"), 222, 1, "범위:1~250초",
                1, 250, true, 0, Res2Str("unused"), (controller.recent_data[22] == 0));
        }

        // 리모트 입력시간
        private void btnSetupAlarmRemote_Click(object sender, RoutedEventArgs e)
        {
            // Code 223 and register 23, for the remote input.
            this.SetupControllerValue_SingleMatchedValue("리모트입력시간", this.txtSetupAlarmRemote.Text, Res2Str("sec"), 223, 1, "범위:1~250초",
                1, 250, true, 0, Res2Str("unused"), (controller.recent_data[23] == 0));
        }

        // 저수위 입력시간
        private void btnSetupAlarmLowWaterLevel_Click(object sender, RoutedEventArgs e)
        {
            // Code 224 and register 24, for low level.
            this.SetupControllerValue_SingleMatchedValue("저수위입력시간", this.txtSetupAlarmLowWaterLevel.Text, Res2Str("sec"), 224, 1, "범위:1~250초",
                1, 250, true, 0, Res2Str("unused"), (controller.recent_data[24] == 0));
        }

        // 중수위 입력시간
        private void btnSetupAlarmMediumWaterLevel_Click(object sender, RoutedEventArgs e)
        {
            // Code 225 and register 25, for medium level.
            this.SetupControllerValue_SingleMatchedValue("중수위입력시간", this.txtSetupAlarmMediumWaterLevel.Text, Res2Str("sec"), 225, 1, "범위:1~250초",
                1, 250, true, 0, Res2Str("unused"), (controller.recent_data[25] == 0));
        }

        // 고수위 입력시간
        private void btnSetupAlarmHighWaterLevel_Click(object sender, RoutedEventArgs e)
        {
            // Code 226 and register 26, for high level.
            this.SetupControllerValue_SingleMatchedValue("고수위입력시간", this.txtSetupAlarmHighWaterLevel.Text, Res2Str("sec"), 226, 1, "범위:1~250초",
                1, 250, true, 0, Res2Str("unused"), (controller.recent_data[26] == 0));
        }

        // 수위이상 입력시간
        private void btnSetupAlarmWaterLevelWarning_Click(object sender, RoutedEventArgs e)
        {
            // Code 239 and register 39. These are register numbers past the contact block, decoded
            // at offset 82.
            this.SetupControllerValue_SingleMatchedValue("수위이상입력시간", this.txtSetupAlarmWaterLevelWarning.Text, Res2Str("sec"), 239, 1, "범위:1~250초",
                1, 250, true, 0, Res2Str("unused"), (controller.recent_data[39] == 0));
        }

        // 수위검출결선 입력시간
        private void btnSetupAlarmWaterLevelConn_Click(object sender, RoutedEventArgs e)
        {
            // Code 240 and register 40, decoded at offset 84.
            this.SetupControllerValue_SingleMatchedValue("수위결선입력시간", this.txtSetupAlarmWaterLevelConn.Text, Res2Str("sec"), 240, 1, "범위:1~250초",
                1, 250, true, 0, Res2Str("unused"), (controller.recent_data[40] == 0));
        }

        // 전원 버턴 
        private void imgPower_MouseUp(object sender, MouseButtonEventArgs e)
        {
            // This is the only handler here that tests controller before reading recent_data. With
            // no controller it shows an error and sends nothing.
            if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"),
                    MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }

            // Passes the power register's code 249, its current value from recent_data[49], and 1.
            // These are the same register and the same 1 that UpdateUI gives SetImagePowerButton.
            this.SetupChangePowerValue(249, (ushort)controller.recent_data[49], 1);
        }

        #region Initializer UI
        /// <summary>
        /// Puts the view into its no-data state: the power image gets value 0, every LED gets a
        /// zero value and mask, and the same text blocks that UpdateUI fills are cleared.
        /// </summary>
        public override void InitializeUI()
        {
            this.SetImagePowerButton(this.imgPower, 0, 0);

            this.SetLEDForSystem(0x0000, 0x0000, this.imgSystemPump);     // 순환펌프

            this.SetLEDForWarning(0x0000, 0x0000, this.imgWarnTemperSensor); // 온도센서이상
            this.SetLEDForWarning(0x0000, 0x0000, this.imgWarnPump);         // 펌프제한
            this.SetLEDForWarning(0x0000, 0x0000, this.imgWarnWaterCirculation);   // 라인온도 이상

            this.SetLEDForWarning(0x0000, 0x0000, this.imgWarnHeater);         // 히터/팬입력
            this.SetLEDForWarning(0x0000, 0x0000, this.imgWarnWaterLevel);           // 수위입력
            this.SetLEDForWarning(0x0000, 0x0000, this.imgWarnWaterLevelConnection);           // 수위센서 결선상태

            // 출력상태(on/off)
            this.SetLEDForSystem(0x0000, 0x0000, this.imgOutputPump);             // 순환 펌프
            this.SetLEDForSystem(0x0000, 0x0000, this.imgOutputHeater1);          // 히터1
            this.SetLEDForSystem(0x0000, 0x0000, this.imgOutputHeater2);          // 히터2
            this.SetLEDForSystem(0x0000, 0x0000, this.imgOutputHeater3);          // 히터3
            this.SetLEDForSystem(0x0000, 0x0000, this.imgOutputHeater4);          // 히터4
            this.SetLEDForSystem(0x0000, 0x0000, this.imgOutputWaterSupply);             // 급수펌프

            // Only the current temperature text is cleared. rtgraph_col1 is left alone, so its
            // points stay until UpdateRealtimeGraphCall ages them out.
            this.UpdateTextBlock(curTemper, "");
            this.UpdateTextBlock(this.txtHeater1AccumTime, "");
            this.UpdateTextBlock(this.txtHeater2AccumTime, "");
            this.UpdateTextBlock(this.txtHeater3AccumTime, "");
            this.UpdateTextBlock(this.txtHeater4AccumTime, "");
            this.UpdateTextBlock(this.txtPumpAccumTime, "");
            this.UpdateTextBlock(this.txtWaterSupplyAccumTime, "");
            this.UpdateTextBlock(this.txtHeaterContact, "");
            this.UpdateTextBlock(this.txtPumpContact, "");
            this.UpdateTextBlock(this.txtLowWaterLevelContact, "");
            this.UpdateTextBlock(this.txtPumpRunContact, "");
            this.UpdateTextBlock(this.txtMediumWaterLevelContact, "");
            this.UpdateTextBlock(this.txtRemoteContact, "");
            this.UpdateTextBlock(this.txtWaterFlowContact, "");
            this.UpdateTextBlock(this.txtHighWaterLevelContact, "");
            this.UpdateTextBlock(this.txtSetupAlarmHeater, "");
            this.UpdateTextBlock(this.txtSetupAlarmPump, "");
            this.UpdateTextBlock(this.txtSetupAlarmLowWaterLevel, "");
            this.UpdateTextBlock(this.txtSetupAlarmPumpRun, "");
            this.UpdateTextBlock(this.txtSetupAlarmMediumWaterLevel, "");
            this.UpdateTextBlock(this.txtSetupAlarmRemote, "");
            this.UpdateTextBlock(this.txtSetupAlarmWaterFlow, "");
            this.UpdateTextBlock(this.txtSetupAlarmHighWaterLevel, "");
            this.UpdateTextBlock(this.txtSetupHeatingDelay, "");
            this.UpdateTextBlock(this.txtSetupHeatingStep, "");
            this.UpdateTextBlock(this.txtSetupHeatingSwitching, "");
            this.UpdateTextBlock(this.txtSetupHeatingTolerance, "");
            this.UpdateTextBlock(this.txtSetupPowerCutReturn, "");
            this.UpdateTextBlock(this.txtSetupSensorSensitivity, "");
            this.UpdateTextBlock(this.txtSetupStopDelay, "");
            this.UpdateTextBlock(this.txtSetupTemper, "");
            this.UpdateTextBlock(this.txtSetupTemperCal, "");
            this.UpdateTextBlock(this.txtSetupAlarmWaterLevelConn, "");
            this.UpdateTextBlock(this.txtSetupAlarmWaterLevelWarning, "");
        }
        #endregion
    }
}
