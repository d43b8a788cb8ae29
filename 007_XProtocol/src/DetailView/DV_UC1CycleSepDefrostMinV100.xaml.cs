/*
 * Shows one controller's live state and settings in a WPF detail view, and lets the user edit
 * them. UpdateUI takes the raw byte array read from the controller and decodes it register by
 * register through Util.CalAddress, from address 200 onward. It then fills text blocks, LEDs,
 * animation parts, a blinking remote-stop indicator and a one-series temperature trend graph, plus
 * a defrost schedule chart while that dialog is open. The setup handlers open edit dialogs through
 * base-class helpers, taking current values from controller.recent_data indexed by address minus
 * 200. Schedule changes come back through ChangeDefrostTime, which writes an hour and a minute
 * register.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using XControls;
using Util;
using Common;
using System.Threading;
using XProtocol.SetupWindows;
using System.Collections.ObjectModel;
using Microsoft.Research.DynamicDataDisplay.DataSources;


namespace XProtocol.DetailView
{
    /// <summary>
    /// 상세보기 UI 설계 작업 - DV_UC1CycleSepDefrostMinV100.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class DV_UC1CycleSepDefrostMinV100 : BaseDetailView
    {
        #region RealtimeGraph
        /// <summary>
        /// Holds the only series on the trend graph: inner temperature points appended by
        /// UpdateRealtimeGraphCall in strictly increasing time order, with points older than the
        /// configured window trimmed from the front.
        /// </summary>
        private ObservableCollection<RealtimeGraphItem> rtgraph_col1;  
        #endregion

        /// <summary>
        /// Builds the view without a controller or name, so this.controller keeps whatever the base
        /// class gives it; the power and forced-defrost handlers check for null before use.
        /// </summary>
        public DV_UC1CycleSepDefrostMinV100()
        {
            // InitializeComponent must run before Init, because Init uses realtimePlotter and
            // dateAxis, which the XAML creates.
            this.InitializeComponent();
            // Sets up the trend graph series; no controller data is needed for this.
            Init();
        }

        /// <summary>
        /// 실내기 제어기 상세화면 생성자
        /// </summary>
        /// <param name="ctrl">Common.Controller</param>
        /// <param name="controllerName">제어기명칭</param>
        public DV_UC1CycleSepDefrostMinV100(Controller ctrl, string controllerName)
        {
            // The named XAML elements such as txtDetailController only exist after
            // InitializeComponent, so it comes first.
            this.InitializeComponent();

            // Shows the given controller name in the header text block.
            this.UpdateTextBlock(this.txtDetailController, controllerName);
            // Stores the controller whose recent_data the setup handlers read and whose ID the
            // schedule dialog is given.
            this.controller = ctrl;

            // Graph setup comes last, once the controls exist.
            Init();
        }

        /// <summary>
        /// 상세 화면 초기화
        /// </summary>
        private void Init()
        {
            // 실시간추이그래프 초기화
            #region RealtimeGraph
            Color[] colors = 
            {
                Color.FromRgb(255, 161, 0)
            };

            // The collection is created before the data source wraps it in
            // CreateRealtimeGraphDataSource, so the plotter and UpdateRealtimeGraphCall share the
            // same instance.
            rtgraph_col1 = new ObservableCollection<RealtimeGraphItem>();

            // Adds one line graph in the first and only colour, with thickness 2, labelled with
            // the localized "temper" string.
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col1), colors[0], 2, Res2Str("temper"));

            // Moves the graph legend to the right edge of the plotter.
            realtimePlotter.NewLegend.HorizontalAlignment = HorizontalAlignment.Right;
            #endregion
        }

        /// <summary>
        /// 실시간추이그래프에서 사용하기 위한 EnumerableDataSource를 생성
        /// </summary>
        /// <param name="rates">생성될 ObservableCollection<RealtimeGraphItem></param>
        /// <returns>생성된 EnumerableDataSource<RealtimeGraphItem></returns>
        protected EnumerableDataSource<RealtimeGraphItem> CreateRealtimeGraphDataSource(ObservableCollection<RealtimeGraphItem> rates)
        {
            // Wraps the given collection directly, so points later added to or removed from rates
            // are what the plotter reads.
            var ds1 = new EnumerableDataSource<RealtimeGraphItem>(rates);
            // X is the item's timestamp converted by dateAxis into the axis's numeric scale, which
            // keeps points aligned with the date axis labels.
            ds1.SetXMapping(ci => dateAxis.ConvertToDouble(ci.Date));
            // Y is the stored value as is; UpdateUI has already scaled it to degrees.
            ds1.SetYMapping(ci => ci.Rate);

            return ds1;
        }

        /// <summary>
        /// Lets RemoteVisibility re-queue itself on the text block's dispatcher when it is called
        /// from another thread.
        /// </summary>
        private delegate void UPdateRemoteVisibility(bool bVal);

        /// <summary>
        /// Shows or hides the remote-stop text. Called directly (on the UI thread) it sets
        /// Visibility at once; from any other thread, such as the blink thread, it posts itself to
        /// the dispatcher with BeginInvoke and returns without waiting.
        /// </summary>
        public void RemoteVisibility(bool bVal)
        {
            // CheckAccess is true only on the thread that owns the text block, and only that
            // thread may set its properties.
            if ( txtRemoteStop.CheckAccess() )
            {
                // Uses Hidden rather than Collapsed, so the layout keeps the space and other
                // elements do not move while it blinks.
                if (bVal)
                    txtRemoteStop.Visibility = Visibility.Visible;
                else
                    txtRemoteStop.Visibility = Visibility.Hidden;
            }
            else
                txtRemoteStop.Dispatcher.BeginInvoke(new UPdateRemoteVisibility(RemoteVisibility), new object[] { bVal });
        }

        // 원격 정지 표시기 점멸
        bool bFlicker = false;
        /// <summary>
        /// The background thread that runs RemoteFlicker. UpdateUI starts a new one only when none
        /// exists or the previous one has ended.
        /// </summary>
        Thread thFlicker = null;
        /// <summary>
        /// Loop flag for RemoteFlicker. UpdateUI sets it true before starting the thread and false
        /// when register 261 reads 0, which ends the loop after the current sleep.
        /// </summary>
        bool bthFlicker = false;

        /// <summary>
        /// Blinks the remote-stop text on its own thread until bthFlicker is cleared. Each pass
        /// shows the text for 1.5 s or hides it for 0.5 s, depending on bFlicker, and flips
        /// bFlicker. Starting with bFlicker true gives: shown 1.5 s, hidden 0.5 s, shown 1.5 s, and
        /// so on.
        /// </summary>
        public void RemoteFlicker()
        {
            // The flag is checked only between sleeps, so after it is cleared the thread can run
            // for up to 1.5 s more before it exits.
            while (bthFlicker)
            {
                // 점멸 상태 변경
                if (bFlicker)
                {
                    // Runs off the UI thread, so RemoteVisibility posts the change through the
                    // dispatcher and does not block here.
                    RemoteVisibility(true);
                    bFlicker = false;
                    // The longer pause while visible makes the indicator mostly on, with short 0.5
                    // s gaps.
                    Thread.Sleep(1500);
                }
                else
                {
                    // Hides the text for the shorter phase of the blink cycle.
                    RemoteVisibility(false);
                    bFlicker = true;
                    Thread.Sleep(500);
                }
            }
        }

        /// <summary>
        /// Used by ValuesVisibilityControl_CurValuesPanel to post ShowDefrostTemperInCurValuesPanel
        /// onto the dispatcher of the row definition.
        /// </summary>
        private delegate void DefrostTemperInCurValuesPanelDelegate(bool bShowDefrostTemper);

        /// <summary>
        /// UI 업데이트
        /// </summary>
        /// <param name="data">제어기로부터 읽은 데이터</param>
        public override void UpdateUI(byte[] data)
        {
            // A null buffer leaves the whole display as it was; nothing is cleared.
            if (data == null) return;
            // An empty buffer is also ignored, so every later read assumes at least one full
            // frame.
            if (data.Length == 0) return;

            // Scratch variables are reused for each register in turn; each is read once and then
            // overwritten by the next address.
            short shortValue;
            ushort ushortValue, ushortValue2;
            string strValue = string.Empty;
            double value1;
            // Address 228 is kept here, not in the scratch variable, because the schedule chart
            // near the end of the method needs it as every slot's defrost length.
            ushort defrost_time=0;

            ///////////////////////////////////////////////
            // 제어기 상태보기 값

            // Address 200
            // 설정온도
            shortValue = Util.CalAddress.mGetConverterAddrToInt16(data, 200);
            // Signed value in tenths of a degree, e.g. raw 235 shows as "23.5℃" and raw -35 as
            // "-3.5℃".
            UpdateTextBlock( this.txtSetupTemper, string.Format("{0:F1}℃", shortValue*0.1 ) );

            // Address 201
            // 냉각편차온도
            ushortValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 201);
            // Unsigned tenths, e.g. raw 20 shows "2.0℃". The edit dialog limits this to 0.1~9.9.
            UpdateTextBlock(this.txtSetupCoolingTolerance, string.Format("{0:F1}℃", ushortValue * 0.1));

            // Address 202
            // 가열편차온도
            ushortValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 202);
            // Zero is the controller's "not used" value here. It is shown as the localized unused
            // text, not "0.0℃", and btnSetupHeatingTolerance_Click passes 0 as the matched
            // "unused" value for the same register.
            if ( ushortValue==0 )
               UpdateTextBlock(this.txtSetupHeatingTolerance, Res2Str("unused"));
            else
               UpdateTextBlock(this.txtSetupHeatingTolerance, string.Format("{0:F1}℃", ushortValue * 0.1));

            // Address 203
            // 정전복귀
            ushortValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 203);
            // Same zero-means-unused rule, with the value shown in whole seconds, e.g. raw 30
            // shows "30초".
            if ( ushortValue==0 )
               UpdateTextBlock(this.txtSetupPowerReturn, Res2Str("unused"));
            else
               UpdateTextBlock(this.txtSetupPowerReturn, string.Format("{0}초", ushortValue));

            // Address 204
            // 정지대기
            ushortValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 204);
            // Zero shows as unused; any other value shows in seconds, as for the power-return
            // delay above.
            if ( ushortValue==0 )
               UpdateTextBlock(this.txtSetupStopWait, Res2Str("unused"));
            else
               UpdateTextBlock(this.txtSetupStopWait, string.Format("{0}초", ushortValue));

            // Address 205
            // 송풍 방식
            ushortValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 205);
            // Codes 0, 1 and 2 map to localized labels. Any other code shows the literal,
            // unlocalized "unknown" rather than a number.
            if ( ushortValue==0 )
               UpdateTextBlock(this.txtSetupAirBlowType, Res2Str("manual"));
            else if ( ushortValue==1 )
               UpdateTextBlock(this.txtSetupAirBlowType, Res2Str("auto"));
            else if ( ushortValue==2 )
                UpdateTextBlock(this.txtSetupAirBlowType, Res2Str("mixing"));
            else
               UpdateTextBlock(this.txtSetupAirBlowType, "unknown");

            // Address 208
            // 냉각대기
            ushortValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 208);
            // Zero-means-unused rule again, in seconds. The edit dialog allows 1~900.
            if ( ushortValue==0 )
               UpdateTextBlock(this.txtSetupCoolingWait, Res2Str("unused"));
            else
               UpdateTextBlock(this.txtSetupCoolingWait, string.Format("{0}초", ushortValue));

            // Address 209
            // LOCK 설정
            ushortValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 209);
            // Only 0 means normal control; any nonzero value is shown as output off.
            if ( ushortValue==0 )
               UpdateTextBlock(this.txtSetupLOCK, Res2Str("normal_control"));
            else
               UpdateTextBlock(this.txtSetupLOCK, Res2Str("output_off"));

            // Address 210
            // Pump down 시간
            shortValue = Util.CalAddress.mGetConverterAddrToInt16(data, 210);
            // Read as a signed value because -1 is a special "LP" mode. 0 means unused and
            // positive values are seconds, matching the list items offered in
            // btnSetupPumpDown_Click.
            if ( shortValue==-1 )
               UpdateTextBlock(this.txtSetupPumpDown, "LP");
            else if ( shortValue==0 )
               UpdateTextBlock(this.txtSetupPumpDown, Res2Str("unused"));
            else
               UpdateTextBlock(this.txtSetupPumpDown, string.Format("{0}초", shortValue));

            // Address 211
            // DI5 설정	
            ushortValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 211);
            // Maps the DI5 function code 0–8 to its short label; codes 9 and above show "Unknown".
            // The same table is used for DI6–DI8 below and in the DI setup dialogs.
            if ( ushortValue==0 )
               strValue = "OP";
            else if ( ushortValue==1 )
               strValue = "INT";
            else if ( ushortValue==2 )
               strValue = "OC";
            else if ( ushortValue==3 )
               strValue = "RP";
            else if ( ushortValue==4 )
               strValue = "DEF";
            else if ( ushortValue==5 )
               strValue = "RM";
            else if ( ushortValue==6 ) 
               strValue = "LOCK";
            else if ( ushortValue==7 )
               strValue = "DOOR";
            else if ( ushortValue==8 )
               strValue = "DPF";
            else
               strValue = "Unknown";
            // The label goes to three places, including the title of the address-220 alarm-time
            // row, so that row's caption follows whatever DI5 is set to.
            UpdateTextBlock(this.txtSetupTitleDefrostOrOPTime, strValue);
            // Shows the DI5 function in the settings list.
            UpdateTextBlock(this.txtSetupDI5, strValue);
            // Shows the DI5 function as the caption of its N.C./N.O. entry in the contact panel.
            UpdateTextBlock(this.txtCPDI5Title, strValue);

            // Address 212
            // DI6 설정
            ushortValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 212);
            // DI6 uses the same 0–8 code table as DI5.
            if ( ushortValue==0 )
               strValue = "OP";
            else if ( ushortValue==1 )
               strValue = "INT";
            else if ( ushortValue==2 )
               strValue = "OC";
            else if ( ushortValue==3 )
               strValue = "RP";
            else if ( ushortValue==4 )
               strValue = "DEF";
            else if ( ushortValue==5 )
               strValue = "RM";
            else if ( ushortValue==6 )
               strValue = "LOCK";
            else if ( ushortValue==7 )
               strValue = "DOOR";
            else if ( ushortValue==8 )
               strValue = "DPF";
            else
                strValue = "Unknown";
            // The DI6 label also captions the address-221 alarm-time row.
            UpdateTextBlock(this.txtSetupTitleReverseOrOverCooling, strValue);
            UpdateTextBlock(this.txtSetupDI6, strValue);
            UpdateTextBlock(this.txtCPDI6Title, strValue);

            // Address 213
            // DI7 설정
            ushortValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 213);
            // DI7 uses the same 0–8 code table.
            if ( ushortValue==0 )
               strValue = "OP";
            else if ( ushortValue==1 )
               strValue = "INT";
            else if ( ushortValue==2 )
               strValue = "OC";
            else if ( ushortValue==3 )
               strValue = "RP";
            else if ( ushortValue==4 )
               strValue = "DEF";
            else if ( ushortValue==5 )
               strValue = "RM";
            else if ( ushortValue==6 )
               strValue = "LOCK";
            else if ( ushortValue==7 )
               strValue = "DOOR";
            else if ( ushortValue==8 )
               strValue = "DPF";
            else
               strValue = "Unknown";
            // The DI7 label also captions the address-222 alarm-time row.
            UpdateTextBlock(this.txtSetupTitleINTOrDoor, strValue);
            UpdateTextBlock(this.txtSetupDI7, strValue);
            UpdateTextBlock(this.txtCPDI7Title, strValue);

            // Address 214
            // DI8 설정
            ushortValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 214);
            // DI8 uses the same 0–8 code table.
            if ( ushortValue==0 )
               strValue = "OP";
            else if ( ushortValue==1 )
               strValue = "INT";
            else if ( ushortValue==2 )
               strValue = "OC";
            else if ( ushortValue==3 )
               strValue = "RP";
            else if ( ushortValue==4 )
               strValue = "DEF";
            else if ( ushortValue==5 )
               strValue = "RM";
            else if ( ushortValue==6 )
               strValue = "LOCK";
            else if ( ushortValue==7 )
               strValue = "DOOR";
            else if ( ushortValue==8 )
               strValue = "DPF";
            else
               strValue = "Unknown";
            // The DI8 label also captions the address-223 alarm-time row.
            UpdateTextBlock(this.txtSetupTitleRemoteTime, strValue);
            UpdateTextBlock(this.txtSetupDI8, strValue);
            UpdateTextBlock(this.txtCPDI8Title, strValue);

            // Address 215
            // DI1~DI8 NC/NO 설정
            int nLow = Util.CalAddress.mGetConverterAddressPos(215);
            // One byte of address 215 holds eight contact-type flags. A set bit means normally
            // closed. E.g. 0x15 (bits 0x01, 0x04, 0x10) makes Airblow, LP and DI5 show "N.C." and
            // the other five show "N.O.". Only the byte at nLow + 1 is read.
            UpdateTextBlock(this.txtCPAirblow, (data[nLow + 1] & 0x01) > 0 ? "N.C." : "N.O.");
            // Bit 0x02: compressor input contact type.
            UpdateTextBlock(this.txtCPComp, (data[nLow + 1] & 0x02) > 0 ? "N.C." : "N.O.");
            // Bit 0x04: low-pressure input contact type.
            UpdateTextBlock(this.txtCPLP, (data[nLow + 1] & 0x04) > 0 ? "N.C." : "N.O.");
            // Bit 0x08: high-pressure input contact type.
            UpdateTextBlock(this.txtCPHP, (data[nLow + 1] & 0x08) > 0 ? "N.C." : "N.O.");
            // Bits 0x10 to 0x80 are DI5 to DI8 in order; their captions were set from addresses
            // 211–214 above.
            UpdateTextBlock(this.txtCPDI5, (data[nLow + 1] & 0x10) > 0 ? "N.C." : "N.O.");
            UpdateTextBlock(this.txtCPDI6, (data[nLow + 1] & 0x20) > 0 ? "N.C." : "N.O.");
            UpdateTextBlock(this.txtCPDI7, (data[nLow + 1] & 0x40) > 0 ? "N.C." : "N.O.");
            UpdateTextBlock(this.txtCPDI8, (data[nLow + 1] & 0x80) > 0 ? "N.C." : "N.O.");

            // Address 216
            // 송풍경보 시간
            ushortValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 216);
            // Alarm delay in seconds, with zero shown as unused; the edit dialog allows 1~250.
            if ( ushortValue==0 )
               UpdateTextBlock(this.txtSetupAirBlowTime, Res2Str("unused"));
            else
               UpdateTextBlock(this.txtSetupAirBlowTime, string.Format("{0}초", ushortValue));

            // Address 217
            // Comp 경보시간
            ushortValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 217);
            // Compressor alarm delay; zero shows as unused.
            if ( ushortValue==0 )
               UpdateTextBlock(this.txtSetupCompTime, Res2Str("unused"));
            else
               UpdateTextBlock(this.txtSetupCompTime, string.Format("{0}초", ushortValue));

            // Address 218
            // 저압경보 시간
            ushortValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 218);
            // Low-pressure alarm delay; zero shows as unused. This one allows up to 600 in its
            // edit dialog.
            if ( ushortValue==0 )
               UpdateTextBlock(this.txtSetupLowPressureTime, Res2Str("unused"));
            else
               UpdateTextBlock(this.txtSetupLowPressureTime, string.Format("{0}초", ushortValue));

            // Address 219
            // 고압경보 시간
            ushortValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 219);
            // High-pressure alarm delay; zero shows as unused.
            if ( ushortValue==0 )
               UpdateTextBlock(this.txtSetupHiPressureTime, Res2Str("unused"));
            else
               UpdateTextBlock(this.txtSetupHiPressureTime, string.Format("{0}초", ushortValue));

            // Address 220
            // 제상/OP 경보시간
            ushortValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 220);
            // This delay's row caption was written from the DI5 label above; the value follows the
            // usual zero-means-unused rule.
            if ( ushortValue==0 )
               UpdateTextBlock(this.txtSetupDefrostOrOPTime, Res2Str("unused"));
            else 
               UpdateTextBlock(this.txtSetupDefrostOrOPTime, string.Format("{0}초", ushortValue));

            // Address 221
            // 역상/과냉 경보시간
            ushortValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 221);
            // Caption comes from the DI6 label; zero shows as unused.
            if ( ushortValue==0 )
               UpdateTextBlock(this.txtSetupReverseOrOverCooling, Res2Str("unused"));
            else
               UpdateTextBlock(this.txtSetupReverseOrOverCooling, string.Format("{0}초", ushortValue));

            // Address 222
            // INT/DOOR 경보시간
            ushortValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 222);
            // Caption comes from the DI7 label; zero shows as unused.
            if ( ushortValue==0 )
               UpdateTextBlock(this.txtSetupINTOrDoor, Res2Str("unused"));
            else
               UpdateTextBlock(this.txtSetupINTOrDoor, string.Format("{0}초", ushortValue));

            // Addess 223
            // 외부정지시간
            ushortValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 223);
            // Caption comes from the DI8 label; zero shows as unused.
            if ( ushortValue==0 )
               UpdateTextBlock(this.txtSetupRemoteTime, Res2Str("unused"));
            else
               UpdateTextBlock(this.txtSetupRemoteTime, string.Format("{0}초", ushortValue));

            // Address 224
            // 제상 방식
            ushortValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 224);
            // Codes 0–3 map to unused, heater, natural and hot gas, matching the list in
            // btnSetupDefrostType_Click. Other codes show "unknown".
            if ( ushortValue==0 )
               UpdateTextBlock(this.txtSetupDefrostType, Res2Str("unused"));
            else if ( ushortValue==1 )
               UpdateTextBlock(this.txtSetupDefrostType, Res2Str("heater"));
            else if ( ushortValue==2 )
               UpdateTextBlock(this.txtSetupDefrostType, Res2Str("natural"));
            else if ( ushortValue==3 )
               UpdateTextBlock(this.txtSetupDefrostType, Res2Str("hotgas"));
            else
                UpdateTextBlock(this.txtSetupDefrostType, "unknown");

            // Address 225
            // 제상운전
            ushortValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 225);
            // Codes 0–6 select how defrost is started. Code 4 ("input") pairs with DI5 being set
            // to DEF; the DI5 and defrost-run dialogs each restrict their choices based on the
            // other's current value.
            if (ushortValue == 0)
                UpdateTextBlock(this.txtSetupDefrostRun, Res2Str("cycle"));
            else if (ushortValue == 1)
                UpdateTextBlock(this.txtSetupDefrostRun, Res2Str("temper"));
            else if (ushortValue == 2)
                UpdateTextBlock(this.txtSetupDefrostRun, Res2Str("cycle_temp"));
            else if (ushortValue == 3)
                UpdateTextBlock(this.txtSetupDefrostRun, Res2Str("comp_run_time"));
            else if (ushortValue == 4)
                UpdateTextBlock(this.txtSetupDefrostRun, Res2Str("input"));
            else if (ushortValue == 5)
                UpdateTextBlock(this.txtSetupDefrostRun, Res2Str("time"));
            else if (ushortValue == 6)
                UpdateTextBlock(this.txtSetupDefrostRun, Res2Str("time_temp"));
            else
                UpdateTextBlock(this.txtSetupDefrostRun, "unknown");

            // Address 226
            // 제상정지
            ushortValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 226);
            // Codes 0–3 select how defrost ends; any other code shows "unknown".
            if ( ushortValue==0 )
                UpdateTextBlock(this.txtSetupDefrostStop, Res2Str("time"));
            else if ( ushortValue==1 )
                UpdateTextBlock(this.txtSetupDefrostStop, Res2Str("temper"));
            else if ( ushortValue==2 )
                UpdateTextBlock(this.txtSetupDefrostStop, Res2Str("time_temp"));
            else if ( ushortValue==3 )
                UpdateTextBlock(this.txtSetupDefrostStop, Res2Str("input"));
            else
                UpdateTextBlock(this.txtSetupDefrostStop, "unknown");

            // Address 227
            // 제상주기
            ushortValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 227);
            // Shown as the raw number followed by the localized hours unit, with no zero special
            // case.
            UpdateTextBlock( this.txtSetupDefrostCycle, string.Format("{0}{1}", ushortValue, Res2Str("hours")));

            // Address 228
            // 제상시간
            defrost_time = Util.CalAddress.mGetConverterAddrToUInt16(data, 228);
            // Minutes of each defrost run. The value is also sent to every schedule slot in the
            // chart below.
            UpdateTextBlock( this.txtSetupDefrostTime, string.Format("{0}{1}", defrost_time, Res2Str("minute")));
            
            // Address 229
            // 제상센서
            ushortValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 229);
            // Only the value 1 counts as "sensor used". It expands the defrost-temperature row in
            // the current-values panel; any other value collapses that row and shows unused.
            if(ushortValue==1)
            {
                // Goes through the dispatcher, so the row height changes after this method
                // returns, not at once.
                ValuesVisibilityControl_CurValuesPanel(true);
                UpdateTextBlock(this.txtSetupDefrostSensor, Res2Str("used"));
            }
            else
            {
                ValuesVisibilityControl_CurValuesPanel(false);
                UpdateTextBlock(this.txtSetupDefrostSensor, Res2Str("unused"));
            }

            // Address 230
            // 제상시작
            shortValue = Util.CalAddress.mGetConverterAddrToInt16(data, 230);
            // Defrost start temperature in signed tenths of a degree, e.g. raw -50 shows "-5.0℃".
            UpdateTextBlock(this.txtSetupDefrostStartTemper, string.Format("{0:F1}℃", shortValue * 0.1));

            // Address 231
            // 제상종료
            shortValue = Util.CalAddress.mGetConverterAddrToInt16(data, 231);
            // Defrost end temperature, also in signed tenths.
            UpdateTextBlock(this.txtSetupDefrostEndTemper, string.Format("{0:F1}℃", shortValue * 0.1));

            // Address 232
            // 제상후송풍대기
            ushortValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 232);
            // Minutes to wait before air blow after defrost; zero shows as unused and the dialog
            // allows 1~360.
            if ( ushortValue==0 )
               UpdateTextBlock(this.txtSetupDefrostAfterAirblow, Res2Str("unused"));
            else
               UpdateTextBlock(this.txtSetupDefrostAfterAirblow, string.Format("{0}분", ushortValue));

            // Address 233
            // 제상후냉각대기
            ushortValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 233);
            // Minutes to wait before cooling after defrost; zero shows as unused.
            if ( ushortValue==0 )
                UpdateTextBlock(this.txtSetupDefrostAfterCooling, Res2Str("unused"));
            else
                UpdateTextBlock(this.txtSetupDefrostAfterCooling, string.Format("{0}분", ushortValue));

            // Address 234
            // 제상후고온대기
            ushortValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 234);
            // Shown as raw minutes with no unused case; the edit dialog allows 1~240.
            UpdateTextBlock( this.txtSetupDefrostAfterHiTemper, string.Format("{0}{1}", ushortValue, Res2Str("minute")));

            // Address 235
            // 내부온도조정
            sbyte byteValue = Util.CalAddress.mGetConverterAddrToSByteIgnoreHighBit(data, 235);
            // Calibration offset read with a helper that ignores the high bit and yields a signed
            // byte, then scaled by 0.1, e.g. -12 shows "-1.2℃". The edit range is -9.9~9.9.
            UpdateTextBlock( this.txtSetupInteriorCal, string.Format("{0:F1}℃", byteValue*0.1 ) );

            // Address 236
            // 제상온도조정
            byteValue = Util.CalAddress.mGetConverterAddrToSByteIgnoreHighBit(data, 236);
            // Defrost sensor calibration, decoded the same way as the interior calibration above.
            UpdateTextBlock( this.txtSetupDefrostCal, string.Format("{0:F1}℃", byteValue*0.1 ) );

            // Address 237
            // 저온도경보
            shortValue = Util.CalAddress.mGetConverterAddrToInt16(data, 237);
            // -501 (one tenth below the -50.0 lower limit) marks the alarm as unused.
            // btnSetupLowTemperWarn_Click passes the same -501 as its matched value. Other values
            // show in tenths, e.g. 400 shows "40.0℃".
            if ( shortValue==-501 )
                UpdateTextBlock(this.txtSetupLowTemperWarn, Res2Str("unused"));
            else
                UpdateTextBlock(this.txtSetupLowTemperWarn, string.Format("{0:F1}℃", shortValue * 0.1));

            // Address 238
            // 고온도경보
            shortValue = Util.CalAddress.mGetConverterAddrToInt16(data, 238);
            // Same -501 unused marker for the high-temperature alarm.
            if ( shortValue==-501 )
               UpdateTextBlock(this.txtSetupHiTemperWarn, Res2Str("unused"));
            else
                UpdateTextBlock(this.txtSetupHiTemperWarn, string.Format("{0:F1}℃", shortValue * 0.1));

            // Address 239
            // LP불안정
            ushortValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 239);
            // Count per hour, with zero shown as unused; the edit dialog allows 1~20.
            if ( ushortValue==0 )
               UpdateTextBlock(this.txtSetupLPInstability, Res2Str("unused"));
            else
               UpdateTextBlock(this.txtSetupLPInstability, string.Format("{0}회/H", ushortValue));

            // Address 240
            // 송풍 누적
            ushortValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 240);
            // Running-hour counters at 240–242 are shown as raw hours, with no special cases.
            UpdateTextBlock( this.txtAirblowAccumTime, string.Format("{0}{1}", ushortValue, Res2Str("hours")));

            // Address 241
            // Comp 누적
            ushortValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 241);
            UpdateTextBlock( this.txtCompAccumTime, string.Format("{0}{1}", ushortValue, Res2Str("hours")));

            // Address 242
            // 제상 누적
            ushortValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 242);
            UpdateTextBlock( this.txtDefrostAccumTime, string.Format("{0}{1}", ushortValue, Res2Str("hours")));

            ///////////////////////////////////////////////
            // 표시기 값

            // Address 244
            nLow = Util.CalAddress.mGetConverterAddressPos(244);
            // Bit 1 of one byte of address 244 drives the power button image and bit 2 drives the
            // forced-defrost image. imgPower_MouseUp and imgForcedDefrost_MouseUp pass the same
            // bits back when changing them.
            this.SetImagePowerButton(this.imgPower, data[nLow + 1], 1);
            this.SetImageDefrostButton(this.imgForcedDefrost, data[nLow + 1], 2);

            // Address 245
            // 경보 LED
            nLow = Util.CalAddress.mGetConverterAddressPos(245);
            // Address 245 packs sixteen alarm flags. The byte at nLow + 1 covers air blow through
            // INT (masks 1–128); the byte at nLow covers defrost through LOCK (masks 1–128). Each
            // call sets one LED from one mask.
            this.SetLEDForWarning(data[nLow + 1], 1, this.imgWarnAirblow);
            this.SetLEDForWarning(data[nLow + 1], 2, this.imgWarnComp);
            this.SetLEDForWarning(data[nLow + 1], 4, this.imgWarnLP);
            this.SetLEDForWarning(data[nLow + 1], 8, this.imgWarnHP);
            this.SetLEDForWarning(data[nLow + 1], 16, this.imgWarnOP);
            this.SetLEDForWarning(data[nLow + 1], 32, this.imgWarnReverse);
            this.SetLEDForWarning(data[nLow + 1], 64, this.imgWarnOverCooling);
            this.SetLEDForWarning(data[nLow + 1], 128, this.imgWarnINT);
            // The second byte of address 245 starts here, with the defrost alarm on mask 1.
            this.SetLEDForWarning(data[nLow], 1, this.imgWarnDefrost);
            this.SetLEDForWarning(data[nLow], 2, this.imgWarnInnerTemper);
            this.SetLEDForWarning(data[nLow], 4, this.imgWarnDefrostTemper);
            this.SetLEDForWarning(data[nLow], 8, this.imgWarnHiTemper);
            this.SetLEDForWarning(data[nLow], 16, this.imgWarnLowTemper);
            this.SetLEDForWarning(data[nLow], 32, this.imgWarnLPInstability);
            this.SetLEDForWarning(data[nLow], 64, this.imgWarnDP);
            this.SetLEDForWarning(data[nLow], 128, this.imgWarnLOCK);

            // Address 255
            // 내부온도
            shortValue = Util.CalAddress.mGetConverterAddrToInt16(data, 255);
            // 실시간추이그래프 처리
            value1 = shortValue * 0.1;

            // value1 is kept after this display so the trend graph at the end of the method plots
            // the same inner temperature.
            UpdateTextBlock(this.curInnerTemper, string.Format("{0:F1}℃", value1));

            // Address 256
            // 제상용 온도
            shortValue = Util.CalAddress.mGetConverterAddrToInt16(data, 256);
            // Defrost-use temperature in signed tenths; its row is visible only when address 229
            // reads 1.
            UpdateTextBlock(this.curDefrostTemper, string.Format("{0:F1}℃", shortValue * 0.1));

            // Address 261
            // 외부정지
            ushortValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 261);
            // Remote stop state: 0 hides the indicator and stops blinking, 1 starts blinking. Any
            // other value leaves the current state unchanged.
            if ( ushortValue==0 )
            {
                // Hides the text now, so it does not stay visible while the blink thread finishes.
                this.RemoteVisibility( false );

                // Resets the phase so a later restart begins from a known state.
                this.bFlicker = false;
                // Clearing the flag ends RemoteFlicker's loop after its current sleep.
                this.bthFlicker = false;
                if ( thFlicker != null )
                {
                    if ( thFlicker.IsAlive )
                    {
                        // Waits at most 500 ms, so a thread still in its 1.5 s sleep does not hold
                        // up this update any longer.
                        thFlicker.Join(500);
                    }
                }
            }
            else if ( ushortValue==1 )
            {
                // Starts a thread only when none is running, so repeated updates reading 1 do not
                // stack up extra blink threads.
                if ( thFlicker == null || (thFlicker != null && thFlicker.IsAlive == false))
                {
                    // Starting phase: the first pass of RemoteFlicker shows the text.
                    bFlicker = true;
                    
                    // Must be set before Start, or the new thread's loop would exit at once.
                    bthFlicker = true;
                
                    thFlicker = new Thread( new ThreadStart( this.RemoteFlicker ) );
                    // A background thread does not keep the process alive at exit.
                    thFlicker.IsBackground = true;
                    thFlicker.Start();
                }
            }

            // Address 262
            // 콤프대기
            ushortValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 262);
            // Compressor start delay in seconds; zero shows as unused.
            if ( ushortValue==0 )
                UpdateTextBlock(this.txtSetupCompWait, Res2Str("unused"));
            else
                UpdateTextBlock(this.txtSetupCompWait, string.Format("{0}초", ushortValue));

            // Address 263
            // 교반운전
            ushortValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 263);
            // Agitation run time in minutes; zero shows as unused and the dialog allows 1~60.
            if ( ushortValue==0 )
               UpdateTextBlock(this.txtSetupAgitationRun, Res2Str("unused"));
            else
               UpdateTextBlock(this.txtSetupAgitationRun, string.Format("{0}{1}", ushortValue, Res2Str("minute")));

            // Address 264
            // 교반정지
            ushortValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 264);
            // Agitation stop time in minutes, with the same zero-means-unused rule.
            if ( ushortValue==0 )
                UpdateTextBlock(this.txtSetupAgitationStop, Res2Str("unused"));
            else
                UpdateTextBlock(this.txtSetupAgitationStop, string.Format("{0}{1}", ushortValue, Res2Str("minute")));

            // Address 265
            // 알람 동작
            ushortValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 265);
            // 0 and 1 select whole-system or individual stop on alarm; other codes show "unknown".
            if ( ushortValue==0 )
               UpdateTextBlock(this.txtSetupAlarmRun, Res2Str("stop_whole_system"));
            else if ( ushortValue==1 )
               UpdateTextBlock(this.txtSetupAlarmRun, Res2Str("indivisual_stop"));
            else
               UpdateTextBlock(this.txtSetupAlarmRun, "unknown");

            // Address 266
            // Drain Sensor 민감성 설정
            ushortValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 266);
            // Codes 0–2 map to 32, 64 and 128 counts. These labels are fixed Korean text here,
            // while the setup dialog builds them from the localized "count" string.
            if ( ushortValue==0 )
               UpdateTextBlock(this.txtSetupSensorSensitivity, "32회");
            else if ( ushortValue==1 )
               UpdateTextBlock(this.txtSetupSensorSensitivity, "64회");
            else if ( ushortValue==2 )
               UpdateTextBlock(this.txtSetupSensorSensitivity, "128회");
            else
               UpdateTextBlock(this.txtSetupSensorSensitivity, "unknown");

            // Address 253
            nLow = Util.CalAddress.mGetConverterAddressPos(253);
            // One byte of address 253 holds eight output states, one bit per LED from 0x01 (air
            // blow) to 0x80 (alarm). The animation below reuses bits from this same byte.
            SetLEDForSystem(data[nLow + 1], 0x01, this.imgOutputAirblow);
            SetLEDForSystem(data[nLow + 1], 0x02, this.imgOutputMagnet);
            SetLEDForSystem(data[nLow + 1], 0x04, this.imgOutputComp);
            SetLEDForSystem(data[nLow + 1], 0x08, this.imgOutputHeater1);
            SetLEDForSystem(data[nLow + 1], 0x10, this.imgOutputHeater2);
            SetLEDForSystem(data[nLow + 1], 0x20, this.imgOutputDoor);
            SetLEDForSystem(data[nLow + 1], 0x40, this.imgOutputDefrost);
            SetLEDForSystem(data[nLow + 1], 0x80, this.imgOutputAlarm);

            // Address 253
            ushortValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 253);
            // Address 244
            ushortValue2 = Util.CalAddress.mGetConverterAddrToUInt16(data, 244);
            // The defrost animation runs when either bit 0x0040 of address 253 or bit 0x0002 of
            // address 244 is set. The second is the same bit 2 that drives the forced-defrost
            // button image.
            if ( (ushortValue & 0x0040) > 0 || (ushortValue2 & 0x0002) > 0)
                UpdateAnimation(ani, "Defrost", true);
            else
                UpdateAnimation(ani, "Defrost", false);

            // Points nLow at address 253 for the bit tests on its byte at nLow + 1 below.
            nLow = Util.CalAddress.mGetConverterAddressPos(253);
            // Bit 0x02 is the same bit that lights imgOutputMagnet above.
            if ( (data[nLow+1] & 0x02) > 0 )
                UpdateAnimation(ani, "SolenoidValve", true);
            else
                UpdateAnimation(ani, "SolenoidValve", false);

            // Bit 0x04 (the compressor output) drives both the compressor and condenser animations
            // together.
            if ( (data[nLow+1] & 0x04) > 0)
            {
                UpdateAnimation(ani, "Compressor", true);
                UpdateAnimation(ani, "Condensor", true);
            }
            else
            {
                UpdateAnimation(ani, "Compressor", false);
                UpdateAnimation(ani, "Condensor", false);
            }

            // The pipe animation follows the same compressor bit 0x04.
            if ( (data[nLow+1] & 0x04) > 0)
                UpdateAnimation(ani, "Pipe", true);
            else
                UpdateAnimation(ani, "Pipe", false);

            // Bit 0x20, the door output bit, drives the door animation.
            if ( (data[nLow+1] & 0x20) > 0 )
                UpdateAnimation(ani, "Door", true);
            else
                UpdateAnimation(ani, "Door", false);

            // Bit 0x01, the air blow output bit, drives the evaporator animation.
            if ( (data[nLow+1] & 0x01) > 0 )
                UpdateAnimation( ani, "Evaporator", true);
            else
                UpdateAnimation( ani, "Evaporator", false);

            // 제상표시
            nLow = Util.CalAddress.mGetConverterAddressPos(244);
            // Tests the same address-244 bit as the forced-defrost button. While it is set, the
            // text shows the time left until defrost ends; otherwise it shows the time until the
            // next defrost.
            if((data[nLow+1] & 0x02) > 0 )
            {
                // Minutes and seconds come straight from bytes 118 and 120 of the raw buffer, not
                // through CalAddress, and are shown as plain byte values.
                UpdateTextBlock(this.txtDefrostingTime, string.Format("제상종료까지 {0}분 {1}초 남음", data[118], data[120]));
            }
            else
            {
                // Hours and minutes until the next start come from raw bytes 122 and 124.
                UpdateTextBlock(this.txtDefrostingTime, string.Format("제상시작까지 {0}시간 {1}분 남음", data[122], data[124]));
            }
            

            // Address 267
            // #1 히터 누적 시간
            ushortValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 267);
            // Heater running hours at 267 and 268 are shown raw, with the hours unit.
            UpdateTextBlock( this.txtHeater1AccumTime, string.Format("{0}{1}", ushortValue, Res2Str("hours")));

            // Address 268
            // #2 히타 누적 시간
            ushortValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 268);
            UpdateTextBlock( this.txtHeater2AccumTime, string.Format("{0}{1}", ushortValue, Res2Str("hours")));

            // Address 269
            ushortValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 269);
            // Heating step count with zero as unused, e.g. 2 shows "2" plus the localized step
            // unit. The dialog allows 1~2.
            if ( ushortValue == 0 )
                strValue = Res2Str("unused");
            else
                strValue = string.Format("{0}{1}", ushortValue, Res2Str("step"));
            UpdateTextBlock(this.txtSetupHeatingStep, strValue);

            // Address 270
            ushortValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 270);
            // 0 and 1 select the two heater switching modes; other codes show "unknown".
            if ( ushortValue==0 )
                strValue = Res2Str("sequencial_switching");
            else if ( ushortValue==1 )
                strValue = Res2Str("integral_shift");
            else
                strValue = "unknown";
            UpdateTextBlock(this.txtSetupHeatingShift, strValue);

            // Address 271
            ushortValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 271);
            // Heating delay in seconds; zero shows as unused and the dialog allows 1~255.
            if ( ushortValue==0 )
                UpdateTextBlock(this.txtSetupHeatingDelay, Res2Str("unused"));
            else
                UpdateTextBlock(this.txtSetupHeatingDelay, string.Format("{0}초", ushortValue));



            // Address 272
            ushortValue = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 272);
            // The high bit is ignored and any nonzero remainder counts as used.
            // btnSetupTemper_Click separately checks recent_data[72] > 0 to decide its range.
            if ( ushortValue > 0 )
                UpdateTextBlock(this.txtSetupOutsideControlSensor, Res2Str("used"));
            else
                UpdateTextBlock(this.txtSetupOutsideControlSensor, Res2Str("unused"));
            
            // Address 273
            ushortValue = Util.CalAddress.mGetConverterAddrToUInt16IgnoreHighBit(data, 273);
            // Outside defrost sensor flag, decoded the same way: high bit ignored, nonzero means
            // used.
            if ( ushortValue > 0)
                UpdateTextBlock(this.txtSetupOutsideDefrostSensor, Res2Str("used"));
            else
                UpdateTextBlock(this.txtSetupOutsideDefrostSensor, Res2Str("unused"));

            // Address 274
            shortValue = Util.CalAddress.mGetConverterAddrToInt16(data, 274);
            // Outside sensor limits at 274–277 are signed tenths. The edit handlers use each pair
            // to keep lower below upper.
            UpdateTextBlock(this.txtSetupOutsideControlSensorLower, string.Format("{0:F1}℃", shortValue * 0.1));

            // Address 275
            shortValue = Util.CalAddress.mGetConverterAddrToInt16(data, 275);
            UpdateTextBlock(this.txtSetupOutsideControlSensorUpper, string.Format("{0:F1}℃", shortValue * 0.1));

            // Address 276
            shortValue = Util.CalAddress.mGetConverterAddrToInt16(data, 276);
            UpdateTextBlock(this.txtSetupOutsideDefrostSensorLower, string.Format("{0:F1}℃", shortValue * 0.1));

            // Address 277
            shortValue = Util.CalAddress.mGetConverterAddrToInt16(data, 277);
            UpdateTextBlock(this.txtSetupOutsideDefrostSensorUpper, string.Format("{0:F1}℃", shortValue * 0.1));

            // Address 278
            ushortValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 278);
            // DO6 function: 0 door, 1 DP fan, anything else "unknown". The label is also used as
            // the door output's title.
            if ( ushortValue == 0 )
                strValue = Res2Str("door");
            else if ( ushortValue == 1)
                strValue = Res2Str("dp_fan");
            else
                strValue = "unknown";

            UpdateTextBlock(this.txtSetupDO6, strValue);
            UpdateTextBlock(this.txtTitledoor, strValue);

            // The DP fan run button is shown only when DO6 is set to DP fan, because its setting
            // at address 279 only applies then.
            if (ushortValue == 1)
                this.ShowControl(this.btnSetupDPFanRun, true);
            else
                this.ShowControl(this.btnSetupDPFanRun, false);

            // Address 279
            ushortValue = Util.CalAddress.mGetConverterAddrToUInt16(data, 279);
            // 0 stop and 1 run label the DP fan state; other codes show "unknown".
            if ( ushortValue == 0 )
                strValue = Res2Str("stop");
            else if ( ushortValue == 1 )
                strValue = Res2Str("run");
            else
                strValue = "unknown";

            UpdateTextBlock(this.txtSetupDPFanRun, strValue);

            // Address 280
            shortValue = Util.CalAddress.mGetConverterAddrToInt16(data, 280);
            // Number of scheduled defrosts per day, read as signed and shown with the count unit;
            // the dialog allows 1~9.
            UpdateTextBlock(this.txtSetupDefrostScheduleCount, string.Format("{0}{1}", shortValue, Res2Str("count")));

            // defrostScheduleWnd is non-null only while the modal dialog opened by
            // imgSetupDefrostSchedule_MouseUp is showing. During that time each update pushes the
            // controller's clock and all nine slots into its chart.
            if (null != this.defrostScheduleWnd)
            {
                // Current hour and minute come from the low bytes of addresses 246 and 247.
                this.defrostScheduleWnd.scheduleChart.SetCurrentTime(
                    Util.CalAddress.mGetConverterAddrToLowByte(data, 246),
                    Util.CalAddress.mGetConverterAddrToLowByte(data, 247));
                // Slot n takes its hour from address 279 + 2n and its minute from 280 + 2n, so
                // slot 1 is 281/282 and slot 9 is 297/298. This is the same mapping
                // SetDefrostTimeForDWController uses for writes. Every slot uses the one defrost
                // length from address 228, cut to a byte.
                this.defrostScheduleWnd.scheduleChart.SetDefrostTime(1,
                    Util.CalAddress.mGetConverterAddrToLowByte(data, 281),
                    Util.CalAddress.mGetConverterAddrToLowByte(data, 282),
                    (byte)defrost_time);
                this.defrostScheduleWnd.scheduleChart.SetDefrostTime(2,
                    Util.CalAddress.mGetConverterAddrToLowByte(data, 283),
                    Util.CalAddress.mGetConverterAddrToLowByte(data, 284),
                    (byte)defrost_time);
                this.defrostScheduleWnd.scheduleChart.SetDefrostTime(3,
                    Util.CalAddress.mGetConverterAddrToLowByte(data, 285),
                    Util.CalAddress.mGetConverterAddrToLowByte(data, 286),
                    (byte)defrost_time);
                this.defrostScheduleWnd.scheduleChart.SetDefrostTime(4,
                    Util.CalAddress.mGetConverterAddrToLowByte(data, 287),
                    Util.CalAddress.mGetConverterAddrToLowByte(data, 288),
                    (byte)defrost_time);
                this.defrostScheduleWnd.scheduleChart.SetDefrostTime(5,
                    Util.CalAddress.mGetConverterAddrToLowByte(data, 289),
                    Util.CalAddress.mGetConverterAddrToLowByte(data, 290),
                    (byte)defrost_time);
                this.defrostScheduleWnd.scheduleChart.SetDefrostTime(6,
                    Util.CalAddress.mGetConverterAddrToLowByte(data, 291),
                    Util.CalAddress.mGetConverterAddrToLowByte(data, 292),
                    (byte)defrost_time);
                this.defrostScheduleWnd.scheduleChart.SetDefrostTime(7,
                    Util.CalAddress.mGetConverterAddrToLowByte(data, 293),
                    Util.CalAddress.mGetConverterAddrToLowByte(data, 294),
                    (byte)defrost_time);
                this.defrostScheduleWnd.scheduleChart.SetDefrostTime(8,
                    Util.CalAddress.mGetConverterAddrToLowByte(data, 295),
                    Util.CalAddress.mGetConverterAddrToLowByte(data, 296),
                    (byte)defrost_time);
                this.defrostScheduleWnd.scheduleChart.SetDefrostTime(9,
                    Util.CalAddress.mGetConverterAddrToLowByte(data, 297),
                    Util.CalAddress.mGetConverterAddrToLowByte(data, 298),
                    (byte)defrost_time);
            }

            // Runs last, so the trend graph gets the inner temperature decoded from address 255
            // even though many registers were handled after it.
            UpdateRealtimeGraph(value1);
        }

        /// <summary>
        /// Posts the row-height change onto the row definition's dispatcher, so it can be called
        /// from whatever thread runs UpdateUI.
        /// </summary>
        void ValuesVisibilityControl_CurValuesPanel(bool bShowDefrostTemper)
        {
            this.rdefKeyValue2.Dispatcher.BeginInvoke(new DefrostTemperInCurValuesPanelDelegate(ShowDefrostTemperInCurValuesPanel), new object[] { bShowDefrostTemper });
        }

        void ShowDefrostTemperInCurValuesPanel(bool bShowMaterialTemper)
        {
            // 45 is the expanded height of the defrost-temperature row. A height of 0 collapses
            // it, hiding its contents without removing them.
            if (bShowMaterialTemper)
                this.rdefKeyValue2.Height = new GridLength(45);
            else
                this.rdefKeyValue2.Height = new GridLength(0.0);
        }

        #region 실시간 추이그래프 처리

        /// <summary>
        /// Lets UpdateRealtimeGraph hand a value to UpdateRealtimeGraphCall through BeginInvoke.
        /// </summary>
        private delegate void UpdateRealtimGraphDelegate(double value1);

        /// <summary>
        /// Queues the point on the plotter's dispatcher and returns at once. All collection changes
        /// happen on that thread.
        /// </summary>
        void UpdateRealtimeGraph(double value1)
        {
            // The timestamp is taken when the queued call runs, not when UpdateUI read the data.
            this.realtimePlotter.Dispatcher.BeginInvoke(new UpdateRealtimGraphDelegate(UpdateRealtimeGraphCall), value1);
        }

        /// <summary>
        /// Adds one point to the trend series. It first drops points older than the window, then
        /// skips the new point if its time is not later than the last stored one. Any exception is
        /// logged and the point is lost, but no exception propagates to the dispatcher.
        /// </summary>
        void UpdateRealtimeGraphCall(double value1)
        {
            DateTime dtNow = System.DateTime.Now;

            // A failure in the loop or the add is logged rather than thrown.
            try
            {
                // Points are stored oldest first, so trimming from index 0 until the first point
                // is inside the window removes every expired point. With RealtimeGraphWidth 10 the
                // window is 600 s, and a point 601 s old is removed.
                while (true)
                {
                    // An empty series stops the loop at once.
                    if (this.rtgraph_col1.Count > 0)
                    {
                        // Each pass reads the window width again, so a changed setting takes
                        // effect on the next update.
                        if ((System.DateTime.Now - this.rtgraph_col1[0].Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                            this.rtgraph_col1.RemoveAt(0);
                        else
                            break;
                    }
                    else
                        break;
                }

                // Sampling 갯수 최소화
                if (this.rtgraph_col1.Count > 0)
                {
                    // Skips a point whose time is not after the last one. This keeps the series
                    // strictly increasing in time, which the front-only trimming above depends on.
                    if (dtNow <= this.rtgraph_col1[this.rtgraph_col1.Count - 1].Date)
                        return;
                }

                RealtimeGraphItem item1 = new RealtimeGraphItem()
                {
                    Date = dtNow,
                    Rate = value1
                };

                // Adds the point after trimming, so the series never holds more than one window of
                // data plus this point.
                this.rtgraph_col1.Add(item1);
            }
            catch (Exception ex)
            {
                // Logs the message and stack trace; the class name in the text is written out
                // literally.
                Util.Logging.PrintLog("DV_UC1CycleSepV330::UpdateRealtimeGraphCall() : " + ex.Message + "\n" + ex.StackTrace);
            }

        }
     

        #endregion

        #region Control Area
        /// <summary>
        /// Handles a click on the power button. Without a controller it shows an error and sends
        /// nothing.
        /// </summary>
        private void imgPower_MouseUp(object sender, MouseButtonEventArgs e)
        {
            if (this.controller == null)
            {
                MessageBox.Show( Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }

            // Passes address 244, its last-read value (recent_data[44], since recent_data is
            // indexed by address minus 200) and mask 1, the same bit SetImagePowerButton reads in
            // UpdateUI.
            this.SetupChangePowerValue(244, (ushort)controller.recent_data[44], 1);
        }

        /// <summary>
        /// Handles a click on the forced-defrost button, with the same null-controller check as the
        /// power button.
        /// </summary>
        private void imgForcedDefrost_MouseUp(object sender, MouseButtonEventArgs e)
        {
            if (this.controller == null)
            {
                MessageBox.Show( Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }

            // Same register and last-read value as the power button, but with mask 2, the
            // forced-defrost bit.
            this.SetupChangeDefrostValue(244, (ushort)controller.recent_data[44], 2);
        }
        #endregion

        #region Setup area
        /// <summary>
        /// Edits the set temperature at address 200. When the value behind address 272 is nonzero,
        /// the allowed range comes from the values behind 274 and 275, scaled by 0.1: e.g. 50 and
        /// 300 give "5.0~30.0℃". Otherwise the range is fixed at -50.0~150.0℃.
        /// </summary>
        private void btnSetupTemper_Click(object sender, RoutedEventArgs e)
        {
            if ( controller.recent_data[72] > 0 )
            {
                int nTemp = controller.recent_data[74];
                int nTemp2 = controller.recent_data[75];

                string str = string.Format("{0} : {1:F1}~{2:F1}℃", Res2Str("range"), nTemp*0.1, nTemp2 * 0.1);

                // The 10 passed here goes with registers shown in tenths, as in UpdateUI.
                // Integer-unit registers below pass 1.
                this.SetupControllerValue(Res2Str("set_temp"), this.txtSetupTemper.Text, "℃", 200,
                    10, str, nTemp * 0.1, nTemp2 * 0.1);
            }
            else
            {
                this.SetupControllerValue( Res2Str("set_temp"), this.txtSetupTemper.Text, "℃", 200,
                    10, "-50.0~150.0℃", -50, 150);
            }
        }

        /// <summary>
        /// Cooling tolerance at address 201, in tenths, with a range of 0.1~9.9.
        /// </summary>
        private void btnSetupCoolingTolerance_Click(object sender, RoutedEventArgs e)
        {
            this.SetupControllerValue( Res2Str("cooling_dev"), this.txtSetupCoolingTolerance.Text, "℃", 201,
                    10, "0.1~9.9℃", 0.1, 9.9);
        }

        /// <summary>
        /// The matched value 0 stands for "unused", and the last argument tells the dialog whether
        /// the current raw value (recent_data[2], address 202) already equals it.
        /// </summary>
        private void btnSetupHeatingTolerance_Click(object sender, RoutedEventArgs e)
        {
            this.SetupControllerValue_SingleMatchedValue( Res2Str("heating_dev"),
                this.txtSetupHeatingTolerance.Text, "℃", 202, 10, "범위:0.1~9.9℃", 0.1, 9.9,
                false, 0, Res2Str("unused"), controller.recent_data[2] == 0); 
        }

        /// <summary>
        /// Offers only manual and auto for address 205. btnSetupAirBlowType_Click_1 edits the same
        /// register with a third, mixing option.
        /// </summary>
        private void btnSetupAirBlowType_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("manual"));
            items.Add(1, Res2Str("auto"));

            this.SetupControllerListValue(Res2Str("airblow_type"), controller.recent_data[5], 205, true, items);
        }

        /// <summary>
        /// Pump-down editing offers the two special values 0 (unused) and -1 (LP) next to the 1~250
        /// second range. This matches how UpdateUI decodes address 210.
        /// </summary>
        private void btnSetupPumpDown_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(-1, "LP");

            this.SetupControllerValue_MultiMatchedValue(Res2Str("pump_down"), this.txtSetupPumpDown.Text, Res2Str("sec"),
                210, 1, "1~250초", 1, 250, true, items, controller.recent_data[10]);
        }

        /// <summary>
        /// Power-return delay at address 203. Like the other SingleMatchedValue handlers, 0 is
        /// shown as unused and the current state is tested with recent_data at address minus 200.
        /// </summary>
        private void btnSetupPowerReturn_Click(object sender, RoutedEventArgs e)
        {
            this.SetupControllerValue_SingleMatchedValue(Res2Str("outage_recovery"), this.txtSetupPowerReturn.Text, Res2Str("sec"),
                203, 1, "범위:1~250초", 1, 250, true, 0, Res2Str("unused"),
                controller.recent_data[3] == 0); 
        }

        /// <summary>
        /// Stop delay at address 204, 1~250 seconds or unused.
        /// </summary>
        private void btnSetupStopWait_Click(object sender, RoutedEventArgs e)
        {
            this.SetupControllerValue_SingleMatchedValue(Res2Str("stop_delay"), this.txtSetupStopWait.Text, Res2Str("sec"),
                204, 1, "범위:1~250초", 1, 250, true, 0, Res2Str("unused"),
                controller.recent_data[4] == 0);
        }

        /// <summary>
        /// Edits address 205 with all three codes UpdateUI can show: manual, auto and mixing.
        /// </summary>
        private void btnSetupAirBlowType_Click_1(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("manual"));
            items.Add(1, Res2Str("auto"));
            items.Add(2, Res2Str("mixing"));

            this.SetupControllerListValue(Res2Str("airblow_type"), controller.recent_data[5], 205, true, items);
        }

        /// <summary>
        /// Cooling delay at address 208, with the widest second range here, 1~900, or unused.
        /// </summary>
        private void btnSetupCoolingWait_Click(object sender, RoutedEventArgs e)
        {
            this.SetupControllerValue_SingleMatchedValue(Res2Str("cooling_delay"), this.txtSetupCoolingWait.Text, Res2Str("sec"),
                208, 1, "범위:1~900초", 1, 900, true, 0, Res2Str("unused"),
                controller.recent_data[8] == 0);
        }

        /// <summary>
        /// Edits the defrost cycle at address 227 like btnSetupDefrostCycle_Click, but passes
        /// bounds 0 and 24.
        /// </summary>
        private void btnSetupDefrostCycle_Click_1(object sender, RoutedEventArgs e)
        {
            this.ParameterSetupControllerValue(Res2Str("defrost_cycle"), this.txtSetupDefrostCycle.Text, Res2Str("hours"), 227, 1, "1~24시간", 0, 24);
        }

        /// <summary>
        /// Compressor delay at address 262, 1~250 seconds or unused.
        /// </summary>
        private void btnSetupCompWait_Click(object sender, RoutedEventArgs e)
        {
            this.SetupControllerValue_SingleMatchedValue(Res2Str("comp_delay"), this.txtSetupCompWait.Text, Res2Str("sec"),
                262, 1, "범위:1~250초", 1, 250, true, 0, Res2Str("unused"),
                controller.recent_data[62] == 0);
        }

        /// <summary>
        /// Agitation run at address 263. The dialog title is fixed Korean text, not a resource
        /// string.
        /// </summary>
        private void btnSetupAgitationRun_Click(object sender, RoutedEventArgs e)
        {
            this.SetupControllerValue_SingleMatchedValue("교반운전", this.txtSetupAgitationRun.Text, Res2Str("minute"),
                263, 1, "범위:1~60분", 1, 60, true, 0, Res2Str("unused"),
                controller.recent_data[63] == 0);
        }

        /// <summary>
        /// Agitation stop at address 264, 1~60 minutes or unused.
        /// </summary>
        private void btnSetupAgitationStop_Click(object sender, RoutedEventArgs e)
        {
            this.SetupControllerValue_SingleMatchedValue("교반정지", this.txtSetupAgitationStop.Text, Res2Str("minute"),
                264, 1, "범위:1~60분", 1, 60, true, 0, Res2Str("unused"),
                controller.recent_data[64] == 0);
        }

        /// <summary>
        /// Alarm action at address 265 is chosen from two codes, matching UpdateUI's decoding.
        /// </summary>
        private void btnSetupAlarmRun_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("stop_whole_system"));
            items.Add(1, Res2Str("indivisual_stop"));

            this.SetupControllerListValue(Res2Str("alarm_action"), controller.recent_data[65], 265, true, items);
        }

        /// <summary>
        /// While the defrost run mode (address 225, recent_data[25]) is 4, "input", DI5 may only be
        /// set to DEF (4). Otherwise all nine functions are offered. btnSetupDefrostRun_Click keeps
        /// the other side of this rule.
        /// </summary>
        private void btnSetupDI5_Click(object sender, RoutedEventArgs e)
        {
            if (controller.recent_data[25] == 4)    // 제상운전방식이 제상입력일 경우 DI5설정은 무조건 '제상입력'
            {
                ListValueItems items = new ListValueItems();
                items.Add(4, "DEF");
                this.SetupControllerListValue("DI5설정", controller.recent_data[11], 211, true, items);
            }
            else
            {
                // The full 0–8 function table, the same one UpdateUI uses to decode DI5–DI8.
                ListValueItems items = new ListValueItems();
                items.Add(0, "OP");
                items.Add(1, "INT");
                items.Add(2, "OC");
                items.Add(3, "RP");
                items.Add(4, "DEF");
                items.Add(5, "RM");
                items.Add(6, "LOCK");
                items.Add(7, "DOOR");
                items.Add(8, "DPF");
                this.SetupControllerListValue("DI5설정", controller.recent_data[11], 211, true, items);
            }
        }

        /// <summary>
        /// DI6 at address 212 is offered the full function table without any restriction.
        /// </summary>
        private void btnSetupDI6_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, "OP");
            items.Add(1, "INT");
            items.Add(2, "OC");
            items.Add(3, "RP");
            items.Add(4, "DEF");
            items.Add(5, "RM");
            items.Add(6, "LOCK");
            items.Add(7, "DOOR");
            items.Add(8, "DPF");

            this.SetupControllerListValue("DI6설정", controller.recent_data[12], 212, true, items);
        }

        /// <summary>
        /// DI7 at address 213 is offered the full function table.
        /// </summary>
        private void btnSetupDI7_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, "OP");
            items.Add(1, "INT");
            items.Add(2, "OC");
            items.Add(3, "RP");
            items.Add(4, "DEF");
            items.Add(5, "RM");
            items.Add(6, "LOCK");
            items.Add(7, "DOOR");
            items.Add(8, "DPF");

            this.SetupControllerListValue("DI7설정", controller.recent_data[13], 213, true, items);
        }

        /// <summary>
        /// DI8 at address 214 is offered the full function table.
        /// </summary>
        private void btnSetupDI8_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, "OP");
            items.Add(1, "INT");
            items.Add(2, "OC");
            items.Add(3, "RP");
            items.Add(4, "DEF");
            items.Add(5, "RM");
            items.Add(6, "LOCK");
            items.Add(7, "DOOR");
            items.Add(8, "DPF");

            this.SetupControllerListValue("DI8설정", controller.recent_data[14], 214, true, items);
        }

        /// <summary>
        /// Air blow alarm delay at address 216, 1~250 seconds or unused.
        /// </summary>
        private void btnSetupAirBlowTime_Click(object sender, RoutedEventArgs e)
        {
            this.SetupControllerValue_SingleMatchedValue("송풍경보시간", this.txtSetupAirBlowTime.Text, Res2Str("sec"),
                216, 1, "범위:1~250초", 1, 250, true, 0, Res2Str("unused"),
                controller.recent_data[16] == 0);
        }

        /// <summary>
        /// Compressor alarm delay at address 217, 1~250 seconds or unused.
        /// </summary>
        private void btnSetupCompTime_Click(object sender, RoutedEventArgs e)
        {
            this.SetupControllerValue_SingleMatchedValue("콤프경보시간", this.txtSetupCompTime.Text, Res2Str("sec"),
                217, 1, "범위:1~250초", 1, 250, true, 0, Res2Str("unused"),
                controller.recent_data[17] == 0);
        }

        /// <summary>
        /// Low-pressure alarm delay at address 218, 1~600 seconds or unused.
        /// </summary>
        private void btnSetupLowPressureTime_Click(object sender, RoutedEventArgs e)
        {
            this.SetupControllerValue_SingleMatchedValue("저압경보시간", this.txtSetupLowPressureTime.Text, Res2Str("sec"),
                218, 1, "범위:1~600초", 1, 600, true, 0, Res2Str("unused"),
                controller.recent_data[18] == 0);
        }

        /// <summary>
        /// High-pressure alarm delay at address 219, 1~250 seconds or unused.
        /// </summary>
        private void btnSetupHiPressureTime_Click(object sender, RoutedEventArgs e)
        {
            this.SetupControllerValue_SingleMatchedValue("고압경보시간", this.txtSetupHiPressureTime.Text, Res2Str("sec"),
                219, 1, "범위:1~250초", 1, 250, true, 0, Res2Str("unused"),
                controller.recent_data[19] == 0);
        }

        /// <summary>
        /// Edits address 220. The dialog title depends on DI5's current code: 0 and 1 each pick a
        /// title, and any other code shows a warning and opens no dialog.
        /// </summary>
        private void btnSetupDefrostOrOPTime_Click(object sender, RoutedEventArgs e)
        {
            int nDI5 = controller.recent_data[11];
            string strTitle = string.Empty;

            if (nDI5 == 0)  // OP
                strTitle = "제상 경보 시간";
            else if (nDI5 == 1)  // INT
                strTitle = "OP 경보 시간";

            // An empty title means DI5 held neither 0 nor 1.
            if (strTitle.Length > 0)
            {
                this.SetupControllerValue_SingleMatchedValue(strTitle, this.txtSetupDefrostOrOPTime.Text, Res2Str("sec"),
                    220, 1, "범위:1~250초", 1, 250, true, 0, Res2Str("unused"),
                    controller.recent_data[20] == 0);
            }
            else
                MessageBox.Show("DI5 설정에 오류가 있습니다.", Res2Str("ok"), MessageBoxButton.OK, MessageBoxImage.Warning);
        }

        /// <summary>
        /// Edits address 221, titled by DI6's code 0 or 1; any other code shows a warning.
        /// </summary>
        private void btnSetupReverseOrOverCooling_Click(object sender, RoutedEventArgs e)
        {
            int nDI6 = controller.recent_data[12];
            string strTitle = string.Empty;

            if (nDI6 == 0)  // OP
                strTitle = "역상 경보 시간";
            else if (nDI6 == 1)  // INT
                strTitle = "과냉 경보 시간";

            if (strTitle.Length > 0)
            {
                this.SetupControllerValue_SingleMatchedValue(strTitle, this.txtSetupReverseOrOverCooling.Text, Res2Str("sec"),
                    221, 1, "범위:1~250초", 1, 250, true, 0, Res2Str("unused"),
                    controller.recent_data[21] == 0);
            }
            else
                MessageBox.Show("DI6 설정에 오류가 있습니다.", Res2Str("ok"), MessageBoxButton.OK, MessageBoxImage.Warning);
        }

        /// <summary>
        /// Edits address 222, titled by DI7's code 0 or 1; any other code shows a warning.
        /// </summary>
        private void btnSetupINTOrDoor_Click(object sender, RoutedEventArgs e)
        {
            int nDI7 = controller.recent_data[13];
            string strTitle = string.Empty;

            if (nDI7 == 0)  // OP
                strTitle = "INT 경보 시간";
            else if (nDI7 == 1)  // INT
                strTitle = "도어 경보 시간";

            if (strTitle.Length > 0)
            {
                this.SetupControllerValue_SingleMatchedValue(strTitle, this.txtSetupINTOrDoor.Text, Res2Str("sec"),
                    222, 1, "범위:1~250초", 1, 250, true, 0, Res2Str("unused"),
                    controller.recent_data[22] == 0);
            }
            else
                MessageBox.Show("DI7 설정에 오류가 있습니다.", Res2Str("ok"), MessageBoxButton.OK, MessageBoxImage.Warning);
        }

        /// <summary>
        /// Remote stop alarm time at address 223, 1~250 seconds or unused.
        /// </summary>
        private void btnSetupRemoteTime_Click(object sender, RoutedEventArgs e)
        {
            this.SetupControllerValue_SingleMatchedValue(Res2Str("alarm_time_remote"), this.txtSetupRemoteTime.Text, Res2Str("sec"),
                223, 1, "범위:1~250초", 1, 250, true, 0, Res2Str("unused"),
                controller.recent_data[23] == 0);
        }

        /// <summary>
        /// Defrost type at address 224 is chosen from the four codes UpdateUI decodes.
        /// </summary>
        private void btnSetupDefrostType_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("heater"));
            items.Add(2, Res2Str("natural"));
            items.Add(3, Res2Str("hotgas"));

            this.SetupControllerListValue(Res2Str("defrost_type"), controller.recent_data[24], 224, true, items);
        }

        /// <summary>
        /// The "input" start mode (code 4) is offered only while DI5 is set to DEF (4). Otherwise
        /// the list skips 4, keeping the codes 0–3, 5 and 6 as their controller values.
        /// </summary>
        private void btnSetupDefrostRun_Click(object sender, RoutedEventArgs e)
        {
            int nDI5 = controller.recent_data[11];
            ListValueItems items;

            if (nDI5 == 4)
            {
                items = new ListValueItems();
                items.Add(0, Res2Str("cycle"));
                items.Add(1, Res2Str("temper"));
                items.Add(2, Res2Str("cycle_temp"));
                items.Add(3, Res2Str("comp_run_time"));
                items.Add(4, Res2Str("input"));
                items.Add(5, Res2Str("time"));
                items.Add(6, Res2Str("time_temp"));

                this.SetupControllerListValue(Res2Str("defrosting"), controller.recent_data[25], 225, true, items);
            }
            else
            {
                items = new ListValueItems();
                items.Add(0, Res2Str("cycle"));
                items.Add(1, Res2Str("temper"));
                items.Add(2, Res2Str("cycle_temp"));
                items.Add(3, Res2Str("comp_run_time"));
                items.Add(5, Res2Str("time"));
                items.Add(6, Res2Str("time_temp"));

                this.SetupControllerListValue(Res2Str("defrosting"), controller.recent_data[25], 225, true, items);
            }
        }

        /// <summary>
        /// Defrost stop mode at address 226. This overload is given the sender in place of a title
        /// string.
        /// </summary>
        private void btnSetupDefrostStop_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("time"));
            items.Add(1, Res2Str("temper"));
            items.Add(2, Res2Str("time_temp"));
            items.Add(3, Res2Str("input"));

            this.SetupControllerListValue(sender, controller.recent_data[26], 226, true, items);
        }

        /// <summary>
        /// Defrost cycle at address 227, 1~24 hours.
        /// </summary>
        private void btnSetupDefrostCycle_Click(object sender, RoutedEventArgs e)
        {
            this.ParameterSetupControllerValue(Res2Str("defrost_cycle"), this.txtSetupDefrostCycle.Text, Res2Str("hours"), 227,
                1, "1~24시간", 1, 24);
        }

        /// <summary>
        /// Defrost length at address 228, 1~60 minutes. This is also the value UpdateUI passes, cut
        /// to a byte, to each schedule slot.
        /// </summary>
        private void btnSetupDefrostTime_Click(object sender, RoutedEventArgs e)
        {
            this.ParameterSetupControllerValue(Res2Str("defrost_time"), this.txtSetupDefrostTime.Text, Res2Str("minute"), 228,
                1, "1~60분", 1, 60);
        }

        /// <summary>
        /// Offers 0 and 1 for the defrost sensor. UpdateUI treats only 1 as used.
        /// </summary>
        private void btnSetupDefrostSensor_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("used"));

            this.SetupControllerListValue(sender, controller.recent_data[29], 229, true, items);
        }

        /// <summary>
        /// Defrost start temperature at address 230, in tenths, -50.0~150.0℃.
        /// </summary>
        private void btnSetupDefrostStartTemper_Click(object sender, RoutedEventArgs e)
        {
            this.ParameterSetupControllerValue(sender, "℃", 230, 10, "-50.0~150.0℃", -50, 150);
        }

        /// <summary>
        /// Defrost end temperature at address 231, with the same tenths range as the start.
        /// </summary>
        private void btnSetupDefrostEndTemper_Click(object sender, RoutedEventArgs e)
        {
            this.ParameterSetupControllerValue(sender, "℃", 231, 10, "-50.0~150.0℃", -50, 150);
        }

        /// <summary>
        /// Air blow delay after defrost at address 232, 1~360 minutes or unused.
        /// </summary>
        private void btnSetupDefrostAfterAirblow_Click(object sender, RoutedEventArgs e)
        {
            this.SetupControllerValue_SingleMatchedValue(Res2Str("airblow_delay_after_defrost"), this.txtSetupDefrostAfterAirblow.Text,
                Res2Str("minute"), 232, 1, "범위:1~360분", 1, 360, true, 0, Res2Str("unused"),
                controller.recent_data[32] == 0);
        }

        /// <summary>
        /// Cooling delay after defrost at address 233, 1~360 minutes or unused.
        /// </summary>
        private void btnSetupDefrostAfterCooling_Click(object sender, RoutedEventArgs e)
        {
            this.SetupControllerValue_SingleMatchedValue(Res2Str("cooling_delay_after_defrost"), this.txtSetupDefrostAfterCooling.Text,
                Res2Str("minute"), 233, 1, "범위:1~360분", 1, 360, true, 0, Res2Str("unused"),
                controller.recent_data[33] == 0);
        }

        /// <summary>
        /// Wait after high temperature at address 234, 1~240 minutes, with no unused value.
        /// </summary>
        private void btnSetupDefrostAfterHiTemper_Click(object sender, RoutedEventArgs e)
        {
            this.ParameterSetupControllerValue(sender, Res2Str("minute"), 234, 1, "1~240분", 1, 240);
        }

        /// <summary>
        /// Calibration offsets at 235 and 236 are edited in tenths within ±9.9, matching their
        /// signed-byte decoding in UpdateUI.
        /// </summary>
        private void btnSetupInteriorCal_Click(object sender, RoutedEventArgs e)
        {
            this.ParameterSetupControllerValue(sender, "℃", 235, 10, "-9.9 ~ 9.9℃", -9.9, 9.9);
        }

        private void btnSetupDefrostCal_Click(object sender, RoutedEventArgs e)
        {
            this.ParameterSetupControllerValue(sender, "℃", 236, 10, "-9.9 ~ 9.9℃", -9.9, 9.9);
        }

        /// <summary>
        /// The item texts here are built from the localized count string; the codes are 0, 1 and 2.
        /// </summary>
        private void btnSetupSensorSensitivity_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, string.Format("32{0}", Res2Str("count")));
            items.Add(1, string.Format("64{0}", Res2Str("count")));
            items.Add(2, string.Format("128{0}", Res2Str("count")));

            this.SetupControllerListValue(sender, controller.recent_data[66], 266, true, items);
        }

        /// <summary>
        /// Uses -501 as the matched "unused" value, the same marker UpdateUI checks for address
        /// 237.
        /// </summary>
        private void btnSetupLowTemperWarn_Click(object sender, RoutedEventArgs e)
        {
            this.SetupControllerValue_SingleMatchedValue(Res2Str("alarm_low_temper"), this.txtSetupLowTemperWarn.Text,
                "℃", 237, 10, "범위:-50.0~150.0℃", -50, 150, true, -501, Res2Str("unused"),
                controller.recent_data[37] == -501);
        }

        /// <summary>
        /// High-temperature alarm at address 238, with the same -501 unused marker.
        /// </summary>
        private void btnSetupHiTemperWarn_Click(object sender, RoutedEventArgs e)
        {
            this.SetupControllerValue_SingleMatchedValue(Res2Str("alarm_high_temper"), this.txtSetupHiTemperWarn.Text,
                "℃", 238, 10, "범위:-50.0~150.0℃", -50, 150, true, -501, Res2Str("unused"),
                controller.recent_data[38] == -501);
        }

        /// <summary>
        /// LP instability at address 239, 1~20 per hour, or 0 as unused.
        /// </summary>
        private void btnSetupLPInstability_Click(object sender, RoutedEventArgs e)
        {
            this.SetupControllerValue_SingleMatchedValue(sender, "회/H",
                239, 1, "범위:1~20회/H", 1, 20, true, 0, Res2Str("unused"),
                controller.recent_data[39] == 0);
        }

        /// <summary>
        /// The range text is built from localized strings, e.g. "range : 1~2" plus the step unit.
        /// </summary>
        private void btnSetupHeatingStep_Click(object sender, RoutedEventArgs e)
        {
            string str = string.Format("{0} : 1~2{1}", Res2Str("range"), Res2Str("step"));
            this.SetupControllerValue_SingleMatchedValue(Res2Str("heating_step"), this.txtSetupHeatingStep.Text,
                Res2Str("step"), 269, 1, str, 1, 2, true, 0, Res2Str("unused"),
                controller.recent_data[69] == 0);
        }

        /// <summary>
        /// Heater switching mode at address 270, from two codes.
        /// </summary>
        private void btnSetupHeatingShift_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("sequencial_switching"));
            items.Add(1, Res2Str("integral_shift"));

            this.SetupControllerListValue(Res2Str("heating_shift"), controller.recent_data[70],
                270, true, items);
        }

        /// <summary>
        /// Heating delay at address 271, 1~255 seconds or unused, with a localized range text.
        /// </summary>
        private void btnSetupHeatingDelay_Click(object sender, RoutedEventArgs e)
        {
            string str = string.Format("{0} : 1~255{1}", Res2Str("range"), Res2Str("sec"));
            this.SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 271, 1,
                str, 1, 255, true, 0, Res2Str("unused"), controller.recent_data[71] == 0);
        }

        /// <summary>
        /// Offers unused (0) or used (1) for the outside control sensor at address 272.
        /// </summary>
        private void btnSetupOutsideControlSensor_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("used"));

            this.SetupControllerListValue(Res2Str("outside_control_sensor"), controller.recent_data[72],
                272, true, items);
        }

        /// <summary>
        /// The upper bound is one tenth below the current upper limit at address 275, so the lower
        /// limit cannot reach or pass it. E.g. raw upper 300 gives a range of -80.0~29.9℃.
        /// </summary>
        private void btnSetupOutsideControlSensorLower_Click(object sender, RoutedEventArgs e)
        {
            int nOutsideControlSensorUpper = controller.recent_data[75];
            string str = string.Format("{0} : -80.0~{1:F1}℃", Res2Str("range"), (nOutsideControlSensorUpper - 1) * 0.1);
            this.ParameterSetupControllerValue(Res2Str("outside_control_sensor_lower"), this.txtSetupOutsideControlSensorLower.Text,
                "℃", 274, 10, str, -80, (nOutsideControlSensorUpper - 1) * 0.1);
        }

        /// <summary>
        /// The lower bound is one tenth above the current lower limit at address 274. E.g. raw
        /// lower 50 gives 5.1~100.0℃.
        /// </summary>
        private void btnSetupOutsideControlSensorUpper_Click(object sender, RoutedEventArgs e)
        {
            int nOutsideControlSensorLower = controller.recent_data[74];
            string str = string.Format("{0} : {1:F1}~100.0℃" , Res2Str("range"), (nOutsideControlSensorLower + 1) * 0.1);

            this.ParameterSetupControllerValue(Res2Str("outside_control_sensor_upper"), this.txtSetupOutsideControlSensorUpper.Text,
                "℃", 275, 10, str, (nOutsideControlSensorLower + 1)*0.1, 100);
        }

        /// <summary>
        /// Offers unused or used for the outside defrost sensor at address 273.
        /// </summary>
        private void btnSetupOutsideDefrostSensor_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("used"));

            this.SetupControllerListValue(Res2Str("outside_defrost_sensor"), controller.recent_data[73],
                273, true, items);
        }

        /// <summary>
        /// Same crossing rule as the control sensor, using the defrost pair at 276 and 277: the
        /// maximum is one tenth below the upper limit.
        /// </summary>
        private void btnSetupOutsideDefrostSensorLower_Click(object sender, RoutedEventArgs e)
        {
            int nOutsideDefrostSensorUpper = controller.recent_data[77];
            string str = string.Format("{0} : -80.0~{1:F1}℃",Res2Str("range"), (nOutsideDefrostSensorUpper - 1) * 0.1);

            this.ParameterSetupControllerValue(Res2Str("outside_defrost_sensor_lower"), this.txtSetupOutsideDefrostSensorLower.Text,
                "℃", 276, 10, str, -80, (nOutsideDefrostSensorUpper - 1) * 0.1);
        }

        /// <summary>
        /// The minimum is one tenth above the defrost sensor's lower limit at address 276.
        /// </summary>
        private void btnSetupOutsideDefrostSensorUpper_Click(object sender, RoutedEventArgs e)
        {
            int nOutsideDefrostSensorLower = controller.recent_data[76];
            string str = string.Format("{0} : {1:F1}~100.0℃", Res2Str("range"), (nOutsideDefrostSensorLower + 1) * 0.1);

            this.ParameterSetupControllerValue(Res2Str("outside_defrost_sensor_upper"), this.txtSetupOutsideDefrostSensorUpper.Text,
                "℃", 277, 10, str, (nOutsideDefrostSensorLower + 1) * 0.1, 100);
        }

        /// <summary>
        /// DO6 function at address 278. Choosing DP fan also makes UpdateUI show the DP fan run
        /// button.
        /// </summary>
        private void btnSetupDO6_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("door"));
            items.Add(1, Res2Str("dp_fan"));

            this.SetupControllerListValue(sender, controller.recent_data[78], 278, true, items);
        }

        /// <summary>
        /// DP fan run state at address 279, stop or run.
        /// </summary>
        private void btnSetupDPFanRun_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("stop"));
            items.Add(1, Res2Str("run"));

            this.SetupControllerListValue(sender, controller.recent_data[79], 279, true, items);
        }

        /// <summary>
        /// LOCK behaviour at address 209: normal control or output off.
        /// </summary>
        private void btnSetupLOCK_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("normal_control"));
            items.Add(1, Res2Str("output_off"));

            this.SetupControllerListValue(sender, controller.recent_data[9], 209, true, items);
        }

        /// <summary>
        /// Scheduled defrost count at address 280, 1~9, the same number of slots the schedule chart
        /// handles.
        /// </summary>
        private void btnSetupDefrostScheduleCount_Click(object sender, RoutedEventArgs e)
        {
            this.ParameterSetupControllerValue(sender, Res2Str("count"), 280, 1, Range2Str("1~9", Res2Str("count")),
                1, 9);
        }

        /// <summary>
        /// Set only for the lifetime of the modal schedule dialog. UpdateUI checks it to decide
        /// whether to refresh the chart.
        /// </summary>
        XProtocol.SetupWindows.ScheduleChartWnd defrostScheduleWnd = null;

        /// <summary>
        /// Opens a new schedule dialog for this controller and blocks until it closes. Slot changes
        /// made in it come back through ChangeDefrostTime. Clearing the field afterwards stops
        /// UpdateUI from pushing data to the closed window.
        /// </summary>
        private void imgSetupDefrostSchedule_MouseUp(object sender, MouseButtonEventArgs e)
        {
            defrostScheduleWnd = new ScheduleChartWnd();

            // Equipment number 0 and this controller's converter and controller IDs identify the
            // target in the chart.
            defrostScheduleWnd.scheduleChart.eqpNo = 0;
            defrostScheduleWnd.scheduleChart.converterID = this.controller.ConverterID;
            defrostScheduleWnd.scheduleChart.controllerID = this.controller.ID;
            defrostScheduleWnd.scheduleChart.SetControllerName(this.controller.Name);
            defrostScheduleWnd.Owner = XProtocolManager.Instance().Owner;
            // Subscribes before ShowDialog, because the dialog raises the event while it is still
            // open.
            defrostScheduleWnd.scheduleChart.SetDefrostTimeForDWControllerHandler += new ScheduleChartControl.SetDefrostTimeForDWControllerDelegate(ChangeDefrostTime);
            defrostScheduleWnd.ShowDialog();

            // Cleared only after the modal dialog returns.
            defrostScheduleWnd = null;
        }

        /// <summary>
        /// Unpacks the chart's change message. Bytes 0–1 are the converter ID, read in machine byte
        /// order by BitConverter, followed by one byte each for controller ID, equipment number,
        /// slot number, hour and minute. The buffer must hold at least seven bytes.
        /// </summary>
        private void ChangeDefrostTime(byte[] buffer)
        {
            ushort converter_id = 0;
            byte controller_id = 0;
            byte eqpNo = 0;
            byte count = 0;
            byte hour = 0;
            byte minute = 0;

            converter_id = BitConverter.ToUInt16(buffer, 0);
            controller_id = buffer[2];
            eqpNo = buffer[3];
            count = buffer[4];
            hour = buffer[5];
            minute = buffer[6];

            // Passes the decoded fields on; the write itself goes to this view's controller.
            SetDefrostTimeForDWController(converter_id, controller_id, eqpNo, count, hour, minute);
        }

        /// <summary>
        /// Writes one schedule slot's hour and minute registers. Slot n's hour register is 279 + 2n
        /// and its minute register the next one, e.g. slot 3 writes hour to 285 and minute to 286.
        /// Nothing is written when no controller is set, and exceptions are logged rather than
        /// thrown.
        /// </summary>
        public void SetDefrostTimeForDWController(ushort converter_id, byte controller_id, byte eqpNo, byte count, byte hour, byte minute)
        {
            try
            {
                if (null != this.controller)
                {
                    ushort wAddr = 0;
                    // Maps slot numbers 1–9 to the hour register of each slot.
                    switch (count)
                    {
                        case 1:
                            {
                                wAddr = 281;
                            }
                            break;
                        case 2:
                            {
                                wAddr = 283;
                            }
                            break;
                        case 3:
                            {
                                wAddr = 285;
                            }
                            break;
                        case 4:
                            {
                                wAddr = 287;
                            }
                            break;
                        case 5:
                            {
                                wAddr = 289;
                            }
                            break;
                        case 6:
                            {
                                wAddr = 291;
                            }
                            break;
                        case 7:
                            {
                                wAddr = 293;
                            }
                            break;
                        case 8:
                            {
                                wAddr = 295;
                            }
                            break;
                        case 9:
                            {
                                wAddr = 297;
                            }
                            break;
                    }
                    // Builds the log text in two steps. First the slot number goes in and the
                    // {0:D2}/{1:D2} placeholders are kept; then hour and minute are formatted with
                    // two digits. E.g. slot 3, 7:05 gives "3회 제상시간을 07시05분으로 변경했습니다.".
                    string name = string.Format("{0}회 {1}", count, "제상시간을 {0:D2}시{1:D2}분으로 변경했습니다.");
                    // The hour is written first, then the minute to the next address, both with
                    // the same message.
                    this.SetValueForController(wAddr, hour, string.Format(name, hour, minute));
                    this.SetValueForController((ushort)(wAddr + 1), minute, string.Format(name, hour, minute));
                }
            }
            catch (Exception ex)
            {
                // Logs the message and stack trace; the class name in the text is written out
                // literally.
                Util.Logging.PrintLog("DV_UC1CycleSepV330::SetDefrostTimeForDWController() : " + ex.Message + "\n" + ex.StackTrace);
            }
        }
        #endregion
        /// <summary>
        /// Puts the view back to a neutral look: animation stopped, power and defrost buttons in
        /// their 0 state, the listed output and alarm LEDs unlit (value 0, mask 0), and the listed
        /// value and caption text blocks emptied. The next UpdateUI with data fills them again.
        /// </summary>
        public override void InitializeUI()
        {
            this.RunAnimation(ani, false);
            this.SetImagePowerButton(this.imgPower, 0, 0);
            this.SetImageDefrostButton(this.imgForcedDefrost, 0, 0);
            // With value 0 and mask 0 no bit can test as set, so each of these LEDs shows its off
            // state.
            this.SetLEDForSystem(0, 0, this.imgOutputAirblow);
            this.SetLEDForSystem(0, 0, this.imgOutputMagnet);
            this.SetLEDForSystem(0, 0, this.imgOutputComp);
            this.SetLEDForSystem(0, 0, this.imgOutputHeater1);
            this.SetLEDForSystem(0, 0, this.imgOutputHeater2);
            this.SetLEDForSystem(0, 0, this.imgOutputDoor);
            this.SetLEDForSystem(0, 0, this.imgOutputDefrost);
            this.SetLEDForSystem(0, 0, this.imgOutputAlarm);
            this.SetLEDForSystem(0, 0, this.imgWarnAirblow);
            this.SetLEDForSystem(0, 0, this.imgWarnComp);
            this.SetLEDForSystem(0, 0, this.imgWarnDefrost);
            this.SetLEDForSystem(0, 0, this.imgWarnDefrostTemper);
            this.SetLEDForSystem(0, 0, this.imgWarnHiTemper);
            this.SetLEDForSystem(0, 0, this.imgWarnHP);
            this.SetLEDForSystem(0, 0, this.imgWarnInnerTemper);
            this.SetLEDForSystem(0, 0, this.imgWarnINT);
            this.SetLEDForSystem(0, 0, this.imgWarnLowTemper);
            this.SetLEDForSystem(0, 0, this.imgWarnLP);
            this.SetLEDForSystem(0, 0, this.imgWarnLPInstability);
            this.SetLEDForSystem(0, 0, this.imgWarnOP);
            this.SetLEDForSystem(0, 0, this.imgWarnOverCooling);
            this.SetLEDForSystem(0, 0, this.imgWarnReverse);

            // Clears the defrost countdown and the live temperature readings before the setup
            // fields.
            this.UpdateTextBlock(this.txtDefrostingTime, "");
            this.UpdateTextBlock(this.curInnerTemper, "");
            this.UpdateTextBlock(this.curDefrostTemper, "");
            this.UpdateTextBlock(this.txtSetupAgitationRun, "");
            this.UpdateTextBlock(this.txtSetupAgitationStop, "");
            this.UpdateTextBlock(this.txtSetupAirBlowTime, "");
            this.UpdateTextBlock(this.txtSetupAirBlowType, "");
            this.UpdateTextBlock(this.txtSetupAlarmRun, "");
            this.UpdateTextBlock(this.txtSetupCompTime, "");
            this.UpdateTextBlock(this.txtSetupCompWait, "");
            this.UpdateTextBlock(this.txtSetupCoolingTolerance, "");
            this.UpdateTextBlock(this.txtSetupCoolingWait, "");
            this.UpdateTextBlock(this.txtSetupDefrostAfterAirblow, "");
            this.UpdateTextBlock(this.txtSetupDefrostAfterCooling, "");
            this.UpdateTextBlock(this.txtSetupDefrostAfterHiTemper, "");
            this.UpdateTextBlock(this.txtSetupDefrostCal, "");
            this.UpdateTextBlock(this.txtSetupDefrostCycle, "");
            this.UpdateTextBlock(this.txtSetupDefrostEndTemper, "");
            this.UpdateTextBlock(this.txtSetupDefrostOrOPTime, "");
            this.UpdateTextBlock(this.txtSetupDefrostRun, "");
            this.UpdateTextBlock(this.txtSetupDefrostSensor, "");
            this.UpdateTextBlock(this.txtSetupDefrostStartTemper, "");
            this.UpdateTextBlock(this.txtSetupDefrostStop, "");
            this.UpdateTextBlock(this.txtSetupDefrostTime, "");
            this.UpdateTextBlock(this.txtSetupDefrostType, "");
            this.UpdateTextBlock(this.txtSetupDI5, "");
            this.UpdateTextBlock(this.txtSetupDI6, "");
            this.UpdateTextBlock(this.txtSetupDI7, "");
            this.UpdateTextBlock(this.txtSetupDI8, "");
            this.UpdateTextBlock(this.txtSetupHeatingTolerance, "");
            this.UpdateTextBlock(this.txtSetupHiPressureTime, "");
            this.UpdateTextBlock(this.txtSetupHiTemperWarn, "");
            this.UpdateTextBlock(this.txtSetupInteriorCal, "");
            this.UpdateTextBlock(this.txtSetupINTOrDoor, "");
            this.UpdateTextBlock(this.txtSetupLowPressureTime, "");
            this.UpdateTextBlock(this.txtSetupLowTemperWarn, "");
            this.UpdateTextBlock(this.txtSetupLPInstability, "");
            this.UpdateTextBlock(this.txtSetupPowerReturn, "");
            this.UpdateTextBlock(this.txtSetupPumpDown, "");
            this.UpdateTextBlock(this.txtSetupRemoteTime, "");
            this.UpdateTextBlock(this.txtSetupReverseOrOverCooling, "");
            this.UpdateTextBlock(this.txtSetupSensorSensitivity, "");
            this.UpdateTextBlock(this.txtSetupStopWait, "");
            this.UpdateTextBlock(this.txtSetupTemper, "");
            this.UpdateTextBlock(this.txtSetupTitleDefrostOrOPTime, "");
            this.UpdateTextBlock(this.txtSetupTitleINTOrDoor, "");
            this.UpdateTextBlock(this.txtSetupTitleReverseOrOverCooling, "");
            this.UpdateTextBlock(this.txtSetupTitleRemoteTime, "");
            this.UpdateTextBlock(this.txtSetupHeatingStep, "");
            this.UpdateTextBlock(this.txtSetupHeatingShift, "");
            this.UpdateTextBlock(this.txtSetupHeatingDelay, "");

            this.UpdateTextBlock(this.txtSetupOutsideControlSensor, "");
            this.UpdateTextBlock(this.txtSetupOutsideDefrostSensor, "");
            this.UpdateTextBlock(this.txtSetupOutsideControlSensorLower, "");
            this.UpdateTextBlock(this.txtSetupOutsideControlSensorUpper, "");
            this.UpdateTextBlock(this.txtSetupOutsideDefrostSensorLower, "");
            this.UpdateTextBlock(this.txtSetupOutsideDefrostSensorUpper, "");
            this.UpdateTextBlock(this.txtSetupDefrostScheduleCount, "");

            this.UpdateTextBlock(this.txtSetupLOCK, "");
        }
    }
}
