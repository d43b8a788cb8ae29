/*
 * Shows one controller's settings, live readings, alarm LEDs and equipment animation, and sends
 * setting changes back to it. UpdateUI decodes each received frame at fixed byte offsets into
 * labelled text, warning and output LEDs, and animation states. Each setup button opens an edit
 * dialog for one controller address. Each handler reads the current value from
 * controller.recent_data at that address minus 200 (address 205 reads index 5). Init must run
 * before UpdateUI because UpdateUI drives the remote-stop blink timer. While the defrost schedule
 * dialog is open, the defrostScheduleWnd field lets UpdateUI push the live schedule into its
 * chart.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;



using Util;

using System.Windows.Threading;



namespace XProtocol.DetailView
{
    /// <summary>
    /// DV_Rack110UC110RV33.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class DV_Rack110UC110RV33 : BaseDetailView
    {
        /// <summary>
        /// Has the same signature as ShowSensorRowDefinitionCall, so that call can be queued on the
        /// row's dispatcher with BeginInvoke when the caller is on another thread.
        /// </summary>
        private delegate void ResizeCurValuesPanelDelegate(RowDefinition rdf, bool bShow);

        /// <summary>
        /// Blinks txtRemoteStop. Init creates it, UpdateUI enables it while frame byte 134 is
        /// non-zero, and both the Unloaded handler and UpdateUI stop it.
        /// </summary>
        private DispatcherTimer tFlickerRemoteStop;
       
        /// <summary>
        /// Holds a window only between creation and the return of ShowDialog in
        /// btnSetupDefrostingSchedule_Click. UpdateUI writes schedule values into the chart only
        /// while it is non-null.
        /// </summary>
        private SetupWindows.ScheduleChartWnd defrostScheduleWnd = null;

        /// <summary>
        /// Sets no controller and no header name. Init still runs, so the timer exists before any
        /// UpdateUI call.
        /// </summary>
        public DV_Rack110UC110RV33()
        {
            InitializeComponent();
            Init();
        }

        /// <summary>
        /// Shows controllerName in the header and stores ctrl, whose recent_data every setup
        /// handler reads for the current value. Init runs last, once the controls exist.
        /// </summary>
        public DV_Rack110UC110RV33(Common.Controller ctrl, string controllerName)
        {
            InitializeComponent();

            UpdateTextBlock(txtDetailController, controllerName);
            controller = ctrl;

            Init();
        }

        /// <summary>
        /// 변수 초기화, 각종 객체의 생성 등의 기본 프로세스
        /// </summary>
        private void Init()
        {
            //
            // 원격정지 기능 추가
            //
            tFlickerRemoteStop = new DispatcherTimer();
            // With a one-second interval, each tick flips the label, so it shows for one second
            // and hides for the next.
            tFlickerRemoteStop.Interval = new TimeSpan(0, 0, 1);
            // The handler runs on the dispatcher of the thread that created the timer, so it can
            // touch txtRemoteStop directly.
            tFlickerRemoteStop.Tick += tFlickerRemoteStop_Tick;
            // Stops the blink when the view leaves the tree. A later UpdateUI with byte 134 set
            // enables the timer again.
            Unloaded += (s, e) => tFlickerRemoteStop.Stop();
        }

        /// <summary>
        /// Anything other than Visible counts as hidden, so a collapsed label also becomes visible
        /// on the next tick.
        /// </summary>
        private void tFlickerRemoteStop_Tick(object sender, EventArgs e)
        {
            // The flip reads the label's current state rather than a stored flag, so a ShowControl
            // call from UpdateUI changes which phase the next tick starts from.
            if (this.txtRemoteStop.Visibility == Visibility.Visible)
                this.ShowControl(this.txtRemoteStop, false);
            else
                this.ShowControl(this.txtRemoteStop, true);
        }

        /// <summary>
        /// Runs the height change directly when called on the row's own dispatcher thread.
        /// Otherwise BeginInvoke queues it and returns at once, so the row may resize after
        /// UpdateUI has moved on.
        /// </summary>
        private void ShowSensorRowDefinition(RowDefinition rdf, bool bShow)
        {
            if (rdf.CheckAccess() == true)
                ShowSensorRowDefinitionCall(rdf, bShow);
            else
                rdf.Dispatcher.BeginInvoke(new ResizeCurValuesPanelDelegate(ShowSensorRowDefinitionCall), rdf, bShow);
        }

        /// <summary>
        /// A height of 45 shows the sensor row, and 0 collapses it while keeping the row and its
        /// contents in the grid.
        /// </summary>
        private void ShowSensorRowDefinitionCall(RowDefinition rdf, bool bShow)
        {
            if (bShow == true)
                rdf.Height = new GridLength(45.0);
            else
                rdf.Height = new GridLength(0.0);
        }

        /// <summary>
        /// Decodes one frame in a fixed order: setpoints, button images, warning and output LEDs,
        /// animations, live readings, accumulated hours, sensor flags, remote stop, then
        /// address-based fields and the schedule chart. Two-byte fields take two neighbouring
        /// offsets, and one-byte fields use even offsets only. Scaled fields are multiplied by 0.1
        /// and shown with one decimal. For several fields a sentinel value shows the "unused" label
        /// instead of a number.
        /// </summary>
        public override void UpdateUI(byte[] data)
        {
            if (data == null) return;   // 프로토콜 전문이 null일 수 있으므로....
            // Only null and empty frames are rejected. Every later read uses a fixed index, up to
            // offset 134 plus the address-based reads, so the frame must be at least that long.
            if (data.Length == 0) return;
            // This two-byte buffer is reused for every 16-bit field below. Each field overwrites
            // both bytes before it is converted.
            byte[] arr = new byte[2];
            // The even offset goes into arr[0] and the odd one into arr[1]. On a little-endian
            // host BitConverter takes arr[0] as the low byte, so the value is data[3]*256 +
            // data[4].
            arr[0] = data[4]; arr[1] = data[3];
            // Signed conversion: data[3]=0xFF and data[4]=0x38 give 0xFF38, which is -200.
            short temp = BitConverter.ToInt16(arr, 0);

            //4		1		온도설정값	Byte(상위)	-400~800		0.1℃										
            //3		1			Byte(하위)											
            string val = "";
            UInt16 uTemp;
            // Tenths of a degree: -200 becomes -20.0℃ and 200 becomes 20.0℃.
            val = string.Format("{0:F1}℃", temp * 0.1);
            UpdateTextBlock(txtSetupTemper, val);

            //6		1		냉각편차	    1	 1~99	0.01 배율	1	℃							
            val = string.Format("{0:F1}℃", data[6] * 0.1);
            // data[6] is an unsigned byte, so the cooling deviation shows 0.0 to 25.5. A raw 15
            // shows as 1.5℃.
            UpdateTextBlock(txtSetupCoolingDeviation, val);

            //8		1		가열편차	    0,1~99	0.01 배율	1	℃							
            if (data[8] == 0)
                val = Res2Str("unused");
            else
            {
                // Zero was handled above as "unused". Any other byte is tenths, so 20 shows as
                // 2.0℃.
                val = string.Format("{0:F1}℃", data[8] * 0.1);
            }
            UpdateTextBlock(txtSetupHeatingDeviation, val);

            //10		1		고압설정값	1	Byte(상위)	100~500	0.01 배율	1	bar					
            //9			1		Byte(하위)								
            arr[0] = data[10]; arr[1] = data[9];
            // Unsigned, so it never goes negative: data[9]=0x01 and data[10]=0xF4 give 500, shown
            // as 50.0bar.
            uTemp = BitConverter.ToUInt16(arr, 0);
            val = string.Format("{0:F1}bar", uTemp * 0.1);
            UpdateTextBlock(txtSetupHighPressure, val);

            //12		1		고압편차	1	1~99	0.01 배율	1	bar							
            val = string.Format("{0:F1}bar", data[12] * 0.1);
            UpdateTextBlock(txtSetupDeviation, val);

            //14		1		저압차단값	1	-1~-120	<0x3B>	0.01 배율	1	bar					
            //13			Byte(상위)								
            arr[0] = data[14]; arr[1] = data[13];
            // This field is signed because it can go below zero.
            temp = BitConverter.ToInt16(arr, 0);
            // -11 and anything lower shows "unused". The cut-off button passes the same -11 as its
            // special value. For example 0xFFF5 (-11) shows "unused", while 0xFFF6 (-10) shows
            // -1.0bar.
            if (temp <= -11)
                val = Res2Str("unused");
            else
                val = string.Format("{0:F1}bar", temp * 0.1);
            UpdateTextBlock(txtSetupCutLowPressure, val);

            //16		1		제상횟수  0~9
            val = data[16].ToString() + Res2Str("count");
            // Shown as the raw byte followed by the localized "count" word, with no scaling.
            UpdateTextBlock(txtSetupDefrosting, val);

            //18		1		제상시간                                					
            //17			Byte(상위)								
            arr[0] = data[18]; arr[1] = data[17];
            // Whole minutes, unscaled: data[17]=0x00 and data[18]=0x1E show 30 followed by the
            // minute word.
            uTemp = BitConverter.ToUInt16(arr, 0);
            val = uTemp.ToString() + Res2Str("minute");
            UpdateTextBlock(txtSetupDefrostingTime, val);
            // Values 0 to 4 each pick a label, in the same order as the items the defrost-type
            // button offers.
            if (data[20] == 0) val = Res2Str("unused");
            else if (data[20] == 1) val = Res2Str("natural");
            else if (data[20] == 2) val = Res2Str("heater");
            else if (data[20] == 3) val = Res2Str("hotgas");
            else if (data[20] == 4) val = Res2Str("water_defrosting");
            UpdateTextBlock(txtSetupDefrostingType, val);

            //22, 21                x1s	UHgh	제상후 냉각딜레이	0~600			초
            arr[0] = data[22]; arr[1] = data[21];
            // Seconds, unsigned and unscaled. The defrost-then-airblow delay below is read the
            // same way.
            uTemp = BitConverter.ToUInt16(arr, 0);
            UpdateTextBlock(txtSetupDefrostingNCoolingDelay, string.Format("{0}{1}", uTemp, Res2Str("sec")));

            //24, 23                x1s	UHgh	제상후 송풍딜레이	0~600			초
            arr[0] = data[24]; arr[1] = data[23];
            uTemp = BitConverter.ToUInt16(arr, 0);
            UpdateTextBlock(txtSetupDefrostingNAirBlowDelay, string.Format("{0}{1}", uTemp, Res2Str("sec")));

            // A one-byte calibration value is reinterpreted as signed, so 0xF6 becomes -10 and
            // shows -1.0.
            sbyte stemp;
            //26				x2s	Int8	온도 보정값	-980~980	0.01 배율		1	℃					
            stemp = (sbyte)data[26];
            val = string.Format("{0:F1}℃", stemp * 0.1);
            UpdateTextBlock(txtSetupTemperCal, val);

            //28			y1s	Int8	고압 보정값	-980~980	0.01 배율		1	bar					
            stemp = (sbyte)data[28];
            // Same signed-byte decoding as the temperature calibration, but in bar.
            val = string.Format("{0:F1}bar", stemp * 0.1);
            UpdateTextBlock(txtSetupHPCal, val);

            //30			y1s	Int8	저압 보정값	-980~980	0.01 배율		1	bar					
            stemp = (sbyte)data[30];
            // Low-pressure calibration, decoded like the two before it.
            val = string.Format("{0:F1}bar", stemp * 0.1);
            UpdateTextBlock(txtSetupLowPressureCal, val);

            //32			y1s	Byte	정전복귀시간	0~100	1배율		1	초					
            if (data[32] == 0)
                val = Res2Str("unused");
            else
                val = data[32].ToString() + Res2Str("sec");
            // A raw 0 means "unused"; otherwise the byte is whole seconds.
            UpdateTextBlock(txtSetupReturnPowerCut, val);

            //34			y1s	Byte	동작정지딜레이	0~100	1배율		1	초					
            if (data[34] == 0)
                val = Res2Str("unused");
            else
                val = data[34].ToString() + Res2Str("sec");
            // Same zero-means-unused rule as the power-cut return time.
            UpdateTextBlock(txtSetupStopDelay, val);

            //36, 35				x1s	Int16	저압 긴급	-10~100	0.01 배율		1	bar				
            arr[0] = data[36]; arr[1] = data[35];
            // Uses the same -11 sentinel and 0.1 scale as the low-pressure cut value.
            temp = BitConverter.ToInt16(arr, 0);
            if (temp <= -11)
                val = Res2Str("unused");
            else
                val = string.Format("{0:F1}bar", temp * 0.1);
            UpdateTextBlock(txtSetupLPUrgent, val);

            //38,37				y1s	Int16	저압 긴급 딜레이	0~600	1배율		1	초				
            arr[0] = data[38]; arr[1] = data[37];
            // Shown in whole seconds even when 0, unlike the other delays that map 0 to "unused".
            uTemp = BitConverter.ToUInt16(arr, 0);
            UpdateTextBlock(txtSetupLPUrgentDelay, string.Format("{0}{1}", uTemp, Res2Str("sec")));

            //40,39				y1s	Int16	고압 긴급	-10~500	0.01 배율		1	bar				
            arr[0] = data[40]; arr[1] = data[39];
            // The high-pressure alarm also treats -11 or lower as "unused", matching the special
            // value its button passes.
            temp = BitConverter.ToInt16(arr, 0);
            if (temp <= -11)
                val = Res2Str("unused");
            else
                val = string.Format("{0:F1}bar", temp * 0.1);
            UpdateTextBlock(txtSetupHPUrgent, val);

            //42				y1s	Byte	저압 불안정 판단횟수	0~20	1배율		1	회				
            if (data[42] == 0)
                val = Res2Str("unused");
            else
                val = data[42].ToString() + Res2Str("count");
            // Zero means "unused"; any other byte is a plain count.
            UpdateTextBlock(txtSetupLPUnstableCount, val);

            //44				y1s	Byte	단(Step)	1~3	1배율		1	-	1: 1단,2: 2단,3: 비율제어			
            if (data[44] <= 2) val = data[44].ToString() + Res2Str("step");
            else val = Res2Str("proportion");
            // Bytes 0 to 2 show the number followed by the step word, and anything above 2 shows
            // "proportion". The step button offers list values 1 to 3.
            UpdateTextBlock(txtSetupStep, val);

            //46				y1s	Byte	송풍팬동작	0~2	1배율		1	회	0: 수동,1: 자동,2: 혼용				
            if (data[46] == 0) val = Res2Str("manual");
            else if (data[46] == 1) val = Res2Str("auto");
            else val = Res2Str("mixing");
            // 0 is manual, 1 is auto, and any other byte falls into mixing.
            UpdateTextBlock(txtSetupAirBlowType, val);

            //48				y1s	Byte	압축기 drive 지연시간	0~100	1배율		1	초	0.무시,1~100초 압축기 구동시간			
            val = data[48].ToString() + Res2Str("sec");
            // The seconds text is built before the zero test, and a raw 0 replaces it with
            // "unused".
            if (data[48] == 0) UpdateTextBlock(txtSetupCompDriveTime, Res2Str("unused"));
            else UpdateTextBlock(txtSetupCompDriveTime, val);

            //50,49				y1s	Int16	압축기 펌프다운 정지시간	0~600	1배율		1	초	0.무시,1~600초
            arr[0] = data[50]; arr[1] = data[49];
            uTemp = BitConverter.ToUInt16(arr, 0);
            // Zero means "unused"; otherwise the value is whole seconds from the unsigned pair at
            // offsets 49 and 50.
            if (uTemp == 0) UpdateTextBlock(txtSetupCompStopTime, Res2Str("unused"));
            else UpdateTextBlock(txtSetupCompStopTime, string.Format("{0}{1}", uTemp, Res2Str("sec")));


            //56, 55			uls	Int16	고온긴급	-40~50	0.1 배율		205	℃			
            arr[0] = data[56]; arr[1] = data[55];
            temp = BitConverter.ToInt16(arr, 0);
            // -411 and lower means "unused", the same special value the high-temperature alarm
            // button passes. 0xFE65 (-411) shows "unused", while 0xFE66 (-410) shows -41.0℃.
            if (temp <= -411) val = Res2Str("unused");
            else val = string.Format("{0:F1}℃", temp * 0.1);
            UpdateTextBlock(txtSetupHighTemperUrgent, val);
            //58, 57				y1s	Int16	저온긴급	-40~50	0.1 배율		191	℃				
            arr[0] = data[58]; arr[1] = data[57];
            // The low-temperature alarm uses the same -411 sentinel and tenth-degree scale.
            temp = BitConverter.ToInt16(arr, 0);
            if (temp <= -411) val = Res2Str("unused");
            else val = string.Format("{0:F1}℃", temp * 0.1);
            UpdateTextBlock(txtSetupLowTemperUrgent, val);
            //64, 63				y1s	Int16	송풍팬 알람시간	0~360	1배율		1	초				
            arr[0] = data[64]; arr[1] = data[63];
            // This field and the next five alarm and sensing times share one rule: an unsigned
            // pair where 0 shows "unused" and anything else is whole seconds.
            uTemp = BitConverter.ToUInt16(arr, 0);
            if (uTemp == 0) val = Res2Str("unused");
            else val = uTemp.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupAirBlowAlarmTime, val);
            //66, 65				y1s	Int16	압축기 동작 출력 알람시간	0~360	1배율		1	초	0.무시,1~360초	110		079E
            arr[0] = data[66]; arr[1] = data[65];
            uTemp = BitConverter.ToUInt16(arr, 0);
            if (uTemp == 0) val = Res2Str("unused");
            else val = uTemp.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupCompAlarmTime, val);
            //68, 67				y1s	Int16	인터락 알람시간	0~360	1배율		1	초	0.무시,1~360초	180		084D
            arr[0] = data[68]; arr[1] = data[67];
            uTemp = BitConverter.ToUInt16(arr, 0);
            if (uTemp == 0) val = Res2Str("unused");
            else val = uTemp.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupINTAlarmTime, val);
            //70, 69				y1s	Int16	OP역상 감시시간	0~360	1배율		1	초	0.무시,1~360초	2		0202
            arr[0] = data[70]; arr[1] = data[69];
            uTemp = BitConverter.ToUInt16(arr, 0);
            if (uTemp == 0) val = Res2Str("unused");
            else val = uTemp.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupOPReverseSensingTime, val);
            //72, 71				y1s	Int16	과냉/문열림  입력 감시시간	0~360	1배율		1	초	0.무시,1~360초	1		0101
            arr[0] = data[72]; arr[1] = data[71];
            uTemp = BitConverter.ToUInt16(arr, 0);
            if (uTemp == 0) val = Res2Str("unused");
            else val = uTemp.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupOverCoolingDoorSensingTime, val);
            //74, 73				y1s	Int16	RM 감시시간	0~360	1배율		1	초	0.무시,1~360초	1		0101
            arr[0] = data[74]; arr[1] = data[73];
            uTemp = BitConverter.ToUInt16(arr, 0);
            if (uTemp == 0) val = Res2Str("unused");
            else val = uTemp.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupRMAlarmTime, val);
            //76				y1s	Byte	입력4  선택	0~1	1배율		1	-	0.OP,1.RP 입력 3의 OP와 RP 선택후 해당 입력에 동작		0000	0		
            if (data[76] == 0) val = "OP";
            else val = Res2Str("rp");
            // The OP/RP choice goes both to the setting text and to txtInput4Name. The
            // reverse-sensing button later uses txtInput4Name as its dialog title.
            UpdateTextBlock(txtSetupInput4, val);
            UpdateTextBlock(txtInput4Name, val);
            //78				y1s	Byte	입력5  선택	0~1	1배율		1	-	※ UC-110-RP: 과냉/문열림1.과냉,0.문열림 UH-110-RP: 문열림/가습1.문열림,0.가습 UH-120-RP: 제습/가습1.제습,0.가습			0000	0		
            if (data[78] == 0) val = Res2Str("supercooling");
            else val = Res2Str("door");
            UpdateTextBlock(txtSetupInput5, val);
            // txtInput5Name also titles the door/supercooling sensing-time dialog, so it follows
            // this byte.
            UpdateTextBlock(txtInput5Name, val);

            // The same byte picks a different label for the DOTitle output caption: humidify for
            // 0, door otherwise.
            if (data[78] == 0) val = Res2Str("humidify");
            else val = Res2Str("door");
            UpdateTextBlock(DOTitle, val);

            //80				y1s	Byte	저압 보정값	-99~99	0.01 배율		1	bar	※ 0.03bar 미만 모델은 미적용			0000	0		
            stemp = (sbyte)data[80];
            // Reinterpreted as a signed byte and shown in tenths of a bar, so 0x05 shows 0.5bar.
            val = string.Format("{0:F1}bar", stemp * 0.1);
            UpdateTextBlock(txtSetupCutDeviation, val);
            //82				y1s	Byte	교체운전	0~1	1배율		1	-	0: 순차교체운전,1: 동시교체운전			0000	0		
            if (data[82] == 0) val = Res2Str("sequencial_switching");
            else val = Res2Str("integral_shift");
            UpdateTextBlock(txtSetupSwitching, val);
            //84				x1s	Byte	송풍팬 혼용정지 시작시간	0~60	1배율		1	분	0.사용 안함,1~60분			15		
            if (data[84] == 0) val = Res2Str("unused");
            else val = data[84].ToString() + Res2Str("minute");
            // Minutes, where 0 shows "unused". The stop-interval field below follows the same
            // rule.
            UpdateTextBlock(txtSetupAirBlowerSwitchingTime, val);
            //86				x1s	Byte	송풍팬 혼용정지 간격	0~60	1배율		1	분	0.사용 안함,1~60분			5		
            if (data[86] == 0) val = Res2Str("unused");
            else val = data[86].ToString() + Res2Str("minute");
            UpdateTextBlock(txtSetupAirBlowerSwitchingStopTime, val);
            //88				x1s	Byte	환풍사용	0~1	1배율		1	(0: 미사용,1: 사용)			0		
            if (data[88] == 0) val = Res2Str("unused");
            else val = Res2Str("used");
            // Any non-zero byte counts as "used", not only 1.
            UpdateTextBlock(txtSetupUseVentilation, val);
            //90, 89				x1s	UInt16	환풍운전 시간	0~360	1배율		1	분	0)사용안함,1~360분			5		
            arr[0] = data[90]; arr[1] = data[89];
            // The pair is read signed here. A value of 0 shows "unused"; otherwise it is whole
            // minutes.
            temp = BitConverter.ToInt16(arr, 0);
            if (temp == 0) val = Res2Str("unused");
            else val = temp.ToString() + Res2Str("minute");
            UpdateTextBlock(txtSetupVentilationRunTime, val);
            //92, 91				x1s	UInt16	환풍정지 시간	0~360	1배율		1	분	0)사용안함,1~360분			15		
            arr[0] = data[92]; arr[1] = data[91];
            temp = BitConverter.ToInt16(arr, 0);
            if (temp == 0) val = Res2Str("unused");
            else val = temp.ToString() + Res2Str("minute");
            UpdateTextBlock(txtSetupVentilationStopTime, val);
            //94				x1s	Byte	가습 사용	0~1	1배율		1	x	0 사용 안함 1 사용		0	
            if (data[94] == 0) val = Res2Str("unused");
            else val = Res2Str("used");
            UpdateTextBlock(txtSetupUseHumi, val);
            //96, 95				x1s	UInt16	가습 운전 시간	0~360	1배율		1	분	0)사용안함,1~360분			5		
            arr[0] = data[96]; arr[1] = data[95];
            // The humidifier run and stop times use the same signed read and zero rule as the
            // ventilation times.
            temp = BitConverter.ToInt16(arr, 0);
            if (temp == 0) val = Res2Str("unused");
            else val = temp.ToString() + Res2Str("minute");
            UpdateTextBlock(txtSetupHumiRunTime, val);
            //98, 97				x1s	UInt16	가습 정지 시간	0~360	1배율		1	분	0)사용안함,1~360분			15		
            arr[0] = data[98]; arr[1] = data[97];
            temp = BitConverter.ToInt16(arr, 0);
            if (temp == 0) val = Res2Str("unused");
            else val = temp.ToString() + Res2Str("minute");
            UpdateTextBlock(txtSetupHumiStopTime, val);

            //100, 99				y1s	Int16	강제 제상	0~2	1배율		1	-	0.1 사이클,1.1일 n회,2.압축기 운전 n시간					
            //                                                      강제제상이 끝나면 0으로 리셋
            arr[0] = data[100]; arr[1] = data[99];
            // 0, 1 and 2 are the three forced-defrost modes, matching the list the defrost-run
            // button offers.
            temp = BitConverter.ToInt16(arr, 0);
            if (temp == 0) val = Res2Str("cycle");
            else if (temp == 1) val = Res2Str("defrost_times");
            else if (temp == 2) val = Res2Str("comp_run_time");
            UpdateTextBlock(txtSetupDefrostingRun, val);
            //102, 101				y1s	Int16	제상 주기 시간	1~24	1배율		1	시간	강제 제상 일시간 주기 만큼 				176		
            arr[0] = data[102]; arr[1] = data[101];
            // Hours, signed and unscaled, with no "unused" case.
            temp = BitConverter.ToInt16(arr, 0);
            val = temp.ToString() + Res2Str("hours");
            UpdateTextBlock(txtSetupDefrostingCycle, val);

            // Passes status byte 104 with bit 0x01 for the power image and 0x02 for the
            // forced-defrost image. These are the same masks the two image click handlers send to
            // address 250.
            SetImagePowerButton(imgPower, data[104], 1);
            SetImageDefrostButton(imgForcedDefrosting, data[104], 2);

            // Warning byte 106 uses all eight bits, one LED each, from the compressor (0x01) up to
            // high pressure (0x80).
            SetLEDForWarning(data[106], 0x01, imgWarnComp);
            SetLEDForWarning(data[106], 0x02, imgWarnAirBlower);
            SetLEDForWarning(data[106], 0x04, imgWarnOP);
            SetLEDForWarning(data[106], 0x08, imgWarnINT);
            SetLEDForWarning(data[106], 0x10, imgWarnOverCooling);
            SetLEDForWarning(data[106], 0x20, imgWarnLowPressure);
            SetLEDForWarning(data[106], 0x40, imgWarnLowPressureSensor);
            SetLEDForWarning(data[106], 0x80, imgWarnHighPressure);

            // Warning byte 105 continues the list with six bits. Bits 0x40 and 0x80 are not read.
            SetLEDForWarning(data[105], 0x01, imgWarnHighPressureSensor);
            SetLEDForWarning(data[105], 0x02, imgWarnTemperSensor);
            SetLEDForWarning(data[105], 0x04, imgWarnHighTemper);
            SetLEDForWarning(data[105], 0x08, imgWarnLowTemper);
            SetLEDForWarning(data[105], 0x10, imgWarnReverse);
            SetLEDForWarning(data[105], 0x20, imgWarnLPUnstable);

            // Output byte 108 drives eight output LEDs. The same bits also drive the animations
            // below.
            SetLEDForSystem(data[108], 0x01, imgOutputAirBlower);
            SetLEDForSystem(data[108], 0x02, imgOutputSV);
            SetLEDForSystem(data[108], 0x04, imgOutputComp);
            SetLEDForSystem(data[108], 0x08, imgOutputDefrostHeater);
            SetLEDForSystem(data[108], 0x10, imgOutputHeater);
            SetLEDForSystem(data[108], 0x20, imgOutputVentilation);
            SetLEDForSystem(data[108], 0x40, imgOutputDoorHumi);
            SetLEDForSystem(data[108], 0x80, imgOutputCondensor1);

            // From byte 110 only bit 0x01 is read, for the second condenser fan.
            SetLEDForSystem(data[110], 0x01, imgOutputCondensor2);

            // Defrost animates when either the defrost heater bit (0x08) or the heater bit (0x10)
            // is set.
            if ((data[108] & 0x8) > 0 || (data[108] & 0x10) > 0)
                UpdateAnimation(this.ani, "Defrost", true);
            else
                UpdateAnimation(this.ani, "Defrost", false);

            // The solenoid valve bit 0x02 also feeds the pipe animation below.
            if ((data[108] & 0x2) > 0)
                UpdateAnimation(this.ani, "SolenoidValve", true);
            else
                UpdateAnimation(this.ani, "SolenoidValve", false);

            // Compressor and condenser animate together from the single compressor bit 0x04.
            if ((data[108] & 0x4) > 0)
            {
                UpdateAnimation(this.ani, "Compressor", true);
                UpdateAnimation(this.ani, "Condensor", true);
            }
            else
            {
                UpdateAnimation(this.ani, "Compressor", false);
                UpdateAnimation(this.ani, "Condensor", false);
            }

            // The pipe runs if either the valve or the compressor is on. For example, 0x06 turns
            // on valve, compressor, condenser and pipe, and leaves defrost and evaporator off.
            if ((data[108] & 0x2) > 0 || (data[108] & 0x4) > 0)
                UpdateAnimation(this.ani, "Pipe", true);
            else
                UpdateAnimation(this.ani, "Pipe", false);

            // The evaporator follows the air blower bit 0x01.
            if ((data[108] & 0x1) > 0)
                UpdateAnimation(this.ani, "Evaporator", true);
            else
                UpdateAnimation(this.ani, "Evaporator", false);

            //114, 113				y1s	Int16	현재 온도 값	-400~800	0.01 배율		1	℃					
            arr[0] = data[114]; arr[1] = data[113];
            // The live temperature is a signed pair in tenths, decoded like the setpoint at
            // offsets 3 and 4.
            temp = BitConverter.ToInt16(arr, 0);
            val = string.Format("{0:F1}℃", temp * 0.1);
            UpdateTextBlock(txtCurTemper, val);
            //116, 115				y1s	Int16	고압 상태 값	100~500	0.01 배율		1	bar					
            if (data[130] > 0)
            {
                // The high-pressure reading is decoded and its row shown only when sensor flag
                // byte 130 is non-zero. Otherwise the row collapses and the old text stays hidden
                // in it. The same byte sets the HP sensor "used/unused" text further down.
                arr[0] = data[116]; arr[1] = data[115];
                temp = BitConverter.ToInt16(arr, 0);
                val = string.Format("{0:F1}bar", temp * 0.1);
                UpdateTextBlock(txtCurHighPressure, val);

                ShowSensorRowDefinition(this.rdfHP, true);
            }
            else
            {
                ShowSensorRowDefinition(this.rdfHP, false);
            }

            //118, 117				y1s	Int16	저압 상태 값	-10~100	0.01 배율		1	bar
            if (data[132] > 0)
            {
                // The low-pressure reading depends on sensor flag byte 132 in the same way, and
                // its row collapses when the flag is 0.
                arr[0] = data[118]; arr[1] = data[117];
                temp = BitConverter.ToInt16(arr, 0);
                val = string.Format("{0:F1}bar", temp * 0.1);
                UpdateTextBlock(txtCurLowPressure, val);

                ShowSensorRowDefinition(this.rdfLP, true);
            }
            else
            {
                ShowSensorRowDefinition(this.rdfLP, false);
            }

            //120, 119				y4h	UInt16	압축기 누적시간	0~9000	1배율		1	시간			245		
            arr[0] = data[120]; arr[1] = data[119];
            // Accumulated hours are unsigned and unscaled: data[119]=0x01 and data[120]=0x2C show
            // 300 followed by the hours word. The heater and both condenser fan counters below are
            // read the same way.
            uTemp = BitConverter.ToUInt16(arr, 0);
            val = uTemp.ToString() + Res2Str("hours");
            UpdateTextBlock(txtCompAccumTime, val);

            //122, 121				y4h	UInt16	히터 누적시간 X 2	0~9000	1배율		1	시간			241		
            arr[0] = data[122]; arr[1] = data[121];
            uTemp = BitConverter.ToUInt16(arr, 0);
            val = uTemp.ToString() + Res2Str("hours");
            UpdateTextBlock(txtHeatingAccumTime, val);

            //124, 123				y4h	UInt16	응축팬1 누적시간	0~9000	1배율		1	시간					
            arr[0] = data[124]; arr[1] = data[123];
            uTemp = BitConverter.ToUInt16(arr, 0);
            val = uTemp.ToString() + Res2Str("hours");
            UpdateTextBlock(txtCondensorFan1AccumTime, val);

            //126, 125				y4h	UInt16	응축팬2 누적시간	0~9000	1배율		1	시간			181		
            arr[0] = data[126]; arr[1] = data[125];
            uTemp = BitConverter.ToUInt16(arr, 0);
            val = uTemp.ToString() + Res2Str("hours");
            UpdateTextBlock(txtCondensorFan2AccumTime, val);

            //128, 127				y2ys	Int16	비례제어 보정	-50~50	1배율		1	%					
            arr[0] = data[128]; arr[1] = data[127];
            // A signed whole percent with no scaling, so 0xFFF6 shows -10%.
            temp = BitConverter.ToInt16(arr, 0);
            UpdateTextBlock(txtSetupProportionCal, string.Format("{0}%", temp));

            //130, 129,				uls	Byte	고측센서 유무	0~1	1배율		1	-							0: 고압센서 미장착,1: 고압센서 장착
            if (data[130] > 0) UpdateTextBlock(txtSetupUseHPSensor, Res2Str("used"));
            else UpdateTextBlock(txtSetupUseHPSensor, Res2Str("unused"));
            //132, 131				uls	Byte	저측센서 유무	0~1	1배율		1	-							0: 저압센서 미장착,1: 저압센서 장착
            if (data[132] > 0) UpdateTextBlock(txtSetupUseLPSensor, Res2Str("used"));
            else UpdateTextBlock(txtSetupUseLPSensor, Res2Str("unused"));

            //
            // 원격정지(외부정지) 기능 추가
            //
            if (data[134] > 0)
            {
                // While byte 134 is non-zero the timer is only switched on if it is off, so
                // repeated frames do not touch a running blink.
                if (tFlickerRemoteStop.IsEnabled == false)
                    tFlickerRemoteStop.IsEnabled = true;
            }
            else
            {
                // When remote stop clears, the timer stops and the label is hidden, so the blink
                // never ends on its visible phase.
                tFlickerRemoteStop.IsEnabled = false;
                this.ShowControl(this.txtRemoteStop, false);
            }
            // Byte 52 picks the input-6 label: 0 is RM, 1 is defrost, and any other value shows
            // the fixed text "Unknown". txtInput6Name also titles the RM alarm-time dialog.
            if (data[52] == 0) val = "RM";
            else if (data[52] == 1) val = Res2Str("defrost");
            else val = "Unknown";
            UpdateTextBlock(txtInput6Name, val);
            UpdateTextBlock(txtSetupInput6, val);
            // This field is read through the helper by address, not by fixed offset. Address 284
            // is the same number the pump-delay button writes, and 0 shows "unused".
            UInt16 temp2 = (UInt16)Util.CalAddress.mGetConverterAddrToUInt16(data, 284);
            if (temp2 == 0)
                val = Res2Str("unused");
            else
                val = string.Format("{0}{1}", temp2, Res2Str("sec"));
            UpdateTextBlock(txtSetupDefrostingPumpDelay, val);
            // Address 285 is the one the fuzzy-delay button writes. It uses the same
            // zero-means-unused rule.
            temp2 = (UInt16)Util.CalAddress.mGetConverterAddrToUInt16(data, 285);
            if (temp2 == 0)
                val = Res2Str("unused");
            else
                val = string.Format("{0}{1}", temp2, Res2Str("sec"));
            UpdateTextBlock(txtSetupDefrostingNFuzzyDelay, val);

            // Only runs while the schedule dialog is open, so every frame that arrives then
            // refreshes the chart.
            if( defrostScheduleWnd != null )
            {
                // Passes the low bytes stored at addresses 286 and 287 as the chart's current
                // time.
                defrostScheduleWnd.scheduleChart.SetCurrentTime(Util.CalAddress.mGetConverterAddrToLowByte(data, 286), Util.CalAddress.mGetConverterAddrToLowByte(data, 287));

                // Slot n takes its first value from address 265+n and its second from 274+n. These
                // are the same pairs SetDefrostTimeForDWController writes. Every slot also gets
                // the value at 207, the address the defrost-time button writes.
                defrostScheduleWnd.scheduleChart.SetDefrostTime(1, Util.CalAddress.mGetConverterAddrToLowByte(data, 266), Util.CalAddress.mGetConverterAddrToLowByte(data, 275), Util.CalAddress.mGetConverterAddrToUInt16(data, 207));
                defrostScheduleWnd.scheduleChart.SetDefrostTime(2, Util.CalAddress.mGetConverterAddrToLowByte(data, 267), Util.CalAddress.mGetConverterAddrToLowByte(data, 276), Util.CalAddress.mGetConverterAddrToUInt16(data, 207));
                defrostScheduleWnd.scheduleChart.SetDefrostTime(3, Util.CalAddress.mGetConverterAddrToLowByte(data, 268), Util.CalAddress.mGetConverterAddrToLowByte(data, 277), Util.CalAddress.mGetConverterAddrToUInt16(data, 207));
                defrostScheduleWnd.scheduleChart.SetDefrostTime(4, Util.CalAddress.mGetConverterAddrToLowByte(data, 269), Util.CalAddress.mGetConverterAddrToLowByte(data, 278), Util.CalAddress.mGetConverterAddrToUInt16(data, 207));
                defrostScheduleWnd.scheduleChart.SetDefrostTime(5, Util.CalAddress.mGetConverterAddrToLowByte(data, 270), Util.CalAddress.mGetConverterAddrToLowByte(data, 279), Util.CalAddress.mGetConverterAddrToUInt16(data, 207));
                defrostScheduleWnd.scheduleChart.SetDefrostTime(6, Util.CalAddress.mGetConverterAddrToLowByte(data, 271), Util.CalAddress.mGetConverterAddrToLowByte(data, 280), Util.CalAddress.mGetConverterAddrToUInt16(data, 207));
                defrostScheduleWnd.scheduleChart.SetDefrostTime(7, Util.CalAddress.mGetConverterAddrToLowByte(data, 272), Util.CalAddress.mGetConverterAddrToLowByte(data, 281), Util.CalAddress.mGetConverterAddrToUInt16(data, 207));
                defrostScheduleWnd.scheduleChart.SetDefrostTime(8, Util.CalAddress.mGetConverterAddrToLowByte(data, 273), Util.CalAddress.mGetConverterAddrToLowByte(data, 282), Util.CalAddress.mGetConverterAddrToUInt16(data, 207));
                defrostScheduleWnd.scheduleChart.SetDefrostTime(9, Util.CalAddress.mGetConverterAddrToLowByte(data, 274), Util.CalAddress.mGetConverterAddrToLowByte(data, 283), Util.CalAddress.mGetConverterAddrToUInt16(data, 207));
            }
         }

        /// <summary>
        /// Each setup button follows one pattern: a range text, a controller address, and a scale.
        /// The scale 10.0 undoes UpdateUI's 0.1 factor, and 1 means whole units.
        /// </summary>
        private void btnSetupTemper_Click(object sender, RoutedEventArgs e)
        {
            string desc = string.Format("{0}: -40.0~40.0℃", Res2Str("range"));
            // Address 200 with scale 10.0 matches the temperature setpoint UpdateUI shows in
            // tenths, limited here to -40.0 to 40.0.
            SetupControllerValue(Res2Str("set_temp"), txtSetupTemper.Text, "℃", 200, 10.0, desc, -40.0, 40.0);
        }

        private void btnSetupCoolingDeviation_Click(object sender, RoutedEventArgs e)
        {
            string desc = string.Format("{0}: 0.1~9.9℃", Res2Str("range"));
            // Address 201 holds the cooling deviation, edited in tenths from 0.1 to 9.9.
            SetupControllerValue(Res2Str("cooling_dev"), txtSetupCoolingDeviation.Text, "℃", 201, 10, desc, 0.1, 9.9);
        }

        private void btnSetupHeatingDeviation_Click(object sender, RoutedEventArgs e)
        {
            //unused 설정시 0을 force하면 controller 값 0과 과 같이 달라 unused 설정이 된후 설정을 바꿀수 없음
            //정상동작 하는 controller에서 통신하여 8번지를 active하도록 함
            string desc = string.Format("{0}: 0.1~9.9℃", Res2Str("range"));
            // The matched-value variant adds a special raw value (0 here) shown as "unused". Its
            // last argument is true when recent_data[2], the current value at address 202, already
            // equals that value.
            SetupControllerValue_SingleMatchedValue(Res2Str("heating_dev"), txtSetupHeatingDeviation.Text, "℃", 202, 10, desc, 0.1, 9.9, true, 0, Res2Str("unused"), (controller.recent_data[2] == 0));
        }

        private void btnSetupHighPressure_Click(object sender, RoutedEventArgs e)
        {
            string desc = string.Format("{0}: 10.0~50.0bar", Res2Str("range"));
            // This variant takes the controller explicitly and has no "unused" option. The
            // high-pressure range 10.0 to 50.0 is edited in tenths at address 203.
            ParameterSetupControllerValue(this.controller, Res2Str("set_hp"), txtSetupHighPressure.Text, "bar", 203, 10.0, desc, 10.0, 50.0);
        }

        private void btnSetupDeviation_Click(object sender, RoutedEventArgs e)
        {
            string desc = string.Format("{0}: 0.1~9.9bar", Res2Str("range"));
            ParameterSetupControllerValue(this.controller, Res2Str("set_dev"), txtSetupDeviation.Text, "bar", 204, 10.0, desc, 0.1, 9.9);
        }

        private void btnSetupCutLowPressure_Click(object sender, RoutedEventArgs e)
        {
            string desc = string.Format("{0}: -1.0~10.0bar", Res2Str("range"));
            // The special value -11 matches the threshold UpdateUI uses to show "unused" for the
            // low-pressure cut.
            SetupControllerValue_SingleMatchedValue(Res2Str("lp_cut"), txtSetupCutLowPressure.Text, "bar", 205, 10, desc, -1.0, 10.0, true, -11, Res2Str("unused"), (controller.recent_data[5] == -11));
        }

        private void btnSetupDefrosting_Click(object sender, RoutedEventArgs e)
        {
            //_TE_387000	제상횟수
            string desc = string.Format("{0}: 1~9{1}", Res2Str("range"), Res2Str("count"));
            // The count is edited in whole units from 1 to 9. It passes false where most
            // matched-value siblings pass true.
            SetupControllerValue_SingleMatchedValue(Res2Str("set_defrost"), txtSetupDefrosting.Text, Res2Str("count"), 206, 1, desc, 1.0, 9.0, false, 0, Res2Str("unused"), (controller.recent_data[6] == 0)); //TE_360000	제상횟수
        }

        private void btnSetupDefrostingTime_Click(object sender, RoutedEventArgs e)
        {
            string desc = string.Format("{0}: 1~360{1}", Res2Str("range"), Res2Str("minute"));
            // Address 207 is also the value UpdateUI passes to every schedule slot in the chart.
            SetupControllerValue(Res2Str("defrost_time"), txtSetupDefrostingTime.Text, Res2Str("minute"), 207, 1, desc, 1.0, 360.0); //TE_368000	제상시간
        }

        private void btnSetupDefrostingType_Click(object sender, RoutedEventArgs e)
        {
            //_TE_386000	제상타입
            SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("natural"));
            items.Add(2, Res2Str("heater"));
            items.Add(3, Res2Str("hotgas"));
            items.Add(4, Res2Str("water_defrosting"));
            // The list dialog starts from recent_data[8], the current value at address 208. Its
            // item numbers are the raw values UpdateUI maps back to the same labels.
            SetupControllerListValue(Res2Str("defrost_type"), controller.recent_data[8], 208, false, items);
        }

        private void btnSetupDefrostingNCoolingDelay_Click(object sender, RoutedEventArgs e)
        {
            string desc = string.Format("{0}: 0~600{1}", Res2Str("range"), Res2Str("sec"));
            // 0 seconds is allowed here through the plain variant, since this delay has no
            // "unused" meaning.
            SetupControllerValue(Res2Str("cooling_delay_after_defrost"), txtSetupDefrostingNCoolingDelay.Text, Res2Str("sec"), 209, 1, desc, 0.0, 600.0);
        }

        private void btnSetupDefrostingNAirBlowDelay_Click(object sender, RoutedEventArgs e)
        {
            string desc = string.Format("{0}: 0~600{1}", Res2Str("range"), Res2Str("sec"));
            // The air-blow delay after defrost also accepts 0 to 600 seconds at address 210.
            SetupControllerValue(Res2Str("airblow_delay_after_defrost"), txtSetupDefrostingNAirBlowDelay.Text, Res2Str("sec"), 210, 1, desc, 0.0, 600.0);
        }

        private void btnSetupTemperCal_Click(object sender, RoutedEventArgs e)
        {
            string desc = string.Format("{0}: -9.9~9.9℃", Res2Str("range"));
            // Addresses 211 to 213 hold the three calibrations, each edited in tenths from -9.9 to
            // 9.9.
            ParameterSetupControllerValue(this.controller, Res2Str("temper_cal"), txtSetupTemperCal.Text, "℃", 211, 10.0, desc, -9.9, 9.9);
        }

        private void btnSetupHPCal_Click(object sender, RoutedEventArgs e)
        {
            string desc = string.Format("{0}: -9.9~9.9bar", Res2Str("range"));
            ParameterSetupControllerValue(this.controller, Res2Str("hp_cal"), txtSetupHPCal.Text, "bar", 212, 10.0, desc, -9.9, 9.9);
        }

        private void btnSetupLowPressureCal_Click(object sender, RoutedEventArgs e)
        {
            string desc = string.Format("{0}: -9.9~9.9bar", Res2Str("range"));
            ParameterSetupControllerValue(this.controller, Res2Str("lp_cal"), txtSetupLowPressureCal.Text, "bar", 213, 10.0, desc, -9.9, 9.9);
        }

        private void btnSetupReturnPowerCut_Click(object sender, RoutedEventArgs e)
        {
            string desc = string.Format("{0}: 1~100{1}", Res2Str("range"), Res2Str("sec"));
            // Zero is the "unused" value here, matching UpdateUI's zero test on byte 32.
            SetupControllerValue_SingleMatchedValue(Res2Str("outage_recovery"), txtSetupReturnPowerCut.Text, Res2Str("sec"), 214, 1, desc, 1.0, 100.0, true, 0, Res2Str("unused"), (controller.recent_data[14] == 0));
        }

        private void btnSetupStopDelay_Click(object sender, RoutedEventArgs e)
        {
            string desc = string.Format("{0}: 1~100{1}", Res2Str("range"), Res2Str("sec"));
            // Stop delay, with the same zero-means-unused rule at address 215.
            SetupControllerValue_SingleMatchedValue(Res2Str("stop_delay"), txtSetupStopDelay.Text, Res2Str("sec"), 215, 1, desc, 1.0, 100.0, true, 0, Res2Str("unused"), (controller.recent_data[15] == 0));
        }

        private void btnSetupLPUrgent_Click(object sender, RoutedEventArgs e)
        {
            string desc = string.Format("{0}: -1.0~10.0bar", Res2Str("range"));
            // The low-pressure alarm also uses -11 as its unused value, matching UpdateUI.
            SetupControllerValue_SingleMatchedValue(Res2Str("lp_alarm"), txtSetupLPUrgent.Text, "bar", 216, 10, desc, -1.0, 10.0, true, -11, Res2Str("unused"), (controller.recent_data[16] == -11));
        }

        private void btnSetupLPUrgentDelay_Click(object sender, RoutedEventArgs e)
        {
            string desc = string.Format("{0}: 0~600{1}", Res2Str("range"), Res2Str("sec"));
            // A plain whole-second value from 0 to 600, with no "unused" option.
            ParameterSetupControllerValue(this.controller, Res2Str("lp_alarm_delay"), txtSetupLPUrgentDelay.Text, Res2Str("sec"), 217, 1, desc, 0.0, 600.0);
        }

        private void btnSetupHPUrgent_Click(object sender, RoutedEventArgs e)
        {
            string desc = string.Format("{0}: -1.0~50.0bar", Res2Str("range"));
            // The high-pressure alarm allows -1.0 to 50.0 in tenths, with -11 as "unused".
            SetupControllerValue_SingleMatchedValue(Res2Str("hp_alarm"), txtSetupHPUrgent.Text, "bar", 218, 10, desc, -1.0, 50.0, true, -11, Res2Str("unused"), (controller.recent_data[18] == -11));
        }

        private void btnSetupLPUnstableCount_Click(object sender, RoutedEventArgs e)
        {
            string desc = string.Format("{0}: 1~20{1}", Res2Str("range"), Res2Str("count"));
            // A count from 1 to 20, where 0 is "unused".
            SetupControllerValue_SingleMatchedValue(Res2Str("lp_unstable"), txtSetupLPUnstableCount.Text, Res2Str("count"), 219, 1, desc, 1.0, 20.0, true, 0, Res2Str("unused"), (controller.recent_data[19] == 0));
        }

        private void btnSetupStep_Click(object sender, RoutedEventArgs e)
        {
            //_TE_370000	단

            SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();
            items.Add(1, Res2Str("step1"));
            items.Add(2, Res2Str("step2"));
            items.Add(3, Res2Str("proportion"));
            // List values 1 to 3. UpdateUI shows values up to 2 as a step count and 3 as
            // proportional control.
            SetupControllerListValue(Res2Str("step"), controller.recent_data[20], 220, true, items);
        }

        private void btnSetupAirBlowType_Click(object sender, RoutedEventArgs e)
        {
            //_TE_371000	송풍팬동작
            SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();
            items.Add(0, Res2Str("manual"));
            items.Add(1, Res2Str("auto"));
            items.Add(2, Res2Str("mixing"));
            // Items 0 to 2 match UpdateUI's manual, auto and mixing labels.
            SetupControllerListValue(Res2Str("airblow_type"), controller.recent_data[21], 221, false, items);
        }

        private void btnSetupCompDriveTime_Click(object sender, RoutedEventArgs e)
        {
            //_TE_372000	압축기 drive 지연시간
            string desc = string.Format("{0}: 1~100{1}", Res2Str("range"), Res2Str("sec"));
            // Zero is "unused", the same test UpdateUI applies to byte 48.
            SetupControllerValue_SingleMatchedValue(Res2Str("comp_start_delay"), txtSetupCompDriveTime.Text, Res2Str("sec"), 222, 1, desc, 1.0, 100.0, true, 0, Res2Str("unused"), (controller.recent_data[22] == 0));
        }

        private void btnSetupCompStopTime_Click(object sender, RoutedEventArgs e)
        {
            //_TE_460000	압축기 펌프다운 정지시간
            string desc = string.Format("{0}: 1~600{1}", Res2Str("range"), Res2Str("sec"));
            // The pump-down stop time is limited to 1 to 600 seconds, with 0 as "unused".
            SetupControllerValue_SingleMatchedValue(Res2Str("pump_down"), txtSetupCompStopTime.Text, Res2Str("sec"), 223, 1, desc, 1.0, 600.0, true, 0, Res2Str("unused"), (controller.recent_data[23] == 0));
        }

        private void btnSetupInput6_Click(object sender, RoutedEventArgs e)
        {
            //_TE_388000	입력6 선택
            SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();
            items.Add(0, "RM");
            items.Add(1, Res2Str("defrost"));
            // Items 0 and 1 match the RM and defrost labels UpdateUI shows for byte 52.
            SetupControllerListValue(Res2Str("input_6"), controller.recent_data[24], 224, true, items);
        }

        private void btnSetupHighTemperUrgent_Click(object sender, RoutedEventArgs e)
        {
            //_TE_464000	고온 긴급
            string desc = string.Format("{0}: -40.0~50.0℃", Res2Str("range"));
            // -411 is the "unused" value, the same threshold UpdateUI applies to the
            // high-temperature alarm.
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_high_temper"), txtSetupHighTemperUrgent.Text, "℃", 226, 10, desc, -40.0, 50.0, true, -411, Res2Str("unused"), (controller.recent_data[26] == -411));
        }

        private void btnSetupLowTemperUrgent_Click(object sender, RoutedEventArgs e)
        {
            //_TE_465000	저온 긴급
            string desc = string.Format("{0}: -40.0~50.0℃", Res2Str("range"));
            // The low-temperature alarm uses the same -411 special value.
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_low_temper"), txtSetupLowTemperUrgent.Text, "℃", 227, 10, desc, -40.0, 50.0, true, -411, Res2Str("unused"), (controller.recent_data[27] == -411));
        }
        
        private void btnSetupAirBlowAlarmTime_Click(object sender, RoutedEventArgs e)
        {
            string desc = string.Format("{0}: 1~360{1}", Res2Str("range"), Res2Str("sec"));
            // Addresses 230 to 235 are alarm and sensing times from 1 to 360 seconds, each with 0
            // as "unused".
            SetupControllerValue_SingleMatchedValue(Res2Str("air_blow_alarm_time"), txtSetupAirBlowAlarmTime.Text, Res2Str("sec"), 230, 1, desc, 1.0, 360.0, true, 0, Res2Str("unused"), (controller.recent_data[30] == 0));
        }

        private void btnSetupCompAlarmTime_Click(object sender, RoutedEventArgs e)
        {
            string desc = string.Format("{0}: 1~360{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_time_comp"), txtSetupCompAlarmTime.Text, Res2Str("sec"), 231, 1, desc, 1.0, 360.0, true, 0, Res2Str("unused"), (controller.recent_data[31] == 0));
        }

        private void btnSetupINTAlarmTime_Click(object sender, RoutedEventArgs e)
        {
            string desc = string.Format("{0}: 1~360{1}", Res2Str("range"), Res2Str("sec"));
            SetupControllerValue_SingleMatchedValue(Res2Str("int_alarm_time"), txtSetupINTAlarmTime.Text, Res2Str("sec"), 232, 1, desc, 1.0, 360.0, true, 0, Res2Str("unused"), (controller.recent_data[32] == 0));
        }

        private void btnSetupOPReverseSensingTime_Click(object sender, RoutedEventArgs e)
        {
            string desc = string.Format("{0}: 1~360{1}", Res2Str("range"), Res2Str("sec"));
            // The dialog title is taken from txtInput4Name, so it follows the OP/RP choice
            // UpdateUI last showed.
            SetupControllerValue_SingleMatchedValue(txtInput4Name.Text, txtSetupOPReverseSensingTime.Text, Res2Str("sec"), 233, 1, desc, 1.0, 360.0, true, 0, Res2Str("unused"), (controller.recent_data[33] == 0));  //#CATEGORY#의 역상 체크시간
        }

        private void btnSetupOverCoolingDoorSensingTime_Click(object sender, RoutedEventArgs e)
        {
            //_TE_473000	과냉/문열림센서 체크시간
            string desc = string.Format("{0}: 1~360{1}", Res2Str("range"), Res2Str("sec"));
            // Titled by txtInput5Name, which follows the supercooling/door choice from byte 78.
            SetupControllerValue_SingleMatchedValue(txtInput5Name.Text, txtSetupOverCoolingDoorSensingTime.Text, Res2Str("sec"), 234, 1, desc, 1.0, 360.0, true, 0, Res2Str("unused"), (controller.recent_data[34] == 0));  //#CATEGORY#의 체크시간
        }

        private void btnSetupRMAlarmTime_Click(object sender, RoutedEventArgs e)
        {
            string desc = string.Format("{0}: 1~360{1}", Res2Str("range"), Res2Str("sec"));
            // Titled by txtInput6Name, which follows the RM/defrost choice from byte 52.
            SetupControllerValue_SingleMatchedValue(txtInput6Name.Text, txtSetupRMAlarmTime.Text, Res2Str("sec"), 235, 1, desc, 1.0, 360.0, true, 0, Res2Str("unused"), (controller.recent_data[35] == 0));  //#CATEGORY#의 체크시간
        }

        private void btnSetupInput4_Click(object sender, RoutedEventArgs e)
        {
            //_TE_475000	입력4 선택
            SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();
            items.Add(0, "OP");
            items.Add(1, Res2Str("rp"));
            // Item 0 is the literal "OP", matching the text UpdateUI shows when byte 76 is 0.
            SetupControllerListValue(Res2Str("input_4"), controller.recent_data[36], 236, true, items);
        }

        private void btnSetupInput5_Click(object sender, RoutedEventArgs e)
        {
            //_TE_476000	입력5 선택
            SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();
            items.Add(0, Res2Str("supercooling"));
            items.Add(1, Res2Str("door"));
            // Items 0 and 1 match the supercooling and door labels UpdateUI shows.
            SetupControllerListValue(Res2Str("input_5"), controller.recent_data[37], 237, true, items);
        }

        private void btnSetupCutDeviation_Click(object sender, RoutedEventArgs e)
        {
            //_TE_478000	저압 보정값
            string desc = string.Format("{0}: 0.1~9.9bar", Res2Str("range"));
            // Edited in tenths at address 238, matching UpdateUI's 0.1 factor for byte 80.
            ParameterSetupControllerValue(this.controller, Res2Str("cut_dev"), txtSetupCutDeviation.Text, "bar", 238, 10.0, desc, 0.1, 9.9);
        }

        private void btnSetupSwitching_Click(object sender, RoutedEventArgs e)
        {
            //_TE_479000	교체운전
            SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();
            items.Add(0, Res2Str("sequencial_switching"));
            items.Add(1, Res2Str("integral_shift"));
            // Items 0 and 1 match the switching labels UpdateUI shows for byte 82.
            SetupControllerListValue(Res2Str("switching_op"), controller.recent_data[39], 239, true, items);
        }

        private void btnSetupAirBlowerSwitchingTime_Click(object sender, RoutedEventArgs e)
        {
            //_TE_480000	송풍팬 혼용정지 시작시간
            string desc = string.Format("{0}: 1~60{1}", Res2Str("range"), Res2Str("minute"));
            // Minutes from 1 to 60, with 0 as "unused". This and the other minute-based matched
            // values pass false for the flag that most second-based ones pass true.
            SetupControllerValue_SingleMatchedValue(Res2Str("air_blower_mixing_start_time"), txtSetupAirBlowerSwitchingTime.Text, Res2Str("minute"), 240, 1, desc, 1.0, 60.0, false, 0, Res2Str("unused"), (controller.recent_data[40] == 0));
        }

        private void btnSetupAirBlowerSwitchingStopTime_Click(object sender, RoutedEventArgs e)
        {
            //_TE_481000	송풍팬 혼용정지 간격
            string desc = string.Format("{0}: 1~60{1}", Res2Str("range"), Res2Str("minute"));
            SetupControllerValue_SingleMatchedValue(Res2Str("air_blower_mixing_stop_time"), txtSetupAirBlowerSwitchingStopTime.Text, Res2Str("minute"), 241, 1, desc, 1.0, 60.0, false, 0, Res2Str("unused"), (controller.recent_data[41] == 0));
        }

        private void btnSetupUseVentilation_Click(object sender, RoutedEventArgs e)
        {
            //_TE_482000	환풍사용
            SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("used"));
            // Items 0 and 1 match UpdateUI's unused and used labels for byte 88.
            SetupControllerListValue(Res2Str("enable_ventilation"), controller.recent_data[42], 242, false, items);
        }

        private void btnSetupVentilationRunTime_Click(object sender, RoutedEventArgs e)
        {
            //_TE_483000	환풍운전 시간
            string desc = string.Format("{0}: 1~360{1}", Res2Str("range"), Res2Str("minute"));
            // Run and stop times are whole minutes from 1 to 360, with 0 as "unused".
            SetupControllerValue_SingleMatchedValue(Res2Str("ventilation_run_time"), txtSetupVentilationRunTime.Text, Res2Str("minute"), 243, 1, desc, 1.0, 360.0, false, 0, Res2Str("unused"), (controller.recent_data[43] == 0));
        }

        private void btnSetupVentilationStopTime_Click(object sender, RoutedEventArgs e)
        {
            //_TE_484000	환풍정지 시간
            string desc = string.Format("{0}: 1~360{1}", Res2Str("range"), Res2Str("minute"));
            SetupControllerValue_SingleMatchedValue(Res2Str("ventilation_stop_time"), txtSetupVentilationStopTime.Text, Res2Str("minute"), 244, 1, desc, 1.0, 360.0, false, 0, Res2Str("unused"), (controller.recent_data[44] == 0));
        }

        private void btnSetupUseHumi_Click(object sender, RoutedEventArgs e)
        {
            //_TE_485000	가습 사용
            SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("used"));
            // Humidifier on/off at address 245, using the same unused and used pair as
            // ventilation.
            SetupControllerListValue(Res2Str("enable_humidify"), controller.recent_data[45], 245, false, items);
        }

        private void btnSetupHumiRunTime_Click(object sender, RoutedEventArgs e)
        {
            //_TE_486000	가습 운전시간
            string desc = string.Format("{0}: 1~360{1}", Res2Str("range"), Res2Str("minute"));
            // The humidifier run and stop times repeat the ventilation time pattern at addresses
            // 246 and 247.
            SetupControllerValue_SingleMatchedValue(Res2Str("humidify_run_time"), txtSetupHumiRunTime.Text, Res2Str("minute"), 246, 1, desc, 1.0, 360.0, false, 0, Res2Str("unused"), (controller.recent_data[46] == 0));
        }

        private void btnSetupHumiStopTime_Click(object sender, RoutedEventArgs e)
        {
            //_TE_487000	가습 정지 시간
            string desc = string.Format("{0}: 1~360{1}", Res2Str("range"), Res2Str("minute"));
            SetupControllerValue_SingleMatchedValue(Res2Str("humidify_stop_time"), txtSetupHumiStopTime.Text, Res2Str("minute"), 247, 1, desc, 1.0, 360.0, false, 0, Res2Str("unused"), (controller.recent_data[47] == 0));
        }
        
        private void btnSetupProportionCal_Click(object sender, RoutedEventArgs e)
        {
            //_TE_498000	비례제어 보정
            string desc = string.Format("{0}: -50~50%", Res2Str("range"));
            // Proportional-control correction at address 262, in whole percent with scale 1.0.
            ParameterSetupControllerValue(this.controller, Res2Str("proportion_cal"), txtSetupProportionCal.Text, "%", 262, 1.0, desc, -50.0, 50.0);
        }

        private void btnSetupUseHPSensor_Click(object sender, RoutedEventArgs e)
        {
            //_TE_668000	고압센서 유무
            SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("used"));
            // Address 263 is the high-pressure sensor flag, which UpdateUI also uses to show or
            // collapse the live pressure row.
            SetupControllerListValue(Res2Str("hp_sensor"), controller.recent_data[63], 263, true, items);
        }

        private void btnSetupUseLPSensor_Click(object sender, RoutedEventArgs e)
        {
            //_TE_669000	저압센서 유무
            SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("used"));
            // Address 264 is the low-pressure sensor flag, which likewise controls the
            // low-pressure row.
            SetupControllerListValue(Res2Str("lp_sensor"), controller.recent_data[64], 264, true, items);
        }

        /// <summary>
        /// Checks for a missing controller before reading recent_data.
        /// </summary>
        private void imgPower_MouseUp(object sender, MouseButtonEventArgs e)
        {
            if (this.controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }
            // Sends address 250 with the current value from recent_data[50] and mask 0x01. That is
            // the bit UpdateUI passes for the power image.
            SetupChangePowerValue(250, (ushort)controller.recent_data[50], 0x01); //250	운전버튼	x1s_b0	Bit	전원 on/off 원격조작
        }

        private void imgForcedDefrosting_MouseUp(object sender, MouseButtonEventArgs e)
        {
            if (this.controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }

            // Same address and current value as the power button, but with mask 0x02, the
            // forced-defrost bit.
            SetupChangeDefrostValue(250, (ushort)controller.recent_data[50], 0x02); //250	운전버튼
        }

        private void btnSetupDefrostingSchedule_Click(object sender, RoutedEventArgs e)
        {
            // The schedule can only be edited while the controller is not running.
            if (controller.IsRunning == true)
            {
                MessageBox.Show(Res2Str("cant_change_on_running"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }

            // A new window is built for each click, so schedule state is not kept between opens.
            defrostScheduleWnd = new SetupWindows.ScheduleChartWnd();
            defrostScheduleWnd.scheduleChart.IsUsedSchedule10 = false;
            defrostScheduleWnd.scheduleChart.eqpNo = 0;
            defrostScheduleWnd.scheduleChart.converterID = controller.ConverterID;
            defrostScheduleWnd.scheduleChart.controllerID = controller.ID;
            defrostScheduleWnd.scheduleChart.SetControllerName(controller.Name);
            // Schedule edits come back through ChangeDefrostTime as a byte buffer.
            defrostScheduleWnd.scheduleChart.SetDefrostTimeForDWControllerHandler += ChangeDefrostTime;
            defrostScheduleWnd.Owner = XProtocolManager.Instance().Owner;
            // ShowDialog blocks until the window closes. During that time the field is non-null
            // and UpdateUI keeps the chart live.
            defrostScheduleWnd.ShowDialog();
            // Clearing the field stops UpdateUI from writing into a closed window.
            defrostScheduleWnd = null;
        }

        /// <summary>
        /// Buffer layout: bytes 0 and 1 hold the converter id, byte 2 the controller id, byte 3 the
        /// equipment number, and bytes 4 to 6 the slot, hour and minute. At least seven bytes are
        /// needed.
        /// </summary>
        void ChangeDefrostTime(byte[] buffer)
        {
            UInt16 converter_id = 0;
            byte controller_id = 0;
            byte eqpNo = 0;
            byte count = 0;
            byte hour = 0;
            byte minute = 0;

            // BitConverter reads in host byte order, which puts buffer[0] in the low byte on a
            // little-endian host.
            converter_id = BitConverter.ToUInt16(buffer, 0);
            controller_id = buffer[2];
            eqpNo = buffer[3];
            count = buffer[4];
            hour = buffer[5];
            minute = buffer[6];

            SetDefrostTimeForDWController(converter_id, controller_id, eqpNo,
                                count, hour, minute);
        }

        /// <summary>
        /// Turns a schedule slot into two controller writes. Any exception is caught and logged
        /// instead of reaching the dialog.
        /// </summary>
        public void SetDefrostTimeForDWController(UInt16 converter_id, byte controller_id, byte eqpNo,
                                byte count, byte hour, byte minute)
        {
            try
            {
                // With no controller attached nothing is written.
                if( this.controller != null)
                {
                    UInt16 hour_address = 0;
                    UInt16 minute_address = 0;

                    // Slot n writes its hour to 265+n and its minute to 274+n, so slot 3 uses 268
                    // and 277. A count outside 1 to 9 matches no case, so both addresses stay 0.
                    switch (count)
                    {
                        case 1:
                            hour_address = 266;
                            minute_address = 275;
                            break;
                        case 2:
                            hour_address = 267;
                            minute_address = 276;
                            break;
                        case 3:
                            hour_address = 268;
                            minute_address = 277;
                            break;
                        case 4:
                            hour_address = 269;
                            minute_address = 278;
                            break;
                        case 5:
                            hour_address = 270;
                            minute_address = 279;
                            break;
                        case 6:
                            hour_address = 271;
                            minute_address = 280;
                            break;
                        case 7:
                            hour_address = 272;
                            minute_address = 281;
                            break;
                        case 8:
                            hour_address = 273;
                            minute_address = 282;
                            break;
                        case 9:
                            hour_address = 274;
                            minute_address = 283;
                            break;
                    }

                    // The localized format receives the slot, hour and minute as its three
                    // arguments.
                    string desc = string.Format(Res2Str("change_defrost_time"), count, hour, minute);
                    // The hour is written first without a description, and only the minute write
                    // carries the description text.
                    SetValueForController(hour_address, hour);
                    SetValueForController(minute_address, minute, desc);
                }

            }
            catch (Exception e)
            {
                // Logs the message and stack trace together.
                Logging.PrintLog("DV_Rack110UC110RV21::SetDefrostTimeForDWController() : " + e.Message + "\n" + e.StackTrace);
            }
        }

        private void btnSetupDefrostingPumpDelay_Click(object sender, RoutedEventArgs e)
        {
            //_TE_374000	제상 펌프다운 지연
            string desc = string.Format("{0}: 1~999{1}", Res2Str("range"), Res2Str("sec"));
            // Address 284 is the same one UpdateUI reads for the pump delay. The current value is
            // recent_data[84], and the range is 1 to 999 seconds.
            SetupControllerValue_SingleMatchedValue(Res2Str("pump_delay"), txtSetupDefrostingPumpDelay.Text, Res2Str("sec"), 284, 1, desc, 1.0, 999.0, false, 0, Res2Str("unused"), (controller.recent_data[84] == 0));
        }

        private void btnSetupDefrostingNFuzzyDelay_Click(object sender, RoutedEventArgs e)
        {
            //_TE_375000	제상 냉각팬 지연
            string desc = string.Format("{0}: 1~999{1}", Res2Str("range"), Res2Str("sec"));
            // Address 285 is read back by UpdateUI for the fuzzy delay. The current value is
            // recent_data[85].
            SetupControllerValue_SingleMatchedValue(Res2Str("fuzzy_delay"), txtSetupDefrostingNFuzzyDelay.Text, Res2Str("sec"), 285, 1, desc, 1.0, 999.0, false, 0, Res2Str("unused"), (controller.recent_data[85] == 0));
        }

        private void btnSetupDefrostingRun_Click(object sender, RoutedEventArgs e)
        {
            //_TE_501000	강제 제상
            SetupWindows.ListValueItems items = new SetupWindows.ListValueItems();
            items.Add(0, Res2Str("cycle"));
            items.Add(1, Res2Str("defrost_times"));
            items.Add(2, Res2Str("comp_run_time"));
            // Passes the sender instead of a title string, which selects a different overload of
            // SetupControllerListValue.
            SetupControllerListValue(sender, controller.recent_data[48], 248, true, items);
        }

        private void btnSetupDefrostingCycle_Click(object sender, RoutedEventArgs e)
        {
            //_TE_502000	제상 주기 시간
            string desc = string.Format("{0}: 1~24{1}", Res2Str("range"), Res2Str("hours"));
            // A whole-hour cycle from 1 to 24 at address 249.
            ParameterSetupControllerValue(this.controller, Res2Str("defrost_cycle"), txtSetupDefrostingCycle.Text, Res2Str("hours"), 249, 1, desc, 1.0, 24.0); //TE_502000	제상 주기 시간
        }


        #region UI 값 초기화
        /// <summary>
        /// Blanks the view to a no-data state, clearing animations, LEDs, readings and most setting
        /// texts. The input names, defrost run and cycle, proportion correction, sensor flags and
        /// remote-stop label are not reset here and keep their last text.
        /// </summary>
        public override void InitializeUI()
        {
            // Stops every animation at once rather than each named part.
            RunAnimation(ani, false);

            // Status 0 with mask 0 leaves no bit set, so every warning and output LED gets the
            // same value.
            SetLEDForSystem(0x0, 0x0, imgWarnComp);
            SetLEDForSystem(0x0, 0x0, imgWarnAirBlower);
            SetLEDForSystem(0x0, 0x0, imgWarnOP);
            SetLEDForSystem(0x0, 0x0, imgWarnINT);
            SetLEDForSystem(0x0, 0x0, imgWarnOverCooling);
            SetLEDForSystem(0x0, 0x0, imgWarnLowPressure);
            SetLEDForSystem(0x0, 0x0, imgWarnLowPressureSensor);
            SetLEDForSystem(0x0, 0x0, imgWarnHighPressure);

            SetLEDForSystem(0x0, 0x0, imgWarnHighPressureSensor);
            SetLEDForSystem(0x0, 0x0, imgWarnTemperSensor);
            SetLEDForSystem(0x0, 0x0, imgWarnHighTemper);
            SetLEDForSystem(0x0, 0x0, imgWarnLowTemper);
            SetLEDForSystem(0x0, 0x0, imgWarnReverse);
            SetLEDForSystem(0x0, 0x0, imgWarnLPUnstable);

            SetLEDForSystem(0x0, 0x0, imgOutputAirBlower);
            SetLEDForSystem(0x0, 0x0, imgOutputSV);
            SetLEDForSystem(0x0, 0x0, imgOutputComp);
            SetLEDForSystem(0x0, 0x0, imgOutputDefrostHeater);
            SetLEDForSystem(0x0, 0x0, imgOutputHeater);
            SetLEDForSystem(0x0, 0x0, imgOutputVentilation);

            SetLEDForSystem(0x0, 0x0, imgOutputCondensor1);
            SetLEDForSystem(0x0, 0x0, imgOutputCondensor2);
            SetLEDForSystem(0x0, 0x0, imgOutputDoorHumi);

            // Accumulated hours, live readings and setting texts are set to empty strings.
            UpdateTextBlock(txtCompAccumTime, "");
            UpdateTextBlock(txtHeatingAccumTime, "");
            UpdateTextBlock(txtCondensorFan1AccumTime, "");
            UpdateTextBlock(txtCondensorFan2AccumTime, "");

            UpdateTextBlock(txtCurTemper, "");
            UpdateTextBlock(txtCurHighPressure, "");
            UpdateTextBlock(txtCurLowPressure, "");

            UpdateTextBlock(txtSetupTemper, "");
            UpdateTextBlock(txtSetupCoolingDeviation, "");
            UpdateTextBlock(txtSetupHeatingDeviation, "");
            UpdateTextBlock(txtSetupHighPressure, "");
            UpdateTextBlock(txtSetupDeviation, "");
            UpdateTextBlock(txtSetupCutLowPressure, "");
            UpdateTextBlock(txtSetupDefrosting, "");
            UpdateTextBlock(txtSetupDefrostingTime, "");
            UpdateTextBlock(txtSetupDefrostingType, "");
            UpdateTextBlock(txtSetupDefrostingNCoolingDelay, "");
            UpdateTextBlock(txtSetupDefrostingNAirBlowDelay, "");
            UpdateTextBlock(txtSetupTemperCal, "");
            UpdateTextBlock(txtSetupHPCal, "");
            UpdateTextBlock(txtSetupLowPressureCal, "");
            UpdateTextBlock(txtSetupReturnPowerCut, "");
            UpdateTextBlock(txtSetupStopDelay, "");
            UpdateTextBlock(txtSetupLPUrgent, "");
            UpdateTextBlock(txtSetupLPUrgentDelay, "");
            UpdateTextBlock(txtSetupHPUrgent, "");
            UpdateTextBlock(txtSetupLPUnstableCount, "");
            UpdateTextBlock(txtSetupStep, "");
            UpdateTextBlock(txtSetupAirBlowType, "");
            UpdateTextBlock(txtSetupCompDriveTime, "");
            UpdateTextBlock(txtSetupCompStopTime, "");
            UpdateTextBlock(txtSetupHighTemperUrgent, "");
            UpdateTextBlock(txtSetupLowTemperUrgent, "");
            UpdateTextBlock(txtSetupAirBlowAlarmTime, "");
            UpdateTextBlock(txtSetupCompAlarmTime, "");
            UpdateTextBlock(txtSetupINTAlarmTime, "");
            UpdateTextBlock(txtSetupRMAlarmTime, "");
            UpdateTextBlock(txtSetupOPReverseSensingTime, "");
            UpdateTextBlock(txtSetupOverCoolingDoorSensingTime, "");
            UpdateTextBlock(txtSetupInput4, "");
            UpdateTextBlock(txtSetupInput5, "");
            UpdateTextBlock(txtSetupCutDeviation, "");
            UpdateTextBlock(txtSetupSwitching, "");
            UpdateTextBlock(txtSetupAirBlowerSwitchingTime, "");
            UpdateTextBlock(txtSetupAirBlowerSwitchingStopTime, "");
            UpdateTextBlock(txtSetupUseVentilation, "");
            UpdateTextBlock(txtSetupVentilationRunTime, "");
            UpdateTextBlock(txtSetupVentilationStopTime, "");
            UpdateTextBlock(txtSetupUseHumi, "");
            UpdateTextBlock(txtSetupHumiRunTime, "");
            UpdateTextBlock(txtSetupHumiStopTime, "");

            UpdateTextBlock(txtSetupDefrostingPumpDelay, "");
            UpdateTextBlock(txtSetupDefrostingNFuzzyDelay, "");

            // Passing 0 for both status and mask puts the power and defrost images in their unset
            // state.
            SetImagePowerButton(imgPower, 0, 0);
            SetImageDefrostButton(imgForcedDefrosting, 0, 0);

        }
        #endregion
    }
}
