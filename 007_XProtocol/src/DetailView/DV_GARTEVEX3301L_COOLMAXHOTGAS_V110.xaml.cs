/*
 * Shows and edits the settings and live state of one cooling controller. UpdateUI decodes register
 * values at addresses from 200 to 236 into text blocks, status and warning LEDs, equipment
 * animations and a rolling temperature graph. The click handlers open setup dialogs through the
 * base view's helpers; each helper call names one register address, a scale and an allowed range,
 * and several handlers read current values or limits from the controller's cached recent data. The
 * defrost schedule window sends slot times back through ChangeDefrostTime, which packs hour and
 * minute into one word for registers 224 to 233. InitializeUI blanks every display before new data
 * arrives.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Effects;
using System.Windows.Threading;
using Facilities;
using Microsoft.Research.DynamicDataDisplay;
using Microsoft.Research.DynamicDataDisplay.Charts;
using Microsoft.Research.DynamicDataDisplay.DataSources;
using Microsoft.Win32;
using Util;
using XProtocol.SetupWindows;
using XControls;

namespace XProtocol.DetailView
{
    /// <summary>
    /// DV_GARTEVEX3301L_COOLMAXHOTGAS_V110.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class DV_GARTEVEX3301L_COOLMAXHOTGAS_V110 : BaseDetailView
    {
        public DV_GARTEVEX3301L_COOLMAXHOTGAS_V110()
        {
            InitializeComponent();
            Init();
        }

        /// <summary>
        /// Sets the controller before Init so that the view is bound to it. UpdateUI and most click
        /// handlers return early or dereference this field, so a view built with the parameterless
        /// constructor has no controller and shows nothing.
        /// </summary>
        public DV_GARTEVEX3301L_COOLMAXHOTGAS_V110(Common.Controller ctrl,string controllerName)
        {
            InitializeComponent();
            UpdateTextBlock(txtDetailController, controllerName);
            controller = ctrl;
            Init();
        }

        /// <summary>
        /// Holds the points of the single temperature line. UpdateRealtimeGraphCall adds points to
        /// it and trims old ones on the UI dispatcher, and the plotter draws from it through the
        /// data source built in Init.
        /// </summary>
        private ObservableCollection<RealtimeGraphItem> rtgraph_col1;
        private DispatcherTimer tFlickerRemoteStop;

        private void Init()
        {
            tFlickerRemoteStop = new DispatcherTimer();
            tFlickerRemoteStop.Interval = new TimeSpan(0, 0, 1);
            tFlickerRemoteStop.Tick += new EventHandler(tFlickerRemoteStop_Tick);

            Color[] rtgraph_colors = new Color[1];
            rtgraph_colors[0] = Color.FromRgb(255, 161, 0);

            this.rtgraph_col1 = new ObservableCollection<RealtimeGraphItem>();
            // Registers one orange line of width 2 whose source wraps rtgraph_col1. Later changes
            // to that collection are what the line draws from.
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col1), rtgraph_colors[0], 2, Res2Str("temper"));

            realtimePlotter.NewLegend.HorizontalAlignment = HorizontalAlignment.Right;
        }

        #region ==================================================== 이벤트 ====================================================

        private void tFlickerRemoteStop_Tick(object sender, EventArgs e)
        {
        }

        #endregion

        #region 그래프 ( 실시간 온습도 )
        /// <summary>
        /// Wraps the collection so the plotter can read it: X is the item's date turned into a
        /// double by dateAxis, and Y is the item's Rate value.
        /// </summary>
        protected EnumerableDataSource<RealtimeGraphItem> CreateRealtimeGraphDataSource(ObservableCollection<RealtimeGraphItem> rates)
        {
            var regiments = new EnumerableDataSource<RealtimeGraphItem>(rates);

            regiments.SetXMapping(ci => dateAxis.ConvertToDouble(ci.Date));
            regiments.SetYMapping(ci => ci.Rate);

            return regiments;
        }
        #endregion

        /// <summary>
        /// Decodes one full register snapshot. A null or empty buffer, or a missing controller,
        /// leaves every display unchanged. Each value is read by its register address, and most are
        /// tenths of a degree.
        /// </summary>
        public override void UpdateUI(byte[] data)
        {
            if (data == null)
                return;

            if (data.Length == 0)
                return;

            if (controller == null)
                return;

            #region byte 단위
            byte[] temp_bytes = new byte[2];
            #endregion

            #region int 단위 / ...
            double temp_d;
            int temp_i;
            ushort temp_us;
            double CurTemper;
            #endregion

            #region string 단위
            string temp_s;
            #endregion

            // Address 200 holds the set temperature in tenths of a degree; a raw 235 means 23.5
            // degrees. The same text goes both to the main panel and to the setup list.
            temp_i = Util.CalAddress.mGetConverterAddrToInt16(data, 200);
            temp_d = temp_i * 0.1;
            temp_s = temp_d.ToString() + "℃";

            UpdateTextBlock(txtSetupTemperMainPanel, temp_s);
            UpdateTextBlock(txtSetupTemper, temp_s);

            temp_i = Util.CalAddress.mGetConverterAddrToInt16(data, 201);
            temp_d = temp_i * 0.1;
            temp_s = temp_d.ToString() + "℃";
            UpdateTextBlock(txtSetupToleranceTemper, temp_s);

            temp_i = Util.CalAddress.mGetConverterAddrToInt16(data, 203);
            // Address 203 is a whole number of minutes and is shown without scaling, which matches
            // the scale of 1 used by its setter.
            temp_s = temp_i.ToString() + Res2Str("minute");
            UpdateTextBlock(txtSetupDefrostTime, temp_s);

            temp_i = Util.CalAddress.mGetConverterAddrToInt16(data, 204);
            temp_d = temp_i * 0.1;
            temp_s = temp_d.ToString() + "℃";
            UpdateTextBlock(txtSetupSensorTolerance, temp_s);

            // A raw value of 4 or less at address 205 shows as unused, and anything larger is
            // shown in tenths of a degree. The setter offers 4 as its unused value.
            temp_i = Util.CalAddress.mGetConverterAddrToInt16(data, 205);
            if (temp_i <= 4)
                temp_s = Res2Str("unused");
            else
            {
                temp_d = temp_i * 0.1;
                temp_s = temp_d.ToString() + "℃";
            }
            UpdateTextBlock(txtSetupLowTemper, temp_s);

            temp_i = Util.CalAddress.mGetConverterAddrToInt16(data, 206);
            if (temp_i <= 4)
                temp_s = Res2Str("unused");
            else
            {
                temp_d = temp_i * 0.1;
                temp_s = temp_d.ToString() + "℃";
            }
            UpdateTextBlock(txtSetupHiTemper, temp_s);

            temp_i = Util.CalAddress.mGetConverterAddrToInt16(data, 207);
            // Here the unused threshold is 1 rather than 4, so a raw 2 already shows as 0.2
            // degrees.
            if (temp_i <= 1)
                temp_s = Res2Str("unused");
            else
            {
                temp_d = temp_i * 0.1;
                temp_s = temp_d.ToString() + "℃";
            }
            UpdateTextBlock(txtSetupHeatingTolerance, temp_s);

            temp_i = Util.CalAddress.mGetConverterAddrToInt16(data, 208);
            // Codes 0 to 3 choose the label. Any other code leaves temp_s holding the text built
            // for address 207.
            if (temp_i == 0)
                temp_s = Res2Str("unused");
            else if (temp_i == 1)
                temp_s = Res2Str("natural");
            else if (temp_i == 2)
                temp_s = Res2Str("heater");
            else if (temp_i == 3)
                temp_s = "핫가스";
            UpdateTextBlock(txtSetupDefrostType, temp_s);

            // 제상 후 지연 시간
            temp_i = Util.CalAddress.mGetConverterAddrToInt16(data, 209);
            if (temp_i == 0)
                temp_s = "분";
            else if (temp_i == 1)
                temp_s = "초";
            UpdateTextBlock(txtSetupDefrostDelayUnit, temp_s);

            temp_i = Util.CalAddress.mGetConverterAddrToInt16(data, 210);
            if (temp_i == 0)
            {
                temp_s = Res2Str("unused");
            }
            else
            {
                // With minutes selected, the stored count is divided by 60 in integer arithmetic,
                // so a raw 150 shows as "2분" and any remainder is dropped. With seconds selected,
                // it is shown as stored.
                if (Util.CalAddress.mGetConverterAddrToInt16(data, 209) == 0)
                    temp_s = (temp_i / 60).ToString() + "분";
                else
                    temp_s = (temp_i).ToString() + "초";
            }
            UpdateTextBlock(txtetupAirBlowAfterDefrosting, temp_s);

            temp_i = Util.CalAddress.mGetConverterAddrToInt16(data, 211);
            if (temp_i == 0)
                temp_s = Res2Str("manual");
            else if (temp_i == 1)
                temp_s = Res2Str("auto");
            UpdateTextBlock(txtSetupAirBlowType, temp_s);

            temp_i = Util.CalAddress.mGetConverterAddrToInt16(data, 212);
            temp_s = temp_i.ToString() + "초";
            UpdateTextBlock(txtSetupPumpDown, temp_s);

            temp_i = Util.CalAddress.mGetConverterAddrToInt16(data, 213);
            if (temp_i == 0)
            {
                temp_s = Res2Str("unused");
            }
            else
            {
                if (Util.CalAddress.mGetConverterAddrToInt16(data, 209) == 0)
                    temp_s = (temp_i / 60).ToString() + "분";
                else
                    temp_s = (temp_i).ToString() + "초";
            }
            UpdateTextBlock(txtSetupCoolingAfterDefrosting, temp_s);

            // Address 214 treats exactly 1 as unused. Any other value, including 0, is shown in
            // tenths of a degree, and the result goes to the same text block that address 207
            // filled above.
            temp_i = Util.CalAddress.mGetConverterAddrToInt16(data, 214);
            if (temp_i == 1)
                temp_s = Res2Str("unused");
            else
            {
                temp_d = temp_i * 0.1;
                temp_s = temp_d.ToString() + "℃";
            }
            UpdateTextBlock(txtSetupHeatingTolerance, temp_s);

            #region 운전상태


            int addrPos;
            // Finds the byte offset of address 215 in the buffer. Its second byte carries the run
            // flags: 0x01 power, 0x02 forced defrost, 0x04 solenoid, 0x08 compressor, 0x10 fan,
            // 0x20 defrost output and 0x40 room heater.
            addrPos = Util.CalAddress.mGetConverterAddressPos(215);
            SetImagePowerButton(imgPower, data[addrPos + 1], 0x01);
            SetImageDefrostButton(imgForcedDefrost, data[addrPos + 1], 0x02);

            SetLEDForSystem(data[addrPos + 1], 0x04, imgSystemSol);
            SetLEDForSystem(data[addrPos + 1], 0x08, imgSystemComp);
            SetLEDForSystem(data[addrPos + 1], 0x10, imgSystemFan);
            SetLEDForSystem(data[addrPos + 1], 0x20, imgSystemDefrostOutput);
            SetLEDForSystem(data[addrPos + 1], 0x40, imgSystemRoomHeater);

            // Address 216 holds the alarm flags. Sensor, low and high temperature, compressor and
            // fan alarms are in its second byte, and the two LP alarms are bits 0x10 and 0x80 of
            // its first byte.
            addrPos = Util.CalAddress.mGetConverterAddressPos(216);
            SetLEDForWarning(data[addrPos + 1], 0x01, imgWarnSensor);
            SetLEDForWarning(data[addrPos + 1], 0x10, imgWarnLowTemper);
            SetLEDForWarning(data[addrPos + 1], 0x20, imgWarnHiTemper);
            SetLEDForWarning(data[addrPos + 1], 0x40, imgWarnComp);
            SetLEDForWarning(data[addrPos + 1], 0x80, imgWarnFan);
            SetLEDForWarning(data[addrPos + 0], 0x10, imgWarnLP);
            SetLEDForWarning(data[addrPos + 0], 0x80, imgWarnLPUnstable);

            #endregion

            #region 현재온도

            // Address 217 is the measured temperature in tenths of a degree. It is formatted with
            // one decimal, so a raw -183 shows as -18.3℃, and the same value feeds the graph at
            // the end.
            temp_i = Util.CalAddress.mGetConverterAddrToInt16(data, 217);
            temp_d = temp_i * 0.1;
            CurTemper = temp_d;
            temp_s = String.Format("{0:F1}℃", CurTemper);
            UpdateTextBlock(txtCurTemperMainPanel, temp_s);
            #endregion

            #region 이미지 처리

            addrPos = Util.CalAddress.mGetConverterAddressPos(215);

            // The defrost animation runs if any one of the forced defrost (0x02), defrost output
            // (0x20) or room heater (0x40) flags is set.
            if ((data[addrPos + 1] & 0x02) > 0 || (data[addrPos + 1] & 0x20) > 0 || (data[addrPos + 1] & 0x40) > 0)
            {
                UpdateAnimation(ani, "Defrost", true);
            }
            else
            {
                UpdateAnimation(ani, "Defrost", false);
            }

            if ((data[addrPos + 1] & 0x04) > 0)
            {
                UpdateAnimation(ani, "SolenoidValve", true);
            }
            else
            {
                UpdateAnimation(ani, "SolenoidValve", false);
            }
            if ((data[addrPos + 1] & 0x10) > 0)
            {
                UpdateAnimation(ani, "Evaporator", true);
            }
            else
            {
                UpdateAnimation(ani, "Evaporator", false);
            }

            // The pipe animation runs while either the solenoid flag (0x04) or the compressor flag
            // (0x08) is set.
            if ((data[addrPos + 1] & 0x04) > 0 || (data[addrPos + 1] & 0x08) > 0)
            {
                UpdateAnimation(ani, "Pipe", true);
            }
            else
            {
                UpdateAnimation(ani, "Pipe", false);
            }
            
            #endregion

            #region 유니쿨러 펌프다운 운전/후 신규 추가


            // Address 221 holds the pump-down mode: 0 is shown as normal and 1 as continuous. Any
            // other code leaves the text from address 217 in temp_s.
            temp_i = Util.CalAddress.mGetConverterAddrToInt16(data, 221);

            if (temp_i == 0)
                temp_s = "일반";
            else if (temp_i == 1)
                temp_s = "연속";
            UpdateTextBlock(txtSetupPumpDown2, temp_s);

            temp_i = Util.CalAddress.mGetConverterAddrToInt16(data, 222);

            // The remaining-time fields at addresses 222 (minutes) and 223 (seconds) are shown
            // only when positive. Zero or a negative value clears the text.
            if (temp_i > 0)
                temp_s = string.Format("{0}{1}", temp_i, "분");
            else
                temp_s = "";

            UpdateTextBlock(RemainDefRunTime, temp_s);

            temp_i = Util.CalAddress.mGetConverterAddrToInt16(data, 223);

            if (temp_i > 0)
                temp_s = string.Format("{0}{1}", temp_i, "초");
            else
                temp_s = "";

            UpdateTextBlock(RemainDefReRunTime, temp_s);

            #endregion

            #region 메인 설정온도 범위

            // Addresses 234 and 235 are the lower and upper bounds for the set temperature, in
            // tenths of a degree. The set-temperature dialog and the two limit dialogs read their
            // ranges from the same addresses.
            temp_i = Util.CalAddress.mGetConverterAddrToInt16(data, 234);
            temp_s = string.Format("{0:F1}℃", temp_i * 0.1);
            UpdateTextBlock(txtSetupTempLowerLimit, temp_s);

            temp_i = Util.CalAddress.mGetConverterAddrToInt16(data, 235);
            temp_s = string.Format("{0:F1}℃", temp_i * 0.1);
            UpdateTextBlock(txtSetupTempUpperLimit, temp_s);

            #endregion

            #region 제상 재기동

            temp_i = Util.CalAddress.mGetConverterAddrToInt16(data, 236);
            temp_s = string.Format("{0}{1}", temp_i, "분");
            UpdateTextBlock(txtSetupDefrostRestart, temp_s);

            #endregion

            // Runs last, so the graph point uses the temperature decoded from address 217 above.
            UpdateRealtimeGraph(CurTemper);
        }

        #region 그래프
        /// <summary>
        /// 실시간 그래프
        /// </summary>
        /// <param name="value1"></param>
        private void UpdateRealtimeGraph(double value1)
        {
            // Queues the point on the plotter's dispatcher, so that the collection bound to the
            // chart is changed only on the UI thread, whatever thread called UpdateUI.
            this.realtimePlotter.Dispatcher.BeginInvoke(
                new UpdateRealtimGraphDelegate(UpdateRealtimeGraphCall), value1
                );

        }

        delegate void UpdateRealtimGraphDelegate(double value1);

        /// <summary>
        /// 실시간 그래프
        /// </summary>
        /// <param name="value1"></param>
        private void UpdateRealtimeGraphCall(double value1)
        {
            // Takes the timestamp once, so the age check and the new point's Date use the same
            // moment.
            System.DateTime ld_now = System.DateTime.Now;
            RealtimeGraphItem li;

            try
            {
                // Drops points from the front while they are older than RealtimeGraphWidth
                // minutes. With a width of 10, any point more than 600 seconds old is removed.
                // Points are added in time order, so the loop stops at the first point that is
                // recent enough.
                while (true)
                {
                    if (rtgraph_col1.Count > 0)
                    {
                        li = rtgraph_col1[0];
                        if ((System.DateTime.Now - li.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                        {
                            rtgraph_col1.RemoveAt(0);
                        }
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

                // Skips the add when the newest point is not older than now. This keeps the X
                // values strictly increasing even if two calls land in the same clock tick.
                if (rtgraph_col1.Count > 0)
                {
                    li = rtgraph_col1[rtgraph_col1.Count - 1];
                    if (ld_now <= li.Date)
                        return;
                }

                rtgraph_col1.Add(new RealtimeGraphItem()
                {
                    Date = ld_now,
                    Rate = value1
                });
            }
            catch (Exception ex)
            {
                Logging.PrintLog("DV_GARTEVEX3301LCOOLERV100::UpdateRealtimeGraphCall() : " + ex.Message + "\n" + ex.StackTrace);
            }
        }
        #endregion

        #region 온도 설정
        /// <summary>
        /// Bounds the set-temperature dialog by the limits stored at addresses 234 and 235. A scale
        /// of 10 pairs with the tenths encoding that UpdateUI decodes at address 200.
        /// </summary>
        private void btnSetupTemper_Click(object sender, RoutedEventArgs e)
        {
            if (controller.recent_data == null)
                return;

            // The limits come from byte_recent_data, although the null check above is on
            // recent_data.
            double maxTemper = Util.CalAddress.mGetConverterAddrToInt16(controller.byte_recent_data, 235) * 0.1;
            double minTemper = Util.CalAddress.mGetConverterAddrToInt16(controller.byte_recent_data, 234) * 0.1;

            SetupControllerValue(Res2Str("set_temp"), txtSetupTemper.Text, "℃", 200, 10, string.Format("{0}:{1:F1}~{2:F1}℃", Res2Str("range"), minTemper, maxTemper), minTemper, maxTemper);
        }
        #endregion

        #region 온도차 설정
        private void btnSetupToleranceTemper_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(Res2Str("temper_dev"), txtSetupToleranceTemper.Text, "℃", 201, 10, string.Format("{0}:0.1~9.9{1}", Res2Str("range"), "℃"), 0.1, 9.9);
        }
        #endregion

        #region 제상주기 설정
        private void btnSetupDefrostTime_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(Res2Str("defrost_time"), txtSetupDefrostTime.Text, Res2Str("minute"), 203, 1, string.Format("{0}:1~59{1}", Res2Str("range"), Res2Str("minute")), 1, 59);
        }
        #endregion

        #region 센서 편차설정
        private void btnSetupSensorTolerance_Click(object sender, RoutedEventArgs e)
        {
            // Uses ParameterSetupControllerValue, which allows a negative range here: the sensor
            // offset can be set from -5 to 5 degrees in tenths.
            ParameterSetupControllerValue(Res2Str("sensor_dev"), txtSetupSensorTolerance.Text, "℃", 204, 10, string.Format("{0}:-5~5{1}", Res2Str("range"), "℃"), -5, 5);
        }
        #endregion

        #region 하한세팅 설정
        private void btnSetupLowTemper_Click(object sender, RoutedEventArgs e)
        {
            if (controller == null)
                return;

            // The arguments after the range are read by the base helper: a flag, the matched raw
            // value 4 with its unused label, and whether the cached value at index 5 (read
            // alongside address 205) already equals 4.
            SetupControllerValue_SingleMatchedValue(Res2Str("set_low_temper"), txtSetupLowTemper.Text, "℃", 205, 10, string.Format("{0}:0.5~30.0{1}", Res2Str("range"), "℃"), 0.5, 30, true, 4, Res2Str("unused"), controller.recent_data[5] == 4);
        }
        #endregion

        #region 상한세팅 설정
        private void btnSetupHiTemper_Click(object sender, RoutedEventArgs e)
        {
            if (controller == null)
                return;

            SetupControllerValue_SingleMatchedValue(Res2Str("set_high_temper"), txtSetupHiTemper.Text, "℃", 206, 10, string.Format("{0}:0.5~30.0{1}", Res2Str("range"), "℃"), 0.5, 30, true, 4, Res2Str("unused"), controller.recent_data[6] == 4);
        }
        #endregion

        #region 제상방식 설정
        private void btnSetupDefrostType_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems(); 
            items.Add(0, Res2Str("unused")/*"미사용"*/);
            items.Add(1, Res2Str("natural")/*"자연"*/);
            items.Add(2, Res2Str("heater")/*"히터"*/);

            // The current choice comes from cached index 8, which goes with address 208. The list
            // offers codes 0 to 2, while UpdateUI can also show code 3.
            SetupControllerListValue(Res2Str("defrost_type"), controller.recent_data[8], 208, true, items);
        }
        #endregion

        #region 제상 후 팬 풍량
        private void btnSetupAirBlowType_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("manual")/*수동*/);
            items.Add(1, Res2Str("auto")/*"자동"*/);

            SetupControllerListValue(sender, controller.recent_data[11], 211, true, items);
        }
        #endregion

        #region 제상 후 팬다운 온도편차
        private void btnSetupHeatingTolerance_Click(object sender, RoutedEventArgs e)
        {
            // For address 214, the raw value 1 stands for unused, matching the test UpdateUI uses
            // on that address. The flag passed here is false, while the low and high limit setters
            // pass true.
            SetupControllerValue_SingleMatchedValue(Res2Str("heating_dev"), txtSetupHeatingTolerance.Text, "℃", 214, 10, string.Format("{0}:0.2~9.9{1}", Res2Str("range"), "℃"), 0.2, 9.9, false, 1, Res2Str("unused"), controller.recent_data[14] == 1);
        }
        #endregion

        #region 제상 후 전체 냉각지연
        private void btnetupCoolingAfterDefrosting_Click(object sender, RoutedEventArgs e)
        {
            string unit;
            double max;
            double limit;

            // Cached index 9 (address 209) picks the unit. In minutes the scale is 60 and the
            // limit 360, and in seconds the scale is 1 and the limit 21600. Both cover the same
            // span, since 360 × 60 = 21600, and the scale of 60 matches UpdateUI dividing the
            // stored value by 60 for the minute display.
            if (controller.recent_data[9] == 0)
            {
                unit = Res2Str("minute");
                max = 60;
                limit = 360;
            }
            else
            {
                unit = Res2Str("sec");
                max = 1;
                limit = 21600;
            }

            SetupControllerValue("제상 후 냉방지연", txtSetupCoolingAfterDefrosting.Text, unit, 213, max, string.Format("{0}:1~{1}{2}", Res2Str("range"), limit, unit), 1, limit);
        }
        #endregion

        #region 제상 완료 시점 설정
        private void btnSetupDefrostDelayUnit_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, "분");
            items.Add(1, "초");

            // Changing this unit changes how UpdateUI shows addresses 210 and 213 and which range
            // the two delay dialogs offer. The stored delay values themselves are not rewritten
            // here.
            SetupControllerListValue("제상 후 지연시간(설정단위)", controller.recent_data[9], 209, false, items);
        }
        #endregion

        #region 제상 완료 후 대기 시간
        /// <summary>
        /// Uses the same minute or second choice as the cooling-delay dialog. A raw 0 is the unused
        /// value, and it counts as matched when cached index 10 is 0.
        /// </summary>
        private void btnSetupAirBlowAfterDefrosting_Click(object sender, RoutedEventArgs e)
        {
            string unit;
            double max;
            double limit;

            if (controller.recent_data[9] == 0)
            {
                unit = Res2Str("minute");
                max = 60;
                limit = 360;
            }
            else
            {
                unit = Res2Str("sec");
                max = 1;
                limit = 21600;
            }

            SetupControllerValue_SingleMatchedValue(Res2Str("airblow_delay_after_defrost"), txtetupAirBlowAfterDefrosting.Text, unit, 210, max, string.Format("{0}:1~{1}{2}", Res2Str("range"), limit, unit), 1, limit, false, 0, Res2Str("unused"), controller.recent_data[10] == 0);
        }
        #endregion

        #region 펌프다운 설정
        private void btnSetupPumpDown_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue("펌프다운", txtSetupPumpDown.Text, "초", 212, 1, string.Format("{0}:1~250{1}", Res2Str("range"), "초"), 1, 250);
        }
        #endregion

        #region 메인 설정온도 상한세팅
        /// <summary>
        /// The new upper limit must lie between the current lower limit, read from address 234, and
        /// 45.0 degrees. This keeps the upper limit from going below the lower one.
        /// </summary>
        private void btnSetupTempUpperLimit_Click(object sender, RoutedEventArgs e)
        {
            if (controller.recent_data == null)
                return;

            double minTemper = Util.CalAddress.mGetConverterAddrToInt16(controller.byte_recent_data, 234) * 0.1;

            ParameterSetupControllerValue(Res2Str("temper_max"), txtSetupTempUpperLimit.Text, "℃", 235, 10, string.Format("{0}:{1:F1}~45.0℃", Res2Str("range"), minTemper), minTemper, 45.0);
        }
        #endregion

        #region 메인 설정온도 하한세팅
        /// <summary>
        /// This mirrors the upper-limit dialog: the lower limit may go from -45.0 degrees up to the
        /// current upper limit, read from address 235.
        /// </summary>
        private void btnSetupTempLowerLimit_Click(object sender, RoutedEventArgs e)
        {
            if (controller.recent_data == null)
                return;

            double maxTemper = Util.CalAddress.mGetConverterAddrToInt16(controller.byte_recent_data, 235) * 0.1;

            ParameterSetupControllerValue(Res2Str("temper_min"), txtSetupTempLowerLimit.Text, "℃", 234, 10, string.Format("{0}:-45.0~{1:F1}℃", Res2Str("range"), maxTemper), -45.0, maxTemper);
        }
        #endregion

        #region 펌프다운 설정단위
        private void btnSetupPumpDown2_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, "일반");
            items.Add(1, "연속");

            SetupControllerListValue(sender, controller.recent_data[21], 221, true, items);
        }
        #endregion

        #region 제상 재기동
        private void btnSetupDefrostRestart_Click(object sender, RoutedEventArgs e)
        {
            if (controller == null)
                return;

            // A raw 0 at address 236 is the unused value. UpdateUI, however, formats any value at
            // this address as minutes.
            SetupControllerValue_SingleMatchedValue("제상 재기동", txtSetupDefrostRestart.Text, "분", 236, 1, string.Format("{0}:1~60{1}", Res2Str("range"), "분"), 1, 60, true, 0, Res2Str("unused"), controller.recent_data[36] == 0);
        }
        #endregion

        #region 전원버튼
        private void imgPower_MouseUp(object sender, MouseButtonEventArgs e)
        {
            if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }

            // Passes the whole cached status word for address 215 along with mask 0x01, so the
            // helper can switch the power bit based on its current state.
            SetupChangePowerValue(215, (ushort)controller.recent_data[15], 0x01);
        }
        #endregion

        #region 강제제상버튼
        private void imgForcedDefrost_MouseUp(object sender, MouseButtonEventArgs e)
        {
            if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);

                return;
            }

            // Same word as the power button, but with mask 0x02, the forced-defrost flag that
            // UpdateUI also uses to start the defrost animation.
            SetupChangeDefrostValue(215, (ushort)controller.recent_data[15], 0x02);
        }
        #endregion

        /// <summary>
        /// Stops the animation and resets the LEDs and text to their empty state. It calls
        /// SetLEDForSystem with a zero byte and a zero mask for the alarm LEDs too.
        /// </summary>
        public override void InitializeUI()
        {
            RunAnimation(ani, false);

            SetImagePowerButton(imgPower, 0x00, 0x00);

            #region 운전상제 이미지
            SetLEDForSystem(0x00, 0x00, imgSystemComp);
            SetLEDForSystem(0x00, 0x00, imgSystemSol);
            SetLEDForSystem(0x00, 0x00, imgSystemFan);
            SetLEDForSystem(0x00, 0x00, imgSystemDefrostOutput);
            SetLEDForSystem(0x00, 0x00, imgSystemRoomHeater);
            #endregion

            #region 경보상태
            SetLEDForSystem(0x00, 0x00, imgWarnSensor);
            SetLEDForSystem(0x00, 0x00, imgWarnLowTemper);
            SetLEDForSystem(0x00, 0x00, imgWarnHiTemper);
            SetLEDForSystem(0x00, 0x00, imgWarnComp);
            SetLEDForSystem(0x00, 0x00, imgWarnFan);
            SetLEDForSystem(0x00, 0x00, imgWarnLP);
            SetLEDForSystem(0x00, 0x00, imgWarnLPUnstable);
            #endregion

            #region 운전/설정 상태

            // Only these text blocks are cleared. Fields such as the delay unit, the pump-down
            // fields and the temperature limits keep their last text.
            UpdateTextBlock(txtSetupTemperMainPanel, "");
            UpdateTextBlock(txtCurTemperMainPanel, "");
            UpdateTextBlock(txtSetupTemper, "");
            UpdateTextBlock(txtSetupToleranceTemper, "");
            UpdateTextBlock(txtSetupDefrostTime, "");
            UpdateTextBlock(txtSetupSensorTolerance, "");
            UpdateTextBlock(txtSetupLowTemper, "");
            UpdateTextBlock(txtSetupHiTemper, "");
            UpdateTextBlock(txtSetupDefrostType, "");
            UpdateTextBlock(txtetupAirBlowAfterDefrosting, "");
            UpdateTextBlock(txtSetupHeatingTolerance, "");
            #endregion
        }

        #region 제상스케줄
        /// <summary>
        /// Unpacks the buffer sent by the schedule chart. Bytes 0–1 are the converter id in
        /// BitConverter byte order, then one byte each for controller id, equipment number, slot
        /// count, hour and minute.
        /// </summary>
        private void ChangeDefrostTime(byte[] buffer)
        {
            ushort converter_id = 0;
            byte controllerId = 0, eqpNo = 0, count = 0, hour_value = 0, minute_value = 0;

            converter_id = BitConverter.ToUInt16(buffer, 0);
            controllerId = buffer[2];
            eqpNo = buffer[3];
            count = buffer[4];
            hour_value = buffer[5];
            minute_value = buffer[6];

            SetDefrostTimeForDWController(converter_id, controllerId, eqpNo, count, hour_value, minute_value);
        }
        /// <summary>
        /// Writes one defrost schedule slot. Slot count 1 to 10 maps to addresses 224 to 233, and a
        /// count outside that range leaves addr at 0. Any exception is logged rather than thrown.
        /// </summary>
        public void SetDefrostTimeForDWController(ushort converter_id, byte controller_id, byte eqpNo, byte count, byte hour, byte minute)
        {
            try
            {
                if (controller != null)
                {
                    ushort addr = 0;
                    switch (count)
                    {
                        case 1:
                            addr = 224;
                            break;
                        case 2:
                            addr = 225;
                            break;
                        case 3:
                            addr = 226;
                            break;
                        case 4:
                            addr = 227;
                            break;
                        case 5:
                            addr = 228;
                            break;
                        case 6:
                            addr = 229;
                            break;
                        case 7:
                            addr = 230;
                            break;
                        case 8:
                            addr = 231;
                            break;
                        case 9:
                            addr = 232;
                            break;
                        case 10:
                            addr = 233;
                            break;
                    }
                    // Places minute in byte 0 and hour in byte 1. On a little-endian machine,
                    // 06:30 becomes 6 × 256 + 30 = 1566.
                    byte[] bytes = new byte[2];
                    bytes[1] = hour;
                    bytes[0] = minute;
                    ushort value = BitConverter.ToUInt16(bytes, 0);
                    string action_string = String.Format(Res2Str("change_defrost_time"), count, hour, minute);

                    SetValueForController(addr, value, action_string);
                }
            }
            catch(Exception ex)
            {
                Logging.PrintLog("DV_UC1SycleAverageControl::SetDefrostTimeForDWController() : " + ex.Message + "\n" + ex.StackTrace);
            }
        }

        ScheduleChartWnd defrostScheduleWnd = null;
        /// <summary>
        /// Opens a modal schedule chart set up for this controller with ten slots. Each slot time
        /// it reports comes back through ChangeDefrostTime. ShowDialog blocks until the window
        /// closes, after which the reference is dropped.
        /// </summary>
        private void btnSetupDefrostSchedule_Click(object sender, RoutedEventArgs e)
        {
            defrostScheduleWnd = new ScheduleChartWnd();
            defrostScheduleWnd.scheduleChart.IsUsedSchedule10 = true;               // 10개 스케줄 체크
            defrostScheduleWnd.scheduleChart.eqpNo = 0;
            defrostScheduleWnd.scheduleChart.converterID = controller.ConverterID;
            defrostScheduleWnd.scheduleChart.controllerID = controller.ID;
            defrostScheduleWnd.scheduleChart.SetControllerName(controller.Name);
            defrostScheduleWnd.Owner = XProtocolManager.Instance().Owner;
            defrostScheduleWnd.scheduleChart.SetDefrostTimeForDWControllerHandler += ChangeDefrostTime;
            defrostScheduleWnd.ShowDialog();
            defrostScheduleWnd = null;
        }
        #endregion




    }
}
