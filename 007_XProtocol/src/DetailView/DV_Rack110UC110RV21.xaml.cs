/*
 * Shows one refrigeration rack controller's settings and live status in a WPF detail view, and
 * sends setting changes back to it. UpdateUI takes a raw byte frame and decodes values at fixed
 * positions: big-endian 16-bit words and single bytes. It turns them into formatted texts, warning
 * and output LEDs, equipment animations, sensor row heights and a blinking remote-stop label, and
 * feeds the defrost schedule dialog while that dialog is open. The Click and MouseUp handlers
 * build a range guide and pass the register number, scale and limits to the base-class setup
 * helpers, taking current raw values from controller.recent_data. The schedule dialog reports
 * edits through ChangeDefrostTime, which writes an hour register and a minute register for the
 * chosen slot.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using XControls;
using XProtocol.SetupWindows;

namespace XProtocol.DetailView
{
    public partial class DV_Rack110UC110RV21 : BaseDetailView
    {
        /// <summary>
        /// Blinks txtRemoteStop while the frame reports a remote stop. Init creates it, UpdateUI
        /// enables and disables it, and the Unloaded handler stops it.
        /// </summary>
        System.Windows.Threading.DispatcherTimer tFlickerRemoteStop;
        /// <summary>
        /// Non-null only while the dialog opened by btnSetupDefrostingSchedule_Click is showing.
        /// UpdateUI checks it for null to decide whether to push the current time and the nine
        /// schedule slots into the chart.
        /// </summary>
        SetupWindows.ScheduleChartWnd defrostScheduleWnd = null;

        /// <summary>
        /// Leaves controller unset. The power and defrost image handlers check for a null
        /// controller and show an error; the setting handlers read controller directly.
        /// </summary>
        public DV_Rack110UC110RV21()
        {
            InitializeComponent();
            // Init runs even without a controller, so the blink timer exists before the first
            // UpdateUI call touches it.
            Init();
        }
        /// <summary>
        /// The controller name is shown before the controller is stored. Init comes after
        /// InitializeComponent because the timer's tick handler works on txtRemoteStop, which
        /// InitializeComponent creates.
        /// </summary>
        public DV_Rack110UC110RV21(Common.Controller ctrl, string controllerName)
        {
            InitializeComponent();
            UpdateTextBlock(txtDetailController, controllerName);

            this.controller = ctrl;
            Init();
        }
        /// <summary>
        /// Builds the remote-stop blink timer. A DispatcherTimer starts disabled, so nothing blinks
        /// until UpdateUI sees the remote-stop flag.
        /// </summary>
        private void Init()
        {
            this.tFlickerRemoteStop = new System.Windows.Threading.DispatcherTimer();
            // A one-second interval gives a blink of one second shown and one second hidden.
            this.tFlickerRemoteStop.Interval = new TimeSpan(0, 0, 1);
            this.tFlickerRemoteStop.Tick += new EventHandler(tFlickerRemoteStop_Tick);
            // Stopping on Unloaded keeps the timer from ticking on a view that has been taken out
            // of the tree.
            this.Unloaded += (s, e) => this.tFlickerRemoteStop.Stop();
        }
        /// <summary>
        /// Flips visibility on every tick. Any state other than Visible (Hidden or Collapsed)
        /// counts as hidden and is switched back on, so the label alternates once per second.
        /// </summary>
        private void tFlickerRemoteStop_Tick(object sender, EventArgs e)
        {
            if (this.txtRemoteStop.Visibility == System.Windows.Visibility.Visible)
                ShowControl(txtRemoteStop, false);
            else
                ShowControl(txtRemoteStop, true);
        }
        /// <summary>
        /// A RowDefinition may only be changed on the dispatcher thread that owns it. From another
        /// thread the change is queued with BeginInvoke, so it takes effect later, not before this
        /// method returns.
        /// </summary>
        private void ShowSensorRowDefinition(RowDefinition rdf, bool bShow)
        {
            // CheckAccess is true on the owning thread, where the height is set at once.
            if (rdf.CheckAccess())
                this.ShowSensorRowDefinitionCall(rdf, bShow);
            else
                rdf.Dispatcher.BeginInvoke(new ResizeCurValuesPanelDelegate(ShowSensorRowDefinitionCall), new object[] { rdf, bShow });
        }
        /// <summary>
        /// Height 45 shows the sensor row at a fixed size. Height 0 collapses it while the row
        /// stays in the grid, so the row indices of the other grid rows do not change.
        /// </summary>
        private void ShowSensorRowDefinitionCall(RowDefinition rdf, bool bShow)
        {
            if (bShow)
                rdf.Height = new GridLength(45);
            else
                rdf.Height = new GridLength(0);
        }
        /// <summary>
        /// Same signature as ShowSensorRowDefinitionCall, so that method can be handed to
        /// Dispatcher.BeginInvoke with the row and flag as arguments.
        /// </summary>
        private delegate void ResizeCurValuesPanelDelegate(RowDefinition rdf, bool bShow);
        
        /// <summary>
        /// Decodes one status frame. Setting register 200+n has its high byte at data[2n+3] and its
        /// low byte at data[2n+4]; the click handlers read the same setting from recent_data[n].
        /// Example: register 205 (low-pressure cut) sits in data[13] and data[14]. For settings
        /// that fit in one byte, only the low byte is read. The frame must reach every fixed index
        /// used below, up to data[130], and the registers read through Util.CalAddress.
        /// </summary>
        public override void UpdateUI(byte[] data)
        {
            // A null or empty frame returns at once and leaves every control showing its previous
            // value.
            if (data == null) return;
            if (data.Length == 0) return;

            #region 数値データ解析
            // Two-byte scratch buffer, reused for every 16-bit field. It is filled from the higher
            // frame index first because BitConverter reads in machine byte order, which is
            // little-endian on typical Windows hardware, while the frame stores the high byte
            // first.
            byte[] iTmp = new byte[2];
            string valStr;

            //設定温度
            iTmp[0] = data[4];
            iTmp[1] = data[3];
            // Signed, so set points below zero decode correctly. Example: data[3]=0xFF and
            // data[4]=0x38 give 0xFF38 = -200, shown as -20.0℃.
            Int16 siTmp = BitConverter.ToInt16(iTmp, 0);
            valStr = string.Format("{0:F1}℃", siTmp * 0.1);
            this.UpdateTextBlock(txtSetupTemper, valStr);

            //冷却偏差
            valStr = string.Format("{0:F1}℃", data[6] * 0.1);
            // Cooling deviation is a single unsigned byte in tenths: data[6]=15 is shown as 1.5℃.
            this.UpdateTextBlock(txtSetupCoolingDeviation, valStr);

            //加熱偏差
            if (controller.ProtocolKey.Equals("RKUC110RV321001"))
            {
                // For this protocol key, a raw 0 means the heating deviation is off and the unused
                // text is shown. The click handler uses the same sentinel of 0. With other keys 0
                // is shown as 0.0℃.
                if (data[8] == 0)
                    valStr = Res2Str("unused");
                else
                    valStr = string.Format("{0:F1}℃", data[8] * 0.1);

                this.UpdateTextBlock(txtSetupHeatingDeviation, valStr);
            }
            else
            {
                valStr = string.Format("{0:F1}℃", data[8] * 0.1);
                this.UpdateTextBlock(txtSetupHeatingDeviation, valStr);
            }

            //高圧設定値
            iTmp[0] = data[10];
            iTmp[1] = data[9];
            // Unsigned because the high-pressure set point is not negative. Example: 0x01 then
            // 0xF4 gives 500, shown as 50.0bar, the top of the wider range the click handler
            // allows.
            UInt16 uiTmp = BitConverter.ToUInt16(iTmp, 0);
            valStr = string.Format("{0:F1}bar", uiTmp * 0.1);
            this.UpdateTextBlock(txtSetupHighPressure, valStr);
            
            //高圧偏差
            valStr = string.Format("{0:F1}bar", data[12] * 0.1);
            this.UpdateTextBlock(txtSetupDeviation, valStr);

            //低圧遮断
            iTmp[0] = data[14];
            iTmp[1] = data[13];
            // Signed tenths of a bar, with -11 as the off marker. Any value at or below -11
            // (-1.1bar) shows the unused text, one step under the -1.0bar lower limit the click
            // handler offers. A raw -10 still shows as -1.0bar.
            siTmp = BitConverter.ToInt16(iTmp, 0);
            if (siTmp <= -11)
                valStr = Res2Str("unused");
            else
                valStr = string.Format("{0:F1}bar", siTmp * 0.1);
            this.UpdateTextBlock(txtSetupCutLowPressure, valStr);
            
            //デフロスティング回数
            valStr = string.Concat(data[16], Res2Str("count"));
            // The defrost count is a raw byte with no scaling, so data[16]=4 shows 4 followed by
            // the count text. This value is never shown as unused.
            this.UpdateTextBlock(txtSetupDefrostingCycle, valStr);

            //デフロスティング時間
            iTmp[0] = data[18];
            iTmp[1] = data[17];
            uiTmp = BitConverter.ToUInt16(iTmp, 0);
            // Whole minutes, no scaling. Example: 0x01 then 0x68 gives 360, the click handler's
            // upper limit.
            valStr = uiTmp.ToString() + Res2Str("minute");
            this.UpdateTextBlock(txtSetupDefrostingTime, valStr);

            //デフロスティングサイクル
            if (data[20] == 0)
                valStr = Res2Str("natural");
            else if (data[20] == 1)
                valStr = Res2Str("heater");
            else if (data[20] == 2)
                valStr = Res2Str("hotgas");
            else if (data[20] == 3)
                valStr = Res2Str("comp_run_time");
            // Codes 0 to 3 name the defrost method in the same order as the list that
            // btnSetupDefrostingType_Click offers.
            this.UpdateTextBlock(txtSetupDefrostingType, valStr);
            
            //デフロスティング冷却遅延
            iTmp[0] = data[22];
            iTmp[1] = data[21];
            uiTmp = BitConverter.ToUInt16(iTmp, 0);
            // Delays after defrost are whole seconds from a 16-bit word. The click handlers allow
            // 0 to 600, and 0 is shown as 0 seconds, not as unused.
            this.UpdateTextBlock(txtSetupDefrostingNCoolingDelay, string.Format("{0}{1}", uiTmp, Res2Str("sec")));

            //デフロスティング送風機駆動遅延
            iTmp[0] = data[24];
            iTmp[1] = data[23];
            uiTmp = BitConverter.ToUInt16(iTmp, 0);
            this.UpdateTextBlock(txtSetupDefrostingNAirBlowDelay, string.Format("{0}{1}", uiTmp, Res2Str("sec")));
            
            //運転温度校正
            sbyte i8Tmp = (sbyte)data[26];
            valStr = string.Format("{0:F1}℃", i8Tmp * 0.1);
            // Calibration offsets are one signed byte in tenths, so they cover -12.8 to 12.7.
            // Example: data[26]=0xF6 becomes -10, shown as -1.0℃.
            this.UpdateTextBlock(txtSetupTemperCal, valStr);

            //高圧校正
            i8Tmp = (sbyte)data[28];
            valStr = string.Format("{0:F1}bar", i8Tmp * 0.1);
            this.UpdateTextBlock(txtSetupHPCal, valStr);

            //低圧校正
            i8Tmp = (sbyte)data[30];
            valStr = string.Format("{0:F1}bar", i8Tmp * 0.1);
            this.UpdateTextBlock(txtSetupLowPressureCal, valStr);

            //停電復帰遅延
            if (data[32] == 0)
                valStr = Res2Str("unused");
            else
                valStr = data[32].ToString() + Res2Str("sec");
            // For the power-recovery and stop delays, a raw 0 means not used. Any other byte is
            // shown in seconds; the click handlers allow 1 to 100.
            this.UpdateTextBlock(txtSetupReturnPowerCut, valStr);

            //運転停止遅延
            if (data[34] == 0)
                valStr = Res2Str("unused");
            else
                valStr = data[34].ToString() + Res2Str("sec");
            this.UpdateTextBlock(txtSetupStopDelay, valStr);

            //LP異常
            iTmp[0] = data[36];
            iTmp[1] = data[35];
            siTmp = BitConverter.ToInt16(iTmp, 0);
            // The low-pressure alarm uses the same signed tenths and the same -11 marker as the
            // low-pressure cut, so -11 and below read as unused.
            if (siTmp <= -11)
                valStr = Res2Str("unused");
            else
                valStr = string.Format("{0:F1}bar", siTmp * 0.1);
            this.UpdateTextBlock(txtSetupLPUrgent, valStr);

            //LP異常遅延
            iTmp[0] = data[38];
            iTmp[1] = data[37];
            uiTmp = BitConverter.ToUInt16(iTmp, 0);
            // Shown in seconds even when 0. The matching click handler passes 0 to 600 with no
            // unused marker.
            this.UpdateTextBlock(txtSetupLPUrgentDelay, string.Format("{0}{1}", uiTmp, Res2Str("sec")));

            //HP異常
            iTmp[0] = data[40];
            iTmp[1] = data[39];
            siTmp = BitConverter.ToInt16(iTmp, 0);
            // The high-pressure alarm uses the same signed tenths and the same -11 marker. Its
            // upper limit in the click handler depends on the protocol key.
            if (siTmp <= -11)
                valStr = Res2Str("unused");
            else
                valStr = string.Format("{0:F1}bar", siTmp * 0.1);
            this.UpdateTextBlock(txtSetupHPUrgent, valStr);

            //LP変動回数
            if (data[42] == 0)
                valStr = Res2Str("unused");
            else
                valStr = data[42].ToString() + Res2Str("count");
            // A raw 0 means the low-pressure variation count is off. Otherwise the byte is a plain
            // count; the click handler allows 1 to 20.
            this.UpdateTextBlock(txtSetupLPUnstableCount, valStr);

            //制御STEP
            if (data[44] <= 2)
                valStr = data[44].ToString() + Res2Str("step");
            else
                valStr = Res2Str("proportion");
            // A raw 0, 1 or 2 is shown as that number of steps, and anything from 3 up as
            // proportional control. The click handler's list offers 1, 2 and 3.
            this.UpdateTextBlock(txtSetupStep, valStr);

            //送風機の運転制御
            if (data[46] == 0)
                valStr = Res2Str("manual");
            else if (data[46] == 1)
                valStr = Res2Str("auto");
            else
                valStr = Res2Str("mixing");
            // Code 0 is manual and 1 is auto; every other value is shown as mixing.
            this.UpdateTextBlock(txtSetupAirBlowType, valStr);

            //圧縮機駆動遅延
            valStr = data[48].ToString() + Res2Str("sec");
            // valStr is built first but used only when the byte is non-zero; 0 shows the unused
            // text.
            if (data[48] == 0)
                this.UpdateTextBlock(txtSetupCompDriveTime, Res2Str("unused"));
            else
                this.UpdateTextBlock(txtSetupCompDriveTime, valStr);
            
            //運転停止遅延
            iTmp[0] = data[50];
            iTmp[1] = data[49];
            uiTmp = BitConverter.ToUInt16(iTmp, 0);
            // A 16-bit register, so unlike the one-byte delays above it can hold the click
            // handler's upper limit of 600 seconds. 0 reads as unused.
            if (uiTmp == 0)
                this.UpdateTextBlock(txtSetupCompStopTime, Res2Str("unused"));
            else
                this.UpdateTextBlock(txtSetupCompStopTime, string.Format("{0}{1}", uiTmp, Res2Str("sec")));
            
            //高温異常
            iTmp[0] = data[56];
            iTmp[1] = data[55];
            siTmp = BitConverter.ToInt16(iTmp, 0);
            // The temperature alarm limits use -411 (-41.1℃) as the off marker, one step below the
            // -40.0℃ lower limit. A raw -400 still shows as -40.0℃.
            if (siTmp <= -411)
                valStr = Res2Str("unused");
            else
                valStr = string.Format("{0:F1}℃", siTmp * 0.1);
            this.UpdateTextBlock(txtSetupHighTemperUrgent, valStr);

            //低温異常
            iTmp[0] = data[58];
            iTmp[1] = data[57];
            siTmp = BitConverter.ToInt16(iTmp, 0);
            if (siTmp <= -411)
                valStr = Res2Str("unused");
            else
                valStr = string.Format("{0:F1}℃", siTmp * 0.1);
            this.UpdateTextBlock(txtSetupLowTemperUrgent, valStr);

            //送風機アラーム判定時間
            iTmp[0] = data[64];
            iTmp[1] = data[63];
            uiTmp = BitConverter.ToUInt16(iTmp, 0);
            // The five alarm judgement times that follow share one pattern: a big-endian unsigned
            // word in seconds, where 0 means unused. This matches the 0 sentinel the click
            // handlers pass along with recent_data[30] to recent_data[35].
            if (uiTmp == 0)
                valStr = Res2Str("unused");
            else
                valStr = uiTmp.ToString() + Res2Str("sec");
            this.UpdateTextBlock(txtSetupAirBlowAlarmTime, valStr);

            //圧縮機アラーム判定時間
            iTmp[0] = data[66];
            iTmp[1] = data[65];
            uiTmp = BitConverter.ToUInt16(iTmp, 0);
            if (uiTmp == 0)
                valStr = Res2Str("unused");
            else
                valStr = uiTmp.ToString() + Res2Str("sec");
            this.UpdateTextBlock(txtSetupCompAlarmTime, valStr);

            //INTアラーム判定時間
            iTmp[0] = data[68];
            iTmp[1] = data[67];
            uiTmp = BitConverter.ToUInt16(iTmp, 0);
            if (uiTmp == 0)
                valStr = Res2Str("unused");
            else
                valStr = uiTmp.ToString() + Res2Str("sec");
            this.UpdateTextBlock(txtSetupINTAlarmTime, valStr);

            //OPアラーム判定時間
            iTmp[0] = data[70];
            iTmp[1] = data[69];
            uiTmp = BitConverter.ToUInt16(iTmp, 0);
            if (uiTmp == 0)
                valStr = Res2Str("unused");
            else
                valStr = uiTmp.ToString() + Res2Str("sec");
            this.UpdateTextBlock(txtSetupOPReverseSensingTime, valStr);

            //過冷却扉アラーム判定時間
            iTmp[0] = data[72];
            iTmp[1] = data[71];
            uiTmp = BitConverter.ToUInt16(iTmp, 0);
            if (uiTmp == 0)
                valStr = Res2Str("unused");
            else
                valStr = uiTmp.ToString() + Res2Str("sec");
            this.UpdateTextBlock(txtSetupOverCoolingDoorSensingTime, valStr);

            //RMアラーム判定時間
            iTmp[0] = data[74];
            iTmp[1] = data[73];
            uiTmp = BitConverter.ToUInt16(iTmp, 0);
            if (uiTmp == 0)
                valStr = Res2Str("unused");
            else
                valStr = uiTmp.ToString() + Res2Str("sec");
            this.UpdateTextBlock(txtSetupRMAlarmTime, valStr);

            //入力４
            if (data[76] == 0)
                valStr = "OP";
            else
                valStr = Res2Str("rp");
            // Code 0 selects OP and any other value the rp text. The same text is also written to
            // the input name label, which the sensing-time dialog for this input uses as its
            // title.
            this.UpdateTextBlock(txtSetupInput4, valStr);
            this.UpdateTextBlock(txtInput4Name, valStr);

            //入力５
            if (data[78] == 0)
                valStr = Res2Str("supercooling");
            else
                valStr = Res2Str("door");
            // Code 0 is supercooling and any non-zero value is door. The text is also copied to
            // txtInput5Name, which titles the matching sensing-time dialog.
            this.UpdateTextBlock(txtSetupInput5, valStr);
            this.UpdateTextBlock(txtInput5Name, valStr);
            
            //遮断偏差
            i8Tmp = (sbyte)data[80];
            valStr = string.Format("{0:F1}bar", i8Tmp * 0.1);
            // The cut deviation is a signed byte in tenths of a bar, like the calibration offsets.
            // Example: 0x05 shows 0.5bar.
            this.UpdateTextBlock(txtSetupCutDeviation, valStr);
            
            //圧縮機切り替え
            if (data[82] == 0)
                valStr = Res2Str("sequencial_switching");
            else
                valStr = Res2Str("integral_shift");
            // Code 0 is sequential switching; any non-zero value is shown as integral shift.
            this.UpdateTextBlock(txtSetupSwitching, valStr);
            
            //送風機混合運転開始時間
            if (data[84] == 0)
                valStr = Res2Str("unused");
            else
                valStr = data[84].ToString() + Res2Str("minute");
            // The mixing, ventilation and humidifier times are single bytes in minutes, with 0 as
            // unused. The click handlers allow 1 to 60.
            this.UpdateTextBlock(txtSetupAirBlowerSwitchingTime, valStr);

            //送風機混合運転停止時間
            if (data[86] == 0)
                valStr = Res2Str("unused");
            else
                valStr = data[86].ToString() + Res2Str("minute");
            this.UpdateTextBlock(txtSetupAirBlowerSwitchingStopTime, valStr);
            
            //換気
            if (data[88] == 0)
                valStr = Res2Str("unused");
            else
                valStr =  Res2Str("used");
            // Any non-zero byte counts as used, not only 1.
            this.UpdateTextBlock(txtSetupUseVentilation, valStr);

            //換気運転時間
            if (data[90] == 0)
                valStr = Res2Str("unused");
            else
                valStr = data[90].ToString() + Res2Str("minute");
            this.UpdateTextBlock(txtSetupVentilationRunTime, valStr);

            //換気停止時間
            if (data[92] == 0)
                valStr = Res2Str("unused");
            else
                valStr = data[92].ToString() + Res2Str("minute");
            this.UpdateTextBlock(txtSetupVentilationStopTime, valStr);

            //加湿
            if (data[94] == 0)
                valStr = Res2Str("unused");
            else
                valStr = Res2Str("used");
            this.UpdateTextBlock(txtSetupUseHumi, valStr);

            //加湿運転時間
            if (data[96] == 0)
                valStr = Res2Str("unused");
            else
                valStr = data[96].ToString() + Res2Str("minute");
            this.UpdateTextBlock(txtSetupHumiRunTime, valStr);

            //加湿停止時間
            if (data[98] == 0)
                valStr = Res2Str("unused");
            else
                valStr = data[98].ToString() + Res2Str("minute");
            this.UpdateTextBlock(txtSetupHumiStopTime, valStr);
            #endregion

            #region Power ON/OFF状態
            //強制除霜運転Buttonのデザイン
            SetImagePowerButton(imgPower, data[100], 1);
            SetImageDefrostButton(imgForcedDefrosting, data[100], 2);
            #endregion

            #region 各警報状態
            //各警報表示状態
            SetLEDForWarning(data[102], 1, imgWarnComp);
            SetLEDForWarning(data[102], 2, imgWarnAirBlower);
            SetLEDForWarning(data[102], 4, imgWarnOP);
            SetLEDForWarning(data[102], 8, imgWarnINT);
            SetLEDForWarning(data[102], 16, imgWarnOverCooling);
            SetLEDForWarning(data[102], 32, imgWarnLowPressure);
            SetLEDForWarning(data[102], 64, imgWarnLowPressureSensor);
            SetLEDForWarning(data[102], 128, imgWarnHighPressure);

            SetLEDForWarning(data[101], 1, imgWarnHighPressureSensor);
            SetLEDForWarning(data[101], 2, imgWarnTemperSensor);
            SetLEDForWarning(data[101], 4, imgWarnHighTemper);
            SetLEDForWarning(data[101], 8, imgWarnLowTemper);
            SetLEDForWarning(data[101], 16, imgWarnReverse);
            SetLEDForWarning(data[101], 32, imgWarnLPUnstable);
            #endregion

            #region 機器出力状態
            //各出力状態
            SetLEDForSystem(data[104], 1, imgOutputAirBlower);
            SetLEDForSystem(data[104], 2, imgOutputSV);
            SetLEDForSystem(data[104], 4, imgOutputComp);
            SetLEDForSystem(data[104], 8, imgOutputDefrostHeater);
            SetLEDForSystem(data[104], 16, imgOutputHeater);
            SetLEDForSystem(data[104], 32, imgOutputVentilation);
            SetLEDForSystem(data[104], 64, imgOutputDoorHumi);
            SetLEDForSystem(data[104], 128, imgOutputCondensor1);
            SetLEDForSystem(data[106], 1, imgOutputCondensor2);

            //機器回転アニメーション
            if (((data[104] & 8) > 0) || ((data[104] & 16) > 0))
                UpdateAnimation(this.ani, "Defrost", true);
            else
                UpdateAnimation(this.ani, "Defrost", false);
            
            // The animations follow the output bits of data[104]. Defrost runs while either bit 8
            // or bit 16 is set, the solenoid valve with bit 2, and the compressor and condenser
            // together with bit 4. The pipe runs when bit 2 or bit 4 is set, and the evaporator
            // with bit 1, the same bit as the air-blower LED. Example: data[104]=0x06 runs the
            // valve, compressor, condenser and pipe, but not the evaporator or defrost.
            if ((data[104] & 2) > 0)
                UpdateAnimation(this.ani, "SolenoidValve", true);
            else
                UpdateAnimation(this.ani, "SolenoidValve", false);
            
            if ((data[104] & 4) > 0)
            {
                UpdateAnimation(this.ani, "Compressor", true);
                UpdateAnimation(this.ani, "Condensor", true);
            }
            else 
            {
                UpdateAnimation(this.ani, "Compressor", false);
                UpdateAnimation(this.ani, "Condensor", false);
            }

            if (((data[104] & 2) > 0) || ((data[104] & 4) > 0))
                UpdateAnimation(this.ani, "Pipe", true);
            else
                UpdateAnimation(this.ani, "Pipe", false);

            if ((data[104] & 1) > 0)
                UpdateAnimation(this.ani, "Evaporator", true);
            else
                UpdateAnimation(this.ani, "Evaporator", false);
            #endregion

            #region 運転値データ
            //庫内温度
            iTmp[0] = data[110];
            iTmp[1] = data[109];
            // Room temperature in signed tenths. Example: 0xFF then 0x9C gives -100, shown as
            // -10.0℃.
            siTmp = BitConverter.ToInt16(iTmp, 0);
            valStr = string.Format("{0:F1}℃", siTmp * 0.1);
            this.UpdateTextBlock(txtCurTemper, valStr);

            //高圧値
            if (data[126] > 0)
            {
                // The live pressure is read only when the high-pressure sensor setting (register
                // 261, data[126]) is non-zero. Otherwise the row collapses, and txtCurHighPressure
                // keeps its earlier text out of sight.
                iTmp[0] = data[112];
                iTmp[1] = data[111];
                siTmp = BitConverter.ToInt16(iTmp, 0);
                valStr = string.Format("{0:F1}bar", siTmp * 0.1);
                this.UpdateTextBlock(txtCurHighPressure, valStr);
                //固定制御時 - 制御判断点センサー制御時は表示
                this.ShowSensorRowDefinition(rdfHP, true);
            }
            else
            {
                this.ShowSensorRowDefinition(rdfHP, false);
            }

            //低圧値
            if (data[128] > 0)
            {
                // Same rule for low pressure, gated by the low-pressure sensor setting in register
                // 262 (data[128]).
                iTmp[0] = data[114];
                iTmp[1] = data[113];
                siTmp = BitConverter.ToInt16(iTmp, 0);
                valStr = string.Format("{0:F1}bar", siTmp * 0.1);
                this.UpdateTextBlock(txtCurLowPressure, valStr);
                this.ShowSensorRowDefinition(rdfLP, true);
            }
            else
            {
                this.ShowSensorRowDefinition(rdfLP, false);
            }

            #region 機模擬出力カウではなく、庫内ユニットクーラを本体とした時間積算で変更
            //圧縮機積算
            iTmp[0] = data[116];
            // The run-hour counters are unsigned words in whole hours, so the highest value they
            // can show is 65535.
            iTmp[1] = data[115];
            uiTmp = BitConverter.ToUInt16(iTmp, 0);
            valStr = uiTmp.ToString() + Res2Str("hours");
            this.UpdateTextBlock(txtCompAccumTime, valStr);

            //加熱器積算
            iTmp[0] = data[118];
            iTmp[1] = data[117];
            uiTmp = BitConverter.ToUInt16(iTmp, 0);
            valStr = uiTmp.ToString() + Res2Str("hours");
            this.UpdateTextBlock(txtHeatingAccumTime, valStr);

            //室外機ファン1積算
            iTmp[0] = data[120];
            iTmp[1] = data[119];
            uiTmp = BitConverter.ToUInt16(iTmp, 0);
            valStr = uiTmp.ToString() + Res2Str("hours");
            this.UpdateTextBlock(txtCondensorFan1AccumTime, valStr);

            //室外機ファン2積算
            iTmp[0] = data[122];
            iTmp[1] = data[121];
            uiTmp = BitConverter.ToUInt16(iTmp, 0);
            valStr = uiTmp.ToString() + Res2Str("hours");
            this.UpdateTextBlock(txtCondensorFan2AccumTime, valStr);
            #endregion

            //比例帯計算
            iTmp[0] = data[124];
            iTmp[1] = data[123];
            siTmp = BitConverter.ToInt16(iTmp, 0);
            // Proportion calibration is a signed word in whole percent, with no scaling. Example:
            // 0xFF then 0xF6 shows -10%.
            this.UpdateTextBlock(txtSetupProportionCal, string.Format("{0}%", siTmp));

            //高圧センサー
            if (data[126] > 0)
                this.UpdateTextBlock(txtSetupUseHPSensor, Res2Str("used"));
            else
                this.UpdateTextBlock(txtSetupUseHPSensor, Res2Str("unused"));

            //低圧センサー
            if (data[128] > 0)
                this.UpdateTextBlock(txtSetupUseLPSensor, Res2Str("used"));
            else
                this.UpdateTextBlock(txtSetupUseLPSensor, Res2Str("unused"));

            //リモート停止
            if (data[130] > 0)
            {
                // The timer is enabled when the remote-stop flag in data[130] appears. Later
                // frames that still carry the flag leave the running timer as it is.
                if (tFlickerRemoteStop.IsEnabled == false)
                    tFlickerRemoteStop.IsEnabled = true;
            }
            else
            {
                // Hiding the label after stopping the timer keeps it from staying in the visible
                // half of the blink once the flag clears.
                tFlickerRemoteStop.IsEnabled = false;
                ShowControl(txtRemoteStop, false);
            }

            //パラメーター設定状態
            //[㉒](52) 入力6状態表示 (0:RM   1:デフロ完 2:未初期化)
            if (data[52] == 0)
                valStr = "RM";
            else if (data[52] == 1)
                valStr = Res2Str("defrost");
            else
                valStr = "Unknown";

            // The name label is always RM, whatever the Input 6 setting is; txtSetupInput6 shows
            // the decoded setting. Codes other than 0 and 1 show Unknown.
            this.UpdateTextBlock(txtInput6Name, "RM");
            this.UpdateTextBlock(txtSetupInput6, valStr);

            
            //デフロスティング停止遅延
            uiTmp = Util.CalAddress.mGetConverterAddrToUInt16(data, 282);
            // Registers 282 and 283 are fetched through Util.CalAddress by register number instead
            // of by frame index. A 0 shows the unused text, matching the 0 sentinel their click
            // handlers pass.
            if (uiTmp == 0)
                valStr = Res2Str("unused");
            else
                valStr = string.Format("{0}{1}", uiTmp, Res2Str("sec"));
            this.UpdateTextBlock(txtSetupDefrostingPumpDelay, valStr);

            //比例帯帯内遅延
            uiTmp = Util.CalAddress.mGetConverterAddrToUInt16(data, 283);
            if (uiTmp == 0)
                valStr = Res2Str("unused");
            else
                valStr = string.Format("{0}{1}", uiTmp, Res2Str("sec"));
            this.UpdateTextBlock(txtSetupDefrostingNFuzzyDelay, valStr);
            
            //除霜スケジューラー
            // 現時刻
            if (defrostScheduleWnd != null)
            {
                // Sends the controller's current hour and minute (registers 284 and 285) to the
                // chart, then each of the nine slots. Slot k takes its hour from register 263+k
                // and its minute from register 272+k. Register 207, the defrost time shown in
                // txtSetupDefrostingTime, is shared by every slot. These are the same registers
                // that SetDefrostTimeForDWController writes.
                this.defrostScheduleWnd.scheduleChart.SetCurrentTime(Util.CalAddress.mGetConverterAddrToLowByte(data, 284), Util.CalAddress.mGetConverterAddrToLowByte(data, 285));

                // 室内 １ スケジュール
                this.defrostScheduleWnd.scheduleChart.SetDefrostTime(1, Util.CalAddress.mGetConverterAddrToLowByte(data, 264), Util.CalAddress.mGetConverterAddrToLowByte(data, 273), Util.CalAddress.mGetConverterAddrToUInt16(data, 207));
                this.defrostScheduleWnd.scheduleChart.SetDefrostTime(2, Util.CalAddress.mGetConverterAddrToLowByte(data, 265), Util.CalAddress.mGetConverterAddrToLowByte(data, 274), Util.CalAddress.mGetConverterAddrToUInt16(data, 207));
                this.defrostScheduleWnd.scheduleChart.SetDefrostTime(3, Util.CalAddress.mGetConverterAddrToLowByte(data, 266), Util.CalAddress.mGetConverterAddrToLowByte(data, 275), Util.CalAddress.mGetConverterAddrToUInt16(data, 207));
                this.defrostScheduleWnd.scheduleChart.SetDefrostTime(4, Util.CalAddress.mGetConverterAddrToLowByte(data, 267), Util.CalAddress.mGetConverterAddrToLowByte(data, 276), Util.CalAddress.mGetConverterAddrToUInt16(data, 207));
                this.defrostScheduleWnd.scheduleChart.SetDefrostTime(5, Util.CalAddress.mGetConverterAddrToLowByte(data, 268), Util.CalAddress.mGetConverterAddrToLowByte(data, 277), Util.CalAddress.mGetConverterAddrToUInt16(data, 207));
                this.defrostScheduleWnd.scheduleChart.SetDefrostTime(6, Util.CalAddress.mGetConverterAddrToLowByte(data, 269), Util.CalAddress.mGetConverterAddrToLowByte(data, 278), Util.CalAddress.mGetConverterAddrToUInt16(data, 207));
                this.defrostScheduleWnd.scheduleChart.SetDefrostTime(7, Util.CalAddress.mGetConverterAddrToLowByte(data, 270), Util.CalAddress.mGetConverterAddrToLowByte(data, 279), Util.CalAddress.mGetConverterAddrToUInt16(data, 207));
                this.defrostScheduleWnd.scheduleChart.SetDefrostTime(8, Util.CalAddress.mGetConverterAddrToLowByte(data, 271), Util.CalAddress.mGetConverterAddrToLowByte(data, 280), Util.CalAddress.mGetConverterAddrToUInt16(data, 207));
                this.defrostScheduleWnd.scheduleChart.SetDefrostTime(9, Util.CalAddress.mGetConverterAddrToLowByte(data, 272), Util.CalAddress.mGetConverterAddrToLowByte(data, 281), Util.CalAddress.mGetConverterAddrToUInt16(data, 207));
            }

            #endregion
        }

        #region Setup内容
        /// <summary>
        /// The setting handlers share one shape. They build a localised range guide, then pass the
        /// dialog helper the title, the current display text, the unit, the register number, a
        /// scale and the limits. The scale is 10 for values that UpdateUI shows in tenths and 1 for
        /// whole units. Here -40 to 40 with scale 10 corresponds to the raw range -400 to 400.
        /// </summary>
        private void btnSetupTemper_Click(object sender, RoutedEventArgs e)
        {
            string strGuide = string.Format("{0}: -40.0~40.0℃", Res2Str("range"));

            SetupControllerValue(Res2Str("set_temp"), txtSetupTemper.Text, "℃",
                                 200, 10, strGuide, -40, 40);
        }
        private void btnSetupCoolingDeviation_Click(object sender, RoutedEventArgs e)
        {
            // Scale 10 matches the 0.1 factor UpdateUI applies to the cooling deviation byte.
            string strGuide = string.Format("{0}: 0.1~9.9℃", Res2Str("range"));

            SetupControllerValue(Res2Str("cooling_dev"), txtSetupCoolingDeviation.Text, "℃",
                                 201, 10, strGuide, 0.1, 9.9);
        }
        /// <summary>
        /// Only the RKUC110RV321001 key gets the variant with a sentinel of 0 and the unused text,
        /// matching how UpdateUI shows this field for that key. The last argument tells the helper
        /// whether recent_data[2] currently holds 0.
        /// </summary>
        private void btnSetupHeatingDeviation_Click(object sender, RoutedEventArgs e)
        {
            string strGuide;

            if (controller.ProtocolKey.Equals("RKUC110RV321001"))
            {
                strGuide = string.Format("{0}: 0.1~9.9℃", Res2Str("range"));

                //加熱偏差最小値が変更してもしなくてもUI - RV320001の場合1.0 - RV321001の場合0.1
                SetupControllerValue_SingleMatchedValue(Res2Str("heating_dev"), txtSetupHeatingDeviation.Text, "℃",
                                         202, 10, strGuide, 0.1, 9.9, true, 0, Res2Str("unused"), (controller.recent_data[2] == 0));
            }
            else
            {
                strGuide = string.Format("{0}: 0.1~9.9℃", Res2Str("range"));

                SetupControllerValue(Res2Str("heating_dev"), txtSetupHeatingDeviation.Text, "℃",
                                     202, 10, strGuide, 0.1, 9.9);
            }
        }
        /// <summary>
        /// The RV320001 and RV321001 keys allow up to 50.0bar; any other key is limited to 30.0bar.
        /// Both use register 203 with scale 10.
        /// </summary>
        private void btnSetupHighPressure_Click(object sender, RoutedEventArgs e)
        {
            string strGuide;

            if (controller.ProtocolKey.Equals("RKUC110RV320001") || controller.ProtocolKey.Equals("RKUC110RV321001"))
            {
                strGuide = string.Format("{0}: 10.0~50.0bar", Res2Str("range"));

                ParameterSetupControllerValue(controller, Res2Str("set_hp"), txtSetupHighPressure.Text, "bar",
                                              203, 10, strGuide, 10, 50);
            }
            else
            {
                strGuide = string.Format("{0}: 10.0~30.0bar", Res2Str("range"));

                ParameterSetupControllerValue(controller, Res2Str("set_hp"), txtSetupHighPressure.Text, "bar",
                                              203, 10, strGuide, 10, 30);
            }
        }
        private void btnSetupDeviation_Click(object sender, RoutedEventArgs e)
        {
            string strGuide = string.Format("{0}: 0.1~9.9bar", Res2Str("range"));

            ParameterSetupControllerValue(controller, Res2Str("set_dev"), txtSetupDeviation.Text, "bar",
                                          204, 10, strGuide, 0.1, 9.9);
        }
        private void btnSetupCutLowPressure_Click(object sender, RoutedEventArgs e)
        {
            string strGuide = string.Format("{0}: -1.0~10.0bar", Res2Str("range"));
            
            // The sentinel -11 and the unused text match how UpdateUI shows register 205. The last
            // argument reports whether recent_data[5] currently equals -11, one step below the
            // -1.0bar limit.
            SetupControllerValue_SingleMatchedValue(Res2Str("lp_cut"), txtSetupCutLowPressure.Text, "bar",
                                     205, 10, strGuide, -1, 10, true, -11, Res2Str("unused"), (controller.recent_data[5] == -11));
        }
        private void btnSetupDefrostingCycle_Click(object sender, RoutedEventArgs e)
        {
            string strGuide = string.Format("{0}: 1~9{1}", Res2Str("range"), Res2Str("count"));

            // Passes false for the flag that the handlers with an unused display set to true, with
            // 0 as the sentinel. UpdateUI shows this count as a plain number and never as unused.
            SetupControllerValue_SingleMatchedValue(Res2Str("set_defrost"), txtSetupDefrostingCycle.Text, Res2Str("count"),
                                     206, 1, strGuide, 1, 9, false, 0, Res2Str("unused"), (controller.recent_data[6] == 0));
        }
        private void btnSetupDefrostingTime_Click(object sender, RoutedEventArgs e)
        {
            // Whole minutes with scale 1, the same units UpdateUI shows for register 207.
            string strGuide = string.Format("{0}: 1~360{1}", Res2Str("range"), Res2Str("minute")); 

            SetupControllerValue(Res2Str("defrost_time"), txtSetupDefrostingTime.Text, Res2Str("minute"),
                                 207, 1, strGuide, 1, 360);
        }
        /// <summary>
        /// List handlers pass the raw current code, here recent_data[8], and the code-to-text
        /// pairs. These codes are the same 0 to 3 that UpdateUI decodes from data[20].
        /// </summary>
        private void btnSetupDefrostingType_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems listValues = new ListValueItems();
            listValues.Add(0, Res2Str("natural"));
            listValues.Add(1, Res2Str("heater"));
            listValues.Add(2, Res2Str("hotgas"));
            listValues.Add(3, Res2Str("comp_run_time"));

            SetupControllerListValue(Res2Str("defrost_type"), controller.recent_data[8],
                                     208, false, listValues);
            
        }
        private void btnSetupDefrostingNCoolingDelay_Click(object sender, RoutedEventArgs e)
        {
            // Scale 1, because UpdateUI shows this delay in whole seconds. The lower limit of 0 is
            // allowed, and no unused sentinel is passed.
            string strGuide = string.Format("{0}: 0~600{1}", Res2Str("range"), Res2Str("sec")); 

            SetupControllerValue(Res2Str("cooling_delay_after_defrost"), txtSetupDefrostingNCoolingDelay.Text, Res2Str("sec"),
                                 209, 1, strGuide, 0, 600);
        }
        private void btnSetupDefrostingNAirBlowDelay_Click(object sender, RoutedEventArgs e)
        {
            string strGuide = string.Format("{0}: 0~600{1}", Res2Str("range"), Res2Str("sec")); 

            SetupControllerValue(Res2Str("airblow_delay_after_defrost"), txtSetupDefrostingNAirBlowDelay.Text, Res2Str("sec"),
                                 210, 1, strGuide, 0, 600);
        }
        /// <summary>
        /// The calibration handlers use -9.9 to 9.9 with scale 10, which stays inside the -12.8 to
        /// 12.7 that UpdateUI can show from one signed byte.
        /// </summary>
        private void btnSetupTemperCal_Click(object sender, RoutedEventArgs e)
        {
            string strGuide = string.Format("{0}: -9.9~9.9℃", Res2Str("range")); 

            ParameterSetupControllerValue(controller, Res2Str("temper_cal"), txtSetupTemperCal.Text, "℃",
                                          211, 10, strGuide, -9.9, 9.9);

        }
        private void btnSetupHPCal_Click(object sender, RoutedEventArgs e)
        {
            string strGuide = string.Format("{0}: -9.9~9.9bar", Res2Str("range")); 

            ParameterSetupControllerValue(controller, Res2Str("hp_cal"), txtSetupHPCal.Text, "bar",
                                          212, 10, strGuide, -9.9, 9.9);

        }
        private void btnSetupLowPressureCal_Click(object sender, RoutedEventArgs e)
        {
            string strGuide = string.Format("{0}: -9.9~9.9bar", Res2Str("range")); 

            ParameterSetupControllerValue(controller, Res2Str("lp_cal"), txtSetupLowPressureCal.Text, "bar",
                                          213, 10, strGuide, -9.9, 9.9);
        }
        private void btnSetupReturnPowerCut_Click(object sender, RoutedEventArgs e)
        {
            string strGuide = string.Format("{0}: 1~100{1}", Res2Str("range"), Res2Str("sec")); 

            // A sentinel of 0 with the unused text matches UpdateUI's display of data[32]; the
            // last argument checks recent_data[14] for 0.
            SetupControllerValue_SingleMatchedValue(Res2Str("outage_recovery"), txtSetupReturnPowerCut.Text, Res2Str("sec"),
                                     214, 1, strGuide, 1, 100, true, 0, Res2Str("unused"), (controller.recent_data[14] == 0));
        }
        private void btnSetupStopDelay_Click(object sender, RoutedEventArgs e)
        {
            string strGuide = string.Format("{0}: 1~100{1}", Res2Str("range"), Res2Str("sec")); 

            SetupControllerValue_SingleMatchedValue(Res2Str("stop_delay"), txtSetupStopDelay.Text, Res2Str("sec"),
                                     215, 1, strGuide, 1, 100, true, 0, Res2Str("unused"), (controller.recent_data[15] == 0));
        }
        private void btnSetupLPUrgent_Click(object sender, RoutedEventArgs e)
        {
            string strGuide = string.Format("{0}: -1.0~35.0bar", Res2Str("range"));

            // Low-pressure alarm: -1.0 to 35.0bar with the -11 sentinel, read back from
            // recent_data[16] for register 216.
            SetupControllerValue_SingleMatchedValue(Res2Str("lp_alarm"), txtSetupLPUrgent.Text, "bar",
                                     216, 10, strGuide, -1, 35, true, -11, Res2Str("unused"), (controller.recent_data[16] == -11));
         }
        private void btnSetupLPUrgentDelay_Click(object sender, RoutedEventArgs e)
        {
            string strGuide = string.Format("{0}: 0~600{1}", Res2Str("range"), Res2Str("sec"));

            ParameterSetupControllerValue(controller, Res2Str("lp_alarm_delay"), txtSetupLPUrgentDelay.Text, Res2Str("sec"),
                                          217, 1, strGuide, 0, 600);
        }
        /// <summary>
        /// The high-pressure alarm range widens to 50.0bar for the RV320001 and RV321001 keys, like
        /// the set point. Both branches keep the -11 unused marker.
        /// </summary>
        private void btnSetupHPUrgent_Click(object sender, RoutedEventArgs e)
        {
            string strGuide;

            if (controller.ProtocolKey.Equals("RKUC110RV320001") || controller.ProtocolKey.Equals("RKUC110RV321001"))
            {
                strGuide = string.Format("{0}: -1.0~50.0bar", Res2Str("range"));

                SetupControllerValue_SingleMatchedValue(Res2Str("hp_alarm"), txtSetupHPUrgent.Text, "bar",
                                         218, 10, strGuide, -1, 50, true, -11, Res2Str("unused"), (controller.recent_data[18] == -11));
            }
            else
            {
                strGuide = string.Format("{0}: -1.0~35.0bar", Res2Str("range"));

                SetupControllerValue_SingleMatchedValue(Res2Str("hp_alarm"), txtSetupHPUrgent.Text, "bar",
                                         218, 10, strGuide, -1, 35, true, -11, Res2Str("unused"), (controller.recent_data[18] == -11));
            }
        }
        private void btnSetupLPUnstableCount_Click(object sender, RoutedEventArgs e)
        {
            string strGuide = string.Format("{0}: 1~20{1}", Res2Str("range"), Res2Str("count"));

            // A sentinel of 0 matches UpdateUI showing data[42]=0 as unused.
            SetupControllerValue_SingleMatchedValue(Res2Str("lp_unstable"), txtSetupLPUnstableCount.Text, Res2Str("count"),
                                     219, 1, strGuide, 1, 20, true, 0, Res2Str("unused"), (controller.recent_data[19]==0));
        }
        /// <summary>
        /// Codes 1 and 2 are step counts and 3 is proportional, the same split UpdateUI makes at
        /// the value 2.
        /// </summary>
        private void btnSetupStep_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems listValues = new ListValueItems();
            listValues.Add(1, Res2Str("step1"));
            listValues.Add(2, Res2Str("step2"));
            listValues.Add(3, Res2Str("proportion"));

            SetupControllerListValue(Res2Str("step"), controller.recent_data[20],
                                     220, true, listValues);


        }
        private void btnSetupAirBlowType_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems listValues = new ListValueItems();
            listValues.Add(0, Res2Str("manual"));
            listValues.Add(1, Res2Str("auto"));
            listValues.Add(2, Res2Str("mixing"));

            // Codes 0, 1 and 2 match the manual, auto and mixing texts UpdateUI shows for
            // data[46].
            SetupControllerListValue(Res2Str("airblow_type"), controller.recent_data[21],
                                     221, false, listValues);
        }
        private void btnSetupCompDriveTime_Click(object sender, RoutedEventArgs e)
        {
            string strGuide = string.Format("{0}: 1~100{1}", Res2Str("range"), Res2Str("sec")); 

            SetupControllerValue_SingleMatchedValue(Res2Str("comp_start_delay"), txtSetupCompDriveTime.Text, Res2Str("sec"),
                                     222, 1, strGuide, 1, 100, true, 0, Res2Str("unused"), (controller.recent_data[22] == 0));
        }
        private void btnSetupCompStopTime_Click(object sender, RoutedEventArgs e)
        {
            string strGuide = string.Format("{0}: 1~600{1}", Res2Str("range"), Res2Str("sec")); 

            // Unlike the one-byte delays, register 223 is a full word, so the 600-second upper
            // limit fits.
            SetupControllerValue_SingleMatchedValue(Res2Str("pump_down"), txtSetupCompStopTime.Text, Res2Str("sec"),
                                     223, 1, strGuide, 1, 600, true, 0, Res2Str("unused"), (controller.recent_data[23] == 0));
        }
        /// <summary>
        /// Codes 0 and 1 match UpdateUI's decoding of Input 6 from data[52].
        /// </summary>
        private void btnSetupInput6_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems listValues = new ListValueItems();
            listValues.Add(0, "RM");
            listValues.Add(1, Res2Str("defrost"));

            SetupControllerListValue(Res2Str("input_6"), controller.recent_data[24],
                                     224, true, listValues);
        }
        private void btnSetupHighTemperUrgent_Click(object sender, RoutedEventArgs e)
        {
            string strGuide = string.Format("{0}: -40.0~60.0℃", Res2Str("range")); 

            // The -411 sentinel matches UpdateUI; the limits are -40 to 60 with scale 10.
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_high_temper"), txtSetupHighTemperUrgent.Text, "℃",
                                     226, 10, strGuide, -40, 60, true, -411, Res2Str("unused"), (controller.recent_data[26] == -411));
        }
        private void btnSetupLowTemperUrgent_Click(object sender, RoutedEventArgs e)
        {
            string strGuide = string.Format("{0}: -40.0~60.0℃", Res2Str("range")); 

            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_low_temper"), txtSetupLowTemperUrgent.Text, "℃",
                                     227, 10, strGuide, -40, 60, true, -411, Res2Str("unused"), (controller.recent_data[27] == -411));
        }
        private void btnSetupAirBlowAlarmTime_Click(object sender, RoutedEventArgs e)
        {
            string strGuide = string.Format("{0}: 1~360{1}", Res2Str("range"), Res2Str("sec")); 

            // The alarm judgement times all take 1 to 360 seconds, with 0 as the unused sentinel,
            // read from recent_data[30] to recent_data[35] for registers 230 to 235.
            SetupControllerValue_SingleMatchedValue(Res2Str("air_blow_alarm_time"), txtSetupAirBlowAlarmTime.Text, Res2Str("sec"),
                                     230, 1, strGuide, 1, 360, true, 0, Res2Str("unused"), (controller.recent_data[30]==0));
        }
        private void btnSetupCompAlarmTime_Click(object sender, RoutedEventArgs e)
        {
            string strGuide = string.Format("{0}: 1~360{1}", Res2Str("range"), Res2Str("sec")); 

            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_time_comp"), txtSetupCompAlarmTime.Text, Res2Str("sec"),
                                     231, 1, strGuide, 1, 360, true, 0, Res2Str("unused"), (controller.recent_data[31]==0));
        }
        private void btnSetupINTAlarmTime_Click(object sender, RoutedEventArgs e)
        {
            string strGuide = string.Format("{0}: 1~360{1}", Res2Str("range"), Res2Str("sec")); 

            SetupControllerValue_SingleMatchedValue(Res2Str("int_alarm_time"), txtSetupINTAlarmTime.Text, Res2Str("sec"),
                                     232, 1, strGuide, 1, 360, true, 0, Res2Str("unused"), (controller.recent_data[32]==0));
        }
        private void btnSetupOPReverseSensingTime_Click(object sender, RoutedEventArgs e)
        {
            string strGuide = string.Format("{0}: 1~360{1}", Res2Str("range"), Res2Str("sec"));

            // The dialog title comes from txtInput4Name, which UpdateUI fills with OP or the rp
            // text, so the title follows the current Input 4 setting.
            SetupControllerValue_SingleMatchedValue(txtInput4Name.Text, txtSetupOPReverseSensingTime.Text, Res2Str("sec"),
                                     233, 1, strGuide, 1, 360, true, 0, Res2Str("unused"), (controller.recent_data[33] == 0));
        }
        private void btnSetupOverCoolingDoorSensingTime_Click(object sender, RoutedEventArgs e)
        {
            string strGuide = string.Format("{0}: 1~360{1}", Res2Str("range"), Res2Str("sec"));

            // The title comes from txtInput5Name, so it reads supercooling or door according to
            // the current Input 5 setting.
            SetupControllerValue_SingleMatchedValue(txtInput5Name.Text, txtSetupOverCoolingDoorSensingTime.Text, Res2Str("sec"),
                                     234, 1, strGuide, 1, 360, true, 0, Res2Str("unused"), (controller.recent_data[34] == 0));

        }
        private void btnSetupRMAlarmTime_Click(object sender, RoutedEventArgs e)
        {
            string strGuide = string.Format("{0}: 1~360{1}", Res2Str("range"), Res2Str("sec"));

            // UpdateUI always sets txtInput6Name to RM, so this title does not change with the
            // Input 6 setting.
            SetupControllerValue_SingleMatchedValue(txtInput6Name.Text, txtSetupRMAlarmTime.Text, Res2Str("sec"),
                                     235, 1, strGuide, 1, 360, true, 0, Res2Str("unused"), (controller.recent_data[35] == 0));
        }
        private void btnSetupInput4_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems listValues = new ListValueItems();
            listValues.Add(0, "OP");
            listValues.Add(1, Res2Str("rp"));

            // Codes 0 and 1 match the OP and rp texts that UpdateUI shows for data[76].
            SetupControllerListValue(Res2Str("input_4"), controller.recent_data[36],
                                     236, true, listValues);
        }
        private void btnSetupInput5_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems listValues = new ListValueItems();
            listValues.Add(0, Res2Str("supercooling"));
            listValues.Add(1, Res2Str("door"));

            SetupControllerListValue(Res2Str("input_5"), controller.recent_data[37],
                                     237, true, listValues);
        }
        private void btnSetupCutDeviation_Click(object sender, RoutedEventArgs e)
        {
            string strGuide = string.Format("{0}: 0.1~9.9bar", Res2Str("range")); 

            ParameterSetupControllerValue(controller, Res2Str("cut_dev"), txtSetupCutDeviation.Text, "bar",
                                          238, 10, strGuide, 0.1, 9.9);

        }
        private void btnSetupSwitching_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems listValues = new ListValueItems();
            listValues.Add(0, Res2Str("sequencial_switching"));
            listValues.Add(1, Res2Str("integral_shift"));

            SetupControllerListValue(Res2Str("switching_op"), controller.recent_data[39],
                                     239, true, listValues);
        }
        private void btnSetupAirBlowerSwitchingTime_Click(object sender, RoutedEventArgs e)
        {
            string strGuide = string.Format("{0}: 1~60{1}", Res2Str("range"), Res2Str("minute")); 

            // The mixing, ventilation and humidifier time handlers pass false for the flag, with 0
            // as the sentinel, and allow 1 to 60 minutes.
            SetupControllerValue_SingleMatchedValue(Res2Str("air_blower_mixing_start_time"), txtSetupAirBlowerSwitchingTime.Text, Res2Str("minute"),
                                     240, 1, strGuide, 1, 60, false, 0, Res2Str("unused"), (controller.recent_data[40] == 0));
                    
        }
        private void btnSetupAirBlowerSwitchingStopTime_Click(object sender, RoutedEventArgs e)
        {
            string strGuide = string.Format("{0}: 1~60{1}", Res2Str("range"), Res2Str("minute")); 

            SetupControllerValue_SingleMatchedValue(Res2Str("air_blower_mixing_stop_time"), txtSetupAirBlowerSwitchingStopTime.Text, Res2Str("minute"),
                                     241, 1, strGuide, 1, 60, false, 0, Res2Str("unused"), (controller.recent_data[41] == 0));
        }
        private void btnSetupUseVentilation_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems listValues = new ListValueItems();
            listValues.Add(0, Res2Str("unused"));
            listValues.Add(1, Res2Str("used")); 

            // Codes 0 and 1 match UpdateUI, which treats any non-zero data[88] as used.
            SetupControllerListValue(Res2Str("enable_ventilation"), controller.recent_data[42],
                                     242, false, listValues);
        }
        private void btnSetupVentilationRunTime_Click(object sender, RoutedEventArgs e)
        {
            string strGuide = string.Format("{0}: 1~60{1}", Res2Str("range"), Res2Str("minute")); 

            SetupControllerValue_SingleMatchedValue(Res2Str("ventilation_run_time"), txtSetupVentilationRunTime.Text, Res2Str("minute"),
                                     243, 1, strGuide, 1, 60, false, 0, Res2Str("unused"), (controller.recent_data[43] == 0));
        }
        private void btnSetupVentilationStopTime_Click(object sender, RoutedEventArgs e)
        {
            string strGuide = string.Format("{0}: 1~60{1}", Res2Str("range"), Res2Str("minute")); 

            SetupControllerValue_SingleMatchedValue(Res2Str("ventilation_stop_time"), txtSetupVentilationStopTime.Text, Res2Str("minute"),
                                     244, 1, strGuide, 1, 60, false, 0, Res2Str("unused"), (controller.recent_data[44] == 0));
        }
        private void btnSetupUseHumi_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems listValues = new ListValueItems();
            listValues.Add(0, Res2Str("unused"));
            listValues.Add(1, Res2Str("used"));

            SetupControllerListValue(Res2Str("enable_humidify"), controller.recent_data[45],
                                     245, false, listValues);
        }
        private void btnSetupHumiRunTime_Click(object sender, RoutedEventArgs e)
        {
            string strGuide = string.Format("{0}: 1~60{1}", Res2Str("range"), Res2Str("minute")); 

            SetupControllerValue_SingleMatchedValue(Res2Str("humidify_run_time"), txtSetupHumiRunTime.Text, Res2Str("minute"),
                                     246, 1, strGuide, 1, 60, false, 0, Res2Str("unused"), (controller.recent_data[46] == 0));
        }
        private void btnSetupHumiStopTime_Click(object sender, RoutedEventArgs e)
        {
            string strGuide = string.Format("{0}: 1~60{1}", Res2Str("range"), Res2Str("minute")); 

            SetupControllerValue_SingleMatchedValue(Res2Str("humidify_stop_time"), txtSetupHumiStopTime.Text, Res2Str("minute"),
                                     247, 1, strGuide, 1, 60, false, 0, Res2Str("unused"), (controller.recent_data[47] == 0));
        }
        private void btnSetupProportionCal_Click(object sender, RoutedEventArgs e)
        {
            string strGuide = string.Format("{0}: -50~50%", Res2Str("range")); 

            // Register 260 (data[123] and data[124]) uses scale 1 and a percent unit, the only
            // setting here shown with %.
            ParameterSetupControllerValue(controller, Res2Str("proportion_cal"), txtSetupProportionCal.Text, "%",
                                          260, 1, strGuide, -50, 50);

        }
        /// <summary>
        /// The sensor enable settings also decide whether UpdateUI shows the live pressure rows.
        /// </summary>
        private void btnSetupUseHPSensor_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems listValues = new ListValueItems();
            listValues.Add(0, Res2Str("unused"));
            listValues.Add(1, Res2Str("used"));

            SetupControllerListValue(Res2Str("hp_sensor"), controller.recent_data[61],
                                     261, true, listValues);
        }
        private void btnSetupUseLPSensor_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems listValues = new ListValueItems();
            listValues.Add(0, Res2Str("unused"));
            listValues.Add(1, Res2Str("used"));

            SetupControllerListValue(Res2Str("lp_sensor"), controller.recent_data[62],
                                     262, true, listValues);
        }
        #endregion

        #region 機器操作

        /// <summary>
        /// A view built without a controller shows an error instead of sending anything.
        /// </summary>
        private void imgPower_MouseUp(object sender, MouseButtonEventArgs e)
        {
            if (this.controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"),
                                MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }

            // Sends register 248 with its current raw word and bit value 1, the bit UpdateUI uses
            // for the power image. The cast keeps the low 16 bits of the stored value.
            SetupChangePowerValue(248, (ushort)controller.recent_data[48], 1);
        }

        private void imgForcedDefrosting_MouseUp(object sender, MouseButtonEventArgs e)
        {
            if (this.controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"),
                                MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }

            // Same register 248 and same current word as the power button, but with bit value 2,
            // the bit UpdateUI reads for the forced-defrost image.
            SetupChangeDefrostValue(248, (ushort)controller.recent_data[48], 2);
        }


        private void btnSetupDefrostingSchedule_Click(object sender, RoutedEventArgs e)
        {
            // The schedule cannot be edited while controller.IsRunning is true; the user gets an
            // error and no dialog opens.
            if (controller.IsRunning == true)
            {
                MessageBox.Show(Res2Str("cant_change_on_running"), Res2Str("error"),
                                MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }

            // A new dialog is made each time. The field is set before ShowDialog so that UpdateUI
            // can feed the chart while it is open, and is set back to null after ShowDialog
            // returns so that frames stop going to a closed window.
            this.defrostScheduleWnd = new SetupWindows.ScheduleChartWnd();
            // Nine slots only, matching the nine hour/minute register pairs used in UpdateUI and
            // SetDefrostTimeForDWController.
            this.defrostScheduleWnd.scheduleChart.IsUsedSchedule10 = false;
            this.defrostScheduleWnd.scheduleChart.eqpNo = 0;

            //デフロスティングタイム設定時に使用する
            this.defrostScheduleWnd.scheduleChart.converterID = controller.ConverterID;
            this.defrostScheduleWnd.scheduleChart.controllerID = controller.ID;

            this.defrostScheduleWnd.scheduleChart.SetControllerName(controller.Name);
            // Edits made in the chart reach the controller through ChangeDefrostTime. Each new
            // dialog gets its own subscription.
            this.defrostScheduleWnd.scheduleChart.SetDefrostTimeForDWControllerHandler += new ScheduleChartControl.SetDefrostTimeForDWControllerDelegate(ChangeDefrostTime);
            // Owner is set so that the modal dialog sits over the application's main window.
            this.defrostScheduleWnd.Owner = XProtocolManager.Instance().Owner;
            this.defrostScheduleWnd.ShowDialog();

            this.defrostScheduleWnd = null;
        }

        /// <summary>
        /// Buffer layout read here: bytes 0 and 1 hold the converter id in machine byte order (no
        /// swap, unlike the frame in UpdateUI); byte 2 is the controller id, 3 the equipment
        /// number, 4 the slot 1 to 9, 5 the hour and 6 the minute. The buffer needs at least seven
        /// bytes.
        /// </summary>
        private void ChangeDefrostTime(byte[] buffer)
        {
            UInt16 converter_id = 0;
            Byte controller_id = 0;
            Byte eqp_no = 0;
            Byte count = 0;
            Byte hour = 0;
            Byte minute = 0;

            converter_id = BitConverter.ToUInt16(buffer, 0);
            controller_id = buffer[2];
            eqp_no = buffer[3];
            count = buffer[4];
            hour = buffer[5];
            minute = buffer[6];

            // offset 264 ~ 272 : defrost time 
            // offset 273 ~ 281 : defrost minute time
            this.SetDefrostTimeForDWController(converter_id, controller_id, eqp_no, count, hour, minute);
        }

        /// <summary>
        /// Slot k maps to hour register 263+k and minute register 272+k. Example: count 3, hour 6
        /// and minute 30 write 6 to register 266 and 30 to register 275. Nothing is sent when
        /// controller is null. Exceptions are logged with a stack trace and not rethrown.
        /// </summary>
        public void SetDefrostTimeForDWController(ushort converter_id, byte controller_id, byte eqpNo, byte count, byte hour, byte minute)
        {
            try
            {
                if (controller != null)
                {
                    ushort offsetAddrDefrostTime = 0;
                    ushort offsetAddrDefrostMinTime = 0;

                    switch (count)
                    {
                        case 1:
                            offsetAddrDefrostTime = 264;
                            offsetAddrDefrostMinTime = 273;
                            break;
                        case 2:
                            offsetAddrDefrostTime = 265;
                            offsetAddrDefrostMinTime = 274;
                            break;
                        case 3:
                            offsetAddrDefrostTime = 266;
                            offsetAddrDefrostMinTime = 275;
                            break;
                        case 4:
                            offsetAddrDefrostTime = 267;
                            offsetAddrDefrostMinTime = 276;
                            break;
                        case 5:
                            offsetAddrDefrostTime = 268;
                            offsetAddrDefrostMinTime = 277;
                            break;
                        case 6:
                            offsetAddrDefrostTime = 269;
                            offsetAddrDefrostMinTime = 278;
                            break;
                        case 7:
                            offsetAddrDefrostTime = 270;
                            offsetAddrDefrostMinTime = 279;
                            break;
                        case 8:
                            offsetAddrDefrostTime = 271;
                            offsetAddrDefrostMinTime = 280;
                            break;
                        case 9:
                            offsetAddrDefrostTime = 272;
                            offsetAddrDefrostMinTime = 281;
                            break;
                    }

                    // The localised text is formatted with the slot, hour and minute, in that
                    // order.
                    string sDesc = string.Format(Res2Str("change_defrost_time"), count, hour, minute);

                    // The hour write goes first and has no description; only the minute write
                    // carries the formatted text.
                    this.SetValueForController(offsetAddrDefrostTime, hour);
                    this.SetValueForController(offsetAddrDefrostMinTime, minute, sDesc);
                }
            }
            catch (Exception ex)
            {
                Util.Logging.PrintLog("DV_Rack110UC110RV21::SetDefrostTimeForDWController() : " +
                                     ex.Message + "\n" + ex.StackTrace);
            }
        }

        /// <summary>
        /// Registers 282 and 283 are checked against recent_data[82] and recent_data[83] with a
        /// sentinel of 0 and the flag false, and allow 1 to 999 seconds.
        /// </summary>
        private void btnSetupDefrostingPumpDelay_Click(object sender, RoutedEventArgs e)
        {
            string strGuide = string.Format("{0}: 1~999{1}", Res2Str("range"), Res2Str("sec")); 

            SetupControllerValue_SingleMatchedValue(Res2Str("pump_delay"), txtSetupDefrostingPumpDelay.Text, Res2Str("sec"),
                                     282, 1, strGuide, 1, 999, false, 0, Res2Str("unused"), (controller.recent_data[82] == 0));
        }

        private void btnSetupDefrostingNFuzzyDelay_Click(object sender, RoutedEventArgs e)
        {
            string strGuide = string.Format("{0}: 1~999{1}", Res2Str("range"), Res2Str("sec")); 

            SetupControllerValue_SingleMatchedValue(Res2Str("fuzzy_delay"), txtSetupDefrostingNFuzzyDelay.Text, Res2Str("sec"),
                                     283, 1, strGuide, 1, 999, false, 0, Res2Str("unused"), (controller.recent_data[83] == 0));
        }

        #endregion

        #region Common APIs
        /// <summary>
        /// Returns the view to a blank state. The animation is switched off, and every warning and
        /// output LED that UpdateUI drives is set through SetLEDForSystem with value 0 and mask 0.
        /// The texts listed below are emptied, and both buttons are drawn from a zero state word.
        /// </summary>
        public override void InitializeUI()
        {
            RunAnimation(this.ani, false);
            SetLEDForSystem(0, 0, imgWarnComp);
            SetLEDForSystem(0, 0, imgWarnAirBlower);
            SetLEDForSystem(0, 0, imgWarnOP);
            SetLEDForSystem(0, 0, imgWarnINT);
            SetLEDForSystem(0, 0, imgWarnOverCooling);
            SetLEDForSystem(0, 0, imgWarnLowPressure);
            SetLEDForSystem(0, 0, imgWarnLowPressureSensor);
            SetLEDForSystem(0, 0, imgWarnHighPressure);
            SetLEDForSystem(0, 0, imgWarnHighPressureSensor);
            SetLEDForSystem(0, 0, imgWarnTemperSensor);
            SetLEDForSystem(0, 0, imgWarnHighTemper);
            SetLEDForSystem(0, 0, imgWarnLowTemper);
            SetLEDForSystem(0, 0, imgWarnReverse);
            SetLEDForSystem(0, 0, imgWarnLPUnstable);

            SetLEDForSystem(0, 0, imgOutputAirBlower);
            SetLEDForSystem(0, 0, imgOutputSV);
            SetLEDForSystem(0, 0, imgOutputComp);
            SetLEDForSystem(0, 0, imgOutputDefrostHeater);
            SetLEDForSystem(0, 0, imgOutputHeater);
            SetLEDForSystem(0, 0, imgOutputVentilation);
            SetLEDForSystem(0, 0, imgOutputCondensor1);
            SetLEDForSystem(0, 0, imgOutputCondensor2);
            SetLEDForSystem(0, 0, imgOutputDoorHumi);

            // The run-hour and live value texts are cleared as well as the settings, so no value
            // from an earlier frame stays on screen.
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
            UpdateTextBlock(txtSetupDefrostingCycle, "");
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

            // A state word of 0 with mask 0 draws the power and defrost buttons without any bit
            // set.
            SetImagePowerButton(imgPower, 0, 0);
            SetImageDefrostButton(imgForcedDefrosting, 0, 0);
        }
        #endregion
    }
}
