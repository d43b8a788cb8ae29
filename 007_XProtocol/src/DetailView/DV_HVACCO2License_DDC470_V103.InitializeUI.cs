using System.Windows;
using System.Windows.Controls;
using XProtocol.SetupWindows;

namespace XProtocol.DetailView
{
    /// <summary>
    /// DV_HVACCO2License_DDC470_V103.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class DV_HVACCO2License_DDC470_V103 : BaseDetailView
    {

        /// <summary>
        /// This returns every reading, setting, lamp and counter on the screen to a blank or off
        /// state. It runs before any controller data is shown, so values from an earlier unit
        /// cannot remain on screen. A control that is added to the XAML but not cleared here would
        /// keep whatever it displayed last.
        /// </summary>
        public override void InitializeUI()
        {
            // All four mode indicators start as off. They light only when controller data says a
            // mode is active.
            SetHVACState(bdCooing, false);
            SetHVACState(bdHeating, false);
            SetHVACState(bdHumid, false);
            SetHVACState(bdDehumid, false);

            // The power and forced-defrost images start from the zero state, so neither button
            // looks active before data arrives.
            SetImagePowerButton(imgPower, 0, 0);

            SetImageDefrostButton(imgForcedDefrost, 0, 0);

            // 할론 중지, 원격 중지는 운전,정지 상태에서 같이 보여지도록 한다.
            ShowControl(txtHaronStop, false);

            // The remote-stop text is hidden together with the halon-stop text. The existing
            // comment notes that both are shown alongside the run/stop state.
            ShowControl(txtRemoteStop, false);

            // 설정온도
            UpdateTextBlock(txtSetupTemper, "");

            // 설정습도
            UpdateTextBlock(txtSetupHumid, "");

            // 설정CO2
            UpdateTextBlock(txtSetupCO2, "");


            // 야간 운전설정
            UpdateTextBlock(txtNightSetupUse, "");

            // 야간 온도설정
            UpdateTextBlock(txtNightSetupTemper, "");

            // 야간 습도설정
            UpdateTextBlock(txtNightSetupHumid, "");

            // 야간 시작
            UpdateTextBlock(txtNightSetupStartTime, "");

            // 야간 종료
            UpdateTextBlock(txtNightSetupStopTime, "");

            #region 팬 출력비례 설정
            // 팬 출력비례 설정
            UpdateTextBlock(txtFanPropSetupMode, "");

            // 팬 출력비례 설정(최소값)
            UpdateTextBlock(txtFanPropSetupRunMin, "");

            // 팬 출력비례 설정(최대값)
            UpdateTextBlock(txtFanPropSetupRunMax, "");

            // 팬 출력비례 설정(야간최소값)
            UpdateTextBlock(txtFanPropSetupRunNightMin, "");

            // 팬 출력비례 설정(야간최대값)
            UpdateTextBlock(txtFanPropSetupRunNightMax, "");
            #endregion

            // 냉각편차설정
            UpdateTextBlock(txtSetupCoolingDeviation, "");

            // 난방편차설정
            UpdateTextBlock(txtSetupHeatingDeviation, "");

            // 가습편차설정
            UpdateTextBlock(txtSetupHumidifyDeviation, "");

            // 제습편차설정
            UpdateTextBlock(txtSetupDehumidifyDeviation, "");

            // CO2편차설정
            UpdateTextBlock(txtSetupCO2Deviation, "");

            // OA 댐퍼 
            UpdateTextBlock(txtSetupOADamper, "");

            // EA 댐퍼
            UpdateTextBlock(txtSetupEADamper, "");

            // RA 댐퍼
            UpdateTextBlock(txtSetupRADamper, "");

            // SA 댐퍼
            UpdateTextBlock(txtSetupSADamper, "");

            // 제상설정-제상모드
            UpdateTextBlock(txtDefrostSetupMode, "");

            // 제상설정-제상방식
            UpdateTextBlock(txtDefrostSetupOperation, "");

            // 제상설정-제상주기
            UpdateTextBlock(txtDefrostSetupCycle, "");

            // 제상설정-제상시간
            UpdateTextBlock(txtDefrostSetupTime, "");

            // 제상설정-풍량지연
            UpdateTextBlock(txtDefrostSetupAirBlowDelay, "");

            // 제상설정-냉동지연
            UpdateTextBlock(txtDefrostSetupCoolingDelay, "");

            // 제상설정-알람지연
            UpdateTextBlock(txtDefrostSetupAlarmDelay, "");

            // 제상설정-제상시작
            UpdateTextBlock(txtDefrostSetupDefrostStart, "");

            // 기타-정전후 복귀(전원 off->on)
            UpdateTextBlock(txtSetupPowerReturn, "");

            // 기타-정지시간
            UpdateTextBlock(txtSetupStopDelay, "");

            // 기타-냉각-Comp지연
            UpdateTextBlock(txtSetupCoolingDelay, "");

            // 기타-난방지연
            UpdateTextBlock(txtSetupHeatingDelay, "");

            // 기타-가습지연
            UpdateTextBlock(txtSetupHumidDelay, "");

            // 기타-펌프DOWN
            UpdateTextBlock(txtSetupPumpDown, "");

            // 기타-제습정지온도
            UpdateTextBlock(txtSetupDeHumidStopTemp, "");

            // 기타-냉각 STEP수
            UpdateTextBlock(txtSetupCoolingStep, "");

            // 기타-난방 STEP수
            UpdateTextBlock(txtSetupHeatingStep, "");

            // 기타-가습 STEP수
            UpdateTextBlock(txtSetupHumidStep, "");

            // 기타-냉각순환
            UpdateTextBlock(txtSetupCoolingAlternation, "");

            // 기타-난방순환
            UpdateTextBlock(txtSetupHeatingAlternation, "");

            // 기타-가습순환
            UpdateTextBlock(txtSetupHumidAlternation, "");

            // 기타-제습순환
            UpdateTextBlock(txtSetupDehumidAlternation, "");

            // 기타-제습&가습
            UpdateTextBlock(txtSetupCoolingHumid, "");

            // 기타-DO18 출력
            UpdateTextBlock(txtSetupDO18Output, "");

            // 기타-풍량 OPEN MODE
            UpdateTextBlock(txtSetupAirBlowOPMode, "");

            #region 알람 설정
            // 알람설정-팬 인버터
            UpdateTextBlock(txtSetupSFAlarm, "");

            // 알람설정-전원 인버터
            UpdateTextBlock(txtSetupRFAlarm, "");

            // 알람설정-압축기
            UpdateTextBlock(txtSetupCompAlarm, "");

            // 알람설정-압축기2
            UpdateTextBlock(txtSetupComp2Alarm, "");

            // 알람설정-압축기3
            UpdateTextBlock(txtSetupComp3Alarm, "");

            // 알람설정-램프
            UpdateTextBlock(txtSetupLampAlarm, "");

            // 알람설정-예열기
            UpdateTextBlock(txtSetupHeatingAlarm, "");

            // 알람설정-가습기
            UpdateTextBlock(txtSetupHumidAlarm, "");

            // 알람설정-누수
            UpdateTextBlock(txtSetupLeakAlarm, "");

            // 알람설정-압력 DP
            UpdateTextBlock(txtSetupDPAlarm, "");

            // 알람설정-HALON
            UpdateTextBlock(txtSetupHalonAlarm, "");

            // 알람설정-원격정지
            UpdateTextBlock(txtSetupRemoteAlarm, "");

            // 알람설정-온도 LOW
            UpdateTextBlock(txtSetupLowTempAlarm, "");

            // 알람설정-온도 HIGH
            UpdateTextBlock(txtSetupHighTempAlarm, "");

            // 알람설정-습도 LOW
            UpdateTextBlock(txtSetuplowHumidAlarm, "");

            // 알람설정-습도HIGH
            UpdateTextBlock(txtSetupHighHumidAlarm, "");

            // 데이터 기록설정-기록범위상한-온도
            UpdateTextBlock(txtSetupRecordTempUpperLimit, "");

            // 데이터 기록설정-기록범위하한-온도
            UpdateTextBlock(txtSetupRecordTempLowerLimit, "");

            // 데이터 기록설정-기록범위상한-습도
            UpdateTextBlock(txtSetupRecordHumidUpperLimit, "");

            // 데이터 기록설정-기록범위하한-습도
            UpdateTextBlock(txtSetupRecordHumidLowerLimit, "");

            // 센서설정-온도할당-온도치 보정
            UpdateTextBlock(txtSetupTempCorrection, "");

            // 센서설정-온도할당-습도치 보정
            UpdateTextBlock(txtSetupHumidCorrection, "");

            // 센서설정-온도할당-외기온도 보정
            UpdateTextBlock(txtSetupOutdoorTempCorrection, "");

            // 센서설정-온도할당-외기습도 보정
            UpdateTextBlock(txtSetupOutdoorHumidCorrection, "");

            // 센서설정-온도할당-배기온도 보정
            UpdateTextBlock(txtSetupExhaustTempCorrection, "");

            // 센서설정-온도할당-배기습도 보정
            UpdateTextBlock(txtSetupExhaustHumidCorrection, "");

            // 센서설정-온도할당-혼합온도 보정
            UpdateTextBlock(txtSetupMixTempCorrection, "");

            // 센서설정-온도할당-혼합습도 보정
            UpdateTextBlock(txtSetupMixHumidCorrection, "");

            // 센서설정-온도할당-CO2 보정
            UpdateTextBlock(txtSetupCO2Correction, "");

            // 센서설정-온도할당-제상온도 보정
            UpdateTextBlock(txtSetupDefrostTemperCorrection, "");

            // 센서설정-온도할당-추가1 온도 보정
            UpdateTextBlock(txtSetupMonitoring1Correction, "");

            // 센서설정-온도할당-추가2 온도 보정
            UpdateTextBlock(txtSetupMonitoring2Correction, "");

            // 센서설정-온도할당-추가3 온도 보정
            UpdateTextBlock(txtSetupMonitoring3Correction, "");

            // 센서설정-2차 온도 입력-외기 온 습도, AO1, AO2
            UpdateTextBlock(txtSetupOutdoorSensor, "");

            // 센서설정-2차 온도 입력-배기 온 습도, AO5, AO6
            UpdateTextBlock(txtSetupExhaustSensor, "");

            // 센서설정-2차 온도 입력-혼합 온 습도, AO3, AO4
            UpdateTextBlock(txtSetupMixSensor, "");

            // 센서설정-2차 온도 입력-제상 온도
            UpdateTextBlock(txtSetupAI4Sensor, "");

            // 센서설정-2차 온도 입력-추가1 온도
            UpdateTextBlock(txtSetupMonitoring1Sensor, "");

            // 센서설정-2차 온도 입력-추가2 온도
            UpdateTextBlock(txtSetupMonitoring2Sensor, "");

            // 센서설정-2차 온도 입력-추가3 온도
            UpdateTextBlock(txtSetupMonitoring3Sensor, "");

            // 센서수동설정-2차 온도 입력-AO1
            UpdateTextBlock(txtSetupAO1Output, "");

            // 센서수동설정-2차 온도 입력-AO2
            UpdateTextBlock(txtSetupAO2Output, "");

            // 센서수동설정-2차 온도 입력-AO3
            UpdateTextBlock(txtSetupAO3Output, "");

            // 센서수동설정-2차 온도 입력-AO4
            UpdateTextBlock(txtSetupAO4Output, "");

            // 센서보정설정-AO1 보정
            UpdateTextBlock(txtSetupAO1Correction, "");

            // 센서보정설정-AO2 보정
            UpdateTextBlock(txtSetupAO2Correction, "");

            // 센서보정설정-AO3 보정
            UpdateTextBlock(txtSetupAO3Correction, "");

            // 센서보정설정-AO4 보정
            UpdateTextBlock(txtSetupAO4Correction, "");
            #endregion

            #region CO2 비례설정
            // CO2 비례설정-최소출력
            UpdateTextBlock(txtSetupCO2PropMin, "");

            // CO2 비례설정-최대출력
            UpdateTextBlock(txtSetupCO2PropMax, "");
            #endregion

            #region CO2 범위 및 단위 설정
            // 범위 및 단위 설정-CO2 범위설정-하한값
            UpdateTextBlock(txtAIRangeSetupCO2LowerLimit, "");

            // 범위 및 단위 설정-CO2 범위설정-상한값
            UpdateTextBlock(txtAIRangeSetupCO2UpperLimit, "");
            #endregion

            // 현재상태
            UpdateTextBlock(curTemper, "");

            // 현재상태
            UpdateTextBlock(curHumid, "");

            // 현재상태
            UpdateTextBlock(curCO2, "");

            // 현재상태
            UpdateTextBlock(curOutdoorTemper, "");

            // 현재상태
            UpdateTextBlock(curOutdoorHumi, "");

            // 현재상태
            UpdateTextBlock(curExhaustTemper, "");

            // 현재상태
            UpdateTextBlock(curExhaustHumi, "");

            // 현재상태
            UpdateTextBlock(curMixedTemper, "");

            // 현재상태
            UpdateTextBlock(curMixedHumi, "");

            // 현재상태
            UpdateTextBlock(curDefrostTemper, "");

            // 상태정보설정
            UpdateTextBlock(txtMonitoring1, "");

            // 상태정보설정
            UpdateTextBlock(txtMonitoring2, "");

            // 상태정보설정
            UpdateTextBlock(txtMonitoring3, "");

            // 램프 제어
            UpdateTextBlock(txtLampControl, "");

            // 램프 OFF주기
            UpdateTextBlock(txtLampCycle, "");

            // 램프 ON시간
            UpdateTextBlock(txtLampOn, "");

            // 램프 OFF 주기시간
            UpdateTextBlock(txtLampCycleTime, "");

            // 램프 ON 시간
            UpdateTextBlock(txtLampOnTime, "");

            // 상태보기(LED)-상태출력-풍량팬
            SetLEDForSystem(0, 0x01, imgOutputSupplyFan);

            // 상태보기(LED)-상태출력-배기팬
            SetLEDForSystem(0, 0x02, imgOutputReturnFan);

            // 상태보기(LED)-상태출력-냉각SOL1
            SetLEDForSystem(0, 0x04, imgOutputSol1);

            // 상태보기(LED)-상태출력-냉각압축기1
            SetLEDForSystem(0, 0x08, imgOutputComp1);

            // 상태보기(LED)-상태출력-냉각SOL2
            SetLEDForSystem(0, 0x10, imgOutputSol2);

            // 상태보기(LED)-상태출력-냉각압축기2
            SetLEDForSystem(0, 0x20, imgOutputComp2);

            // 상태보기(LED)-상태출력-냉각SOL3
            SetLEDForSystem(0, 0x40, imgOutputSol3);

            // 상태보기(LED)-상태출력-냉각압축기3
            SetLEDForSystem(0, 0x80, imgOutputComp3);

            // 상태보기(LED)-상태출력-램프
            SetLEDForSystem(0, 0x01, imgOutputLamp);

            // 상태보기(LED)-상태출력-제상
            SetLEDForSystem(0, 0x02, imgOutputDefrost);

            // 상태보기(LED)-상태출력-예열기1
            SetLEDForSystem(0, 0x04, imgOutputRH1);

            // 상태보기(LED)-상태출력-예열기2
            SetLEDForSystem(0, 0x08, imgOutputRH2);

            // 상태보기(LED)-상태출력-예열기3
            SetLEDForSystem(0, 0x10, imgOutputRH3);

            // 상태보기(LED)-상태출력-예열기4
            SetLEDForSystem(0, 0x20, imgOutputRH4);

            // 상태보기(LED)-상태출력-CO2 팬
            SetLEDForSystem(0, 0x40, imgOutputCO2Fan);

            // 상태보기(LED)-상태출력-가습기1
            SetLEDForSystem(0, 0x80, imgOutputHH1);

            // 상태보기(LED)-상태출력-가습기2
            SetLEDForSystem(0, 0x01, imgOutputHH2);

            // 상태보기(LED)-상태출력-펌프
            SetLEDForSystem(0, 0x02, imgOutputWaterLeak);

            // 상태보기(LED)-상태출력-급수밸브
            SetLEDForSystem(0, 0x04, imgOutputWaterSupply);

            // 상태보기(LED)-상태출력-경보
            SetLEDForSystem(0, 0x08, imgOutputAlarm);

            // 상태보기(LED)-경고 상태-풍량팬
            SetLEDForWarning(0, 0x01, imgWarnSupplyFan);

            // 상태보기(LED)-경고 상태-배기팬
            SetLEDForWarning(0, 0x02, imgWarnReturnFan);

            // 상태보기(LED)-경고 상태-CO2 센서
            SetLEDForWarning(0, 0x10, imgWarnCO2Sensor);

            // 상태보기(LED)-경고 상태-압축기 과전류
            SetLEDForWarning(0, 0x80, imgWarnComp1);

            // 상태보기(LED)-경고 상태-압축기 과전류2
            SetLEDForWarning(0, 0x01, imgWarnComp2);

            // 상태보기(LED)-경고 상태-압축기 과전류3
            SetLEDForWarning(0, 0x02, imgWarnComp3);

            // 상태보기(LED)-경고 상태-램프
            SetLEDForWarning(0, 0x04, imgWarnLamp);

            // 상태보기(LED)-경고 상태-예열기 과전류
            SetLEDForWarning(0, 0x08, imgWarnHeating);

            // 상태보기(LED)-경고 상태-가습기 과전류
            SetLEDForWarning(0, 0x10, imgWarnHumidify);

            // 상태보기(LED)-경고 상태-누수
            SetLEDForWarning(0, 0x20, imgWarnWaterLeak);

            // 상태보기(LED)-경고 상태-급수
            SetLEDForWarning(0, 0x40, imgWarnWaterLevelSensor);

            // 상태보기(LED)-경고 상태-급수 상태
            SetLEDForWarning(0, 0x80, imgWarnNeedWater);

            // 상태보기(LED)-경고 상태-FAN 과전류
            SetLEDForWarning(0, 0x80, imgWarnAI1);

            // 상태보기(LED)-경고 상태-전력인버터 과전류
            SetLEDForWarning(0, 0x80, imgWarnAI2);

            // 상태보기(LED)-경고 상태-QG 과전류
            SetLEDForWarning(0, 0x80, imgWarnAI3);

            // 상태보기(LED)-경고 상태-HM1 과전류
            SetLEDForWarning(0, 0x80, imgWarnAI4);

            // 상태보기(LED)-경고 상태-HM2 과전류
            SetLEDForWarning(0, 0x80, imgWarnAI5);

            // 상태보기(LED)-경고 상태-REA 과전류
            SetLEDForWarning(0, 0x80, imgWarnAI6);

            // 상태보기(LED)-경고 상태-과전류
            SetLEDForWarning(0, 0x80, imgWarnOverCurent);

            // 상태보기(LED)-경고 상태-배수
            SetLEDForWarning(0, 0x80, imgWarnDran);

            // 상태보기(LED)-경고 상태-저온
            SetLEDForWarning(0, 0x01, imgWarnLowTemper);

            // 상태보기(LED)-경고 상태-고온
            SetLEDForWarning(0, 0x02, imgWarnHighTemper);

            // 상태보기(LED)-경고 상태-저습
            SetLEDForWarning(0, 0x4, imgWarnLowHumi);

            // 상태보기(LED)-경고 상태-고습
            SetLEDForWarning(0, 0x08, imgWarnHighHumi);

            // 상태보기(LED)-경고 상태-급수밸브
            SetLEDForWarning(0, 0x10, imgWarnWaterSupply);

            // 상태보기(LED)-경고 상태-압력 DP
            SetLEDForWarning(0, 0x20, imgWarnDifferentailPressure);

            // 상태보기(LED)-경고 상태-외기 센서 이상(온도)
            SetLEDForWarning(0, 0x04, imgWarnOutdoorTemperSensor);

            // 상태보기(LED)-경고 상태-외기 센서 이상(습도)
            SetLEDForWarning(0, 0x08, imgWarnOutdoorHumiSensor);

            // 상태보기(LED)-경고 상태-배기 센서 이상(온도)
            SetLEDForWarning(0, 0x10, imgWarnExhaustTemperSensor);

            // 상태보기(LED)-경고 상태-배기 센서 이상(습도)
            SetLEDForWarning(0, 0x20, imgWarnExhaustHumiSensor);

            // 상태보기(LED)-경고 상태-혼합 센서 이상(온도)
            SetLEDForWarning(0, 0x40, imgWarnMixedTemperSensor);

            // 상태보기(LED)-경고 상태-혼합 센서 이상(습도)
            SetLEDForWarning(0, 0x80, imgWarnMixedHumiSensor);

            // 상태보기(LED)-운전상세-AO1
            UpdateTextBlock(txtAO1, "");

            //상태보기(LED)-운전상세 - AO2
            UpdateTextBlock(txtAO2, "");

            // 상태보기(LED)-운전상세-AO3
            UpdateTextBlock(txtAO3, "");

            // 상태보기(LED)-운전상세-AO4
            UpdateTextBlock(txtAO4, "");

            // 상태보기(LED)-운전상세-제습 Step
            UpdateTextBlock(txtDehumiStep, "");

            // 상태보기(LED)-운전상세-냉각 Step
            UpdateTextBlock(txtCoolingStep, "");

            // 상태보기(LED)-운전상세-난방 Step
            UpdateTextBlock(txtHeatingStep, "");

            // 상태보기(LED)-운전상세-가습 Step
            UpdateTextBlock(txtHumiStep, "");

            // 상태보기(LED)-운전상세-제상
            UpdateTextBlock(txtDefrostTime, "");

            // 상태보기(LED)-누적가동시간-풍량팬
            UpdateTextBlock(txtCPSF, "");

            // 상태보기(LED)-누적가동시간-배기팬
            UpdateTextBlock(txtCPRF, "");

            // 상태보기(LED)-누적가동시간-압축기
            UpdateTextBlock(txtCPComp1, "");

            // 상태보기(LED)-누적가동시간-압축기2
            UpdateTextBlock(txtCPComp2, "");

            // 상태보기(LED)-누적가동시간-압축기3
            UpdateTextBlock(txtCPComp3, "");

            // 상태보기(LED)-누적가동시간-램프
            UpdateTextBlock(txtCPLamp, "");

            // 상태보기(LED)-누적가동시간-예열기
            UpdateTextBlock(txtCPRH, "");

            // 상태보기(LED)-누적가동시간-가습기
            UpdateTextBlock(txtCPHH, "");

            // 상태보기(LED)-누적가동시간-누수
            UpdateTextBlock(txtCPWaterLeak, "");

            // 상태보기(LED)-누적가동시간-압력(DP)
            UpdateTextBlock(txtCPDP, "");

            // 상태보기(LED)-누적가동시간-Halon
            UpdateTextBlock(txtCPHalon, "");

            // 상태보기(LED)-누적가동시간-원격제어
            UpdateTextBlock(txtCPRemote, "");

            // 상태보기(LED)-누적가동시간-급수모니터링1
            UpdateTextBlock(txtCPWaterLevel1, "");

            // 상태보기(LED)-누적가동시간-급수모니터링2
            UpdateTextBlock(txtCPWaterLevel2, "");

            // 상태보기(LED)-다중부하 누적가동시간-압축기
            UpdateTextBlock(txtComp1AccumTime, "");

            // 상태보기(LED)-다중부하 누적가동시간-압축기2
            UpdateTextBlock(txtComp2AccumTime, "");

            // 상태보기(LED)-다중부하 누적가동시간-압축기3
            UpdateTextBlock(txtComp3AccumTime, "");

            // 상태보기(LED)-다중부하 누적가동시간-CO2팬
            UpdateTextBlock(txtCO2FanAccumTime, "");

            // 상태보기(LED)-다중부하 누적가동시간-가습기
            UpdateTextBlock(txtHumi1AccumTime, "");

            // 상태보기(LED)-다중부하 누적가동시간-가습기2
            UpdateTextBlock(txtHumi2AccumTime, "");

            // 상태보기(LED)-다중부하 누적가동시간-예열기
            UpdateTextBlock(txtHeating1AccumTime, "");

            // 상태보기(LED)-다중부하 누적가동시간-예열기2
            UpdateTextBlock(txtHeating2AccumTime, "");

            // 상태보기(LED)-다중부하 누적가동시간-예열기3
            UpdateTextBlock(txtHeating3AccumTime, "");

            // 상태보기(LED)-다중부하 누적가동시간-예열기4
            UpdateTextBlock(txtHeating4AccumTime, "");

            // These four electrode humidifier fields correspond to parameters 410 to 413, which
            // are set by the handlers below. They are blanked here so that no value is shown until
            // the controller reports one.
            UpdateTextBlock(txtSetupElectrodeVolt, "");

            UpdateTextBlock(txtSetupElectrodeDranCount, "");

            UpdateTextBlock(txtSetupElectrodeCapacity, "");

            #region 설정하기 전극식(생성량) UI 업데이트
            // The humidifier type is cleared last. Its value is chosen through the parameter 410
            // picker.
            UpdateTextBlock(txtSetupHumidifierType, "");
            #endregion
        }

        /// <summary>
        /// This opens a list picker for the humidifier type. The operator can choose only one of
        /// the fixed keys built below.
        /// </summary>
        private void btnSetupHumidifierType_Click(object sender, RoutedEventArgs e)
        {
            #region Parsing Value From DataType(220,)
            // The integer keys 0 to 4 are the values stored in parameter 410, and the labels are
            // only their display text. Keep each key tied to its meaning. Renumbering the keys or
            // reordering the labels would change what the controller receives for the same
            // on-screen choice.
            ListValueItems item = new ListValueItems();
            item.Add(0, Res2Str("unused"));
            item.Add(1, Res2Str("electrode"));
            item.Add(2, Res2Str("heat_type"));
            item.Add(3, Res2Str("direct_prop"));
            item.Add(4, Res2Str("inverse_prop"));

            // The current value shown in the picker is read from recent_data[210], and the chosen
            // key is written to parameter 410. Each index here pairs with a parameter number 200
            // higher (210 with 410, 211 with 411). If either number is changed alone, the picker
            // would show one value and write another.
            SetupControllerListValue(sender, controller.recent_data[210], 410, true, item);
            #endregion
        }

        /// <summary>
        /// This opens a list picker for the electrode humidifier supply voltage.
        /// </summary>
        private void btnSetupElectrodeVolt_Click(object sender, RoutedEventArgs e)
        {
            // The keys 0 to 4 are the codes written to parameter 411. The voltage strings are
            // literal labels, not resource lookups, so they read the same in every language. A new
            // voltage must take the next unused key rather than shift the existing ones.
            ListValueItems item = new ListValueItems();
            item.Add(0, "220V");
            item.Add(1, "380V");
            item.Add(2, "440V");
            item.Add(3, "460V");
            item.Add(4, "480V");
            // This reads recent_data[211] and writes parameter 411, following the same 200 offset
            // as the humidifier type. The named argument bUncontrollableOnPower: true is allowed before the
            // positional item only because C# 7.2 and later accept a named argument in its own
            // position.
            SetupControllerListValue(sender, controller.recent_data[211], 411, bUncontrollableOnPower: true, item);
        }

        /// <summary>
        /// This opens a numeric entry for the electrode production capacity, bounded by the minimum
        /// and maximum given in the call.
        /// </summary>
        private void btnSetupElectrodeCapacity_Click(object sender, RoutedEventArgs e)
        {          
            // The range in this hint text is typed separately from the numeric bounds passed on
            // the next line. If the limits change in one place, they must change in the other, or
            // the operator will see limits that differ from the ones applied.
            string rangeStr = string.Format("{0} : {1}", Res2Str("range"), "2~45kg");
            // Parameter 412 accepts 2 to 45 with "kg" as its unit label. For example, 2 and 45 are
            // the lowest and highest capacities the dialog offers.
            ParameterSetupControllerValue(sender,  "kg" , 412, 1, rangeStr, 2, 45);

        }

        /// <summary>
        /// This opens a numeric entry for the electrode drain count, bounded by the minimum and
        /// maximum given in the call.
        /// </summary>
        private void btnSetupElectrodeDranCount_Click(object sender, RoutedEventArgs e)
        {
            // The range shown is 7 to 15, followed by the localized "count" word. For example, it
            // reads as "range : 7~15" plus the count unit. These numbers must agree with the
            // bounds passed to the setup call.
            string rangeStr = string.Format("{0} : {1}{2}", Res2Str("range"), "7~15",Res2Str("count"));
            // Parameter 413 takes a drain count from 7 to 15, and its unit label reuses the same
            // "count" resource as the hint text.
            ParameterSetupControllerValue(sender, Res2Str("count") , 413, 1, rangeStr, 7, 15);
        }
    }
}
