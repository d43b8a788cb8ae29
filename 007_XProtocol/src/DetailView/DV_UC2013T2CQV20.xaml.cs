/*
 * Shows one controller's live state and setup values, and lets the user change them. UpdateUI
 * decodes a fixed-layout byte frame. Setup and live readings are two-byte fields starting at
 * data[3], high byte first, scaled by 0.1 where they carry a decimal, with status and alarm
 * bitmasks in data[85..88]. The decoded values fill text blocks, LEDs and animation parts, and a
 * point is queued onto a four-series real-time chart through the plotter's dispatcher. The click
 * handlers read controller.recent_data at index n for the field decoded from data[3+2n..4+2n] and
 * write it back at address 200+n, using the same scale and range as the decoder. InitializeUI
 * blanks the view.
 */
using Common;
using Facilities;
using Microsoft.Research.DynamicDataDisplay;
using Microsoft.Research.DynamicDataDisplay.Charts;
using Microsoft.Research.DynamicDataDisplay.DataSources;
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace XProtocol.DetailView
{
    /// <summary>
    /// DV_UC2013T2CQV20.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class DV_UC2013T2CQV20 : BaseDetailView
    {
        // 실시간 운전 그래프를 위해 사용되는 자료 구조
        private ObservableCollection<RealtimeGraphItem> rtgraph_col1;
        /// <summary>
        /// Humidity series. Together with rtgraph_col1, rtgraph_col3 (material temperature) and
        /// rtgraph_col4 (discharge temperature), each collection is bound to one chart line in
        /// Init. Each collection is only changed inside UpdateRealtimeGraphCall, which runs on the
        /// plotter's dispatcher.
        /// </summary>
        private ObservableCollection<RealtimeGraphItem> rtgraph_col2;
        private ObservableCollection<RealtimeGraphItem> rtgraph_col3;
        private ObservableCollection<RealtimeGraphItem> rtgraph_col4;

        /// <summary>
        /// Parameterless constructor: it does not assign controller. The handlers that check for
        /// null show an error instead of writing, and the others read controller.recent_data
        /// directly.
        /// </summary>
        public DV_UC2013T2CQV20()
        {
            InitializeComponent();
            Init();
        }

        /// <summary>
        /// The header text and controller are set before Init builds the chart. Every setup handler
        /// reads controller.recent_data, so ctrl must be a live controller before any button is
        /// clicked.
        /// </summary>
        public DV_UC2013T2CQV20(Controller ctrl, string controllerName)
        {
            InitializeComponent();

            UpdateTextBlock(txtDetailController, controllerName);
            this.controller = ctrl;

            Init();
        }

        private void Init()
        {
            // One colour per series, in the same order as the four AddLineGraph calls below.
            Color[] colors = { Color.FromRgb(0xFF, 0xA1, 0x00), Color.FromRgb(0x4b, 0xfa, 0x06),
                               Color.FromRgb(0xff, 0x03, 0xc7), Color.FromRgb(0x03, 0x0f, 0xff) };
            
            // The collections must exist before the data sources wrap them. Each plotted line then
            // follows its own collection, so trimming or appending a collection changes what is
            // drawn.
            rtgraph_col1 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col2 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col3 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col4 = new ObservableCollection<RealtimeGraphItem>();

            // Each collection is paired with its legend label here. UpdateRealtimeGraphCall fills
            // rtgraph_col1..4 from mask bits 0x01, 0x02, 0x04 and 0x08, so temperature, humidity,
            // material temperature and discharge temperature must stay tied to those collections.
            // Every line is drawn 2 units thick.
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col1), colors[0], 2, Res2Str("temper"));
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col2), colors[1], 2, Res2Str("humi"));
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col3), colors[2], 2, Res2Str("material_temper"));
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col4), colors[3], 2, Res2Str("discharge_temper"));

            realtimePlotter.NewLegend.HorizontalAlignment = System.Windows.HorizontalAlignment.Right;
        }

        /// <summary>
        /// Wraps a series collection in a data source that maps each RealtimeGraphItem to a point:
        /// Date on X and Rate on Y.
        /// </summary>
        protected EnumerableDataSource<RealtimeGraphItem> CreateRealtimeGraphDataSource(ObservableCollection<RealtimeGraphItem> rates)
        {
            EnumerableDataSource<RealtimeGraphItem> ds = new EnumerableDataSource<RealtimeGraphItem>(rates);
            // X goes through the date axis's own conversion so points line up with its time ticks.
            // Y is the stored Rate, already scaled to ℃ or %.
            ds.SetXMapping(ci => dateAxis.ConvertToDouble(ci.Date));
            ds.SetYMapping(ci => ci.Rate);
            return ds;
        }

        /// <summary>
        /// Decodes one status frame and pushes it to the screen and chart. A null or empty array is
        /// ignored. Otherwise the code reads fixed offsets up to data[108], so a shorter non-empty
        /// frame throws IndexOutOfRangeException at the first missing index. Fields sit at even
        /// offsets: a one-byte setting is the low byte at data[4+2n], and a two-byte value has its
        /// high byte at data[3+2n]. That n is the index the click handlers use into recent_data.
        /// </summary>
        public override void UpdateUI(byte[] data)
        {
            if (data == null)
                return;
            if (data.Length == 0)
                return;

            // Scratch buffer reused for every two-byte field. The low byte goes into [0] and the
            // high byte into [1], so BitConverter on a little-endian host rebuilds the big-endian
            // value.
            byte[] buffer = new byte[2];
            short short_value;
            ushort ushort_value;
            double double_value;
            string sz_value;
            // The graph values start at 0 so that disabled sensors contribute 0. Their series are
            // also skipped by the mask chosen at the end.
            double tempVal = 0;
            double humiVal = 0;
            double dischargeTemperVal = 0;
            double materialTemperVal = 0;

            //****************************************************
            //  Setup - 설정 온도 (SV)
            buffer[0] = data[4]; buffer[1] = data[3];
            // Signed, so sub-zero set points decode correctly. Example: data[3]=0xFF, data[4]=0x38
            // gives 0xFF38 = -200, shown as -20℃.
            short_value = BitConverter.ToInt16(buffer, 0);
            double_value = short_value * 0.1;
            sz_value = double_value.ToString() + "℃";
            UpdateTextBlock(txtSetupTemper, sz_value);

            //  Setup - 냉각편차
            buffer[0] = data[6]; buffer[1] = data[5];
            // Unsigned: 0x0032 gives 50, shown as 5℃. A deviation is never read as negative here.
            ushort_value = BitConverter.ToUInt16(buffer, 0);
            double_value = ushort_value * 0.1;
            sz_value = double_value.ToString() + "℃";
            UpdateTextBlock(txtSetupCoolingTolerance, sz_value);

            //  Setup - 제상 주기
            //   1 ~ 24
            if (data[8] == 0)
                sz_value = Res2Str("unused");
            else
                sz_value = data[8].ToString() + Res2Str("hours");
            // Only the low byte is used. A value of 0 shows the "unused" text, and 1..24 shows a
            // count of hours; the button handler treats 0 the same way.
            UpdateTextBlock(txtSetupDefrostCycle, sz_value);
            //   제상 시간
            UpdateTextBlock(txtSetupDefrostTime, data[10].ToString() + "분");

            //  Setup - 온도 센서 보정
            short_value = (sbyte)data[12];
            // Calibration offsets are one signed byte. Casting to sbyte turns 0xF6 into -10, shown
            // as -1℃; 0x0A would show as 1℃.
            double_value = short_value * 0.1;
            sz_value = double_value.ToString() + "℃";
            UpdateTextBlock(txtSetupCalTemper, sz_value);
            //  Setup - 습도 센서 보정
            short_value = (sbyte)data[14];
            double_value = short_value * 0.1;
            sz_value = double_value.ToString() + "%";
            UpdateTextBlock(txtSetupCalHumid, sz_value);
            //  Setup - 습도 설정
            buffer[0] = data[16]; buffer[1] = data[15];
            // Humidity set point, unsigned tenths: 0x0258 = 600 is shown as 60%.
            ushort_value = BitConverter.ToUInt16(buffer, 0);
            double_value = ushort_value * 0.1;
            sz_value = double_value.ToString() + "%";
            UpdateTextBlock(txtSetupHumidity, sz_value);
            //  Setup - 제습 편차
            buffer[0] = data[18]; buffer[1] = data[17];
            ushort_value = BitConverter.ToUInt16(buffer, 0);
            double_value = ushort_value * 0.1;
            sz_value = double_value.ToString() + "%";
            UpdateTextBlock(txtSetupDehumidDeviation, sz_value);
            //  Setup - 가습 편차
            buffer[0] = data[20]; buffer[1] = data[19];
            ushort_value = BitConverter.ToUInt16(buffer, 0);
            double_value = ushort_value * 0.1;
            sz_value = double_value.ToString() + "%";
            UpdateTextBlock(txtSetupHumidDeviation, sz_value);
            //  Setup - 이상고온 온도
            buffer[0] = data[22]; buffer[1] = data[21];
            ushort_value = BitConverter.ToUInt16(buffer, 0);
            double_value = ushort_value * 0.1;
            // Rounding to one decimal is needed before the equality test below: 19 * 0.1 is not
            // exactly the double 1.9, so a raw 19 would fail to match without it.
            double_value = Math.Round(double_value, 1);
            // Raw 19 means the high-temperature alarm is off and is shown as "unused".
            // btnSetupHighTemper_Click uses the same 19 as its matched "OFF" value.
            if (double_value == 1.9)
                sz_value = Res2Str("unused");
            else
                sz_value = double_value.ToString() + "℃";
            UpdateTextBlock(txtSetupHighTemper, sz_value);

            //  Setup - 제상 방식
            //   0 (자연), 1 (전열)
            if (data[24] == 0)
                sz_value = Res2Str("natural");
            else
                sz_value = Res2Str("heater");
            // Only 0 is natural; any non-zero byte is shown as heater, matching the two-entry list
            // in btnSetupDefrostType_Click.
            UpdateTextBlock(txtSetupDefrostType, sz_value);
            //  Setup - 제상 종료 후 송풍 지연
            if (data[26] == 0)
                sz_value = Res2Str("unused");
            else
                sz_value = data[26].ToString() + Res2Str("minute");
            UpdateTextBlock(txtSetupAirBlowDelayAfterDefrost, sz_value);
            //  Setup - Air Blow Type
            UpdateTextBlock(txtSetupAirBlowType, (data[28] == 0) ? Res2Str("manual") : Res2Str("auto"));
            //  Setup - Pump Down
            if (data[30] == 0)
                sz_value = "LP";
            else
                sz_value = data[30].ToString() + Res2Str("sec");
            // Zero means pump-down ends on the LP input, shown as the literal "LP". Otherwise the
            // byte is seconds, the same convention btnSetupPumpDown_Click uses.
            UpdateTextBlock(txtSetupPumpDown, sz_value);
            //  Setup - 제상 종료 후 냉각 지연
            if (data[32] == 0)
                sz_value = Res2Str("unused");
            else
                sz_value = data[32].ToString() + Res2Str("minute");
            UpdateTextBlock(txtSetupCoolingDelayAfterDefrosting, sz_value);
            //  Setup - 히팅 편차
            buffer[0] = data[34]; buffer[1] = data[33];
            ushort_value = BitConverter.ToUInt16(buffer, 0);
            double_value = ushort_value * 0.1;
            sz_value = double_value.ToString() + "℃";
            UpdateTextBlock(txtSetupHeatingTolerance, sz_value);
            //  Setup - 제습 종료 후 송풍지연
            if (data[36] == 0)
                sz_value = Res2Str("unused");
            else
                sz_value = data[36].ToString() + Res2Str("minute");
            UpdateTextBlock(txtSetupAirBlowDelayAfterDehumid, sz_value);
            //  Setup - 품온 센서 보정
            short_value = (sbyte)data[38];
            double_value = short_value * 0.1;
            sz_value = double_value.ToString() + "℃";
            UpdateTextBlock(txtSetupCalMaterialTemper, sz_value);
            //  Setup - 품온 센서 사용 유무
            //   0 : 센서 미사용, 1 : 센서 사용
            if (data[40] == 0)
                sz_value = Res2Str("unused");
            else
                sz_value = Res2Str("used");
            // Any non-zero byte counts as used. This flag later drives the row visibility, and
            // data[40] itself decides whether the live material temperature is read and which
            // chart mask is used.
            bool bShowMaterialTemper = (data[40] > 0);
            UpdateTextBlock(txtSetupUseMaterialTemper, sz_value);
            //  Setup - 토출온도 센서 사용 유무
            //   0 : 센서 미사용, 1 : 센서 사용
            if (data[42] == 0)
                sz_value = Res2Str("unused");
            else
                sz_value = Res2Str("used");
            // Same rule for the discharge sensor. Its data[42] byte gates the live discharge
            // reading and the chart mask the same way.
            bool bShowDischargeTemper = (data[42] > 0);
            UpdateTextBlock(txtSetupUseDischargeGasTemper, sz_value);
            //  Setup - 토출온도 보정
            short_value = (sbyte)data[44];
            double_value = short_value * 0.1;
            sz_value = double_value.ToString() + "℃";
            UpdateTextBlock(txtSetupCalDischargeGasTemper, sz_value);
            //  Setup - 리모콘 운전시 펌프 다운
            if (data[46] == 0)
                sz_value = Res2Str("unused");
            else
                sz_value = Res2Str("used");
            UpdateTextBlock(txtSetupPumpDownWhenRemote, sz_value);
            //  팬 인터록 경고 유예시간
            if (data[64] == 0)
                UpdateTextBlock(txtSetupInput1WarningTime, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetupInput1WarningTime, string.Format("{0}{1}", data[64].ToString(), Res2Str("sec")));
            //  COMP1 알람 시간
            if (data[66] == 0)
                UpdateTextBlock(txtSetupInput2WarningTime, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetupInput2WarningTime, string.Format("{0}{1}", data[66].ToString(), Res2Str("sec")));
            //  LP1 알람 시간
            if (data[68] == 0)
                UpdateTextBlock(txtSetupInput3WarningTime, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetupInput3WarningTime, string.Format("{0}{1}", data[68].ToString(), Res2Str("minute")));
            //  COMP2 알람 시간
            if (data[70] == 0)
                UpdateTextBlock(txtSetupInput4WarningTime, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetupInput4WarningTime, string.Format("{0}{1}", data[70].ToString(), Res2Str("sec")));
            //  LP2 알람 시간
            if (data[72] == 0)
                UpdateTextBlock(txtSetupInput5WarningTime, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetupInput5WarningTime, string.Format("{0}{1}", data[72].ToString(), Res2Str("minute")));
            //  예비알람시간
            if (data[74] == 0)
                UpdateTextBlock(txtSetupInput6WarningTime, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetupInput6WarningTime, string.Format("{0}{1}", data[74].ToString(), Res2Str("sec")));
            //  과냉각 알람시간
            if (data[76] == 0)
                UpdateTextBlock(txtSetupInput7WarningTime, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetupInput7WarningTime, string.Format("{0}{1}", data[76].ToString(), Res2Str("sec")));
            //  리모콘 알람시간
            if (data[78] == 0)
                UpdateTextBlock(txtSetupInput8WarningTime, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetupInput8WarningTime, string.Format("{0}{1}", data[78].ToString(), Res2Str("sec")));

            //  팬 사용 유무
            if ((data[80] & 0x01) > 0)
                sz_value = Res2Str("used");
            else
                sz_value = Res2Str("unused");
            // data[80] is a bitmask: 0x01 fan, 0x02 humidify, 0x04 dehumidify. The three toggle
            // handlers flip exactly these bits in recent_data[38] and write the whole byte back to
            // 238.
            UpdateTextBlock(txtSetupFanUsing, sz_value);
            //  가습 사용 유무
            if ((data[80] & 0x02) > 0)
                sz_value = Res2Str("used");
            else
                sz_value = Res2Str("unused");
            UpdateTextBlock(txtSetupHumiUsing, sz_value);
            //  제습 사용 유무
            if ((data[80] & 0x04) > 0)
                sz_value = Res2Str("used");
            else
                sz_value = Res2Str("unused");
            UpdateTextBlock(txtSetupDehumiUsing, sz_value);
            //  유닛 1 사용 유무
            if (data[82] == 0)
                sz_value = Res2Str("unused");
            else
                sz_value = Res2Str("used");
            // Unit flags are whole bytes; any non-zero value reads as used.
            UpdateTextBlock(txtSetupUnit1Using, sz_value);
            //  유닛 2 사용 유무
            if (data[84] == 0)
                sz_value = Res2Str("unused");
            else
                sz_value = Res2Str("used");
            UpdateTextBlock(txtSetupUnit2Using, sz_value);

            //
            //  이미지들
            //

            //  전원 버튼(On/Off)
            SetImagePowerButton(imgPower, data[86], 1);
            //  강제제상 버튼
            SetImageDefrostButton(imgForcedDefrosting, data[86], 2);

            //  시스템 정보 : 제상(2), FAN(4), COMP1(8), COMP2(16), SOL(32), 강제제상(64), Humi Out(128)
            SetLEDForSystem(data[86], 2, imgSystemDefrost);
            // data[86] carries the run-state bits. Bit 0x01 is the power state used by
            // SetImagePowerButton above, and the remaining bits each light one system LED as
            // listed in the comment before these calls.
            SetLEDForSystem(data[86], 4, imgSystemFan);
            SetLEDForSystem(data[86], 8, imgSystemComp1);
            SetLEDForSystem(data[86], 16, imgSystemComp2);
            SetLEDForSystem(data[86], 32, imgSystemSol);
            SetLEDForSystem(data[86], 64, imgSystemDefrostOutput);
            SetLEDForSystem(data[86], 128, imgSystemHumiOutput);
            // data[85] is the high byte of the same register and holds the two heating or
            // dehumidifying outputs in bits 0x01 and 0x02.
            SetLEDForSystem(data[85], 0x01, imgSystemHeatingDehumid1Output);
            SetLEDForSystem(data[85], 0x02, imgSystemHeatingDehumid2Output);

            //  경고 정보 : FAN(1), COMP1(2), COMP2(4), LP1(8), LP2(16), 이상고온(32), 과냉각(64), 온도센서(128)
            SetLEDForWarning(data[88], 1, imgWarnFan);
            // data[88] holds one alarm per bit, in the order of the comment above these calls,
            // each lighting its own warning LED.
            SetLEDForWarning(data[88], 2, imgWarnComp1);
            SetLEDForWarning(data[88], 4, imgWarnComp2);
            SetLEDForWarning(data[88], 8, imgWarnLP1);
            SetLEDForWarning(data[88], 16, imgWarnLP2);
            SetLEDForWarning(data[88], 32, imgWarnHighTemper);
            SetLEDForWarning(data[88], 64, imgWarnOverCooling);
            SetLEDForWarning(data[88], 128, imgWarnTHSensor);
            // data[87], the high byte of the alarm register, adds the material and discharge
            // temperature sensor alarms.
            SetLEDForWarning(data[87], 1, imgWarnMaterialTemper);
            SetLEDForWarning(data[87], 2, imgWarnDischargeTemper);

            //  Current - 온도
            buffer[0] = data[90]; buffer[1] = data[89];
            // Live temperature is signed tenths like the set point; the decoded value is also kept
            // as series 1 of the chart.
            short_value = BitConverter.ToInt16(buffer, 0);
            double_value = short_value * 0.1;
            tempVal = double_value;  // Real-timg Graph Value
            sz_value = double_value.ToString() + "℃";
            UpdateTextBlock(curTemper, sz_value);
            // The material reading at data[91..92] is decoded only when its sensor is enabled.
            // Otherwise the text says unused and materialTemperVal stays 0.
            if (data[40] > 0)    // 품온 센서 사용 유무
            {
                buffer[0] = data[92]; buffer[1] = data[91];
                short_value = BitConverter.ToInt16(buffer, 0);
                double_value = short_value * 0.1;
                materialTemperVal = double_value;   // Real-timg Graph Value
                sz_value = double_value.ToString() + "℃";
                UpdateTextBlock(curMaterialTemper, sz_value);
            }
            else
            {
                UpdateTextBlock(curMaterialTemper, Res2Str("unused"));
            }

            // The discharge reading at data[93..94] follows the same rule, gated by data[42].
            if (data[42] > 0)   // 토출 온도 센서 사용 유무
            {
                buffer[0] = data[94]; buffer[1] = data[93];
                short_value = BitConverter.ToInt16(buffer, 0);
                double_value = short_value * 0.1;
                dischargeTemperVal = double_value;  // Real-timg Graph Value
                sz_value = double_value.ToString() + "℃";
                UpdateTextBlock(curDischargeTemper, sz_value);
            }
            else
            {
                UpdateTextBlock(curDischargeTemper, Res2Str("unused"));
            }

            //  Current - 습도
            buffer[0] = data[96]; buffer[1] = data[95];
            // Live humidity is unsigned tenths and becomes series 2 of the chart.
            ushort_value = BitConverter.ToUInt16(buffer, 0);
            double_value = ushort_value * 0.1;
            humiVal = double_value;  // Real-timg Graph Value
            sz_value = double_value.ToString() + "%";
            UpdateTextBlock(curHumid, sz_value);

            //  제상 Step Count
            UpdateTextBlock(txtDefrostingStep, data[100].ToString() + Res2Str("step"));
            //  난방 Step Count
            UpdateTextBlock(txtHeatingStep, data[102].ToString() + Res2Str("step"));
            //  냉각 Step Count
            UpdateTextBlock(txtCoolingStep, data[104].ToString() + Res2Str("step"));
            //  제습 Step Count
            UpdateTextBlock(txtHumiStep, data[106].ToString() + Res2Str("step"));
            //  리모컨 운전/정치 시스템 정보 : C2T-3
            SetLEDRemoteStop2(data[108], imgSystemRemoteStop);

            // Row heights are changed through the dispatcher, because this method only updates the
            // UI through helpers and queued calls.
            ValuesVisibilityControl_CurValuesPanel(bShowMaterialTemper, bShowDischargeTemper);

            //  제상, 솔레노이드, 팬, 압축기 애니메이션
            if ((data[86] & 2) > 0 || (data[86] & 64) > 0)
            {
                // 제상, 강제제상
                UpdateAnimation(this.ani, "Defrost", true);
            }
            else
            {
                UpdateAnimation(this.ani, "Defrost", false);
            }

            // One solenoid bit drives both valve animations.
            if ((data[86] & 32) > 0)
            {   // 솔레노이드
                UpdateAnimation(this.ani, "SolenoidValve1", true);
                UpdateAnimation(this.ani, "SolenoidValve2", true);
            }
            else
            {
                UpdateAnimation(this.ani, "SolenoidValve1", false);
                UpdateAnimation(this.ani, "SolenoidValve2", false);
            }

            // Compressor 1's bit 0x08 animates its compressor, condenser and pipe together; bit
            // 0x10 does the same for unit 2 below.
            if ((data[86] & 8) > 0)
            {   // Compressor #1
                UpdateAnimation(this.ani, "Compressor1", true);
                UpdateAnimation(this.ani, "Condensor1", true);
                UpdateAnimation(this.ani, "Pipe1", true);
            }
            else
            {
                UpdateAnimation(this.ani, "Compressor1", false);
                UpdateAnimation(this.ani, "Condensor1", false);
                UpdateAnimation(this.ani, "Pipe1", false);
            }

            if ((data[86] & 16) > 0)
            {   // Compressor #2
                UpdateAnimation(this.ani, "Compressor2", true);
                UpdateAnimation(this.ani, "Condensor2", true);
                UpdateAnimation(this.ani, "Pipe2", true);
            }
            else
            {
                UpdateAnimation(this.ani, "Compressor2", false);
                UpdateAnimation(this.ani, "Condensor2", false);
                UpdateAnimation(this.ani, "Pipe2", false);
            }

            //  Animation Panel : Evaporator
            if ((data[86] & 64) > 0)
                UpdateAnimation(this.ani, "Evaporator", true);
            else
                UpdateAnimation(this.ani, "Evaporator", false);

            // Builds the series mask from the two sensor flags. Temperature and humidity (bits
            // 0x01 and 0x02) are always plotted, material adds 0x04 and discharge adds 0x08. The
            // four branches cover every combination of zero and non-zero, so exactly one runs.
            if (data[40] > 0 && data[42] > 0)
            {
                // 15 = 0x0F, all four series get a point.
                this.UpdateRealtimeGraph(tempVal, humiVal, materialTemperVal, dischargeTemperVal, 15);
            }
            else if (data[40] == 0 && data[42] == 0)
            {
                // 3 = 0x03, temperature and humidity only.
                this.UpdateRealtimeGraph(tempVal, humiVal, 0, 0, 3);
            }
            else if (data[40] > 0 && data[42] == 0)
            {
                // 7 = 0x07, adds material temperature.
                this.UpdateRealtimeGraph(tempVal, humiVal, materialTemperVal, 0, 7);
            }
            else if (data[40] == 0 && data[42] > 0)
            {
                // 11 = 0x0B, adds discharge temperature but skips material.
                this.UpdateRealtimeGraph(tempVal, humiVal, 0, dischargeTemperVal, 11);
            }
        }

        /// <summary>
        /// Signature used to queue UpdateRealtimeGraphCall onto the plotter's dispatcher.
        /// </summary>
        delegate void UpdateRealtimGraphDelegate(double value1, double value2, double value3, double value4, byte bShowValues);

        /// <summary>
        /// BeginInvoke queues the call and returns at once. The four values and mask travel as
        /// arguments, so the queued call does not read this method's locals.
        /// </summary>
        private void UpdateRealtimeGraph(double value1, double value2, double value3, double value4, byte bShowValues)
        {
            this.realtimePlotter.Dispatcher.BeginInvoke(
                new UpdateRealtimGraphDelegate(UpdateRealtimeGraphCall),
                value1, value2, value3, value4, bShowValues);
        }

        /// <summary>
        /// Runs on the plotter's dispatcher. First it drops points older than the configured width
        /// from the front of each series. Then it appends a point stamped with one shared time to
        /// each series whose bit is set in bShowValues. Any exception is logged, not rethrown.
        /// </summary>
        private void UpdateRealtimeGraphCall(double value1, double value2, double value3, double value4, byte bShowValues)
        {
            // One timestamp for all series so points added in the same call line up on the time
            // axis.
            DateTime dt = DateTime.Now;

            try
            {
                // Items are appended in time order, so the oldest is at index 0 and pruning stops
                // at the first item still inside the window. Example: RealtimeGraphWidth 10 gives
                // a 600-second window, and a point 601 seconds old is removed.
                while (rtgraph_col1.Count > 0)
                {
                    RealtimeGraphItem it = rtgraph_col1[0];

                    if ((DateTime.Now - it.Date).TotalSeconds > (XProtocolManager.Instance().RealtimeGraphWidth * 60))
                        rtgraph_col1.RemoveAt(0);
                    else
                        break;
                }

                // Each series is trimmed on its own because series 3 and 4 skip points while their
                // sensor is off, so their lengths and oldest dates can differ from series 1.
                while (rtgraph_col2.Count > 0)
                {
                    RealtimeGraphItem it = rtgraph_col2[0];

                    if ((DateTime.Now - it.Date).TotalSeconds > (XProtocolManager.Instance().RealtimeGraphWidth * 60))
                        rtgraph_col2.RemoveAt(0);
                    else
                        break;
                }

                while (rtgraph_col3.Count > 0)
                {
                    RealtimeGraphItem it = rtgraph_col3[0];

                    if ((DateTime.Now - it.Date).TotalSeconds > (XProtocolManager.Instance().RealtimeGraphWidth * 60))
                        rtgraph_col3.RemoveAt(0);
                    else
                        break;
                }

                while (rtgraph_col4.Count > 0)
                {
                    RealtimeGraphItem it = rtgraph_col4[0];

                    if ((DateTime.Now - it.Date).TotalSeconds > (XProtocolManager.Instance().RealtimeGraphWidth * 60))
                        rtgraph_col4.RemoveAt(0);
                    else
                        break;
                }

                // If series 1's newest point is not older than now, nothing is added to any
                // series; this keeps X values from repeating or going backwards. Series 1 is used
                // because UpdateUI always sets bit 0x01.
                if (rtgraph_col1.Count > 0)
                {
                    RealtimeGraphItem item = rtgraph_col1[rtgraph_col1.Count - 1];

                    if (dt <= item.Date)
                        return;
                }

                /**
                 * RealtimeGraphItem data... Date, Rate
                 * Date은 그래프별로 같도록 구성
                 */
                if ((bShowValues & 0x01) > 0)
                    rtgraph_col1.Add(new RealtimeGraphItem() { Date = dt, Rate = value1 });

                // Every added item uses the same dt, so series share X values whenever they are
                // present.
                if ((bShowValues & 0x02) > 0)
                    rtgraph_col2.Add(new RealtimeGraphItem() { Date = dt, Rate = value2 });

                if ((bShowValues & 0x04) > 0)
                    rtgraph_col3.Add(new RealtimeGraphItem() { Date = dt, Rate = value3 });

                if ((bShowValues & 0x08) > 0)
                    rtgraph_col4.Add(new RealtimeGraphItem() { Date = dt, Rate = value4 });

            }
            catch (Exception ex)
            {
                // Logging and swallowing the exception keeps a failed tick from escaping the
                // dispatcher; the next frame will try again.
                Util.Logging.PrintLog("DV_UCTHControl2CycleV20::UpdateRealtimeGraphCall() : " + ex.Message + "\n" + ex.StackTrace);
            }
        }

        /// <summary>
        /// Delegate types for the queued row-visibility calls; the two single-flag ones are used
        /// below.
        /// </summary>
        delegate void ResizeCurValuesPanelDelegate(bool bShowMaterialTemper, bool bShowDischargeTemper);
        delegate void MaterialTemperInCurValuesPanelDelegate(bool bShowMaterialTemper);
        delegate void DischargeTemperInCurValuesPanelDelegate(bool bShowDischargeTemper);

        /// <summary>
        /// Each row is changed on its own element's dispatcher.
        /// </summary>
        private void ValuesVisibilityControl_CurValuesPanel(bool bShowMaterialTemper, bool bShowDischargeTemper)
        {
            MaterialTemperPanel.Dispatcher.BeginInvoke(new MaterialTemperInCurValuesPanelDelegate(ShowMaterialTemperInCurValuesPanel), bShowMaterialTemper);
            DischargeTemperPanel.Dispatcher.BeginInvoke(new DischargeTemperInCurValuesPanelDelegate(ShowDischargeTemperInCurValuesPanel), bShowDischargeTemper);
        }

        /// <summary>
        /// The row is 45 units tall when shown and 0 when hidden, which collapses it without
        /// removing it from the layout.
        /// </summary>
        private void ShowMaterialTemperInCurValuesPanel(bool bShowMaterialTemper)
        {
            if (bShowMaterialTemper)
                MaterialTemperPanel.Height = new GridLength(45);
            else
                MaterialTemperPanel.Height = new GridLength(0);
        }

        private void ShowDischargeTemperInCurValuesPanel(bool bShowDischargeTemper)
        {
            if (bShowDischargeTemper)
                DischargeTemperPanel.Height = new GridLength(45);
            else
                DischargeTemperPanel.Height = new GridLength(0);
        }

        /// <summary>
        /// Set temperature at address 200. A scale of 10 matches the 0.1℃ step of data[3..4]; the
        /// allowed range is -45 to 80℃.
        /// </summary>
        private void btnSetupTemper_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0}:-45~80℃", Res2Str("range"));
            SetupControllerValue(Res2Str("set_temp"), txtSetupTemper.Text, "℃", 200, 10.0, strRange, -45.0, 80.0);
        }

        private void btnSetupCoolingTolerance_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0}:0.1~9.9℃", Res2Str("range"));
            // Cooling deviation, register 1 (data[5..6]), tenths from 0.1 to 9.9℃.
            SetupControllerValue(Res2Str("cooling_dev"), txtSetupCoolingTolerance.Text, "℃", 201, 10.0, strRange, 0.1, 9.9);
        }

        private void btnSetupDefrostCycle_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0}:1~24{1}", Res2Str("range"), Res2Str("hours"));
            // Defrost cycle, whole hours 1..24 with a scale of 1. Raw 0 is the matched "unused"
            // value, and whether it is set now comes from recent_data[2], the field shown from
            // data[8].
            SetupControllerValue_SingleMatchedValue(Res2Str("defrost_cycle"), txtSetupDefrostCycle.Text, Res2Str("hours"), 202, 1, strRange, 1.0, 24.0,
                                                    false, 0.0, Res2Str("unused"), (controller.recent_data[2] == 0));
        }

        private void btnSetupDefrostTime_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0}:1~59{1}", Res2Str("range"), Res2Str("minute"));
            // Defrost time in whole minutes, 1..59, address 203.
            SetupControllerValue(Res2Str("defrost_time"), txtSetupDefrostTime.Text, Res2Str("minute"), 203, 1.0, strRange, 1.0, 59.0);
        }

        private void btnSetupCalTemper_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0}:-9.9 ~ 9.9℃", Res2Str("range"));
            // Temperature calibration goes through ParameterSetupControllerValue rather than
            // SetupControllerValue, in tenths from -9.9 to 9.9℃, address 204.
            ParameterSetupControllerValue(Res2Str("temper_cal"), txtSetupCalTemper.Text, "℃", 204, 10.0, strRange, -9.9, 9.9);
        }

        private void btnSetupCalHumid_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0}:-9.9 ~ 9.9%", Res2Str("range"));
            ParameterSetupControllerValue(Res2Str("humi_cal"), txtSetupCalHumid.Text, "%", 205, 10.0, strRange, -9.9, 9.9);
        }

        private void btnSetupHumidity_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0}:0~99.9%", Res2Str("range"));
            // Humidity set point, tenths from 0 to 99.9%, address 206.
            SetupControllerValue(Res2Str("set_humi"), txtSetupHumidity.Text, "%", 206, 10.0, strRange, 0.0, 99.9);
        }

        private void btnSetupDehumidDeviation_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0}:0.1~9.9%", Res2Str("range"));
            SetupControllerValue(Res2Str("dehumidifi_dev"), txtSetupDehumidDeviation.Text, "%", 207, 10.0, strRange, 0.1, 9.9);
        }

        private void btnSetupHumidDeviation_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0}:0.1~9.9%", Res2Str("range"));
            SetupControllerValue(Res2Str("humidifi_dev"), txtSetupHumidDeviation.Text, "%", 208, 10.0, strRange, 0.1, 9.9);
        }

        private void btnSetupHighTemper_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0}:2.0~80℃", Res2Str("range"));
            // High-temperature alarm in tenths from 2.0 to 80℃. Raw 19 is the matched value
            // labelled "OFF", checked against recent_data[9], the same sentinel the decoder shows
            // as unused.
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_high_temper"), txtSetupHighTemper.Text, "℃", 209, 10.0, 
                                                    strRange, 2.0, 80.0, true, 19, "OFF", (controller.recent_data[9] == 19));
        }

        private void btnSetupDefrostType_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems listVals = new SetupWindows.ListValueItems();
            listVals.Add(0, Res2Str("natural"));
            listVals.Add(1, Res2Str("heater"));
            // List settings pass the current raw value from recent_data[10] and a list whose keys
            // are the raw values written to 210.
            SetupControllerListValue(Res2Str("defrost_type"), controller.recent_data[10], 210, true, listVals);
        }

        private void btnSetupAirBlowDelayAfterDefrost_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0}:1~30{1}", Res2Str("range"), Res2Str("minute"));
            SetupControllerValue_SingleMatchedValue(Res2Str("airblow_delay_after_defrost"), txtSetupAirBlowDelayAfterDefrost.Text, Res2Str("minute"), 211, 1.0, strRange, 1.0, 30.0,
                                                    false, 0.0, Res2Str("unused"), (controller.recent_data[11] == 0));
        }

        private void btnSetupAirBlowType_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems listVals = new SetupWindows.ListValueItems();
            listVals.Add(0, Res2Str("manual"));
            listVals.Add(1, Res2Str("auto"));
            SetupControllerListValue(Res2Str("airblow_type"), controller.recent_data[12], 212, true, listVals);
        }

        private void btnSetupPumpDown_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0}:1~250", Res2Str("sec"));
            // Pump-down time of 1..250 s. Raw 0 is the matched value labelled "LP", as in the
            // decoder.
            SetupControllerValue_SingleMatchedValue(Res2Str("pump_down"), txtSetupPumpDown.Text, Res2Str("sec"), 213, 1.0, strRange, 1.0, 250.0, 
                                                    true, 0.0, "LP", (controller.recent_data[13] == 0));
        }

        private void btnSetupCoolingDelayAfterDefrosting_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0}:1~30{1}", Res2Str("range"), Res2Str("minute"));
            SetupControllerValue_SingleMatchedValue(Res2Str("cooling_delay_after_defrost"), txtSetupCoolingDelayAfterDefrosting.Text, Res2Str("minute"), 214, 1.0, strRange, 1.0, 30.0,
                                                    false, 0.0, Res2Str("unused"), (controller.recent_data[14] == 0));
        }

        private void btnSetupHeatingTolerance_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0}:0.1~9.9℃", Res2Str("range"));
            SetupControllerValue(Res2Str("heating_dev"), txtSetupHeatingTolerance.Text, "℃", 215, 10.0, strRange, 0.1, 9.9);
        }

        private void btnSetupAirBlowDelayAfterDehumid_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0}:1~60{1}", Res2Str("range"), Res2Str("minute"));
            // Air-blow delay after dehumidifying, 1..60 minutes, register 16 at address 216, with
            // 0 as "unused".
            SetupControllerValue_SingleMatchedValue(Res2Str("airblow_delay_after_defrost"), txtSetupAirBlowDelayAfterDehumid.Text, Res2Str("minute"), 216, 1.0, strRange, 1.0, 60.0,
                                                    false, 0.0, Res2Str("unused"), (controller.recent_data[16] == 0));
        }

        /// <summary>
        /// 품온 센서 보정 (설정 버튼을 누르면 동작)
        /// </summary>
        /// <param name="sender">Event source</param>
        /// <param name="e">Event data</param>
        private void btnSetupCalMaterialTemper_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0}:-9.9~9.9℃", Res2Str("range"));
            // Material sensor calibration, tenths from -9.9 to 9.9℃, address 217, decoded from
            // data[38].
            ParameterSetupControllerValue(Res2Str("material_temper_cal"), txtSetupCalMaterialTemper.Text, "℃", 217, 10.0, strRange, -9.9, 9.9);
        }

        private void btnSetupUseMaterialTemper_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems listVals = new SetupWindows.ListValueItems();
            listVals.Add(0, Res2Str("unused"));
            listVals.Add(1, Res2Str("used"));
            // Turns the material sensor on or off at 218. The decoder reads this flag from
            // data[40] to hide or show the material row and series.
            SetupControllerListValue(Res2Str("use_material_temper"), controller.recent_data[18], 218, true, listVals);
        }

        private void btnSetupUseDischargeGasTemper_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems listVals = new SetupWindows.ListValueItems();
            listVals.Add(0, Res2Str("unused"));
            listVals.Add(1, Res2Str("used"));
            // Discharge sensor flag at 219, read back from data[42].
            SetupControllerListValue(Res2Str("use_discharge_temper"), controller.recent_data[19], 219, true, listVals);
        }

        //  토출온도 센서 보정
        private void btnSetupCalDischargeGasTemper_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0}:-9.9 ~ 9.9℃", Res2Str("range"));
            ParameterSetupControllerValue(Res2Str("discharge_temper_cal"), txtSetupCalDischargeGasTemper.Text, "℃", 220, 10.0, strRange, -9.9, 9.9);
        }

        private void btnSetupPumpDownWhenRemote_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems listVals = new SetupWindows.ListValueItems();
            listVals.Add(0, Res2Str("unused"));
            listVals.Add(1, Res2Str("used"));
            // Pump-down during remote operation, 0 or 1, address 221.
            SetupControllerListValue(Res2Str("pump_down_when_remote"), controller.recent_data[21], 221, true, listVals);
        }

        //  FAN 인터록 경고 유예 시간
        private void btnSetupInput1WarningTime_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0}:1~240{1}", Res2Str("range"), Res2Str("sec"));
            // Warning delays use addresses 230..237, which are registers 30..37, decoded from
            // data[64..78]. The fan, compressor, spare, over-cooling and remote delays count
            // seconds, while the two LP delays count minutes, matching the units in the decoder.
            ParameterSetupControllerValue(Res2Str("fan_warning_time"), txtSetupInput1WarningTime.Text, Res2Str("sec"), 230, 1.0, strRange, 1.0, 240.0);
        }

        //  COMP1 고장 유예 시간
        private void btnSetupInput2WarningTime_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0}:1~240{1}", Res2Str("range"), Res2Str("sec"));
            ParameterSetupControllerValue(Res2Str("comp1_alarm_time"), txtSetupInput2WarningTime.Text, Res2Str("sec"), 231, 1.0, strRange, 1.0, 240.0);
        }

        //  LP1 고장 유예 시간
        private void btnSetupInput3WarningTime_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0}:1~240{1}", Res2Str("range"), Res2Str("minute"));
            ParameterSetupControllerValue(Res2Str("lp1_alarm_time"), txtSetupInput3WarningTime.Text, Res2Str("minute"), 232, 1.0, strRange, 1.0, 240.0);
        }

        //  COMP2 고장 유예 시간
        private void btnSetupInput4WarningTime_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0}:1~240{1}", Res2Str("range"), Res2Str("sec"));
            ParameterSetupControllerValue(Res2Str("comp2_alarm_time"), txtSetupInput4WarningTime.Text, Res2Str("sec"), 233, 1.0, strRange, 1.0, 240.0);
        }

        //  LP2 고장 유예 시간
        private void btnSetupInput5WarningTime_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0}:1~240{1}", Res2Str("range"), Res2Str("minute"));
            ParameterSetupControllerValue(Res2Str("lp2_alarm_time"), txtSetupInput5WarningTime.Text, Res2Str("minute"), 234, 1.0, strRange, 1.0, 240.0);
        }

        //  예비알람 유예 시간
        private void btnSetupInput6WarningTime_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0}:1~240{1}", Res2Str("range"), Res2Str("sec"));
            ParameterSetupControllerValue(Res2Str("reserve_alarm_time"), txtSetupInput6WarningTime.Text, Res2Str("sec"), 235, 1.0, strRange, 1.0, 240.0);
        }

        //  과냉각 고장 유예 시간
        private void btnSetupInput7WarningTime_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0}:1~240{1}", Res2Str("range"), Res2Str("sec"));
            ParameterSetupControllerValue(Res2Str("supercooling_alarm_time"), txtSetupInput7WarningTime.Text, Res2Str("sec"), 236, 1.0, strRange, 1.0, 240.0);
        }

        //  리모콘 고장 유예 시간
        private void btnSetupInput8WarningTime_Click(object sender, RoutedEventArgs e)
        {
            string strRange = string.Format("{0}:1~240{1}", Res2Str("range"), Res2Str("sec"));
            ParameterSetupControllerValue(Res2Str("remote_alarm_time"), txtSetupInput8WarningTime.Text, Res2Str("sec"), 237, 1.0, strRange, 1.0, 240.0);
        }

        //  유닛 1 사용유무
        private void btnSetupUnit1Using_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems listVals = new SetupWindows.ListValueItems();
            listVals.Add(0, Res2Str("unused"));
            listVals.Add(1, Res2Str("used"));
            // Unit 1 flag, register 39 at address 239, shown from data[82]; unit 2 uses register
            // 40 and address 240.
            SetupControllerListValue(Res2Str("use_unit1"), controller.recent_data[39], 239, true, listVals);
        }

        //  유닛 2 사용유무
        private void btnSetupUnit2Using_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems listVals = new SetupWindows.ListValueItems();
            listVals.Add(0, Res2Str("unused"));
            listVals.Add(1, Res2Str("used"));
            SetupControllerListValue(Res2Str("use_unit2"), controller.recent_data[40], 240, true, listVals);
        }

        //  팬 사용유무
        private void btnSetupFanUsing_Click(object sender, RoutedEventArgs e)
        {
            // Toggles the fan bit of register 38. It refuses when there is no controller or when
            // the controller is running, asks for confirmation, then writes the full byte with
            // only that bit flipped.
            if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"),
                                Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }

            // Changes are blocked while the controller is running.
            if (controller.IsRunning == true)
            {
                MessageBox.Show(Res2Str("cant_change_on_running"),
                                Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }

            // Current state is read from the cached register rather than the text block.
            bool bValue = ((controller.recent_data[38] & 0x01) > 0);
            MessageBoxResult msgResult;
            if (bValue == true)
            {
                msgResult = MessageBox.Show(Res2Str("ask_unuse_fan"),
                                            Res2Str("run_handling"), MessageBoxButton.YesNo, MessageBoxImage.Question);
            }
            else
            {
                msgResult = MessageBox.Show(Res2Str("ask_use_fan"),
                                            Res2Str("run_handling"), MessageBoxButton.YesNo, MessageBoxImage.Question);
            }

            // Only an explicit No cancels; the dialog offers just Yes and No.
            if (msgResult == MessageBoxResult.No)
                return;

            bValue = !bValue;
            // Clears the fan bit and keeps the others. Example: 0x05 (fan and dehumidify) becomes
            // 0x04, and enabling sets it back to 0x05.
            ushort value = (ushort)((controller.recent_data[38]) & (~0x0001));
            if (bValue == true)
                value |= 0x01;

            string msgHist = string.Format("{0} {1} : {2}", Res2Str("enable_fan"), Res2Str("changed"), (bValue ? Res2Str("used") : Res2Str("unused")));
            // The history text records the new state. On failure the manager's DisplayErrMsg is
            // shown.
            if (SetValueForController(238, value, msgHist) == true)
            {
                MessageBox.Show(Res2Str("applied"),
                    Res2Str("ok"), MessageBoxButton.OK, MessageBoxImage.Asterisk);
            }
            else
            {
                MessageBox.Show(XProtocolManager.Instance().DisplayErrMsg,
                            Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Hand);
            }
        }

        //  가습 사용유무
        private void btnSetupHumiUsing_Click(object sender, RoutedEventArgs e)
        {
            // Same sequence as the fan toggle, for bit 0x02 of register 38.
            if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"),
                                Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }

            if (controller.IsRunning == true)
            {
                MessageBox.Show(Res2Str("cant_change_on_running"),
                                Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }

            bool bValue = ((controller.recent_data[38] & 0x02) > 0);
            MessageBoxResult msgResult;
            if (bValue == true)
            {
                msgResult = MessageBox.Show(Res2Str("ask_unuse_humidify"),
                                            Res2Str("run_handling"), MessageBoxButton.YesNo, MessageBoxImage.Question);
            }
            else
            {
                msgResult = MessageBox.Show(Res2Str("ask_use_humidify"),
                                            Res2Str("run_handling"), MessageBoxButton.YesNo, MessageBoxImage.Question);
            }

            if (msgResult == MessageBoxResult.No)
                return;

            bValue = !bValue;
            // Example: 0x05 becomes 0x07 when humidify is turned on.
            ushort value = (ushort)((controller.recent_data[38]) & (~0x0002));
            if (bValue == true)
                value |= 0x02;

            string msgHist = string.Format("{0} {1} : {2}", Res2Str("enable_humidify"), Res2Str("changed"), (bValue ? Res2Str("used") : Res2Str("unused")));
            if (SetValueForController(238, value, msgHist) == true)
            {
                MessageBox.Show(Res2Str("applied"),
                    Res2Str("ok"), MessageBoxButton.OK, MessageBoxImage.Asterisk);
            }
            else
            {
                MessageBox.Show(XProtocolManager.Instance().DisplayErrMsg,
                            Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Hand);
            }
        }

        //  제습 사용유무
        private void btnSetupDehumiUsing_Click(object sender, RoutedEventArgs e)
        {
            // Same sequence for bit 0x04 of register 38.
            if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"),
                                Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }

            if (controller.IsRunning == true)
            {
                MessageBox.Show(Res2Str("cant_change_on_running"),
                                Res2Str("notify"), MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }

            bool bValue = ((controller.recent_data[38] & 0x04) > 0);
            MessageBoxResult msgResult;
            if (bValue == true)
            {
                msgResult = MessageBox.Show(Res2Str("ask_unuse_dehumi"),
                                            Res2Str("run_handling"), MessageBoxButton.YesNo, MessageBoxImage.Question);
            }
            else
            {
                msgResult = MessageBox.Show(Res2Str("ask_use_dehumi"),
                                            Res2Str("run_handling"), MessageBoxButton.YesNo, MessageBoxImage.Question);
            }

            if (msgResult == MessageBoxResult.No)
                return;

            bValue = !bValue;
            // Example: 0x07 becomes 0x03 when dehumidify is turned off.
            ushort value = (ushort)((controller.recent_data[38]) & (~0x0004));
            if (bValue == true)
                value |= 0x04;

            string msgHist = string.Format("{0} {1} : {2}", Res2Str("enable_dehumi"), Res2Str("changed"), (bValue ? Res2Str("used") : Res2Str("unused")));
            if (SetValueForController(238, value, msgHist) == true)
            {
                MessageBox.Show(Res2Str("applied"),
                    Res2Str("ok"), MessageBoxButton.OK, MessageBoxImage.Asterisk);
            }
            else
            {
                MessageBox.Show(XProtocolManager.Instance().DisplayErrMsg,
                            Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Hand);
            }
        }

        /// <summary>
        /// Power click: register 41 is passed with mask 1, the bit the decoder reads from data[86]
        /// for the power image.
        /// </summary>
        private void imgPower_MouseUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }

            // The current register value is passed along with the mask.
            SetupChangePowerValue(241,
                                (ushort)controller.recent_data[41],
                                1);
        }

        private void imgForcedDefrosting_MouseUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }

            // Forced defrost shares register 41 and address 241 with power but uses mask 2, the
            // bit SetImageDefrostButton reads.
            SetupChangeDefrostValue(241,
                                (ushort)controller.recent_data[41],
                                2);
        }

        /// <summary>
        /// Returns the view to a blank state: animations stopped, the buttons and LEDs given value
        /// 0 with mask 0, and every value text cleared. The chart series and row heights are left
        /// as they are.
        /// </summary>
        public override void InitializeUI()
        {
            RunAnimation(this.ani, false);

            // Passing 0 with mask 0 shows each button and LED in its off state regardless of any
            // earlier frame.
            SetImagePowerButton(imgPower, 0, 0);
            SetImageDefrostButton(imgForcedDefrosting, 0, 0);

            SetLEDForSystem(0, 0, imgSystemDefrost);
            SetLEDForSystem(0, 0, imgSystemFan);
            SetLEDForSystem(0, 0, imgSystemComp1);
            SetLEDForSystem(0, 0, imgSystemComp2);
            SetLEDForSystem(0, 0, imgSystemSol);
            SetLEDForSystem(0, 0, imgSystemDefrostOutput);
            SetLEDForSystem(0, 0, imgSystemHumiOutput);
            SetLEDForSystem(0, 0, imgSystemHeatingDehumid1Output);
            SetLEDForSystem(0, 0, imgSystemHeatingDehumid2Output);
            SetLEDForSystem(0, 0, imgSystemRemoteStop);

            SetLEDForSystem(0, 0, imgWarnComp1);
            SetLEDForSystem(0, 0, imgWarnComp2);
            SetLEDForSystem(0, 0, imgWarnLP1);
            SetLEDForSystem(0, 0, imgWarnLP2);
            SetLEDForSystem(0, 0, imgWarnHighTemper);
            SetLEDForSystem(0, 0, imgWarnOverCooling);
            SetLEDForSystem(0, 0, imgWarnTHSensor);
            SetLEDForSystem(0, 0, imgWarnMaterialTemper);
            SetLEDForSystem(0, 0, imgWarnDischargeTemper);
            SetLEDForSystem(0, 0, imgWarnFan);

            // Clears the live readings first, then the setup values and the warning delays.
            UpdateTextBlock(curTemper, "");
            UpdateTextBlock(curHumid, "");
            UpdateTextBlock(curDischargeTemper, "");
            UpdateTextBlock(curMaterialTemper, "");
            UpdateTextBlock(txtSetupTemper, "");
            UpdateTextBlock(txtSetupHumidity, "");
            UpdateTextBlock(txtSetupCalTemper, "");
            UpdateTextBlock(txtSetupCalHumid, "");
            UpdateTextBlock(txtSetupUseMaterialTemper, "");
            UpdateTextBlock(txtSetupUseDischargeGasTemper, "");
            UpdateTextBlock(txtSetupCalMaterialTemper, "");
            UpdateTextBlock(txtSetupCalDischargeGasTemper, "");
            UpdateTextBlock(txtSetupCoolingTolerance, "");
            UpdateTextBlock(txtSetupHeatingTolerance, "");
            UpdateTextBlock(txtSetupHumidDeviation, "");
            UpdateTextBlock(txtSetupDehumidDeviation, "");
            UpdateTextBlock(txtSetupDefrostType, "");
            UpdateTextBlock(txtSetupDefrostCycle, "");
            UpdateTextBlock(txtSetupDefrostTime, "");
            UpdateTextBlock(txtSetupAirBlowDelayAfterDefrost, "");
            UpdateTextBlock(txtSetupCoolingDelayAfterDefrosting, "");
            UpdateTextBlock(txtSetupAirBlowDelayAfterDehumid, "");
            UpdateTextBlock(txtSetupHighTemper, "");
            UpdateTextBlock(txtSetupPumpDown, "");
            UpdateTextBlock(txtSetupAirBlowType, "");
            UpdateTextBlock(txtSetupPumpDownWhenRemote, "");
            UpdateTextBlock(txtSetupPumpDownWhenRemote, "");
            UpdateTextBlock(txtSetupFanUsing, "");
            UpdateTextBlock(txtSetupHumiUsing, "");
            UpdateTextBlock(txtSetupDehumiUsing, "");
            UpdateTextBlock(txtSetupUnit1Using, "");
            UpdateTextBlock(txtSetupUnit2Using, "");

            UpdateTextBlock(txtSetupInput1WarningTime, "");
            UpdateTextBlock(txtSetupInput2WarningTime, "");
            UpdateTextBlock(txtSetupInput3WarningTime, "");
            UpdateTextBlock(txtSetupInput4WarningTime, "");
            UpdateTextBlock(txtSetupInput5WarningTime, "");
            UpdateTextBlock(txtSetupInput6WarningTime, "");
            UpdateTextBlock(txtSetupInput7WarningTime, "");
            UpdateTextBlock(txtSetupInput8WarningTime, "");
        }
    }
}
