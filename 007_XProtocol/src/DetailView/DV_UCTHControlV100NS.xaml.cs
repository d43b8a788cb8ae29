/*
 * Shows one controller's live readings and settings in a WPF detail view and lets the user change
 * the settings. UpdateUI takes a raw status frame and decodes big-endian 16-bit words and single
 * bytes at fixed offsets. From them it fills the setting texts, status and warning LEDs, equipment
 * animations and four current readings, then queues those readings to the chart.
 * UpdateRealtimeGraphCall runs on the plotter's dispatcher and keeps the four collections that
 * Init bound to the chart in step, trimming old points and appending one timestamped sample to
 * each. The click handlers read current values from controller.recent_data and pass them, with a
 * number of 200 plus the same index, to the base class setup helpers, while InitializeUI blanks
 * the view again.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using Common;
using Facilities;
using Microsoft.Research.DynamicDataDisplay;
using XProtocol.SetupWindows;

namespace XProtocol.DetailView
{
    /// <summary>
    /// DV_UCTHControlV100NS.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class DV_UCTHControlV100NS : BaseDetailView
    {
        /// <summary>
        /// Sample series for the chart, one per line in Init's order: temperature, humidity,
        /// product temperature, discharge temperature. UpdateRealtimeGraphCall appends to all four
        /// with the same Date and trims them together, so index i in each refers to the same
        /// moment.
        /// </summary>
        private System.Collections.ObjectModel.ObservableCollection<RealtimeGraphItem> rtgraph_col1;
        private System.Collections.ObjectModel.ObservableCollection<RealtimeGraphItem> rtgraph_col2;
        private System.Collections.ObjectModel.ObservableCollection<RealtimeGraphItem> rtgraph_col3;
        private System.Collections.ObjectModel.ObservableCollection<RealtimeGraphItem> rtgraph_col4;

        /// <summary>
        /// Builds the view with no controller assigned. InitializeComponent must come before Init,
        /// because Init uses realtimePlotter and dateAxis, which come from the XAML.
        /// </summary>
        public DV_UCTHControlV100NS()
        {
            InitializeComponent();

            Init();
        }

        /// <summary>
        /// Shows controllerName in the header and keeps ctrl, whose recent_data the setup handlers
        /// read. Init runs after InitializeComponent for the same reason as in the parameterless
        /// constructor.
        /// </summary>
        public DV_UCTHControlV100NS(Controller ctrl, String controllerName)
        {
            InitializeComponent();

            UpdateTextBlock(txtDetailController, controllerName);
            controller = ctrl;
            Init();
        }

        /// <summary>
        /// Line colours; index 0 to 3 pair with rtgraph_col1 to rtgraph_col4 in the AddLineGraph
        /// calls below.
        /// </summary>
        System.Windows.Media.Color[] rt_colors = null;
        /// <summary>
        /// Creates the colours and the four empty series, then binds each series to its own line
        /// graph. The collections must exist before CreateRealtimeGraphDataSource wraps them, since
        /// the chart keeps these same instances.
        /// </summary>
        private void Init()
        {
            // 차트에 표시할 색상을 초기화합니다.
            rt_colors = new System.Windows.Media.Color[4];
            rt_colors[0] = Color.FromRgb(255,161, 0);
            rt_colors[1] = Color.FromRgb(75, 250, 6);
            rt_colors[2] = Color.FromRgb(255, 3, 199);
            rt_colors[3] = Color.FromRgb(3, 15, 255);

            // 차트에 표시하기 위한 콜랙션을 초기화합니다.
            rtgraph_col1 = new System.Collections.ObjectModel.ObservableCollection<RealtimeGraphItem>();
            rtgraph_col2 = new System.Collections.ObjectModel.ObservableCollection<RealtimeGraphItem>();
            rtgraph_col3 = new System.Collections.ObjectModel.ObservableCollection<RealtimeGraphItem>();
            rtgraph_col4 = new System.Collections.ObjectModel.ObservableCollection<RealtimeGraphItem>();

            // 차트를 초기화합니다.
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col1), rt_colors[0], 2, Res2Str("temper"));
            // Three legend labels come from resources through Res2Str; the product temperature
            // label is a literal string.
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col2), rt_colors[1], 2, Res2Str("humi"));
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col3), rt_colors[2], 2, "품온온도");
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col4), rt_colors[3], 2, Res2Str("discharge_temper"));
            // Moves the legend to the right edge of the plot.
            realtimePlotter.NewLegend.HorizontalAlignment = System.Windows.HorizontalAlignment.Right;
        }

        /// <summary>
        /// Wraps one series for the chart. X is the sample's Date turned into a double by dateAxis,
        /// so the horizontal axis is time, and Y is Rate. The source holds the collection itself,
        /// so the points added and removed later in UpdateRealtimeGraphCall are what the line
        /// shows.
        /// </summary>
        protected Microsoft.Research.DynamicDataDisplay.DataSources.EnumerableDataSource<RealtimeGraphItem> CreateRealtimeGraphDataSource(ObservableCollection<RealtimeGraphItem> rates)
        {
            var source1 = new Microsoft.Research.DynamicDataDisplay.DataSources.EnumerableDataSource<RealtimeGraphItem>(rates);
            source1.SetXMapping(ci => dateAxis.ConvertToDouble(ci.Date));
            source1.SetYMapping(ci => ci.Rate);
            return source1;
        }

        /// <summary>
        /// Decodes one status frame. A 16-bit field for slot n sits high byte first at data[3 + 2n]
        /// and data[4 + 2n], and a one-byte field uses the low byte data[4 + 2n]. Only null and
        /// empty frames are turned away, and the highest index read is 94, so a frame needs at
        /// least 95 bytes.
        /// </summary>
        public override void UpdateUI(byte[] data)
        {
            if (data == null) return;
            if (data.Length == 0) return;

            // temp is reused for every 16-bit field. It gets the low byte first, so BitConverter
            // on a little-endian machine rebuilds the big-endian value.
            byte[] temp = new byte[2];
            Int16 i16Value;
            UInt16 u16Value;
            double d_value;
            String str;

            // v1 is current temperature, v2 discharge temperature, v3 product temperature and v4
            // humidity. That is why the chart call at the end passes them in the order v1, v4, v3,
            // v2.
            double v1 = 0, v2 = 0;
            double v3 = 0, v4 = 0;

            // 온도 설정값
            {
                // Slot 0 is signed, at 0.1 ℃ per step. For example, data[3] = 0xFF and data[4] =
                // 0x38 give 0xFF38 = -200, which becomes -20 ℃.
                temp[0] = data[4];
                temp[1] = data[3];
                i16Value = BitConverter.ToInt16(temp, 0);
                d_value = (double)i16Value * 0.1;
                str = String.Format("{0}℃", d_value);
                UpdateTextBlock(txtSetupTemper, str);
            }

            // 냉각도달편차 설정값
            {
                // Unsigned, with the same 0.1 scaling. Bytes 0x00 and 0x0F give 15, which becomes
                // the value 1.5.
                temp[0] = data[6];
                temp[1] = data[5];
                u16Value = BitConverter.ToUInt16(temp, 0);
                d_value = (double)u16Value * 0.1;
                str = String.Format("{0}℃", d_value);
                UpdateTextBlock(txtSetupCoolingTolerance, str);
            }

            // 제상주기 설정값
            {
                // data[72] is the low byte of slot 34. When it is not 0, the cycle hours in slot 2
                // are not shown and the input-detect text replaces them.
                // btnSetupDefrostCycle_Click tests recent_data[34] the same way before it allows a
                // change.
                if (data[72] == 0)
                {
                    temp[0] = data[8];
                    temp[1] = data[7];
                    u16Value = BitConverter.ToUInt16(temp, 0);
                    str = String.Format("{0}{1}", u16Value, Res2Str("hours"));
                }
                else
                {
                    str = "입력감지";
                }
                UpdateTextBlock(txtSetupDefrostCycle, str);
            }

            // 제상시간
            {
                // Whole minutes with no scaling.
                temp[0] = data[10];
                temp[1] = data[9];
                u16Value = BitConverter.ToUInt16(temp, 0);
                str = String.Format("{0}{1}", u16Value, Res2Str("minute"));
                UpdateTextBlock(txtSetupDefrostTime, str);
            }

            // 온도센서편차
            {
                // Uses only the low byte of the slot, read as signed, so the range is -12.8 to
                // 12.7. For example, 0xF6 is -10, which becomes -1.0.
                sbyte sbyValue = (sbyte)data[12];
                d_value = ((double)sbyValue) * 0.1;
                str = String.Format("{0}℃", d_value);
                UpdateTextBlock(txtSetupTemperSensorDeviation, str);
            }

            // 습도센서편차
            {
                sbyte sbyValue = (sbyte)data[14];
                d_value = ((double)sbyValue) * 0.1;
                str = String.Format("{0}%", d_value);
                UpdateTextBlock(txtSetupHumiSensorDeviation, str);
            }

            // 습도설정값
            {
                // Slot 7, unsigned, at 0.1 % per step.
                temp[0] = data[18];
                temp[1] = data[17];
                u16Value = BitConverter.ToUInt16(temp, 0);
                d_value = (double)u16Value * 0.1;
                str = String.Format("{0}%", d_value);
                UpdateTextBlock(txtSetupHumidity, str);
            }

            // 제습도달편차
            {
                temp[0] = data[20];
                temp[1] = data[19];
                u16Value = BitConverter.ToUInt16(temp, 0);
                d_value = (double)u16Value * 0.1;
                str = String.Format("{0}%", d_value);
                UpdateTextBlock(txtSetupDehumidDeviation, str);
            }

            // 가습도달편차
            {
                temp[0] = data[22];
                temp[1] = data[21];
                u16Value = BitConverter.ToUInt16(temp, 0);
                d_value = (double)u16Value * 0.1;
                str = String.Format("{0}%", d_value);
                UpdateTextBlock(txtSetupHumiDeviation, str);
            }

            // 하한알람
            {
                // Whole minutes from slot 10, with no scaling.
                temp[0] = data[24];
                temp[1] = data[23];
                u16Value = BitConverter.ToUInt16(temp, 0);
                str = String.Format("{0}{1}", u16Value.ToString(), Res2Str("minute"));
                UpdateTextBlock(txtSetupLowLimitAlarmTime, str);
            }

            // 상한온도
            {
                temp[0] = data[26];
                temp[1] = data[25];
                u16Value = BitConverter.ToUInt16(temp, 0);
                d_value = u16Value * 0.1;
                // The rounding matters. In double arithmetic, 19 * 0.1 comes out slightly above
                // 1.9, so without rounding, raw 19 would fail the <= 1.9 test. With it, raw 0 to
                // 19 show OFF and raw 20 and up show degrees. btnSetupHiTemper_Click uses the same
                // raw 19 as its unused value.
                d_value = Math.Round(d_value, 3);
                if (d_value <= 1.9)
                {
                    str = "OFF";
                }
                else
                {
                    str = d_value.ToString() + "℃";
                }
                UpdateTextBlock(txtSetupHiTemper, str);
            }

            // 제상방식
            {
                // Value 0 shows natural defrost; 1 and every other value show heater.
                switch (data[28])
                {
                    case 0: str = Res2Str("natural"); break;
                    case 1: str = Res2Str("heater"); break;
                    default: str = Res2Str("heater"); break;
                }
                UpdateTextBlock(txtSetupDefrostType, str);
            }

            // 제상후 송풍지연
            {
                // A single byte: 0 shows OFF, and any other value is shown as whole minutes.
                if (data[32] == 0)
                    str = "OFF";
                else
                    str = data[32].ToString() + Res2Str("minute");
                UpdateTextBlock(txtSetupAirBlowDelayAfterDefrost, str);
            }

            // 증발기 송풍
            {
                // Value 0 shows manual, and any other value shows auto.
                if (data[34] == 0)
                    str = Res2Str("manual");
                else
                    str = Res2Str("auto");
                UpdateTextBlock(txtSetupAirBlowType, str);
            }

            // 펌프다운
            {
                // Value 0 stands for LP mode, and any other value is seconds.
                // btnSetupPumpDown_Click offers 0 as its matched LP value.
                if (data[36] == 0)
                {
                    str = "LP";
                }
                else
                {
                    str = data[36].ToString() + Res2Str("sec");
                }
                UpdateTextBlock(txtSetupPumpDown, str);
            }

            // 제상후 전자변지연
            {
                // Value 0 shows OFF; otherwise the byte is minutes.
                if (data[38] == 0)
                {
                    str = "OFF";
                }
                else
                {
                    str = data[38].ToString() + Res2Str("minute");
                }
                UpdateTextBlock(txtSetupSolenoidDelayAfterDefrosting, str);
            }

            // 히팅도달편차
            {
                // An unsigned byte scaled by 0.1, so only 0.0 to 25.5 can appear.
                d_value = ((double)data[42]) * 0.1;
                str = String.Format("{0}℃", d_value);
                UpdateTextBlock(txtSetupHeatingTolerance, str);
            }

            // 제습후 송풍지연
            {
                // Minutes, taken straight from the byte.
                str = String.Format("{0}{1}", data[46], Res2Str("minute"));
                UpdateTextBlock(txtSetupAirBlowDelayAfterDehumid, str);
            }

            // 품온센서편차
            {
                // The same signed low-byte scheme as the other sensor deviations.
                sbyte sbyValue = (sbyte)data[48];
                d_value = ((double)sbyValue) * 0.1;
                str = String.Format("{0}℃", d_value);
                UpdateTextBlock(txtSetupMaterialSensorDeviation, str);
            }

            // '품온센서사용
            {
                // Value 0 shows the unused text, and any non-zero value shows the used text.
                if (data[50] == 0)
                {
                    str = Res2Str("unused");
                }
                else
                {
                    str = "사용";
                }
                UpdateTextBlock(txtSetupUseMaterialTemper, str);
            }

            // 토출센서사용
            {
                // Same 0 versus non-zero rule, for the discharge sensor.
                if (data[52] == 0)
                {
                    str = Res2Str("unused");
                }
                else
                {
                    str = "사용";
                }
                UpdateTextBlock(txtSetupUseDischargeGasTemper, str);
            }

            // '토출온도편차
            {
                // Signed low byte at 0.1 ℃ per step, as for the other deviations.
                sbyte sbyValue = (sbyte)data[54];
                d_value = ((double)sbyValue) * 0.1;
                str = String.Format("{0}℃", d_value);
                UpdateTextBlock(txtSetupDischargeTemperDeviation, str);
            }

            // 리모트시 펌프다운 사용
            {
                // Same 0 versus non-zero rule, for pump-down on remote.
                if (data[56] == 0)
                {
                    str = Res2Str("unused");
                }
                else
                {
                    str = "사용";
                }
                UpdateTextBlock(txtSetupPumpDownRemote, str);
            }

            // '저온운전온도
            {
                // Uses the same rounding and 1.9 cutoff as the upper-limit temperature, but shows
                // the unused text instead of OFF. btnSetupLowTemper_Click treats raw 19 as unused.
                temp[0] = data[58];
                temp[1] = data[57];
                u16Value = BitConverter.ToUInt16(temp, 0);
                d_value = u16Value * 0.1;
                d_value = Math.Round(d_value, 3);
                if (d_value <= 1.9)
                {
                    str = Res2Str("unused");
                }
                else
                {
                    str = d_value.ToString() + "℃";
                }
                UpdateTextBlock(txtSetupLowTemper, str);
            }

            // '제습출력
            {
                // Three cases: 0 and 1 each have their own text, and every other value shows the
                // third label.
                if (data[60] == 0)
                {
                    str = Res2Str("cooling");
                }
                else if (data[60] == 1)
                {
                    str = "제습";
                }
                else
                {
                    str = "동시출력";
                }
                UpdateTextBlock(txtSetupDehumiOutput, str);
            }

            // 팬 출력
            {
                // data[62] packs three output enables: bit 0x01 for the fan, 0x02 for humidifying
                // and 0x04 for dehumidifying. The three toggle handlers rewrite this same slot as
                // a whole through 229.
                if ((data[62] & 0x01) > 0)
                    str = Res2Str("used");
                else
                    str = Res2Str("unused");
                UpdateTextBlock(txtSetupUseFanOutput, str);
            }

            // 가습 출력
            {
                if ((data[62] & 0x02) > 0)
                    str = Res2Str("used");
                else
                    str = Res2Str("unused");
                UpdateTextBlock(txtSetupUseHumiOutput, str);
            }

            // 제습 출력
            {
                if ((data[62] & 0x04) > 0)
                    str = Res2Str("used");
                else
                    str = Res2Str("unused");
                UpdateTextBlock(txtSetupUseDehumiOutput, str);
            }

            // LP알람
            {
                // Values up to 59 are seconds, and larger values count minutes from 60. For
                // example, 59 shows 59 seconds, 60 shows 1 minute and 61 shows 2 minutes, which
                // matches the list built in btnSetupLPWarning_Click.
                if (data[64] <= 59)
                    str = String.Format("{0}{1}", data[64], Res2Str("sec"));
                else
                    str = String.Format("{0}{1}", data[64] - 59, Res2Str("minute"));
                UpdateTextBlock(txtSetupLPWarning, str);
            }
            
            // 콤프알람
            {
                // Seconds, straight from the byte.
                str = String.Format("{0}{1}", data[68], Res2Str("sec"));
                UpdateTextBlock(txtSetupCompWarning, str);
            }

            // LP불안정확인시간
            {
                // Value 0 shows unused; otherwise the byte is a count.
                if (data[70] == 0)
                {
                    str = Res2Str("unused");
                }
                else
                {
                    str = data[70].ToString() + "회";
                }
                UpdateTextBlock(txtSetupLPUnstable, str);
            }

            // Slot 36 (data[75] high, data[76] low) carries the run status. The power and
            // forced-defrost images get its low byte with selectors 1 and 2, the same selectors
            // the MouseUp handlers pass with address 236. The LEDs below test single bits. In
            // data[76], 0x02 is defrosting, 0x04 solenoid, 0x08 compressor, 0x10 humidifier, 0x40
            // fan and 0x80 defrost heater. In data[75], 0x01 is heater and 0x20 dehumidifier
            // output. Warning bits come from data[78] and data[77].
            SetImagePowerButton(imgPower, data[76], 1);
            SetImageDefrostButton(imgForcedDefrosting, data[76], 2);

            // Update UC Status
            // 제상중!
            SetLEDForSystem(data[76], 0x2, imgSystemDefrost);
            // 제상SOL
            SetLEDForSystem(data[76], 0x4, imgSystemSol);
            // 압축기동작
            SetLEDForSystem(data[76], 0x8, imgSystemComp);
            // 가습동작
            SetLEDForSystem(data[76], 0x10, imgSystemHumi);
            // 송풍팬출력
            SetLEDForSystem(data[76], 0x40, imgSystemFan);
            // 제상히터출력
            SetLEDForSystem(data[76], 0x80, imgSystemDefrostHeater);
            // 상시히터
            SetLEDForSystem(data[75], 0x01, imgSystemHeater);
            // 제습출력
            SetLEDForSystem(data[75], 0x20, imgSystemDeHumidOutput);
            // 리모트 설정
            SetLEDForRemoteStop6(data[90], 0x80, data[66], 0x80, imgSystemRemoteStop);

            // 팬 이상 (01:L, 02:H) 발생시
            SetLEDForWarning(data[78], 0x02, imgWarnFan);
            // 콤프 이상 (01:L, 02:H) 발생시
            SetLEDForWarning(data[78], 0x04, imgWarnComp);
            // LP
            SetLEDForWarning(data[78], 0x10, imgWarnLP);
            // 상한온도
            SetLEDForWarning(data[78], 0x40, imgWarnHiTemper);
            // 하한온도
            SetLEDForWarning(data[78], 0x80, imgWarnLowTemper);

            // 온습도센서불량
            SetLEDForWarning(data[77], 0x01, imgWarnTHSensor);
            // 품온센서불량
            SetLEDForWarning(data[77], 0x02, imgWarnMaterialTemper);
            // 토출센서불량
            SetLEDForWarning(data[77], 0x04, imgWarnDischargeTemper);
            // 저온운전:
            SetLEDForWarning(data[77], 0x08, imgWarnLowTemper2);

            // 현재온도
            {
                // Current temperature is signed, at 0.1 ℃ per step. For example, bytes 0x00 and
                // 0x32 give 50, which becomes 5 ℃. This goes to v1.
                temp[0] = data[80];
                temp[1] = data[79];
                i16Value = BitConverter.ToInt16(temp, 0);
                v1 = (double)i16Value * 0.1;
                str = String.Format("{0}℃", v1);
                UpdateTextBlock(curTemper, str);
            }
            
            // 품온 온도
            {
                // Product temperature is signed and goes to v3.
                temp[0] = data[82];
                temp[1] = data[81];
                i16Value = BitConverter.ToInt16(temp, 0);
                v3 = (double)i16Value * 0.1;
                str = String.Format("{0}℃", v3);
                UpdateTextBlock(curMaterialTemper, str);
            }

            // 토출온도
            {
                // Discharge temperature is signed and goes to v2.
                temp[0] = data[84];
                temp[1] = data[83];
                i16Value = BitConverter.ToInt16(temp, 0);
                v2 = (double)i16Value * 0.1;
                str = String.Format("{0}℃", v2);
                UpdateTextBlock(curDischargeTemper, str);
            }
            
            // 현재습도
            {
                // Humidity is unsigned, at 0.1 % per step, and goes to v4.
                temp[0] = data[86];
                temp[1] = data[85];
                u16Value = BitConverter.ToUInt16(temp, 0);
                d_value = (double)u16Value * 0.1;
                v4 = d_value;
                str = String.Format("{0}%", d_value);
                UpdateTextBlock(curHumid, str);
            }
            
            // 도어열림시간
            {
                // Slot 45 is shown as whole hours with no scaling.
                temp[0] = data[94];
                temp[1] = data[93];
                u16Value = BitConverter.ToUInt16(temp, 0);
                str = String.Format("{0}{1}", u16Value, Res2Str("hours"));
                UpdateTextBlock(txtDoorTime, str);
            }
            
            // 애니메이션 동작
            if ((data[76] & 0x02) > 0 || (data[76] & 0x80) > 0 || (data[75] & 0x01) > 0) UpdateAnimation(ani, "Defrost", true);
            else UpdateAnimation(ani, "Defrost", false);

            // The Defrost animation above runs when any of the defrosting bit, the defrost heater
            // bit or the heater bit in data[75] is set. SolenoidValve follows bit 0x04 alone.
            if ((data[76] & 0x04) > 0) UpdateAnimation(ani, "SolenoidValve", true);
            else UpdateAnimation(ani, "SolenoidValve", false);

            // Compressor and Condensor are both driven by compressor bit 0x08.
            if ((data[76] & 0x08) > 0) { UpdateAnimation(ani, "Compressor", true); UpdateAnimation(ani, "Condensor", true); }
            else {  UpdateAnimation(ani, "Compressor", false); UpdateAnimation(ani, "Condensor", false); }

            // Evaporator follows fan bit 0x40.
            if ((data[76] & 0x40) > 0) UpdateAnimation(ani, "Evaporator", true); 
            else UpdateAnimation(ani, "Evaporator", false);

            // Pipe runs while either the solenoid bit or the compressor bit is set.
            if ((data[76] & 0x04) > 0 || (data[76] & 0x08) > 0) UpdateAnimation(ani, "Pipe", true);
            else UpdateAnimation(ani, "Pipe", false);

            // Reorders the readings to match the series order in Init: temperature, humidity,
            // product, discharge.
            UpdateRealtimeGraph(v1,v4,v3,v2);
        }

        /// <summary>
        /// 실시간 그래프를 업데이트 합니다.
        /// </summary>
        private void UpdateRealtimeGraph(double value1, double value2, double value3, double value4)
        {
            // Queues the update on the plotter's Dispatcher without waiting. This way the
            // collections bound to the chart are only changed on that thread, and UpdateUI returns
            // before the point is added.
            realtimePlotter.Dispatcher.BeginInvoke(new UpdateRealtimGraphDelegate(UpdateRealtimeGraphCall),new object[] { value1, value2, value3, value4 });
        }

        /// <summary>
        /// Its signature must match UpdateRealtimeGraphCall so BeginInvoke can pass the four boxed
        /// doubles through.
        /// </summary>
        private delegate void UpdateRealtimGraphDelegate(double value1, double value2, double value3, double value4);
        /// <summary>
        /// 실시간 그래프를 업데이트 합니다.
        /// </summary>
        private void UpdateRealtimeGraphCall(double value1, double value2, double value3, double value4)
        {
            // Taken once, so all four series get the same Date. The trim test below reads a fresh
            // DateTime.Now on each pass.
            DateTime d = System.DateTime.Now;

            // Any exception while trimming or appending is caught and ignored, so a failure only
            // loses this sample.
            try
            {
                // Drops points from the front while they are older than RealtimeGraphWidth * 60
                // seconds. For example, with a width of 10, a point 601 seconds old is removed and
                // one 599 seconds old ends the loop.
                while (rtgraph_col1.Count > 0)
                {
                    RealtimeGraphItem itm;
                    itm = rtgraph_col1[0];
                    // Only the oldest point of rtgraph_col1 is checked; the other series are
                    // assumed to hold the same dates at the same index.
                    if ((System.DateTime.Now - itm.Date).TotalSeconds > (XProtocolManager.Instance().RealtimeGraphWidth * 60))
                    {
                        // Removes one point from each of the four series together, so they stay
                        // aligned by index.
                        if (rtgraph_col1 != null && rtgraph_col1.Count > 0) rtgraph_col1.RemoveAt(0);
                        if (rtgraph_col2 != null && rtgraph_col2.Count > 0) rtgraph_col2.RemoveAt(0);
                        if (rtgraph_col3 != null && rtgraph_col3.Count > 0) rtgraph_col3.RemoveAt(0);
                        if (rtgraph_col4 != null && rtgraph_col4.Count > 0) rtgraph_col4.RemoveAt(0);
                    }
                    else
                    {
                         break;
                    }
                }

                if (rtgraph_col1.Count > 0)
                {
                    RealtimeGraphItem itm;
                    itm = rtgraph_col1[rtgraph_col1.Count - 1];
                    // Skips the sample when the clock has not moved past the newest point, as with
                    // two calls in the same clock tick or a clock set back. This keeps the dates
                    // strictly increasing.
                    if (d <= itm.Date) return;
                }
 
                // Appends one point to each series with the same timestamp, in the order the
                // graphs were added in Init.
                rtgraph_col1.Add( new RealtimeGraphItem() { Date = d, Rate = value1 });
                rtgraph_col2.Add(new RealtimeGraphItem() { Date = d, Rate = value2 });
                rtgraph_col3.Add(new RealtimeGraphItem() { Date = d, Rate = value3 });
                rtgraph_col4.Add(new RealtimeGraphItem() { Date = d, Rate = value4 });
            }
            catch (Exception) { }
        }

        private void btnSetupTemper_Click(object sender, RoutedEventArgs e)
        {
            // Across these handlers, the number added to 200 matches the index read from
            // controller.recent_data, and the slot n that UpdateUI reads at data[3 + 2n]. Here
            // slot 0 gives 200. The 10 goes with fields that UpdateUI scales by 0.1, and 1 with
            // whole-number fields.
            SetupControllerValue(Res2Str("set_temp"), txtSetupTemper.Text, "℃", 100 * 2, 10, "범위:-45.0~80.0℃", -45, 80);
        }

        private void btnSetupCoolingTolerance_Click(object sender, RoutedEventArgs e)
        {
            // Slot 1, scaled by 10, with bounds 0.1 to 9.9.
            SetupControllerValue(Res2Str("cooling_dev"), txtSetupCoolingTolerance.Text, "℃", 100 * 2 + 1, 10, "범위:0.1~9.9℃", 0.1, 9.9);
        }

        /// <summary>
        /// A change is allowed only while recent_data[34] is 0, the same slot that makes UpdateUI
        /// show the input-detect text instead of hours. Otherwise an information box explains why
        /// the change is refused.
        /// </summary>
        private void btnSetupDefrostCycle_Click(object sender, RoutedEventArgs e)
        {            
            // 입력감지 설정일 때는 제상 주기를 무시합니다.
            if (controller.recent_data[34] == 0)
            {
                SetupControllerValue(Res2Str("defrost_cycle"), txtSetupDefrostCycle.Text, Res2Str("hours"), 100 * 2 + 2, 1, "범위:0~24시간", 0, 24);
            }
            else
            {
                MessageBox.Show("DI8 입력이 제상일 때는 변경할 수 없습니다.", "알림", MessageBoxButton.OK, MessageBoxImage.Information);
            }
        }

        private void btnSetupDefrostTime_Click(object sender, RoutedEventArgs e)
        {            
            // Slot 3, whole minutes, with bounds 1 to 59.
            SetupControllerValue(Res2Str("defrost_time"), txtSetupDefrostTime.Text, Res2Str("minute"), 100 * 2 + 3, 1, "범위:1~59분", 1, 59);
        }

        private void btnSetupTemperSensorDeviation_Click(object sender, RoutedEventArgs e)
        {
            // The deviations go through ParameterSetupControllerValue with signed bounds of -9.9
            // to 9.9, matching the signed byte UpdateUI decodes.
            ParameterSetupControllerValue("온도센서편차", txtSetupTemperSensorDeviation.Text, "℃", 100 * 2 + 4, 10, "범위:-9.9~9.9℃", -9.9, 9.9);
        }

        private void btnSetupHumiSensorDeviation_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue("습도센서편차", txtSetupHumiSensorDeviation.Text, "%", 100 * 2 + 5, 10, "범위:-9.9~9.9%", -9.9, 9.9); 
        }

        private void btnSetupHumidity_Click(object sender, RoutedEventArgs e)
        {            
            // Slot 7, scaled by 10, with bounds 0 to 99.9.
            SetupControllerValue(Res2Str("set_humi"), txtSetupHumidity.Text, "%", 100 * 2 + 7, 10, "범위:0~99.9%", 0, 99.9);
        }

        private void btnSetupDehumidDeviation_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(Res2Str("dehumidifi_dev"), txtSetupDehumidDeviation.Text, "%", 100 * 2 + 8, 10, "범위:0.1~9.9%", 0.1, 9.9);
        }

        private void btnSetupHumiDeviation_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(Res2Str("humidifi_dev"), txtSetupHumiDeviation.Text, "%", 100 * 2 + 9, 10, "범위:0.1~9.9%", 0.1, 9.9);
        }

        private void btnSetupLowLimitAlarmTime_Click(object sender, RoutedEventArgs e)
        {
            // Slot 10, whole minutes, with bounds 0 to 90.
            ParameterSetupControllerValue("하한알람", txtSetupLowLimitAlarmTime.Text, Res2Str("minute"), 100 * 2 + 10, 1, "범위:0~90분", 0, 90);
        }

        private void btnSetupHiTemper_Click(object sender, RoutedEventArgs e)
        {
            // Upper-limit temperature has a single special raw value, 19, labelled unused. The
            // last argument is true when the stored slot 11 already equals 19, the value UpdateUI
            // shows as OFF.
            SetupControllerValue_SingleMatchedValue(Res2Str("set_high_temper"), txtSetupHiTemper.Text, "℃", 100 * 2 + 11, 10, "범위:2.0~80.0℃", 2, 80, true, 19, Res2Str("unused"), controller.recent_data[11] == 19);   
        }

        private void btnSetupDefrostType_Click(object sender, RoutedEventArgs e)
        {            
            // Choices are 0 for natural and 1 for heater, passed with the current slot 12 value so
            // the list can start from it.
            ListValueItems lvi = new ListValueItems();
            lvi.Add(0, Res2Str("natural"));
            lvi.Add(1, Res2Str("heater"));
            SetupControllerListValue(Res2Str("defrost_type"),controller.recent_data[12], 100 * 2 + 12, true, lvi);
        }

        private void btnSetupAirBlowDelayAfterDefrost_Click(object sender, RoutedEventArgs e)
        {            
            // Slot 14, whole minutes, with bounds 0 to 30.
            SetupControllerValue(Res2Str("airblow_delay_after_defrost"), txtSetupAirBlowDelayAfterDefrost.Text, Res2Str("minute"), 100 * 2 + 14, 1, "범위:0~30분", 0, 30);
        }

        private void btnSetupAirBlowType_Click(object sender, RoutedEventArgs e)
        {            
            // Choices are 0 for manual and 1 for auto, for slot 15.
            ListValueItems lvi = new ListValueItems();
            lvi.Add(0, Res2Str("manual"));
            lvi.Add(1, Res2Str("auto"));
            SetupControllerListValue(Res2Str("airblow_type"), controller.recent_data[15], 100 * 2 + 15, true, lvi);
        }

        private void btnSetupPumpDown_Click(object sender, RoutedEventArgs e)
        {
            // Pump-down uses 0 as its special LP value, flagged when slot 16 is 0. Other values
            // are seconds from 1 to 250.
            SetupControllerValue_SingleMatchedValue(Res2Str("pump_down"), txtSetupPumpDown.Text, Res2Str("sec"), 100 * 2 + 16, 1, "범위:1~250초", 1, 250,true,0, "LP", (controller.recent_data[16] == 0));
        }

        private void btnSetupSolenoidDelayAfterDefrosting_Click(object sender, RoutedEventArgs e)
        {            
            SetupControllerValue("제상후 전자변지연", txtSetupSolenoidDelayAfterDefrosting.Text, Res2Str("minute"), 100 * 2 + 17, 1, "범위:0~30분", 0, 30);
        }

        private void btnSetupHeatingTolerance_Click(object sender, RoutedEventArgs e)
        {
            // Slot 19, scaled by 10. The upper bound of 9.9 fits within the single byte UpdateUI
            // reads.
            SetupControllerValue(Res2Str("heating_dev"), txtSetupHeatingTolerance.Text, "℃", 100 * 2 + 19, 10, "범위:0.1~9.9℃", 0.1, 9.9);
        }

        private void btnSetupAirBlowDelayAfterDehumid_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue("제습후 송풍지연", txtSetupAirBlowDelayAfterDehumid.Text, Res2Str("minute"), 100 * 2 + 21, 1, "범위:0~60분", 0, 60);
        }

        private void btnSetupMaterialSensorDeviation_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue("품온온도 센서편차", txtSetupMaterialSensorDeviation.Text, "℃", 100 * 2 + 22, 10, "범위:-9.9~9.9℃", -9.9, 9.9);
        }

        private void btnSetupUseMaterialTemper_Click(object sender, RoutedEventArgs e)
        {
            // Choices are 0 for unused and 1 for used. The same list is built for slots 23, 24 and
            // 26.
            ListValueItems lvi = new ListValueItems();
            lvi.Add(0, Res2Str("unused"));
            lvi.Add(1, Res2Str("used"));
            SetupControllerListValue("품온온도센서", controller.recent_data[23], 100 * 2 + 23, true, lvi);
        }

        private void btnSetupUseDischargeGasTemper_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems lvi = new ListValueItems();
            lvi.Add(0, Res2Str("unused"));
            lvi.Add(1, Res2Str("used"));
            SetupControllerListValue("토출센서", controller.recent_data[24], 100 * 2 + 24, true, lvi);
        }

        private void btnSetupDischargeTemperDeviation_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue("토출온도편차", txtSetupDischargeTemperDeviation.Text, "℃", 100 * 2 + 25, 10, "범위:-9.9~9.9℃", -9.9, 9.9);
        }

        private void btnSetupPumpDownRemote_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems lvi = new ListValueItems();
            lvi.Add(0, Res2Str("unused"));
            lvi.Add(1, Res2Str("used"));
            SetupControllerListValue("리모트시 펌프다운", controller.recent_data[26], 100 * 2 + 26, true, lvi);
        }

        private void btnSetupLowTemper_Click(object sender, RoutedEventArgs e)
        {
            // Same scheme as the upper-limit temperature: raw 19 means unused and is checked
            // against slot 27.
            SetupControllerValue_SingleMatchedValue(Res2Str("set_low_temper"), txtSetupLowTemper.Text, "℃", 100 * 2 + 27, 10, "범위:2.0~80.0℃", 2, 80, true, 19, Res2Str("unused"), controller.recent_data[27] == 19);      
        }

        private void btnSetupDehumiOutput_Click(object sender, RoutedEventArgs e)
        {
            // Three choices that match the three cases UpdateUI shows for slot 28. The false flag
            // is the only difference from the other list calls.
            ListValueItems lvi = new ListValueItems();
            lvi.Add(0, Res2Str("cooling"));
            lvi.Add(1, Res2Str("dehumi"));
            lvi.Add(2, "동시출력");
            
            SetupControllerListValue(Res2Str("dehumi_output"), controller.recent_data[28], 100 * 2 + 28, false, lvi);
        }

        /// <summary>
        /// Toggles one bit of slot 29 directly instead of opening a setup dialog. The fan,
        /// humidifying and dehumidifying handlers repeat the same steps with bits 0x01, 0x02 and
        /// 0x04.
        /// </summary>
        private void btnSetupUseFanOutput_Click(object sender, RoutedEventArgs e)
        {
            if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }

            // A change is refused while the controller is running.
            if (controller.IsRunning)
            {
                MessageBox.Show(Res2Str("cant_change_on_running"), Res2Str("ok"), MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }

            // Reads the current enable state. The confirmation text offers the opposite state, and
            // the flag is flipped only on Yes.
            bool flag = ((controller.recent_data[29] & 0x01) > 0);
            MessageBoxResult result;
            if (flag)
                result = MessageBox.Show("팬출력을 사용안함으로 변경하시겠습니까?", "운전제어", MessageBoxButton.YesNo, MessageBoxImage.Question);
            else
                result = MessageBox.Show("팬출력을 사용함으로 변경하시겠습니까?", "운전제어", MessageBoxButton.YesNo, MessageBoxImage.Question);

            if (result == MessageBoxResult.Yes)
                flag = !flag;
            else
                return;

            // Clears just this bit and then sets it to the new state, so the other two outputs
            // keep their values. For example, 0x05 with the fan turned off gives 0x05 & 0xFE =
            // 0x04.
            int valToSet = controller.recent_data[29];
            valToSet = valToSet & 0xFE;
            if (flag)
                valToSet |= 0x01;            
            String msg = String.Format("팬출력을 {0}으로 변경하였습니다.", flag ? "사용함" : Res2Str("unused"));
            // Writes the whole slot to 229 (200 + 29) with a log message. On failure, the
            // manager's DisplayErrMsg is shown.
            if (SetValueForController(229, valToSet, msg))
            {
                MessageBox.Show(Res2Str("applied"), Res2Str("ok"), MessageBoxButton.OK, MessageBoxImage.Information);
                return;
            }
            else
            {
                MessageBox.Show(XProtocolManager.Instance().DisplayErrMsg, Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }
        }

        private void btnSetupUseHumiOutput_Click(object sender, RoutedEventArgs e)
        {
            if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }

            if (controller.IsRunning)
            {
                MessageBox.Show(Res2Str("cant_change_on_running"), Res2Str("ok"), MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }

            // Same steps as the fan toggle, using bit 0x02.
            bool flag = ((controller.recent_data[29] & 0x02) > 0);
            MessageBoxResult result;
            if (flag)
                result = MessageBox.Show("가습출력을 사용안함으로 변경하시겠습니까?", "운전제어", MessageBoxButton.YesNo, MessageBoxImage.Question);
            else
                result = MessageBox.Show("가습출력을 사용함으로 변경하시겠습니까?", "운전제어", MessageBoxButton.YesNo, MessageBoxImage.Question);

            if (result == MessageBoxResult.Yes)
                flag = !flag;
            else
                return;

            int valToSet = controller.recent_data[29];
            // Example: 0x05 with humidifying turned on gives (0x05 & 0xFD) | 0x02 = 0x07.
            valToSet = valToSet & 0xFD;
            if (flag)
                valToSet |= 0x02;            
            String msg = String.Format("가습출력을 {0}으로 변경하였습니다.", flag ? "사용함" : Res2Str("unused"));
            if (SetValueForController(229, valToSet, msg))
            {
                MessageBox.Show(Res2Str("applied"), Res2Str("ok"), MessageBoxButton.OK, MessageBoxImage.Information);
                return;
            }
            else
            {
                MessageBox.Show(XProtocolManager.Instance().DisplayErrMsg, Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }
        }

        private void btnSetupUseDehumiOutput_Click(object sender, RoutedEventArgs e)
        {
            if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }

            if (controller.IsRunning)
            {
                MessageBox.Show(Res2Str("cant_change_on_running"), Res2Str("ok"), MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }

            // Same steps as the fan toggle, using bit 0x04.
            bool flag = ((controller.recent_data[29] & 0x04) > 0);
            MessageBoxResult result;
            if (flag)
                result = MessageBox.Show("제습출력을 사용안함으로 변경하시겠습니까?", "운전제어", MessageBoxButton.YesNo, MessageBoxImage.Question);
            else
                result = MessageBox.Show("제습출력을 사용함으로 변경하시겠습니까?", "운전제어", MessageBoxButton.YesNo, MessageBoxImage.Question);

            if (result == MessageBoxResult.Yes)
                flag = !flag;
            else
                return;

            int valToSet = controller.recent_data[29];
            // Example: 0x07 with dehumidifying turned off gives 0x07 & 0xFB = 0x03.
            valToSet = valToSet & 0xFB;
            if (flag)
                valToSet |= 0x04;
            String msg = String.Format("제습출력을 {0}으로 변경하였습니다.", flag ? "사용함" : Res2Str("unused"));
            if (SetValueForController(229, valToSet, msg))
            {
                MessageBox.Show(Res2Str("applied"), Res2Str("ok"), MessageBoxButton.OK, MessageBoxImage.Information);
                return;
            }
            else
            {
                MessageBox.Show(XProtocolManager.Instance().DisplayErrMsg, Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }
        }

        private void btnSetupLPWarning_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems lvi = new ListValueItems();
            // Builds the minute choices as raw values 60 to 119, labelled 1 to 60 minutes. This
            // matches UpdateUI, where a raw value v above 59 shows v - 59 minutes.
            for (int i = 0; i < 60; i ++)
            {
                lvi.Add(i + 60, String.Format("{0}분", i + 1));
            }
            // Seconds 1 to 59 are entered as plain numbers, while the list supplies the minute
            // values. The current slot 30 value picks the starting entry.
            SetupControllerValue_MultiMatchedValue("LP알람", txtSetupLPWarning.Text, Res2Str("sec"), 230, 1, "범위:1~59초", 1, 59, true, lvi, controller.recent_data[30]);
        }

        private void btnSetupCompWarning_Click(object sender, RoutedEventArgs e)
        {
            // Slot 32, whole seconds from 1 to 250.
            ParameterSetupControllerValue("콤프알람", txtSetupCompWarning.Text, Res2Str("sec"), 232, 1, "범위:1~250초", 1, 250);
        }

        private void btnSetupLPUnstable_Click(object sender, RoutedEventArgs e)
        {
            // Value 0 means unused and is flagged when slot 33 is 0. Otherwise it is a count from
            // 1 to 20.
            SetupControllerValue_SingleMatchedValue(Res2Str("lp_unstable"), txtSetupLPUnstable.Text, "회", 233, 1, "범위:1~20회",1,20,true, 0, Res2Str("unused"), controller.recent_data[33] == 0);
        }

        /// <summary>
        /// Sends the power change through slot 36 (address 236) with selector 1, based on the
        /// current status word.
        /// </summary>
        private void imgPower_MouseUp(object sender, MouseButtonEventArgs e)
        {
            if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }

            // 전원 버튼
            SetupChangePowerValue(236, (ushort)controller.recent_data[36], 1);
        }

        /// <summary>
        /// Uses the same slot and address as the power button, with selector 2.
        /// </summary>
        private void imgForcedDefrosting_MouseUp(object sender, MouseButtonEventArgs e)
        {
            // 강제 제상 버튼
            if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }

            SetupChangeDefrostValue(236, (ushort)controller.recent_data[36], 2);
        }

        /// <summary>
        /// UI 요소들을 초기화합니다.
        /// </summary>
        public override void InitializeUI()
        {
            // Returns the view to its no-data state. Animations stop and the power and defrost
            // images get status 0 and selector 0.
            RunAnimation(ani, false);
            SetImagePowerButton(imgPower, 0, 0);
            SetImageDefrostButton(imgForcedDefrosting, 0, 0);

            // A mask of 0 with status 0 switches each system LED off.
            SetLEDForSystem(0, 0, imgSystemDefrost);
            SetLEDForSystem(0, 0, imgSystemSol);
            SetLEDForSystem(0, 0, imgSystemComp);
            SetLEDForSystem(0, 0, imgSystemDefrostHeater);
            SetLEDForSystem(0, 0, imgSystemHeater);
            SetLEDForSystem(0, 0, imgSystemFan);
            SetLEDForSystem(0, 0, imgSystemDeHumidOutput);
            SetLEDForSystem(0, 0, imgSystemRemoteStop);

            // The warning LEDs are also switched off through SetLEDForSystem with the same zero
            // arguments.
            SetLEDForSystem(0, 0, imgWarnTHSensor);
            SetLEDForSystem(0, 0, imgWarnFan);
            SetLEDForSystem(0, 0, imgWarnComp);
            SetLEDForSystem(0, 0, imgWarnLP);
            SetLEDForSystem(0, 0, imgWarnHiTemper);
            SetLEDForSystem(0, 0, imgWarnLowTemper);
            // 품온 센서
            SetLEDForSystem(0, 0, imgWarnMaterialTemper);
            // 토출 센서
            SetLEDForSystem(0, 0, imgWarnDischargeTemper);
            // 저온운전
            SetLEDForSystem(0, 0, imgWarnLowTemper2);

            // Clears the four current readings; the chart series are left as they are.
            UpdateTextBlock(curTemper, "");
            UpdateTextBlock(curHumid, "");
            UpdateTextBlock(curDischargeTemper, "");
            UpdateTextBlock(curMaterialTemper, "");  

            // Clears every setting text that UpdateUI fills.
            UpdateTextBlock(txtSetupTemper, "");
            UpdateTextBlock(txtSetupCoolingTolerance, "");
            UpdateTextBlock(txtSetupDefrostCycle, "");
            UpdateTextBlock(txtSetupDefrostTime, "");
            UpdateTextBlock(txtSetupTemperSensorDeviation, "");
            UpdateTextBlock(txtSetupHumiSensorDeviation, "");
            UpdateTextBlock(txtSetupHumidity, "");
            UpdateTextBlock(txtSetupDehumidDeviation, "");
            UpdateTextBlock(txtSetupHumiDeviation, "");
            UpdateTextBlock(txtSetupLowLimitAlarmTime, "");
            UpdateTextBlock(txtSetupHiTemper, "");
            UpdateTextBlock(txtSetupDefrostType, "");
            UpdateTextBlock(txtSetupAirBlowDelayAfterDefrost, "");
            UpdateTextBlock(txtSetupAirBlowType, "");
            UpdateTextBlock(txtSetupPumpDown, "");
            UpdateTextBlock(txtSetupSolenoidDelayAfterDefrosting, "");
            UpdateTextBlock(txtSetupHeatingTolerance, "");
            UpdateTextBlock(txtSetupAirBlowDelayAfterDehumid, "");
            UpdateTextBlock(txtSetupMaterialSensorDeviation, "");
            UpdateTextBlock(txtSetupUseMaterialTemper, "");
            UpdateTextBlock(txtSetupUseDischargeGasTemper, "");
            UpdateTextBlock(txtSetupDischargeTemperDeviation, "");
            UpdateTextBlock(txtSetupPumpDownRemote, "");
            UpdateTextBlock(txtSetupLowTemper, "");
            UpdateTextBlock(txtSetupDehumiOutput, "");
            UpdateTextBlock(txtSetupUseFanOutput, "");
            UpdateTextBlock(txtSetupUseHumiOutput, "");
            UpdateTextBlock(txtSetupUseDehumiOutput, "");
            UpdateTextBlock(txtSetupLPWarning, "");
            UpdateTextBlock(txtSetupCompWarning, "");            
            UpdateTextBlock(txtSetupLPUnstable, "");            
        }
    }
}
