/*
 * Builds part of the detail view for one controller: it blanks the view's indicators and fields,
 * moves panel-height and live-graph updates onto the UI dispatcher, and turns button clicks into
 * writes to controller registers. Each setpoint click handler picks a register address, a scale
 * factor and raw limits. It builds a range caption through GetRange and GetUnit and passes the
 * scaled limits to the shared setup helpers. Defrost times come back from a schedule chart window
 * through a callback that unpacks a byte buffer and writes hour and minute into one of ten
 * consecutive registers. Many handlers read the current value from controller.recent_data at index
 * addr - 200, so they need a non-null controller.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Microsoft.Research.DynamicDataDisplay.DataSources;
using Microsoft.Research.DynamicDataDisplay;
using Microsoft.Research.DynamicDataDisplay.PointMarkers;

namespace XProtocol.DetailView
{
    /// <summary>
    /// UCDDC530THPV100.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class DV_UCDDC530THPV100 : XProtocol.DetailView.BaseDetailView
    {
        /// <summary>
        /// 제어값 패널 화면을 보이거나 숨긴다.
        /// </summary>
        /// <param name="rdef"></param>
        /// <param name="bShow"></param>
        private void ValuesVisibilityControlValuesPanel(RowDefinition rdef, bool bShow)
        {
            // BeginInvoke queues ShowValuesPanel on the row's own dispatcher and returns at once,
            // so this can be called from any thread. The height change happens later on the UI
            // thread, not before this method returns.
            rdef.Dispatcher.BeginInvoke(new ShowValuesPanelDelegate(ShowValuesPanel), rdef, bShow);
        }

        /// <summary>
        /// 제어값 패널 화면을 보이거나 숨긴다.
        /// </summary>
        /// <param name="rdef"></param>
        /// <param name="bShow"></param>
        private void ShowValuesPanel(RowDefinition rdef, bool bShow)
        {
            // A shown panel gets a fixed height of 45 units. Height 0 collapses the row rather
            // than removing it, so showing it again only needs another height change.
            if (bShow)
                rdef.Height = new GridLength(45);
            else
                rdef.Height = new GridLength(0);
        }

        /// <summary>
        /// 제상설정 변경
        /// </summary>
        /// <param name="buffer"></param>
        private void ChangeDefrostTime(byte[] buffer)
        {
            UInt16 converter_id = 0;
            byte controller_id = 0;
            byte eqpNo = 0;
            byte count = 0;
            byte hour = 0;
            byte minute = 0;

            // Expected buffer layout: bytes 0–1 are the converter id, read with BitConverter in
            // machine byte order. Byte 2 is the controller id, byte 3 the equipment number, byte 4
            // the defrost slot number, byte 5 the hour and byte 6 the minute. A buffer shorter
            // than 7 bytes makes the indexing throw, and nothing in this method catches it.
            converter_id = BitConverter.ToUInt16(buffer, 0);
            controller_id = buffer[2];
            eqpNo = buffer[3];
            count = buffer[4];
            hour = buffer[5];
            minute = buffer[6];

            // Hands the unpacked fields to the public setter, which does the register write and
            // the logging of failures.
            SetDefrostTimeForDWController(converter_id, controller_id, eqpNo, count, hour, minute);
        }

        /// <summary>
        /// 디프로스트 시각 변경
        /// </summary>
        /// <param name="converter_id"></param>
        /// <param name="controller_id"></param>
        /// <param name="eqpNo"></param>
        /// <param name="count"></param>
        /// <param name="hour"></param>
        /// <param name="minute"></param>
        public void SetDefrostTimeForDWController(UInt16 converter_id, byte controller_id, byte eqpNo, byte count, byte hour, byte minute)
        {
            try
            {
                // With no controller bound, nothing is written and no message is shown. The call
                // simply does nothing.
                if (controller != null)
                {
                    UInt16 addr = 0;
                    // Slot numbers 1 to 10 map to registers 290 to 299 (slot + 289). Any other
                    // value leaves addr at 0, and that 0 is what reaches SetValueForController
                    // below.
                    switch (count)
                    {
                        case 1:
                            addr = 290;
                            break;
                        case 2:
                            addr = 291;
                            break;
                        case 3:
                            addr = 292;
                            break;
                        case 4:
                            addr = 293;
                            break;
                        case 5:
                            addr = 294;
                            break;
                        case 6:
                            addr = 295;
                            break;
                        case 7:
                            addr = 296;
                            break;
                        case 8:
                            addr = 297;
                            break;
                        case 9:
                            addr = 298;
                            break;
                        case 10:
                            addr = 299;
                            break;
                    }
                    // The hour goes into the high byte and the minute into the low byte of one
                    // 16-bit value. For example, 06:30 gives bytes {30, 6}, which on a
                    // little-endian machine reads back as 6 × 256 + 30 = 1566.
                    byte[] buffer = new byte[2];
                    buffer[1] = hour;
                    buffer[0] = minute;
                    UInt16 value = BitConverter.ToUInt16(buffer, 0);
                    // The confirmation or log text is a localized format string filled with the
                    // slot number, hour and minute, in that order.
                    string message = string.Format(Res2Str("change_defrost_time"), count, hour, minute);
                    SetValueForController(addr, value, message);
                }
            }
            catch (Exception e)
            {
                // Any exception from the lookup, formatting or write is logged with message and
                // stack trace and then swallowed, so callers never see a failure.
                Util.Logging.PrintLog("DV_UC1SycleAverageControl::SetDefrostTimeForDWController() : " + e.Message + "\n" + e.StackTrace);
            }
        }


        /// <summary>
        /// 실시간 그래프를 갱신
        /// </summary>
        /// <param name="value"></param>
        private void UpdateRealtimeGraph(double value1, double value2, double value3, double value4, double value5)
        {
            // The five values are queued as one call on the plotter's dispatcher, so all five
            // series are changed together on the UI thread.
            realtimePlotter.Dispatcher.BeginInvoke(new UpdateRealtimGraphDelegate(UpdateRealtimeGraphCall), value1, value2, value3, value4, value5);
        }

        /// <summary>
        /// 실시간 그래프 갱신
        /// </summary>
        /// <param name="value"></param>
        private void UpdateRealtimeGraphCall(double value1, double value2, double value3, double value4, double value5)
        {
            // The timestamp is taken once, before pruning, so the five points added below share
            // exactly the same Date.
            DateTime dtCurTime = DateTime.Now;
            try
            {
                #region 갱신주기에 맞는 이력만 표시
                // Drops the oldest points while the first point of series 1 is older than
                // RealtimeGraphWidth minutes. For example, a width of 10 keeps only the last 600
                // seconds. Series 1 alone decides, and the other four lose their head in step,
                // which keeps all five the same length as long as they were equal before.
                while (true)
                {
                    if (rtgraph_col1.Count > 0)
                    {
                        RealtimeGraphItem item = rtgraph_col1[0];
                        double collectSec = (DateTime.Now - item.Date).TotalSeconds;
                        //갱신된 값들을 파악하여 화면에 표시될 시간보다 큰 경우 삭제한다.
                        if (collectSec > (XProtocolManager.Instance().RealtimeGraphWidth * 60))
                        {
                            if (rtgraph_col1 != null && rtgraph_col1.Count > 0) rtgraph_col1.RemoveAt(0);
                            if (rtgraph_col2 != null && rtgraph_col2.Count > 0) rtgraph_col2.RemoveAt(0);
                            if (rtgraph_col3 != null && rtgraph_col3.Count > 0) rtgraph_col3.RemoveAt(0);
                            if (rtgraph_col4 != null && rtgraph_col4.Count > 0) rtgraph_col4.RemoveAt(0);
                            if (rtgraph_col5 != null && rtgraph_col5.Count > 0) rtgraph_col5.RemoveAt(0);
                        }
                        else
                            break;
                    }
                    else
                        break;
                }
                #endregion 갱신주기에 맞는 이력만 표시

                // If the newest stored point is not older than now (two calls within the clock's
                // resolution, or a clock moved back), nothing is added. This keeps timestamps
                // strictly increasing along the time axis.
                if (rtgraph_col1.Count > 0)
                {
                    RealtimeGraphItem item = rtgraph_col1[rtgraph_col1.Count - 1];
                    if (dtCurTime <= item.Date) return;
                }
                // One point per series, all with the same timestamp. Each value goes to its own
                // collection in parameter order.
                rtgraph_col1.Add(new RealtimeGraphItem() { Date = dtCurTime, Rate = value1 });
                rtgraph_col2.Add(new RealtimeGraphItem() { Date = dtCurTime, Rate = value2 });
                rtgraph_col3.Add(new RealtimeGraphItem() { Date = dtCurTime, Rate = value3 });
                rtgraph_col4.Add(new RealtimeGraphItem() { Date = dtCurTime, Rate = value4 });
                rtgraph_col5.Add(new RealtimeGraphItem() { Date = dtCurTime, Rate = value5 });
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// EV 전원 버튼 클릭 이벤트
        /// </summary>
        private void imgPower_MouseUp(object sender, MouseButtonEventArgs e)
        {
            // A missing controller is reported to the user with an error box, unlike the
            // forced-defrost button, which returns silently.
            if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }

            // Register 254 is mirrored in recent_data at index 54 (254 - 200). Its current value
            // is handed to SetupChangePowerValue together with the register address.
            SetupChangePowerValue(254, (UInt16)controller.recent_data[54], 1);
        }

        /// <summary>
        /// 강제제상 시작/중지 버튼 클릭 이벤트
        /// </summary>
        private void imgForcedDefrost_MouseUp(object sender, MouseButtonEventArgs e)
        {
            // No controller means the click is ignored without any message.
            if (controller == null) return;

            // Forced defrost is driven through the same register 254 as power, by way of bit mask
            // 0x40.
            UInt16 addr = 254;
            int mask = 0x40;

            bool bClicked = false;
            MessageBoxResult result = MessageBoxResult.No;

            // The running state is read from bit 0x1000 of the mirrored register, not from the
            // 0x40 bit being written. For example, 0x1040 & 0x1000 is non-zero, so the stop
            // question is asked.
            bClicked = (controller.recent_data[54] & 0x1000) > 0;

            if (bClicked)
                result = MessageBox.Show(Res2Str("defrost_stop_q"), Res2Str("operation"), MessageBoxButton.YesNo, MessageBoxImage.Question);
            else
                result = MessageBox.Show(Res2Str("defrost_start_q"), Res2Str("operation"), MessageBoxButton.YesNo, MessageBoxImage.Question);

            // A YesNo box returns only Yes or No, so anything other than No goes on to the write.
            if (result == MessageBoxResult.No)
                return;

            // The dialog title comes from the clicked button's caption via GetBtnTitle. The two
            // localized texts label the bit's set and cleared states for SetupBitControl.
            SetupBitControl(GetBtnTitle(sender), addr, mask, true, Res2Str("forced_defrost"), Res2Str("defrost_stop"), false);
        }

        /// <summary>
        /// 화면의 표시값을 초기화
        /// </summary>
        public override void InitializeUI()
        {
            #region 전원 설정
            //전원 설정
            SetImagePowerButton(imgPower, 0, 0);
            #endregion

            #region 출력 상태 초기화
            // Returns every output and warning LED to the 0/0 state and blanks every value and
            // setting text block. Nothing from an earlier reading stays visible until new data
            // arrives.
            SetLEDForSystem(0, 0, imgOutputAirBlowr1);
            SetLEDForSystem(0, 0, imgOutputAirBlowr2);
            SetLEDForSystem(0, 0, imgOutputAirBlowr3);
            SetLEDForSystem(0, 0, imgOutputSV1);
            SetLEDForSystem(0, 0, imgOutputComp1);
            SetLEDForSystem(0, 0, imgOutputheater1);
            SetLEDForSystem(0, 0, imgOutputDefrost1);
            SetLEDForSystem(0, 0, imgOutputHumi);
            SetLEDForSystem(0, 0, imgOutputDehumi);
            SetLEDForSystem(0, 0, imgOutputCondenserpan1);
            SetLEDForSystem(0, 0, imgOutputCondenserpan2);
            SetLEDForSystem(0, 0, imgOutputCondenserpan3);
            SetLEDForSystem(0, 0, imgOutputDoor);
            SetLEDForSystem(0, 0, imgOutputAlarm);
            #endregion

            #region 이상 초기화
            // Warning LEDs get the same 0/0 state as the output LEDs above.
            SetLEDForSystem(0, 0, imgWarnConTemp);
            SetLEDForSystem(0, 0, imgWarnDefrostTemp);
            SetLEDForSystem(0, 0, imgWarnCurrent);
            SetLEDForSystem(0, 0, imgWarnTHSensorComm);
            SetLEDForSystem(0, 0, imgWarnAirBlow1);
            SetLEDForSystem(0, 0, imgWarnAirBlow2);
            SetLEDForSystem(0, 0, imgWarnAirBlow3);
            SetLEDForSystem(0, 0, imgWarnComp);
            SetLEDForSystem(0, 0, imgWarnLP);
            SetLEDForSystem(0, 0, imgWarnHP);
            SetLEDForSystem(0, 0, imgWarnOP);
            SetLEDForSystem(0, 0, imgWarnOvercoolingdishes);
            SetLEDForSystem(0, 0, imgWarnRP);
            SetLEDForSystem(0, 0, imgWarnCondenserpan1);
            SetLEDForSystem(0, 0, imgWarnCondenserpan2);
            SetLEDForSystem(0, 0, imgWarnCondenserpan3);
            SetLEDForSystem(0, 0, imgWarnLpunstable);
            SetLEDForSystem(0, 0, imgWarnInt);
            SetLEDForSystem(0, 0, imgWarnLowTemp);
            SetLEDForSystem(0, 0, imgWarnHighTemp);
            SetLEDForSystem(0, 0, imgWarnLowHumi);
            SetLEDForSystem(0, 0, imgWarnHighHumi);
            SetLEDForSystem(0, 0, imgWarnThsensor);
            SetLEDForSystem(0, 0, imgWarnPressuresensor1);
            SetLEDForSystem(0, 0, imgWarnPressuresensor1comm);
            SetLEDForSystem(0, 0, imgWarnPressuresensor2);
            SetLEDForSystem(0, 0, imgWarnPressuresensor2comm);
            SetLEDForSystem(0, 0, imgWarnSensorlowpressure);
            SetLEDForSystem(0, 0, imgWarnSensorhighpressure);
            SetLEDForSystem(0, 0, imgWarnSensorhydraulics);
            #endregion

            #region 누적 시간 초기화
            // Accumulated run-time fields are cleared to empty text, not to zero, so "no data" is
            // visible as a blank.
            UpdateTextBlock(txtAirblow1AccumTime, "");
            UpdateTextBlock(txtAirblow2AccumTime, "");
            UpdateTextBlock(txtAirblow3AccumTime, "");
            UpdateTextBlock(txtComp1AccumTime, "");
            UpdateTextBlock(txtHeater1AccumTime, "");
            UpdateTextBlock(txtDefrost1AccumTime, "");
            UpdateTextBlock(txtCondenserpan1, "");
            UpdateTextBlock(txtCondenserpan2, "");
            UpdateTextBlock(txtCondenserpan3, "");
            UpdateTextBlock(txtHumiAccumTime, "");
            UpdateTextBlock(txtDehumiAccumTime, "");
            #endregion

            #region 온습도 정보 초기화
            // Temperature, humidity and defrost-temperature readings are blanked the same way.
            UpdateTextBlock(curTemper, "");
            UpdateTextBlock(curHumi, "");
            UpdateTextBlock(txtDefrosttemper, "");
            #endregion

            #region 전류값 초기화
            UpdateTextBlock(curCurrent, ""); //현재 전류
            #endregion

            #region 아날로그 출력 출력값 초기화
            // The four analog output readings are cleared.
            UpdateTextBlock(txtAO1, ""); //AO1 출력값
            UpdateTextBlock(txtAO2, ""); //AO2 출력값
            UpdateTextBlock(txtAO3, ""); //AO3 출력값
            UpdateTextBlock(txtAO4, ""); //AO4 출력값
            #endregion

            #region DI 접점 설정 초기화
            // Digital input contact settings are cleared, one field per input.
            UpdateTextBlock(txtSetupDIContactAirBlow1, ""); //송풍기 1
            UpdateTextBlock(txtSetupDIContactAirBlow2, ""); //송풍기 2
            UpdateTextBlock(txtSetupDIContactAirBlow3, ""); //송풍기 3
            UpdateTextBlock(txtSetupDIContactComp1, ""); //압축기 1
            UpdateTextBlock(txtSetupDIContactLP1, ""); //압축기 LP 1
            UpdateTextBlock(txtSetupDIContactHP1, ""); //압축기 HP 1
            UpdateTextBlock(txtSetupDIContactOP, ""); //압축기 OP 스위치
            UpdateTextBlock(txtSetupDIContactOverCooling, ""); //과냉각 접시
            UpdateTextBlock(txtSetupDIContactRP, ""); //냉매 누설 스위치
            UpdateTextBlock(txtSetupDIContactRemote, ""); //원격 접점
            UpdateTextBlock(txtSetupDIContactCondenserpan1, "");
            UpdateTextBlock(txtSetupDIContactCondenserpan2, "");
            UpdateTextBlock(txtSetupDIContactCondenserpan3, "");
            #endregion

            #region 제어값 설정 초기화
            // Setpoint fields that the btnSetup…_Click handlers below edit are blanked here.
            UpdateTextBlock(txtSetupTemper, ""); //목표 온도
            UpdateTextBlock(txtSetupCoolingDeviation, ""); //냉각(히터)편차
            UpdateTextBlock(txtSetupHeatingDeviation, "");
            UpdateTextBlock(txtSetupAirBlowProp, ""); //송풍기가동비율
            UpdateTextBlock(txtSetupHumi, ""); //목표 습도
            UpdateTextBlock(txtSetupHumidifyDeviation, ""); //증습 편차
            UpdateTextBlock(txtSetupDehumidifyDeviation, ""); //감습 편차
            #endregion

            #region 기능제어값 설정 초기화
            // Function settings, including the defrost, analog input/output, recorder and sensor
            // settings, are blanked in one block.
            UpdateTextBlock(txtSetupHp, ""); //고압차단 설정치
            UpdateTextBlock(txtSetupHpdev, ""); //고압복귀 편차
            UpdateTextBlock(txtSetupPowerReturn, ""); //정전복귀 시간
            UpdateTextBlock(txtSetupStopDelay, ""); //운전 정지 복귀 시간
            UpdateTextBlock(txtSetupCoolingDelay, ""); //밸브 전환 딜레이 시간
            UpdateTextBlock(txtSetupHeatingDelay, ""); //밸브 전환 딜레이 시간
            UpdateTextBlock(txtSetupCompDelay, ""); //압축기 동작 후 송풍기 정지 지연 시간
            UpdateTextBlock(txtSetupPumpDown, ""); //펌프다운 동작 시간
            UpdateTextBlock(txtSetupPumpDownPressure, ""); //펌프다운 압력
            UpdateTextBlock(txtSetupHumiDelay, ""); //증습/가습 ON 최소시간
            UpdateTextBlock(txtSetupDehumiDelay, ""); //감습/제습 ON 최소시간
            UpdateTextBlock(txtSetupControlSpecification, ""); //제어 규격
            UpdateTextBlock(txtSetupControlSensor, ""); //제어 센서 규격
            UpdateTextBlock(txtSetupDI08Type, ""); //디지털 입력 8 타입 설정
            UpdateTextBlock(txtSetupDI10Type, ""); //디지털 입력 10 타입 설정
            UpdateTextBlock(txtSetupDI3Type, ""); //디지털 입력 3 타입 설정
            UpdateTextBlock(txtSetupAirBlowControl, ""); //송풍기 제어 설정
            UpdateTextBlock(txtSetupAirBlowType, ""); //송풍기 운전 형식 설정
            UpdateTextBlock(txtSetupAirBlowCycleRun, ""); //간헐운전 구동 시간
            UpdateTextBlock(txtSetupAirBlowCycleStop, ""); //간헐운전 정지 시간
            UpdateTextBlock(txtSetupDehumiType, ""); //제습방식
            UpdateTextBlock(txtSetuPcondenserfanstep, "");
            UpdateTextBlock(txtSetupCondensationfanalternation, "");
            UpdateTextBlock(txtSetupDefrostType, ""); //제상 형태
            UpdateTextBlock(txtDefrostStartCondition, ""); //제상 시작 조건
            UpdateTextBlock(txtDefrostEndCondition, ""); //제상 종료 조건
            UpdateTextBlock(txtDefrostStartCycle, ""); //제상 시작 주기
            UpdateTextBlock(txtDefrostStartTimeLevel, ""); //제상 시작 시간
            UpdateTextBlock(txtDefrostOperTime, ""); //제상 동작시간
            UpdateTextBlock(txtDefrostStartTemp, ""); //제상 시작 온도
            UpdateTextBlock(txtDefrostEndTemp, ""); //제상 종료 온도
            UpdateTextBlock(txtDefrostAirBlowDelay, ""); //송풍기 딜레이 시간
            UpdateTextBlock(txtDefrostCoolingDelay, ""); //냉각 딜레이 시간
            UpdateTextBlock(txtDefrostHighTempDelay, ""); //고온 정지 딜레이 시간
            UpdateTextBlock(txtSetupAO1Type, ""); //AO1 타입 설정
            UpdateTextBlock(txtSetupAO2Type, ""); //AO2 타입 설정
            UpdateTextBlock(txtSetupAO3Type, ""); //AO3 타입 설정
            UpdateTextBlock(txtSetupAO4Type, ""); //AO4 타입 설정
            UpdateTextBlock(txtSetupAO1Cal, ""); //AO1 보정값 설정
            UpdateTextBlock(txtSetupAO2Cal, ""); //AO2 보정값 설정
            UpdateTextBlock(txtSetupAO3Cal, ""); //AO3 보정값 설정
            UpdateTextBlock(txtSetupAO4Cal, ""); //AO4 보정값 설정
            UpdateTextBlock(txtSetupRecordTempUpperLimit, ""); //기록계 온도 상한
            UpdateTextBlock(txtSetupRecordTempLowerLimit, ""); //기록계 온도 하한
            UpdateTextBlock(txtSetupRecordHumiUpperLimit, ""); //기록계 습도 상한
            UpdateTextBlock(txtSetupRecordHumiLowerLimit, ""); //기록계 습도 하한
            UpdateTextBlock(txtSetupSTH_CR5N, ""); //STH-CRN 형식 설정
            UpdateTextBlock(txtSetupSTH_TempCal, ""); //STH-CRN 온도 보정값
            UpdateTextBlock(txtSetupSTH_HumiCal, ""); //STH-CRN 습도 보정값
            UpdateTextBlock(txtSetupAI1, ""); //AI1 설정
            UpdateTextBlock(txtSetupAI2, ""); //AI2 설정
            UpdateTextBlock(txtSetupAI3, ""); //AI3 설정
            UpdateTextBlock(txtSetupAI1Cal, ""); //AI1 보정
            UpdateTextBlock(txtSetupAI2Cal, ""); //AI2 보정
            UpdateTextBlock(txtSetupAI3Cal, ""); //AI3 보정
            UpdateTextBlock(txtSetupPressuresensor1, ""); //압력센서 1 설정
            UpdateTextBlock(txtSetupPressuresensor2, ""); //압력센서 2 설정
            UpdateTextBlock(txtSetupCurrentlowerlimit, ""); //전류하한
            UpdateTextBlock(txtSetupCurrentupperlimit, ""); //전류상한
            #endregion

            #region DI 접점 타이머 초기화
            // Digital input timer and alarm-limit fields are cleared.
            UpdateTextBlock(txtSetupDITimeAirBlow1, ""); //송풍기 1
            UpdateTextBlock(txtSetupDITimeAirBlow2, ""); //송풍기 2
            UpdateTextBlock(txtSetupDITimeAirBlow3, ""); //송풍기 3
            UpdateTextBlock(txtSetupDITimeComp1, ""); //압축기 1
            UpdateTextBlock(txtSetupDITimeLP1, ""); //압축기 LP 1
            UpdateTextBlock(txtSetupDITimeHP1, ""); //압축기 HP 1
            UpdateTextBlock(txtSetupDITimeOP, ""); //압축기 OP 스위치
            UpdateTextBlock(txtSetupDITimeOverCooling, ""); //과냉각 접시
            UpdateTextBlock(txtSetupDITimeRP, ""); //냉매 누설 스위치
            UpdateTextBlock(txtSetupDITimeRemote, ""); //원격 접점
            UpdateTextBlock(txtSetupCondenserpan1, "");
            UpdateTextBlock(txtSetupCondenserpan2, "");
            UpdateTextBlock(txtSetupCondenserpan3, "");
            UpdateTextBlock(txtSetupLowTemper, ""); //온도 하한
            UpdateTextBlock(txtSetupHighTemper, ""); //온도 상한
            UpdateTextBlock(txtSetupLowHumi, ""); //습도 하한
            UpdateTextBlock(txtSetupHighHumi, ""); //습도 상한
            UpdateTextBlock(txtSetuppLPUnstable, "");
            UpdateTextBlock(txtSetupLP, ""); //저압 차단
            UpdateTextBlock(txtSetupHP, ""); //고압 차단
            UpdateTextBlock(txtSetupOP, ""); //유압 차단
            UpdateTextBlock(txtSetupLPDelay, ""); //저압 차단 시간 딜레이 설정
            UpdateTextBlock(txtSetupHPDelay, ""); //고압 차단 시간 딜레이 설정
            UpdateTextBlock(txtSetupOPDelay, ""); //유압 차단 시간 딜레이 설정
            #endregion

            // The pressure reading is the last field reset.
            UpdateTextBlock(curLowHighPressure, "");
        }

        /// <summary>
        /// 제상선도 표시 버튼 클릭 이벤트
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupDefrostSchedule_Click(object sender, RoutedEventArgs e)
        {
            // A new window is built on every click, and the handler below is attached only to that
            // instance, so subscriptions do not pile up across clicks.
            defrostScheduleWnd = new XProtocol.SetupWindows.ScheduleChartWnd();
            defrostScheduleWnd.scheduleChart.IsUsedSchedule10 = true;
            defrostScheduleWnd.scheduleChart.eqpNo = 0;
            // controller is used here without a null check. With no controller bound, this line
            // throws a NullReferenceException.
            defrostScheduleWnd.scheduleChart.converterID = controller.ConverterID;
            defrostScheduleWnd.scheduleChart.controllerID = controller.ID;
            defrostScheduleWnd.scheduleChart.SetControllerName(controller.Name);
            defrostScheduleWnd.Owner = XProtocolManager.Instance().Owner;
            // The chart hands back raw byte buffers, which ChangeDefrostTime unpacks and writes to
            // the controller.
            defrostScheduleWnd.scheduleChart.SetDefrostTimeForDWControllerHandler += new XControls.ScheduleChartControl.SetDefrostTimeForDWControllerDelegate(ChangeDefrostTime);
            // ShowDialog blocks until the window closes. Only after that is the field cleared.
            defrostScheduleWnd.ShowDialog();
            defrostScheduleWnd = null;
        }

        /// <summary>
        /// 설정치의 단위를 문자열로 반환
        /// </summary>
        /// <param name="unit"></param>
        /// <returns></returns>
        private string GetUnit(Eunit unit)
        {
            // Unit symbols for temperature, percent, ppm, current and "K" are literal. The rest
            // are localized through Res2Str. An enum value with no case returns an empty string.
            string strUnit = string.Empty;

            switch (unit)
            {
                case Eunit.tem:
                    strUnit = "℃";
                    break;
                case Eunit.per:
                    strUnit = "%";
                    break;
                case Eunit.co2:
                    strUnit = "ppm";
                    break;
                case Eunit.step:
                    strUnit = Res2Str("step");
                    break;
                case Eunit.sec:
                    strUnit = Res2Str("sec");
                    break;
                case Eunit.hour:
                    strUnit = Res2Str("hour");
                    break;
                case Eunit.min:
                    strUnit = Res2Str("minute");
                    break;
                case Eunit.count:
                    strUnit = Res2Str("count");
                    break;
                case Eunit.hours:
                    strUnit = Res2Str("hours");
                    break;
                case Eunit.unused:
                    strUnit = Res2Str("unused");
                    break;
                case Eunit.level:
                    strUnit = Res2Str("step_2");
                    break;
                case Eunit.current:
                    strUnit = "A";
                    break;
                case Eunit.high_pressure:
                    strUnit = "K";
                    break;
            }

            return strUnit;
        }

        /// <summary>
        /// 아날로그 출력 타입값을 문자열로 반환
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private string GetAOType(UInt32 value)
        {
            // Codes 0 to 7 map to localized analog-output roles. Any other code yields the literal
            // text "unknown" rather than an error.
            string strValue = string.Empty;

            switch (value)
            {
                case 0:
                    strValue = Res2Str("unused");
                    break;
                case 1: //냉각
                    strValue = Res2Str("cooling");
                    break;
                case 2: //가열
                    strValue = Res2Str("heating");
                    break;
                case 3: //증습
                    strValue = Res2Str("humidify");
                    break;
                case 4: //감습
                    strValue = Res2Str("dehumi");
                    break;
                case 5: //온도기록
                    strValue = Res2Str("temper_record");
                    break;
                case 6: //습도기록
                    strValue = Res2Str("humi_record");
                    break;
                case 7: //송풍기
                    strValue = Res2Str("air_blow");
                    break;
                default:
                    strValue = "unknown";
                    break;
            }

            return strValue;
        }

        /// <summary>
        /// 범위에 해당하는 문자열로 반환
        /// </summary>
        /// <param name="min"></param>
        /// <param name="max"></param>
        /// <param name="mul"></param>
        /// <param name="unit"></param>
        /// <returns></returns>
        private string GetRange(int min, int max, double mul, Eunit unit)
        {
            // With a factor of 1 the raw limits are shown as integers. Otherwise each limit is
            // divided by mul and shown with one decimal. For example, -400, 800, 10 and tem give
            // the localized range label followed by ": -40.0 ~ 80.0℃".
            string strRange = string.Empty;

            if (mul == 1)
                strRange = string.Format("{0} : {1} ~ {2}{3}", Res2Str("range"), min, max, GetUnit(unit));
            else
                strRange = string.Format("{0} : {1:F1} ~ {2:F1}{3}", Res2Str("range"), (double)min / mul, (double)max / mul, GetUnit(unit));

            return strRange;
        }

        /// <summary>
        /// 범위에 해당하는 문자열로 반환
        /// </summary>
        /// <param name="min"></param>
        /// <param name="max"></param>
        /// <param name="mul"></param>
        /// <param name="unit"></param>
        /// <returns></returns>
        private string GetRange(int min, int max, Emulty mul, string unit)
        {
            string strRange = string.Empty;

            // Emulty.mul0 prints the raw limits as integers. Any other value divides by GetMulty's
            // factor and prints one decimal, with the caller's unit text appended unchanged.
            if (mul == Emulty.mul0)
                strRange = string.Format("{0} : {1} ~ {2}{3}", Res2Str("range"), min, max, unit);
            else
                strRange = string.Format("{0} : {1:F1} ~ {2:F1}{3}", Res2Str("range"), (double)min / GetMulty(mul), (double)max / GetMulty(mul), unit);

            return strRange;
        }

        /// <summary>
        /// 범위에 해당하는 문자열로 반환
        /// </summary>
        /// <param name="min"></param>
        /// <param name="max"></param>
        /// <param name="mul"></param>
        /// <param name="unit"></param>
        /// <returns></returns>
        private string GetRange(int min, int max, double mul, string unit)
        {
            string strRange = string.Empty;

            // Same formatting as the Eunit overload, but the unit text comes from the caller
            // instead of GetUnit.
            if (mul == 1)
                strRange = string.Format("{0} : {1} ~ {2}{3}", Res2Str("range"), min, max, unit);
            else
                strRange = string.Format("{0} : {1:F1} ~ {2:F1}{3}", Res2Str("range"), (double)min / mul, (double)max / mul, unit);

            return strRange;
        }

        /// <summary>
        /// Emulty의 비트 저장값에 해당하는 배수 반환
        /// </summary>
        /// <param name="mul"></param>
        /// <returns></returns>
        private double GetMulty(Emulty mul)
        {
            // Only two factors exist: an underlying value of 0 gives 1, and every other value
            // gives 10.
            return (int)mul == 0 ? 1 : 10;
        }

        /// <summary>
        /// 버튼 컨트롤의 타이틀 문자열을 반환
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        private string GetBtnTitle(object obj)
        {
            // Expects a Button whose Content is a StackPanel with at least two children, the first
            // being a TextBlock. Any other shape returns an empty string.
            Button ctrl = obj as Button;
            if (ctrl == null) return string.Empty;

            StackPanel sp = ctrl.Content as StackPanel;
            if (sp == null) return string.Empty;
            if (sp.Children.Count < 2) return string.Empty;

            TextBlock txt = sp.Children[0] as TextBlock;
            if (txt == null) return string.Empty;

            // Colons are stripped from the caption, so "Forced defrost:" becomes "Forced defrost".
            return txt.Text.Replace(":", "");
        }

        private void btnSetupTemper_Click(object sender, RoutedEventArgs e)
        {
            // Register 259 holds tenths of a degree. Raw -400..800 with factor 10 lets the user
            // enter -40.0 to 80.0 ℃, and the same limits drive both the caption and the input
            // check.
            UInt16 addr = 259;
            Eunit eunit = Eunit.tem;
            double mul = 10;
            int min = -400;
            int max = 800;
            string strRange = GetRange(min, max, mul, eunit);

            SetupControllerValue(sender, GetUnit(eunit), addr, mul, strRange, ((double)min) / mul, ((double)max) / mul);
        }

        private void btnSetupCoolingDeviation_Click(object sender, RoutedEventArgs e)
        {
            // Register 260 holds tenths. Raw 1..99 allows 0.1 to 9.9 ℃.
            UInt16 addr = 260;
            Eunit eunit = Eunit.tem;
            double mul = 10;
            int min = 1;
            int max = 99;
            string strRange = GetRange(min, max, mul, eunit);

            SetupControllerValue(sender, GetUnit(eunit), addr, mul, strRange, ((double)min) / mul, ((double)max) / mul);
        }

        private void btnSetupHeatingDeviation_Click(object sender, RoutedEventArgs e)
        {
            // Register 261. For the protocol key tested here the range is 0.1 to 9.9 with no
            // special value. Otherwise 0.0 to 9.9 is allowed, 0 is offered as a single value
            // labelled with the localized "unused" text, and recent_data[61] == 0 tells the helper
            // whether that value is currently set.
            UInt16 addr = 261;
            Eunit eunit = Eunit.tem;
            double mul = 10;
            int min, max;
            string strRange;

            if (controller.ProtocolKey == "UCDDC530PREMIUMV120001")
            {
                min = 1;
                max = 99;
                strRange = GetRange(min, max, mul, eunit);
                SetupControllerValue(sender, GetUnit(eunit), addr, mul, strRange, ((double)min) / mul, ((double)max) / mul);
            }
            else
            {
                min = 0;
                max = 99;
                strRange = GetRange(min, max, mul, eunit);
                SetupControllerValue_SingleMatchedValue(sender, GetUnit(eunit), addr, mul, strRange, ((double)min) / mul, ((double)max) / mul, true, 0, Res2Str("unused"), controller.recent_data[addr - 200] == 0);
            }
        }

        private void btnSetupHumi_Click(object sender, RoutedEventArgs e)
        {
            // Register 262 in tenths of a percent: raw 0..1000 means 0.0 to 100.0 %.
            UInt16 addr = 262;
            Eunit eunit = Eunit.per;
            double mul = 10;
            int min = 0;
            int max = 1000;
            string strRange = GetRange(min, max, mul, eunit);

            SetupControllerValue(sender, GetUnit(eunit), addr, mul, strRange, ((double)min) / mul, ((double)max) / mul);
        }

        private void btnSetupHumidifyDeviation_Click(object sender, RoutedEventArgs e)
        {
            // Register 263 in tenths: 0.1 to 9.9 %.
            UInt16 addr = 263;
            Eunit eunit = Eunit.per;
            double mul = 10;
            int min = 1;
            int max = 99;
            string strRange = GetRange(min, max, mul, eunit);

            SetupControllerValue(sender, GetUnit(eunit), addr, mul, strRange, ((double)min) / mul, ((double)max) / mul);
        }

        private void btnSetupDehumidifyDeviation_Click(object sender, RoutedEventArgs e)
        {
            // Register 264 uses the same 0.1 to 9.9 % range as register 263.
            UInt16 addr = 264;
            Eunit eunit = Eunit.per;
            double mul = 10;
            int min = 1;
            int max = 99;
            string strRange = GetRange(min, max, mul, eunit);

            SetupControllerValue(sender, GetUnit(eunit), addr, mul, strRange, ((double)min) / mul, ((double)max) / mul);
        }

        private void btnSetupAirBlowProp_Click(object sender, RoutedEventArgs e)
        {
            // Factor 1 keeps register 265 in whole percent, so the caption shows integers 0 to
            // 100.
            UInt16 addr = 265;
            Eunit eunit = Eunit.per;
            double mul = 1;
            int min = 0;
            int max = 100;
            string strRange = GetRange(min, max, mul, eunit);

            SetupControllerValue(sender, GetUnit(eunit), addr, mul, strRange, ((double)min) / mul, ((double)max) / mul);
        }

        private void btnSetupPowerReturn_Click(object sender, RoutedEventArgs e)
        {
            // Registers 267 to 272 share one pattern: 0 to 250 seconds in whole units. The value 0
            // is offered with the localized "unused" label, and its current state is read from
            // recent_data[addr - 200], for example index 67 here.
            UInt16 addr = 267;
            Eunit eunit = Eunit.sec;
            double mul = 1;
            int min = 0;
            int max = 250;
            string strRange = GetRange(min, max, mul, eunit);

            SetupControllerValue_SingleMatchedValue(sender, GetUnit(eunit), addr, mul, strRange, ((double)min) / mul, ((double)max) / mul, true, 0, Res2Str("unused"), controller.recent_data[addr - 200] == 0);
        }

        private void btnSetupStopDelay_Click(object sender, RoutedEventArgs e)
        {
            // Register 268 follows the 0 to 250 second pattern with 0 as "unused".
            UInt16 addr = 268;
            Eunit eunit = Eunit.sec;
            double mul = 1;
            int min = 0;
            int max = 250;
            string strRange = GetRange(min, max, mul, eunit);

            SetupControllerValue_SingleMatchedValue(sender, GetUnit(eunit), addr, mul, strRange, ((double)min) / mul, ((double)max) / mul, true, 0, Res2Str("unused"), controller.recent_data[addr - 200] == 0);
        }

        private void btnSetupCoolingDelay_Click(object sender, RoutedEventArgs e)
        {
            // Register 269 follows the same pattern and reads its current value from
            // recent_data[69].
            UInt16 addr = 269;
            Eunit eunit = Eunit.sec;
            double mul = 1;
            int min = 0;
            int max = 250;
            string strRange = GetRange(min, max, mul, eunit);

            SetupControllerValue_SingleMatchedValue(sender, GetUnit(eunit), addr, mul, strRange, ((double)min) / mul, ((double)max) / mul, true, 0, Res2Str("unused"), controller.recent_data[addr - 200] == 0);
        }

        private void btnSetupHeatingDelay_Click(object sender, RoutedEventArgs e)
        {
            // Register 270 follows the same pattern.
            UInt16 addr = 270;
            Eunit eunit = Eunit.sec;
            double mul = 1;
            int min = 0;
            int max = 250;
            string strRange = GetRange(min, max, mul, eunit);

            SetupControllerValue_SingleMatchedValue(sender, GetUnit(eunit), addr, mul, strRange, ((double)min) / mul, ((double)max) / mul, true, 0, Res2Str("unused"), controller.recent_data[addr - 200] == 0);
        }

        private void btnSetupHumiDelay_Click(object sender, RoutedEventArgs e)
        {
            // Register 271 follows the same pattern.
            UInt16 addr = 271;
            Eunit eunit = Eunit.sec;
            double mul = 1;
            int min = 0;
            int max = 250;
            string strRange = GetRange(min, max, mul, eunit);

            SetupControllerValue_SingleMatchedValue(sender, GetUnit(eunit), addr, mul, strRange, ((double)min) / mul, ((double)max) / mul, true, 0, Res2Str("unused"), controller.recent_data[addr - 200] == 0);
        }

        private void btnSetupDehumiDelay_Click(object sender, RoutedEventArgs e)
        {
            // Register 272 follows the same pattern.
            UInt16 addr = 272;
            Eunit eunit = Eunit.sec;
            double mul = 1;
            int min = 0;
            int max = 250;
            string strRange = GetRange(min, max, mul, eunit);

            SetupControllerValue_SingleMatchedValue(sender, GetUnit(eunit), addr, mul, strRange, ((double)min) / mul, ((double)max) / mul, true, 0, Res2Str("unused"), controller.recent_data[addr - 200] == 0);
        }

        private void btnSetupCompDelay_Click(object sender, RoutedEventArgs e)
        {
            // Register 273. For the protocol key tested here the accepted lower bound is 0.1
            // rather than 0, and no "unused" value is offered, although the caption still shows 0
            // ~ 250. Other keys use the usual "unused" handling for 0.
            UInt16 addr = 273;
            Eunit eunit = Eunit.sec;
            double mul = 1;
            int min = 0;
            int max = 250;
            string strRange = GetRange(min, max, mul, eunit);

            if (controller.ProtocolKey == "UCDDC530PREMIUMV111001")
                SetupControllerValue(sender, GetUnit(eunit), addr, mul, strRange, 0.1, ((double)max) / mul);
            else
                SetupControllerValue_SingleMatchedValue(sender, GetUnit(eunit), addr, mul, strRange, ((double)min) / mul, ((double)max) / mul, true, 0, Res2Str("unused"), controller.recent_data[addr - 200] == 0);
        }

        private void btnSetupPumpDown_Click(object sender, RoutedEventArgs e)
        {
            // Register 274. For the protocol key tested here the special value 0 is labelled "LP"
            // instead of the localized "unused" text. The limits stay 0 to 250 seconds.
            UInt16 addr = 274;
            Eunit eunit = Eunit.sec;
            double mul = 1;
            int min = 0;
            int max = 250;
            string strRange = GetRange(min, max, mul, eunit);

            if (controller.ProtocolKey == "UCDDC530PREMIUMV111001")
                SetupControllerValue_SingleMatchedValue(sender, GetUnit(eunit), addr, mul, strRange, ((double)min) / mul, ((double)max) / mul, true, 0, "LP", controller.recent_data[addr - 200] == 0);
            else
                SetupControllerValue_SingleMatchedValue(sender, GetUnit(eunit), addr, mul, strRange, ((double)min) / mul, ((double)max) / mul, true, 0, Res2Str("unused"), controller.recent_data[addr - 200] == 0);
        }

        private void btnSetupPumpDownPressure_Click(object sender, RoutedEventArgs e)
        {
            // Register 393 goes through ParameterSetupControllerValue rather than
            // SetupControllerValue. Raw -10..500 with factor 10 gives -1.0 to 50.0 with unit "K".
            UInt16 addr = 393;
            Eunit eunit = Eunit.high_pressure;
            double mul = 10;
            int min = -10;
            int max = 500;
            string strRange = GetRange(min, max, mul, eunit);

            ParameterSetupControllerValue(sender, GetUnit(eunit), addr, mul, strRange, ((double)min) / mul, ((double)max) / mul);
        }

        private void btnSetupControlSpecification_Click(object sender, RoutedEventArgs e)
        {
            // Register 275 is edited as a two-entry list (0 unused, 1 used). The current selection
            // comes from recent_data[75].
            UInt16 addr = 275;
            

            var dataset = new XProtocol.SetupWindows.ListValueItems();
            dataset.Add(0, Res2Str("unused"));
            dataset.Add(1, Res2Str("used"));

            SetupControllerListValue(sender, controller.recent_data[addr - 200], addr, true, dataset);
        }

        private void btnSetupControlSensor_Click(object sender, RoutedEventArgs e)
        {
            // Register 276 selects the control sensor source from two list entries, 0 and 1. The
            // current choice is read from recent_data[76].
            UInt16 addr = 276;
            var dataset = new XProtocol.SetupWindows.ListValueItems();
            dataset.Add(0, "STH-CRN");
            dataset.Add(1, "AI");
            
            SetupControllerListValue(sender, controller.recent_data[addr - 200], addr, true, dataset);
        }
    }
}
