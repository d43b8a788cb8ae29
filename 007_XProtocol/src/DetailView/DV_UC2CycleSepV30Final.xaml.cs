/*
 * Shows one refrigeration controller's live state from a raw register frame and sends setting
 * changes back to it. UpdateUI reads each register by address through CalAddress, formats scaled
 * values into text blocks, and drives the LEDs and the equipment animation from status bits. As
 * its last step it queues the air temperature onto a realtime line graph through the plotter's
 * dispatcher. Click handlers pass an address, scale, range and the cached raw value from
 * controller.recent_data to setup helpers of the base view; in this view index n of recent_data
 * pairs with register 200 + n. The defrost schedule window reports slots back through
 * ChangeDefrostTime, and a one-second timer that UpdateUI starts and stops blinks the remote-stop
 * text.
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
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Threading;
using Util;
using XProtocol.SetupWindows;

namespace XProtocol.DetailView
{
    /// <summary>
    /// DV_UC2CycleSepV30Final.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class DV_UC2CycleSepV30Final : BaseDetailView
    {
        /// <summary>
        /// Concrete delegate type for UpdateRealtimeGraphCall, so the call can be queued with
        /// Dispatcher.BeginInvoke and its argument passed in an object array.
        /// </summary>
        private delegate void UpdateRealtimGraphDelegate(double value1);

        /// <summary>
        /// Points of the realtime temperature line, kept oldest first. It is bound to the line
        /// graph through the data source built in Init and is changed only inside
        /// UpdateRealtimeGraphCall, which runs on the plotter's dispatcher.
        /// </summary>
        private ObservableCollection<RealtimeGraphItem> rtgraph_col1;
        /// <summary>
        /// Blinks txtRemoteStop while the remote-stop status bit is set. UpdateUI enables and
        /// disables it, and the Unloaded handler stops it.
        /// </summary>
        private DispatcherTimer tFlickerRemoteStop;
        /// <summary>
        /// Holds the defrost schedule dialog only while it is open; btnSetupDefrostSchdule_Click
        /// sets it back to null once ShowDialog returns.
        /// </summary>
        private ScheduleChartWnd defrostScheduleWnd = null;

        /// <summary>
        /// Does not assign controller, unlike the other constructor. UpdateUI returns at its
        /// controller check, and the power and defrost images show an error box, for as long as
        /// controller is null.
        /// </summary>
        public DV_UC2CycleSepV30Final()
        {
            InitializeComponent();

            this.Init();
        }

        public DV_UC2CycleSepV30Final(Common.Controller ctrl, string controllerName)
        {
            InitializeComponent();

            // The name is shown and the controller stored before Init runs; Init itself uses
            // neither of them.
            UpdateTextBlock(this.txtDetailController, controllerName);
            this.controller = ctrl;

            this.Init();
        }

        /// <summary>
        /// Builds the blink timer and the single temperature series. Both constructors call it
        /// after InitializeComponent because it uses txtRemoteStop, realtimePlotter and dateAxis,
        /// which come from the XAML.
        /// </summary>
        private void Init()
        {
            tFlickerRemoteStop = new DispatcherTimer();
            // Each tick flips the text, so it is visible for one second and hidden for the next.
            tFlickerRemoteStop.Interval = new TimeSpan(0, 0, 1);
            tFlickerRemoteStop.Tick += new EventHandler(tFlickerRemoteStop_Tick);
            // Stops the blinking when the view is unloaded, so a detached view has no ticking
            // timer; the next frame with the remote-stop bit set enables it again through
            // UpdateUI.
            this.Unloaded += (s, e) => tFlickerRemoteStop.Stop();

            // One color per series; only the temperature series exists, drawn in orange, 2 pixels
            // wide, with the localized temper label in the legend.
            Color[] colors = new Color[1];
            colors[0] = Color.FromRgb(0xFF, 0xA1, 0x00);

            // Realtime Graph
            rtgraph_col1 = new ObservableCollection<RealtimeGraphItem>();
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col1), colors[0], 2, Res2Str("temper"));

            this.realtimePlotter.NewLegend.HorizontalAlignment = System.Windows.HorizontalAlignment.Right;
        }

        /// <summary>
        /// Flips the current visibility, so two consecutive ticks always bring the text back to the
        /// state it started in.
        /// </summary>
        private void tFlickerRemoteStop_Tick(object sender, EventArgs e)
        {
            if (this.txtRemoteStop.Visibility == Visibility.Visible)
                ShowControl(this.txtRemoteStop, false);
            else
                ShowControl(this.txtRemoteStop, true);
        }

        /// <summary>
        /// Maps each item to plot coordinates: X is the item's Date converted through dateAxis, so
        /// the horizontal axis reads as time, and Y is Rate, which in this view holds the air
        /// temperature in ℃.
        /// </summary>
        protected EnumerableDataSource<RealtimeGraphItem> CreateRealtimeGraphDataSource(ObservableCollection<RealtimeGraphItem> rates)
        {
            var ds = new EnumerableDataSource<RealtimeGraphItem>(rates);
            ds.SetXMapping(ci => dateAxis.ConvertToDouble(ci.Date));
            ds.SetYMapping(ci => ci.Rate);
            return ds;
        }

        /// <summary>
        /// Decodes one full register frame. A null or empty array, or a missing controller, changes
        /// nothing, so the readings from the previous frame stay on screen. Temperatures are signed
        /// tenths of a degree: raw 235 shows as 23.5℃ and raw -50 as -5.0℃.
        /// </summary>
        public override void UpdateUI(byte[] data)
        {
            if (data == null)
                return;
            if (data.Length == 0)
                return;
            if (controller == null)
                return;

            // 設定温度
            short tmpShort = CalAddress.mGetConverterAddrToInt16(data, 200);
            // The same set temperature is written to two text blocks, the setup field and the
            // large display next to the current temperature.
            UpdateTextBlock(txtSetupTemper, string.Format("{0:F1}℃", (tmpShort * 0.1)));
            UpdateTextBlock(setupTemper, string.Format("{0:F1}℃", (tmpShort * 0.1)));

            // 冷却偏差
            ushort tmpUShort = CalAddress.mGetConverterAddrToUInt16(data, 201);
            // Unsigned tenths as well: raw 25 shows as 2.5℃.
            UpdateTextBlock(txtSetupCoolingTolerance, string.Format("{0:F1}℃", (tmpUShort * 0.1)));
            // 暖氣偏差
            tmpUShort = CalAddress.mGetConverterAddrToUInt16(data, 202);
            // Zero means the heating tolerance is switched off, so the localized unused text is
            // shown instead of 0.0℃.
            if (tmpUShort == 0)
                UpdateTextBlock(txtSetupHeatingTolerance, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetupHeatingTolerance, string.Format("{0:F1}℃", (tmpUShort * 0.1)));

            // 除霜周期
            tmpUShort = CalAddress.mGetConverterAddrToUInt16(data, 203);
            // Zero shows the unused text; any other value is a number of hours, e.g. raw 6 shows 6
            // followed by the localized hours word.
            if (tmpUShort == 0x0)
                UpdateTextBlock(txtSetupDefrostCycle, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetupDefrostCycle, string.Format("{0}{1}", tmpUShort, Res2Str("hours")));

            // 除霜時間
            tmpUShort = CalAddress.mGetConverterAddrToUInt16(data, 204);
            // No unused case for this register: raw 0 prints as 0분, and raw 30 as 30분.
            UpdateTextBlock(txtSetupDefrostTime, string.Format("{0}분", tmpUShort));

            // 除霜後遅延
            string Tmpstr;
            int pos = 0;
            // Registers 205 to 208 are read in two steps, first turning the address into a byte
            // offset and then reading two bytes at it, instead of the one-call helper used for the
            // other registers.
            pos = CalAddress.mGetConverterAddressPos(205);
            tmpUShort = CalAddress.mGetConverterByteToUInt16(data, pos);
            // Zero shows the unused text; other values are seconds, e.g. raw 30 shows 30초.
            if (tmpUShort == 0)
                Tmpstr = Res2Str("unused");
            else
                Tmpstr = string.Format("{0}초", tmpUShort);
            UpdateTextBlock(txtSetupDefrostNAirBlowDelay, Tmpstr);

            // 冷却遅延
            pos = CalAddress.mGetConverterAddressPos(206);
            tmpUShort = CalAddress.mGetConverterByteToUInt16(data, pos);
            if (tmpUShort == 0)
                Tmpstr = Res2Str("unused");
            else
                Tmpstr = string.Format("{0}초", tmpUShort);
            UpdateTextBlock(txtSetupDefrostNCoolingDelay, Tmpstr);

            // 庫内低温アラーム
            pos = CalAddress.mGetConverterAddressPos(207);
            // Read as signed, because the alarm limits can lie below zero, e.g. raw -200 shows
            // -20.0℃.
            tmpShort = CalAddress.mGetConverterByteToInt16(data, pos);
            // -451 (that is, -45.1℃, one step below the -45 limit) is the "unused" marker for both
            // temperature alarms. The setup dialogs send -451 for "unused" to match.
            if (tmpShort == -451)
                Tmpstr = Res2Str("unused");
            else
                Tmpstr = string.Format("{0:F1}℃", (tmpShort * 0.1));
            UpdateTextBlock(txtSetupUrgentLowTemper, Tmpstr);

            // 庫内高温アラーム
            pos = CalAddress.mGetConverterAddressPos(208);
            tmpShort = CalAddress.mGetConverterByteToInt16(data, pos);
            if (tmpShort == -451)
                Tmpstr = Res2Str("unused");
            else
                Tmpstr = string.Format("{0:F1}℃", (tmpShort * 0.1));
            UpdateTextBlock(txtSetupUrgentHighTemper, Tmpstr);

            // 제상 형식
            tmpUShort = CalAddress.mGetConverterAddrToUInt16(data, 209);
            // Only 0 and 1 are known values; anything else prints the literal word unknown rather
            // than a localized string. The air blow type, unit run settings and the register 216
            // setting below decode the same way.
            if (tmpUShort == 0)
                Tmpstr = Res2Str("natural");
            else if (tmpUShort == 1)
                Tmpstr = Res2Str("heater");
            else
                Tmpstr = "unknown";
            UpdateTextBlock(txtSetupDefrostType, Tmpstr);

            // 送風形式
            tmpUShort = CalAddress.mGetConverterAddrToUInt16(data, 210);
            if (tmpUShort == 0)
                Tmpstr = Res2Str("manual");
            else if (tmpUShort == 1)
                Tmpstr = Res2Str("auto");
            else
                Tmpstr = "unknown";
            UpdateTextBlock(txtSetupAirBlowType, Tmpstr);

            // PUMP DOWN
            tmpShort = CalAddress.mGetConverterAddrToInt16(data, 211);
            // Zero is shown as LP instead of a time; other values print with the localized seconds
            // word, e.g. raw 30 becomes 30 followed by sec.
            if (tmpShort == 0)
                UpdateTextBlock(txtSetupPumpDown, "LP");
            else
                UpdateTextBlock(txtSetupPumpDown, string.Format("{0}{1}", tmpShort, Res2Str("sec")));

            // 室内温度補正
            tmpShort = CalAddress.mGetConverterAddrToInt16(data, 212);
            // Signed correction in tenths, so raw -15 shows -1.5℃ and raw 15 shows 1.5℃.
            UpdateTextBlock(txtSetupSensorCalIndoorTemper, string.Format("{0:F1}℃", (tmpShort * 0.1)));

            // LP異常時間
            tmpUShort = CalAddress.mGetConverterAddrToUInt16(data, 213);
            // Zero shows the unused text; other values are minutes, e.g. raw 5 shows 5 followed by
            // the minute word.
            if (tmpUShort == 0)
                Tmpstr = Res2Str("unused");
            else
                Tmpstr = string.Format("{0}{1}", tmpUShort, Res2Str("minute"));
            UpdateTextBlock(txtSetupLPAlarm, Tmpstr);

            // 1-KI UNIT運転設定
            tmpUShort = CalAddress.mGetConverterAddrToUInt16(data, 214);
            if (tmpUShort == 0)
                Tmpstr = Res2Str("stop2");
            else if (tmpUShort == 1)
                Tmpstr = Res2Str("run");
            else
                Tmpstr = "unknown";
            UpdateTextBlock(txtSetupUnitOP1, Tmpstr);

            // 2-KI UNIT運転設定
            tmpUShort = CalAddress.mGetConverterAddrToUInt16(data, 215);
            if (tmpUShort == 0)
                Tmpstr = Res2Str("stop2");
            else if (tmpUShort == 1)
                Tmpstr = Res2Str("run");
            else
                Tmpstr = "unknown";
            UpdateTextBlock(txtSetupUnitOP2, Tmpstr);

            // 1-StepCoolingOperateSet
            tmpUShort = CalAddress.mGetConverterAddrToUInt16(data, 216);
            if (tmpUShort == 0)
                Tmpstr = Res2Str("unused");
            else if (tmpUShort == 1)
                Tmpstr = Res2Str("used");
            else
                Tmpstr = "unknown";
            UpdateTextBlock(txtSetupDefrostingOP, Tmpstr);

            // 제상마감설정온도
            tmpShort = CalAddress.mGetConverterAddrToInt16(data, 217);
            UpdateTextBlock(txtSetupDefrostFinishTemper, string.Format("{0:F1}℃", (tmpShort * 0.1)));

            // 제상온도센서보정
            tmpShort = CalAddress.mGetConverterAddrToInt16(data, 218);
            UpdateTextBlock(txtSetupDefrostTemperCal, string.Format("{0:F1}℃", (tmpShort * 0.1)));

            // 데이터1 (0x00DBH)
            int _pos = CalAddress.mGetConverterAddressPos(219);

            // 電源ON/OFF, 除霜
            SetImagePowerButton(imgPower, data[_pos + 1], 1);
            // Status word 219 is tested one byte at a time. The byte at _pos + 1 carries masks 1
            // to 128 for power, defrost and equipment, and the byte at _pos carries heater, alarm,
            // run and remote stop. Forced defrost uses mask 2 here, the same mask
            // imgForcedDefrosting_MouseUp passes; the power image above uses mask 1, as
            // imgPower_MouseUp does.
            SetImageDefrostButton(imgForcedDefrosting, data[_pos + 1], 2);

            // 除霜中
            SetLEDForSystem(data[_pos + 1], 2, imgSystemDefrost);
            // 一線閉鎖弁
            SetLEDForSystem(data[_pos + 1], 4, imgSystemSV1);
            // 一線圧縮機 動作中
            SetLEDForSystem(data[_pos + 1], 8, imgSystemComp1);
            // 二線閉鎖弁
            SetLEDForSystem(data[_pos + 1], 16, imgSystemSV2);
            // 二線圧縮機 動作中
            SetLEDForSystem(data[_pos + 1], 32, imgSystemComp2);
            // ファンモータ動作中
            SetLEDForSystem(data[_pos + 1], 64, imgSystemAirBlow);
            // 제상히터
            SetLEDForSystem(data[_pos + 1], 128, imgSystemDefrostHeater);
            // 히터
            SetLEDForSystem(data[_pos], 1, imgSystemHeater);

            // 冷却アラーム状態
            SetLEDForSystem(data[_pos], 8, imgSystemAlarm);
            // 運転中
            SetLEDForSystem(data[_pos], 32, imgSystemRun);

            // リモートストップ
            SetLEDForSystem(data[_pos], 64, imgSystemRemoteStop);
            // Mask 0x40 of the byte at _pos is the remote-stop bit, the same one the LED above
            // shows. While it stays set the timer keeps blinking txtRemoteStop.
            if ((data[_pos] & (int)(0x040)) > 0)
            {
                // Touches the timer only when it is off, so repeated frames with the bit still set
                // leave a running timer as it is.
                if (!this.tFlickerRemoteStop.IsEnabled)
                    this.tFlickerRemoteStop.IsEnabled = true;
            }
            else
            {
                // Stopping the timer alone could leave the text in its visible phase, so it is
                // also hidden explicitly here.
                this.tFlickerRemoteStop.IsEnabled = false;
                ShowControl(this.txtRemoteStop, false);
            }

            // データ2 (0x00DCH)
            _pos = CalAddress.mGetConverterAddressPos(220);

            // 庫内温度センサー不良
            SetLEDForWarning(data[_pos + 1], 1, imgWarnTempSensor);
            // 送風機不良
            SetLEDForWarning(data[_pos + 1], 2, imgWarnFan);
            // 一線圧縮機不良
            SetLEDForWarning(data[_pos + 1], 4, imgWarnComp1);
            // 二線圧縮機不良
            SetLEDForWarning(data[_pos + 1], 8, imgWarnComp2);
            // LP差圧スイッチ1不良
            SetLEDForWarning(data[_pos + 1], 16, imgWarnLP1);
            // LP差圧スイッチ2不良
            SetLEDForWarning(data[_pos + 1], 32, imgWarnLP2);
            // 제상타이머히티불良
            SetLEDForWarning(data[_pos + 1], 64, imgWarnDefrostHeater);
            // 庫内低温アラーム
            SetLEDForWarning(data[_pos + 1], 128, imgWarnLowTemp);
            // 庫内高温アラーム
            SetLEDForWarning(data[_pos], 1, imgWarnHighTemp);

            // 히터不良
            SetLEDForWarning(data[_pos], 2, imgWarnHeater);
            // 受液器温度不良
            SetLEDForWarning(data[_pos], 4, imgWarnRP);
            // 제상センサー不良
            SetLEDForWarning(data[_pos], 8, imgWarnDefrostTempSensor);
            // 一線LP差圧スイッチ不安定
            SetLEDForWarning(data[_pos], 16, imgWarnLP1Unstable);
            // 二線LP差圧スイッチ不安定
            SetLEDForWarning(data[_pos], 32, imgWarnLP2Unstable);

            // 送風温度
            short tmpShort2 = CalAddress.mGetConverterAddrToInt16(data, 221);
            // The air temperature is kept as a double for the graph, which is fed only at the very
            // end of UpdateUI, after every readout has been drawn.
            double pCurTemp = tmpShort2 * 0.1;
            UpdateTextBlock(curTemper, string.Format("{0:F1}℃", (tmpShort2 * 0.1)));

            // 제상멈춤온도
            tmpShort = CalAddress.mGetConverterAddrToInt16(data, 222);
            // Signed tenths, like the other temperatures, so raw 100 shows 10.0℃.
            UpdateTextBlock(txtSetupDefrostTemp, string.Format("{0:F1}℃", (tmpShort * 0.1)));

            // 콤프경보
            tmpShort = CalAddress.mGetConverterAddrToInt16(data, 223);
            // Zero shows the unused text; any other value is printed in seconds.
            if (tmpShort == 0)
                UpdateTextBlock(txtSetupWarnComp, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetupWarnComp, string.Format("{0}{1}", tmpShort, Res2Str("sec")));

            // 제상남은시간 HOUR
            short tmpHour = CalAddress.mGetConverterAddrToInt16(data, 225);
            // The remaining defrost time comes from two registers, hours at 225 and minutes at
            // 226; raw 1 and 20 print as 제상남은시간 : 1시간 20분.
            short tmpMinute = CalAddress.mGetConverterAddrToInt16(data, 226);
            UpdateTextBlock(txtDefrostingTime, string.Format("제상남은시간 : {0}시간 {1}분", tmpHour, tmpMinute));

            // DI설정값1 (0x00E3H)
            _pos = CalAddress.mGetConverterAddressPos(227);
            // 팬모터
            if ((data[_pos + 1] & (int)(0x01)) > 0)
                Tmpstr = "N.C";
            else
                Tmpstr = "N.O";
            // Register 227 holds one contact type per bit in the byte at _pos + 1: a set bit shows
            // N.C and a clear bit N.O. For example, a byte of 0x05 gives the fan N.C, compressor 1
            // N.O and pressure switch 1 N.C. The btnSetupDI handlers below pass these same masks
            // for address 0xE3.
            UpdateTextBlock(txtSetupDIFan, Tmpstr);
            // 압축기1
            if ((data[_pos + 1] & (int)(0x02)) > 0)
                Tmpstr = "N.C";
            else
                Tmpstr = "N.O";
            UpdateTextBlock(txtSetupDIComp1, Tmpstr);
            // 압력스위치1
            if ((data[_pos + 1] & (int)(0x04)) > 0)
                Tmpstr = "N.C";
            else
                Tmpstr = "N.O";
            UpdateTextBlock(txtSetupDILP1, Tmpstr);
            // 압축기2
            if ((data[_pos + 1] & (int)(0x08)) > 0)
                Tmpstr = "N.C";
            else
                Tmpstr = "N.O";
            UpdateTextBlock(txtSetupDIComp2, Tmpstr);
            // 압력스위치2
            if ((data[_pos + 1] & (int)(0x010)) > 0)
                Tmpstr = "N.C";
            else
                Tmpstr = "N.O";
            UpdateTextBlock(txtSetupDILP2, Tmpstr);
            // 압력스위치3
            if ((data[_pos + 1] & (int)(0x020)) > 0)
                Tmpstr = "N.C";
            else
                Tmpstr = "N.O";
            UpdateTextBlock(txtSetupDIRP, Tmpstr);
            // 제상
            if ((data[_pos + 1] & (int)(0x040)) > 0)
                Tmpstr = "N.C";
            else
                Tmpstr = "N.O";
            UpdateTextBlock(txtSetupDIDefrost, Tmpstr);
            // 원격온오프
            if ((data[_pos + 1] & (int)(0x080)) > 0)
                Tmpstr = "N.C";
            else
                Tmpstr = "N.O";
            UpdateTextBlock(txtSetupDIRemoteStop, Tmpstr);

            // 반환잔여시간
            tmpShort = CalAddress.mGetConverterAddrToInt16(data, 230);
            // The remaining times are printed raw in seconds with no zero case, so 0 shows as 0
            // followed by the sec word. The registers are 230, 231, 232 and 234.
            UpdateTextBlock(txtReturnPowerRemainTime, string.Format("{0}{1}", tmpShort, Res2Str("sec")));
            // 정지지연잔여시간
            tmpShort = CalAddress.mGetConverterAddrToInt16(data, 231);
            UpdateTextBlock(txtStopDelayRemainTime, string.Format("{0}{1}", tmpShort, Res2Str("sec")));
            // 냉각지연잔여시간
            tmpShort = CalAddress.mGetConverterAddrToInt16(data, 232);
            // txtCoolingDelay shows register 232 here and is also the current text that
            // btnCoolingDelay_Click passes to its setup helper.
            UpdateTextBlock(txtCoolingDelay, string.Format("{0}{1}", tmpShort, Res2Str("sec")));
            // 제상운전잔여시간
            tmpShort = CalAddress.mGetConverterAddrToInt16(data, 234);
            UpdateTextBlock(txtDefrostRunRemainTime, string.Format("{0}{1}", tmpShort, Res2Str("sec")));

            // _pos was last moved to the DI register 227, so the status word 219 has to be located
            // again before the animation is driven from it.
            _pos = CalAddress.mGetConverterAddressPos(219);

            // The defrost animation runs for either the defrosting bit (mask 2) or the defrost
            // heater bit (mask 128), the same masks the two LEDs use.
            if (((data[_pos + 1] & (int)(1 << 1)) > 0) || ((data[_pos + 1] & (int)(1 << 7)) > 0))
                UpdateAnimation(ani, "Defrost", true);
            else
                UpdateAnimation(ani, "Defrost", false);

            if ((data[_pos + 1] & (int)(1 << 2)) > 0)
                UpdateAnimation(ani, "SolenoidValve1", true);
            else
                UpdateAnimation(ani, "SolenoidValve1", false);

            if ((data[_pos + 1] & (int)(1 << 4)) > 0)
                UpdateAnimation(ani, "SolenoidValve2", true);
            else
                UpdateAnimation(ani, "SolenoidValve2", false);

            if ((data[_pos + 1] & (int)(1 << 3)) > 0)
            {
                UpdateAnimation(ani, "Compressor1", true);
                UpdateAnimation(ani, "Condensor1", true);
            }
            else
            {
                UpdateAnimation(ani, "Compressor1", false);
                UpdateAnimation(ani, "Condensor1", false);
            }

            if ((data[_pos + 1] & (int)(1 << 5)) > 0)
            {
                UpdateAnimation(ani, "Compressor2", true);
                UpdateAnimation(ani, "Condensor2", true);
            }
            else
            {
                UpdateAnimation(ani, "Compressor2", false);
                UpdateAnimation(ani, "Condensor2", false);
            }

            if (((data[_pos + 1] & (int)(1 << 2)) > 0) || ((data[_pos + 1] & (int)(1 << 3)) > 0))
                UpdateAnimation(ani, "Pipe1", true);
            else
                UpdateAnimation(ani, "Pipe1", false);

            if (((data[_pos + 1] & (int)(1 << 4)) > 0) || ((data[_pos + 1] & (int)(1 << 5)) > 0))
                UpdateAnimation(ani, "Pipe2", true);
            else
                UpdateAnimation(ani, "Pipe2", false);

            // The evaporator follows the fan bit, mask 64, the same bit as the air blow LED.
            if ((data[_pos + 1] & (int)(1 << 6)) > 0)
                UpdateAnimation(ani, "Evaporator", true);
            else
                UpdateAnimation(ani, "Evaporator", false);

            // Queued last, so each graph point belongs to the same frame as the readouts drawn
            // above it.
            UpdateRealtimeGraph(pCurTemp);
        }

        /// <summary>
        /// Posts the point to the plotter's dispatcher without waiting for it, so rtgraph_col1 and
        /// the bound graph change only on that thread. UpdateUI can therefore return before the
        /// point is actually added.
        /// </summary>
        private void UpdateRealtimeGraph(double value1)
        {
            this.realtimePlotter.Dispatcher.BeginInvoke(new UpdateRealtimGraphDelegate(UpdateRealtimeGraphCall), new object[] { value1 });
        }

        private void UpdateRealtimeGraphCall(double value1)
        {
            // One timestamp serves both the duplicate check and the new point, so the two cannot
            // disagree.
            DateTime _dtNow = DateTime.Now;

            try
            {
                // Trims from the front. Items are in time order, so the loop stops at the first
                // point inside the window. RealtimeGraphWidth is in minutes, so a width of 10
                // keeps roughly the last 600 seconds.
                while (rtgraph_col1.Count > 0)
                {
                    RealtimeGraphItem _item = rtgraph_col1[0];
                    if ((DateTime.Now - _item.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                        rtgraph_col1.RemoveAt(0);
                    else
                        break;
                }

                // A point is added only if its time is later than the last point's, which keeps X
                // strictly increasing. Two calls that read the same timestamp add just one point.
                if (rtgraph_col1.Count > 0)
                {
                    RealtimeGraphItem lastitem = rtgraph_col1[rtgraph_col1.Count - 1];
                    if (_dtNow <= lastitem.Date)
                        return;
                }
                rtgraph_col1.Add(new RealtimeGraphItem() { Date = _dtNow, Rate = value1 });
            }
            catch (Exception ex)
            {
                // Errors are logged and swallowed, so an exception here does not leave this
                // dispatcher callback; the graph simply misses that sample.
                Logging.PrintLog("DV_UC2CycleSepV22::UpdateRealtimeGraphCall() : " + ex.Message + "\n" + ex.StackTrace);
            }
        }

        private void imgPower_MouseUp(object sender, MouseButtonEventArgs e)
        {
            // Without a controller there is no cached register value to change, so an error box is
            // shown instead.
            if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }

            // 0xDB is register 219, the status word that UpdateUI decodes. recent_data[19] is its
            // last cached value, and 1 is the power mask the image shows.
            SetupChangePowerValue(0xDB, (ushort)controller.recent_data[19], 1);
        }

        private void imgForcedDefrosting_MouseUp(object sender, MouseButtonEventArgs e)
        {
            if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }

            // Same register and cached value as the power image, with the forced-defrost mask 2.
            SetupChangeDefrostValue(0xDB, (ushort)controller.recent_data[19], 0x02);// 운전됨, 강제 운전 ON
        }

        private void btnSetupTemper_Click(object sender, RoutedEventArgs e)
        {
            // Sent to 0xC8 (register 200) with factor 10, matching the tenths that UpdateUI scales
            // by 0.1; the allowed range is -45 to 45℃.
            SetupControllerValue(Res2Str("set_temp"), txtSetupTemper.Text, "℃", 0xC8, 10, "범위:-45.0~45.0℃", -45, 45);
        }

        private void btnSetupCoolingTolerance_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(Res2Str("cooling_dev"), txtSetupCoolingTolerance.Text, "℃", 0xC9, 10, "범위:0.1~9.9℃", 0.1, 9.9);
        }

        private void btnSetupHeatingTolerance_Click(object sender, RoutedEventArgs e)
        {
            // The last argument is true when the cached raw value of register 202 is 0, the value
            // UpdateUI shows as unused, and 0 is also the matched value passed with the unused
            // label.
            SetupControllerValue_SingleMatchedValue(Res2Str("heating_dev"), txtSetupHeatingTolerance.Text, "℃", 0xCA, 10, "범위:0.1~9.9℃", 0.1, 9.9, false, 0, Res2Str("unused"), controller.recent_data[2] == 0);
        }

        private void btnSetupDefrostCycle_Click(object sender, RoutedEventArgs e)
        {
            // Hours with factor 1 to 0xCB (203); the cached check reads recent_data[3], which is
            // that register's raw value.
            SetupControllerValue_SingleMatchedValue("제상주기", txtSetupDefrostCycle.Text, "시간", 0xCB, 1, "범위:1~24시간", 0, 24, false, 0, Res2Str("unused"), controller.recent_data[3] == 0);
        }

        private void btnSetupDefrostTime_Click(object sender, RoutedEventArgs e)
        {
            // Uses a different helper with no matched unused value, in line with UpdateUI, which
            // has no unused case for register 204.
            ParameterSetupControllerValue3(Res2Str("defrost_time"), txtSetupDefrostTime.Text, Res2Str("minute"), 0xCC, 1, "범위:1~59분", 1, 59);
        }

        private void btnSetupDefrostNAirBlowDelay_Click(object sender, RoutedEventArgs e)
        {
            // Register 0xCD (205) in seconds; the cached raw value 0 is the state UpdateUI prints
            // as unused.
            SetupControllerValue_SingleMatchedValue(Res2Str("airblow_delay_after_defrost"), txtSetupDefrostNAirBlowDelay.Text, Res2Str("sec"), 0xCD, 1, "범위:1~240초", 0, 240, false, 0, Res2Str("unused"), controller.recent_data[5] == 0);
        }

        private void btnSetupDefrostNCoolingDelay_Click(object sender, RoutedEventArgs e)
        {
            // Register 0xCE (206), also in seconds, with its cached raw value read from
            // recent_data[6].
            SetupControllerValue_SingleMatchedValue(Res2Str("cooling_delay_after_defrost"), txtSetupDefrostNCoolingDelay.Text, Res2Str("sec"), 0xCE, 1, "범위:1~360초", 1, 360, false, 0, Res2Str("unused"), controller.recent_data[6] == 0);
        }

        private void btnSetupUrgentLowTemper_Click(object sender, RoutedEventArgs e)
        {
            // -451 (-45.1℃) is the sentinel for "unused". It goes out as is, the -451 that
            // UpdateUI recognises, which is why the lower limit sits 0.1 below the labelled range.
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_low_temper"), txtSetupUrgentLowTemper.Text, "℃", 0xCF, 10, "범위:-45~45℃", -45.1, 45, true, -451, Res2Str("unused"), controller.recent_data[7] == -451);
        }

        private void btnSetupUrgentHighTemper_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_high_temper"), txtSetupUrgentHighTemper.Text, "℃", 0xD0, 10, "범위:-45~45℃", -45.1, 45, true, -451, Res2Str("unused"), controller.recent_data[8] == -451);
        }

        private void btnSetupDefrostType_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems listValue = new ListValueItems();
            listValue.Add(0, Res2Str("natural"));
            listValue.Add(1, Res2Str("heater"));
            // List choice for register 0xD1 (209): keys 0 and 1 are the raw values UpdateUI
            // decodes as natural and heater, and recent_data[9] is passed as the current raw
            // value.
            SetupControllerListValue(Res2Str("defrost_type"), controller.recent_data[9], 0xD1, true, listValue);
        }

        private void btnSetupAirBlowType_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems listValue = new ListValueItems();
            listValue.Add(0, Res2Str("manual"));
            listValue.Add(1, Res2Str("auto"));
            // Register 0xD2 (210): keys 0 and 1 match UpdateUI's manual and auto labels.
            SetupControllerListValue(Res2Str("airblow_type"), controller.recent_data[10], 0xD2, true, listValue);
        }

        private void btnSetupPumpDown_Click(object sender, RoutedEventArgs e)
        {
            // Register 0xD3 (211): the matched value 0 is labeled LP, the same text UpdateUI shows
            // for raw 0.
            SetupControllerValue_SingleMatchedValue(Res2Str("pump_down"), txtSetupPumpDown.Text, "초", 0xD3, 1, "범위:1~250초", 1, 250, true, 0, "LP", controller.recent_data[11] == 0);
        }

        private void btnSetupSensorCalIndoorTemper_Click(object sender, RoutedEventArgs e)
        {
            // Signed calibration sent to 0xD4 (212) with factor 10, matching the tenths display,
            // within -9.9 to 9.9℃.
            ParameterSetupControllerValue("실내온도보정", txtSetupSensorCalIndoorTemper.Text, "℃", 0xD4, 10, "범위:-9.9~9.9℃", -9.9, 9.9);
        }

        private void btnSetupWarnComp_Click(object sender, RoutedEventArgs e)
        {
            // 0xDF is register 223, which UpdateUI reads for txtSetupWarnComp; its cached value is
            // at index 23.
            SetupControllerValue_SingleMatchedValue("콤프경보", txtSetupWarnComp.Text, "초", 0xDF, 1, "범위:1~250초", 0, 250, true, 0, Res2Str("unused"), controller.recent_data[23] == 0);
        }

        private void btnSetupLPAlarm_Click(object sender, RoutedEventArgs e)
        {
            // 0xD5 is register 213, in minutes, with the matched value 0 labeled unused as in
            // UpdateUI.
            SetupControllerValue_SingleMatchedValue("LP경보", txtSetupLPAlarm.Text, "분", 0xD5, 1, "범위:1~60분", 0, 60, true, 0, Res2Str("unused"), controller.recent_data[13] == 0);
        }

        private void btnSetupUnitOP1_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems listValue = new ListValueItems();
            listValue.Add(0, Res2Str("stop2"));
            listValue.Add(1, Res2Str("run"));
            // Register 0xD6 (214); keys 0 and 1 match the stop2 and run labels UpdateUI uses for
            // this unit.
            SetupControllerListValue("1호기 냉방운전설정", controller.recent_data[14], 0xD6, true, listValue);
        }

        private void btnSetupUnitOP2_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems listValue = new ListValueItems();
            listValue.Add(0, Res2Str("stop2"));
            listValue.Add(1, Res2Str("run"));
            // Register 0xD7 (215), decoded the same way as unit 1.
            SetupControllerListValue("2호기 냉방운전설정", controller.recent_data[15], 0xD7, true, listValue);
        }

        private void btnSetupDefrostingOP_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems listValue = new ListValueItems();
            listValue.Add(0, Res2Str("unused"));
            listValue.Add(1, Res2Str("used"));
            // Register 0xD8 (216); keys 0 and 1 match UpdateUI's unused and used labels.
            SetupControllerListValue("제상마감운전설정", controller.recent_data[16], 0xD8, true, listValue);
        }

        private void btnSetupDefrostFinishTemper_Click(object sender, RoutedEventArgs e)
        {
            // Register 0xD9 (217), signed tenths with factor 10.
            ParameterSetupControllerValue("제상마감설정온도", txtSetupDefrostFinishTemper.Text, "℃", 0xD9, 10, "범위:-45~45℃", -45, 45);
        }

        private void btnSetupDefrostTemperCal_Click(object sender, RoutedEventArgs e)
        {
            // Register 0xDA (218), signed tenths with factor 10.
            ParameterSetupControllerValue("제상온도센서보정", txtSetupDefrostTemperCal.Text, "℃", 0xDA, 10, "범위:-9.9~9.9℃", -9.9, 9.9);
        }

        private void btnCoolingDelay_Click(object sender, RoutedEventArgs e)
        {
            // 0xE8 is register 232, the one UpdateUI shows in txtCoolingDelay; its cached value is
            // at index 32.
            SetupControllerValue_SingleMatchedValue("냉방지연", txtCoolingDelay.Text, "초", 0xE8, 1, "범위:1~900초", 0, 900, true, 0, Res2Str("unused"), controller.recent_data[32] == 0);
        }

        private void btnSetupDIFan_Click(object sender, RoutedEventArgs e)
        {
            // Register 0xE3 (227) holds the DI contact types. BitPos and BitValue are both the
            // fan's mask 1, the bit UpdateUI shows as N.C when set, and the two labels are the
            // same ones UpdateUI prints.
            ushort Address = 0xE3;
            ushort BitPos = 1;
            ushort BitValue = 1;
            SettingBitValue3(sender, Address, BitPos, BitValue, "N.C", "N.O");
        }

        private void btnSetupDIComp1_Click(object sender, RoutedEventArgs e)
        {
            ushort Address = 0xE3;
            ushort BitPos = 2;
            ushort BitValue = 2;
            SettingBitValue3(sender, Address, BitPos, BitValue, "N.C", "N.O");
        }

        private void btnSetupDILP1_Click(object sender, RoutedEventArgs e)
        {
            ushort Address = 0xE3;
            ushort BitPos = 4;
            ushort BitValue = 4;
            SettingBitValue3(sender, Address, BitPos, BitValue, "N.C", "N.O");
        }

        private void btnSetupDIComp2_Click(object sender, RoutedEventArgs e)
        {
            ushort Address = 0xE3;
            ushort BitPos = 8;
            ushort BitValue = 8;
            SettingBitValue3(sender, Address, BitPos, BitValue, "N.C", "N.O");
        }

        private void btnSetupDILP2_Click(object sender, RoutedEventArgs e)
        {
            ushort Address = 0xE3;
            // 0x10 is pressure switch 2, the same mask UpdateUI tests for txtSetupDILP2.
            ushort BitPos = 0x10;
            ushort BitValue = 0x10;
            SettingBitValue3(sender, Address, BitPos, BitValue, "N.C", "N.O");
        }

        private void btnSetupDIRP_Click(object sender, RoutedEventArgs e)
        {
            ushort Address = 0xE3;
            ushort BitPos = 0x20;
            ushort BitValue = 0x20;
            SettingBitValue3(sender, Address, BitPos, BitValue, "N.C", "N.O");
        }

        private void btnSetupDIDefrost_Click(object sender, RoutedEventArgs e)
        {
            ushort Address = 0xE3;
            ushort BitPos = 0x40;
            ushort BitValue = 0x40;
            SettingBitValue3(sender, Address, BitPos, BitValue, "N.C", "N.O");
        }

        private void btnSetupDIRemoteStop_Click(object sender, RoutedEventArgs e)
        {
            ushort Address = 0xE3;
            // 0x80 is the remote on/off contact, the top bit of the byte UpdateUI reads for the DI
            // readouts.
            ushort BitPos = 0x080;
            ushort BitValue = 0x080;
            SettingBitValue3(sender, Address, BitPos, BitValue, "N.C", "N.O");
        }

        /// <summary>
        /// Returns the view to a blank state: the animation is stopped, each LED listed is given
        /// value 0 with mask 0, the listed readouts are emptied, and both buttons are drawn with
        /// value 0.
        /// </summary>
        public override void InitializeUI()
        {
            RunAnimation(this.ani, false);
            SetLEDForSystem(0, 0, imgSystemDefrost);
            SetLEDForSystem(0, 0, imgSystemSV1);
            SetLEDForSystem(0, 0, imgSystemComp1);
            SetLEDForSystem(0, 0, imgSystemSV2);
            SetLEDForSystem(0, 0, imgSystemComp2);
            SetLEDForSystem(0, 0, imgSystemAirBlow);
            SetLEDForSystem(0, 0, imgSystemDefrostHeater);
            SetLEDForSystem(0, 0, imgSystemHeater);
            SetLEDForSystem(0, 0, imgSystemAlarm);
            SetLEDForSystem(0, 0, imgSystemRun);
            SetLEDForSystem(0, 0, imgSystemRemoteStop);

            SetLEDForWarning(0, 0, imgWarnTempSensor);
            SetLEDForWarning(0, 0, imgWarnFan);
            SetLEDForWarning(0, 0, imgWarnComp1);
            SetLEDForWarning(0, 0, imgWarnComp2);
            SetLEDForWarning(0, 0, imgWarnLP1);
            SetLEDForWarning(0, 0, imgWarnLP2);
            SetLEDForWarning(0, 0, imgWarnDefrostHeater);
            SetLEDForWarning(0, 0, imgWarnLowTemp);
            SetLEDForWarning(0, 0, imgWarnHighTemp);
            SetLEDForWarning(0, 0, imgWarnHeater);
            SetLEDForWarning(0, 0, imgWarnRP);
            SetLEDForWarning(0, 0, imgWarnDefrostTempSensor);
            SetLEDForWarning(0, 0, imgWarnLP1Unstable);
            SetLEDForWarning(0, 0, imgWarnLP2Unstable);

            UpdateTextBlock(txtSetupTemper, "");
            UpdateTextBlock(this.setupTemper, "");
            UpdateTextBlock(txtSetupCoolingTolerance, "");
            UpdateTextBlock(txtSetupHeatingTolerance, "");
            UpdateTextBlock(txtSetupDefrostCycle, "");
            UpdateTextBlock(txtSetupDefrostTime, "");
            UpdateTextBlock(txtSetupDefrostNAirBlowDelay, "");
            UpdateTextBlock(txtSetupDefrostNCoolingDelay, "");
            UpdateTextBlock(txtSetupUrgentLowTemper, "");
            UpdateTextBlock(txtSetupUrgentHighTemper, "");
            UpdateTextBlock(txtSetupDefrostType, "");
            UpdateTextBlock(txtSetupAirBlowType, "");
            UpdateTextBlock(txtSetupPumpDown, "");
            UpdateTextBlock(txtSetupSensorCalIndoorTemper, "");
            UpdateTextBlock(txtSetupLPAlarm, "");
            UpdateTextBlock(txtSetupUnitOP1, "");
            UpdateTextBlock(txtSetupUnitOP2, "");
            UpdateTextBlock(txtSetupDefrostingOP, "");
            UpdateTextBlock(txtSetupDefrostFinishTemper, "");
            UpdateTextBlock(txtSetupDefrostTemperCal, "");
            UpdateTextBlock(txtSetupWarnComp, "");
            UpdateTextBlock(txtDefrostingTime, "");
            UpdateTextBlock(txtSetupDIFan, "");
            UpdateTextBlock(txtSetupDIComp1, "");
            UpdateTextBlock(txtSetupDILP1, "");
            UpdateTextBlock(txtSetupDIComp2, "");
            UpdateTextBlock(txtSetupDILP2, "");
            UpdateTextBlock(txtSetupDIRP, "");
            UpdateTextBlock(txtSetupDIDefrost, "");
            UpdateTextBlock(txtSetupDIRemoteStop, "");
            UpdateTextBlock(txtReturnPowerRemainTime, "");
            UpdateTextBlock(txtStopDelayRemainTime, "");
            UpdateTextBlock(txtCoolingDelay, "");
            UpdateTextBlock(txtDefrostRunRemainTime, "");
            UpdateTextBlock(this.curTemper, "");
            SetImagePowerButton(imgPower, 0, 0);
            SetImageDefrostButton(imgForcedDefrosting, 0, 0);
        }

        private void btnSetupDefrostSchdule_Click(object sender, RoutedEventArgs e)
        {
            // 제상스케줄 변경 기능은 운전중에도 변경가능하도록 수정되어 지지만... 안전을 위해 운전중에는 변경할 수 없도록 함
            if (controller.IsRunning == true)
            {
                MessageBox.Show(Res2Str("cant_change_on_running"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }

            // A new window is built on each click. Its chart is set to this controller's converter
            // and controller IDs with equipment number 0, and its defrost-time event is routed to
            // ChangeDefrostTime, so each slot the chart reports is written through
            // SetDefrostTimeForDWController.
            defrostScheduleWnd = new ScheduleChartWnd();
            defrostScheduleWnd.scheduleChart.IsUsedSchedule10 = false;
            defrostScheduleWnd.scheduleChart.eqpNo = 0;
            defrostScheduleWnd.scheduleChart.converterID = controller.ConverterID;
            defrostScheduleWnd.scheduleChart.controllerID = controller.ID;
            defrostScheduleWnd.scheduleChart.SetControllerName(controller.Name);
            defrostScheduleWnd.scheduleChart.SetDefrostTimeForDWControllerHandler += new XControls.ScheduleChartControl.SetDefrostTimeForDWControllerDelegate(ChangeDefrostTime);
            defrostScheduleWnd.Owner = XProtocolManager.Instance().Owner;
            // ShowDialog blocks until the window closes; only then is the field cleared.
            defrostScheduleWnd.ShowDialog();
            defrostScheduleWnd = null;
        }

        /// <summary>
        /// 제상 시간 변경 실행 처리
        /// </summary>
        /// <param name="buffer"></param>
        private void ChangeDefrostTime(byte[] buffer)
        {
            ushort converter_id;
            byte controller_id, eqpNo, count, hour, minute;

            // Buffer layout: bytes 0 and 1 hold the converter ID in the platform's byte order,
            // byte 2 the controller ID, 3 the equipment number, 4 the slot count, 5 the hour and 6
            // the minute. A buffer shorter than 7 bytes throws here, outside the catch in
            // SetDefrostTimeForDWController.
            converter_id = BitConverter.ToUInt16(buffer, 0);
            controller_id = buffer[2];
            eqpNo = buffer[3];
            count = buffer[4];
            hour = buffer[5];
            minute = buffer[6];

            SetDefrostTimeForDWController(converter_id, controller_id, eqpNo, count, hour, minute);
        }

        /// <summary>
        /// Writes one defrost slot. Count 1 to 10 picks a register pair starting at 0x109 + 2 ×
        /// (count − 1), with the hour going to the first register and the minute to the second;
        /// count 3, for example, gives 0x10D and 0x10E. Any other count leaves both addresses at 0,
        /// and nothing is sent while controller is null.
        /// </summary>
        public void SetDefrostTimeForDWController(ushort converter_id, byte controller_id, byte eqpNo, byte count, byte hour, byte minute)
        {
            try
            {
                if (controller != null)
                {
                    ushort _addr = 0, _addr2 = 0;
                    switch (count)
                    {
                        case 1:
                            _addr = 0x109;
                            _addr2 = 0x10A;
                            break;
                        case 2:
                            _addr = 0x10B;
                            _addr2 = 0x10C;
                            break;
                        case 3:
                            _addr = 0x10D;
                            _addr2 = 0x10E;
                            break;
                        case 4:
                            _addr = 0x10F;
                            _addr2 = 0x110;
                            break;
                        case 5:
                            _addr = 0x111;
                            _addr2 = 0x112;
                            break;
                        case 6:
                            _addr = 0x113;
                            _addr2 = 0x114;
                            break;
                        case 7:
                            _addr = 0x115;
                            _addr2 = 0x116;
                            break;
                        case 8:
                            _addr = 0x117;
                            _addr2 = 0x118;
                            break;
                        case 9:
                            _addr = 0x119;
                            _addr2 = 0x11A;
                            break;
                        case 10:
                            _addr = 0x11B;
                            _addr2 = 0x11C;
                            break;
                    }

                    // The log text is built once and passed only with the minute write, so one log
                    // entry covers the pair of writes.
                    string _log = string.Format(Res2Str("change_defrost_time"), count, hour, minute);
                    SetValueForController(_addr, hour);
                    SetValueForController(_addr2, minute, _log);
                }
            }
            catch (Exception ex)
            {
                // Errors are logged with their stack trace and not rethrown, so a failed write
                // does not propagate back to the schedule chart's event.
                Logging.PrintLog("DV_UC2CycleSepV30Final::SetDefrostTimeForDWController() : " + ex.Message + "\n" + ex.StackTrace);
            }
        }
    }
}
