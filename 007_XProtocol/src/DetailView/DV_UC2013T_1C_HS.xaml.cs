/*
 * Shows one controller's live status and settings in a WPF detail view, and lets the user change
 * those settings. UpdateUI decodes fixed byte offsets of a raw status frame into text blocks, LED
 * images and named animation parts, then passes the current temperature and humidity to
 * UpdateRealtimeGraph. That method queues UpdateRealtimeGraphCall on the plotter's dispatcher,
 * which appends one point to each of two observable collections and trims points older than the
 * configured width. The click and mouse-up handlers pass a label, the displayed text, a unit, a
 * register number less one, a scale and limits to base-class setup helpers, reading current raw
 * values from controller.recent_data. Init must run after InitializeComponent because it uses
 * realtimePlotter and dateAxis from the XAML.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Microsoft.Research.DynamicDataDisplay;
using Microsoft.Research.DynamicDataDisplay.DataSources;
using System.Collections.ObjectModel;
using Common;
using Util;

namespace XProtocol.DetailView
{
	public partial class DV_UC2013T_1C_HS : BaseDetailView
	{
        /// <summary>
        /// Its signature matches UpdateRealtimeGraphCall, so that method can be queued through
        /// Dispatcher.BeginInvoke with the two values as arguments.
        /// </summary>
        private delegate void UpdateRealtimGraphDelegate(double value1, double value2);	

        /// <summary>
        /// Holds the temperature points for the first line graph. In this class only
        /// UpdateRealtimeGraphCall adds to it or removes from it, and that runs on the plotter's
        /// dispatcher.
        /// </summary>
        private ObservableCollection<RealtimeGraphItem> rtgraph_col1;
        /// <summary>
        /// Holds the humidity points for the second line graph. It stays in step with rtgraph_col1
        /// because each update appends one item to both with the same timestamp.
        /// </summary>
        private ObservableCollection<RealtimeGraphItem> rtgraph_col2;
        /// <summary>
        /// Holds the line colours for the two graphs, indexed the same way as the two collections;
        /// Init fills it.
        /// </summary>
        private Color[] rt_colors = null;

		/// <summary>
		/// This constructor leaves controller unset, so the power and defrost handlers take their
		/// error-message branch.
		/// </summary>
		public DV_UC2013T_1C_HS()
		{
			this.InitializeComponent();
            this.Init();
		}
        /// <summary>
        /// Stores the controller whose recent_data the setup handlers read, and shows its name in
        /// txtDetailController before the graphs are built.
        /// </summary>
        public DV_UC2013T_1C_HS(Controller ctrl, string controllerName)
        {
            this.InitializeComponent();
            this.controller = ctrl;
            this.UpdateTextBlock(this.txtDetailController, controllerName);
            this.Init();
        }
        /// <summary>
        /// Builds two line graphs of width 2, each bound to its own collection through
        /// CreateRealtimeGraphDataSource and given a localised legend label, then aligns the legend
        /// to the right. Calling it a second time would add two more graphs.
        /// </summary>
        private void Init()
        {
            this.rt_colors = new Color[2];
            this.rt_colors[0] = Color.FromRgb(0xFF, 0xA1, 0);
            this.rt_colors[1] = Color.FromRgb(0x4B, 0xFA, 0x06);
            this.rtgraph_col1 = new ObservableCollection<RealtimeGraphItem>();
            this.rtgraph_col2 = new ObservableCollection<RealtimeGraphItem>();
            this.realtimePlotter.AddLineGraph(this.CreateRealtimeGraphDataSource(this.rtgraph_col1), this.rt_colors[0], (double)2, Res2Str("temper"));
            this.realtimePlotter.AddLineGraph(this.CreateRealtimeGraphDataSource(this.rtgraph_col2), this.rt_colors[1], (double)2, Res2Str("humi"));
            this.realtimePlotter.NewLegend.HorizontalAlignment = System.Windows.HorizontalAlignment.Right;
        }
        /// <summary>
        /// Wraps a collection as a plot source. X is the item's Date converted through dateAxis, so
        /// points line up with the time axis, and Y is Rate. The source keeps the same collection
        /// instance, so the items UpdateRealtimeGraphCall adds and trims are what the graph draws.
        /// </summary>
        protected EnumerableDataSource<RealtimeGraphItem> CreateRealtimeGraphDataSource(ObservableCollection<RealtimeGraphItem> rates)
        {
            EnumerableDataSource<RealtimeGraphItem> src = new EnumerableDataSource<RealtimeGraphItem>(rates);
            src.SetXMapping((RealtimeGraphItem ci) => this.dateAxis.ConvertToDouble(ci.Date));
            src.SetYMapping((RealtimeGraphItem ci) => ci.Rate);
            return src;
        }
        /// <summary>
        /// Decodes one status frame. Null or empty input is ignored, but any other frame is read up
        /// to data[74], so it needs at least 75 bytes. Each 16-bit field has its high byte first.
        /// The register numbered n in the setup handlers sits at data[2(n-201)+3] and
        /// data[2(n-201)+4]; for example, register 231 maps to data[63] and data[64], and data[64]
        /// is read below as the humidification width. Single-byte fields use the second byte of
        /// their pair.
        /// </summary>
        public override void UpdateUI( byte[] data)
        {
            if (data == null) return;
            if (data.Length == 0) return;

            // A two-byte scratch buffer reused for every 16-bit field. The frame bytes are swapped
            // into it so that BitConverter, on a little-endian host, reads the frame's second byte
            // as the low byte.
            byte[] tbs = new byte[2];
            Int16 temp;
            UInt16 utemp;
            double fvalue;
            string value;

            // These hold the decoded current temperature and humidity until the end of the method,
            // where both are passed to UpdateRealtimeGraph together.
            double curtemper = 0;
            double curhumi = 0;
            
            // 설정온도
            tbs[0] = data[4];
            tbs[1] = data[3];
            // The value is signed, in tenths of a degree. For example, data[3]=0x00 and
            // data[4]=0xFA give 250, shown as 25℃; data[3]=0xFF and data[4]=0x9C give -100, shown
            // as -10℃.
            temp = BitConverter.ToInt16(tbs, 0);
            fvalue = (double)temp * 0.1;
            value = fvalue.ToString() + "℃";
            this.UpdateTextBlock(this.txtSetupTemper, value);

            //토출온도 ON동작점
            tbs[0] = data[6];
            tbs[1] = data[5];
            // Uses the same signed tenths decoding as the set temperature, shown in
            // txtSetupCoolingTolerance.
            temp = BitConverter.ToInt16(tbs, 0);
            fvalue = (double)temp * 0.1;
            value = fvalue.ToString() + "℃";
            this.UpdateTextBlock(this.txtSetupCoolingTolerance, value);

            //토출온도 OFF동작점
            tbs[0] = data[8];
            tbs[1] = data[7];
            // Uses the same signed tenths rule, shown in txtSetupHeatingTolerance.
            temp = BitConverter.ToInt16(tbs, 0);
            fvalue = (double)temp * 0.1;
            value = fvalue.ToString() + "℃";
            this.UpdateTextBlock(this.txtSetupHeatingTolerance, value);

            // 제상주기
            tbs[0] = data[10];
            tbs[1] = data[9];
            // The value is unsigned whole hours. A value of 0 shows the "unused" text instead of a
            // zero count, matching the zero test in btnSetupDefrostCycle_Click.
            utemp = BitConverter.ToUInt16(tbs, 0);
            if (utemp == 0) value = Res2Str("unused");
            else value = utemp.ToString() + Res2Str("hours");
            this.UpdateTextBlock(this.txtSetupDefrostCycle, value);

            // 제상류트시간
            tbs[0] = data[12];
            tbs[1] = data[11];
            // The value is unsigned minutes, and unlike the neighbouring fields it has no special
            // case for zero.
            utemp = BitConverter.ToUInt16(tbs, 0);
            value = utemp.ToString() + Res2Str("minute");
            this.UpdateTextBlock(this.txtSetupDefrostTime, value);

            // 제상후송풍지연
            tbs[0] = data[14];
            tbs[1] = data[13];
            // The value is unsigned seconds. The formatted text is built first but replaced by
            // "unused" when the value is 0.
            utemp = BitConverter.ToUInt16(tbs, 0);
            value = utemp.ToString() + Res2Str("sec");
            if (utemp == 0) this.UpdateTextBlock(this.txtSetupAirBlowDelay, Res2Str("unused"));
            else this.UpdateTextBlock(this.txtSetupAirBlowDelay, value);

            // 제상후냉방지연
            tbs[0] = data[16];
            tbs[1] = data[15];
            // Follows the same rule as the air-blow delay above, for txtSetupCoolingDelay.
            utemp = BitConverter.ToUInt16(tbs, 0);
            value = utemp.ToString() + Res2Str("sec");
            if (utemp == 0) this.UpdateTextBlock(this.txtSetupCoolingDelay, Res2Str("unused"));
            else this.UpdateTextBlock(this.txtSetupCoolingDelay, value);

            // 저온알람압력
            tbs[0] = data[18];
            tbs[1] = data[17];
            utemp = BitConverter.ToUInt16(tbs, 0);
            // The value is unsigned tenths of a degree, so it can't be negative and only a raw 0
            // reaches the "unused" branch. For example, raw 125 shows 12.5℃.
            fvalue = (double)utemp * 0.1;
            fvalue = Math.Round(fvalue, 2);
            if (fvalue <= 0) value = Res2Str("unused");
            else value = fvalue.ToString() + "℃";
            this.UpdateTextBlock(this.txtSetupLowTemper, value);

            // 고온알람압력
            tbs[0] = data[20];
            tbs[1] = data[19];
            // Uses the same decoding as the low-temperature alarm, for txtSetupHighTemper.
            utemp = BitConverter.ToUInt16(tbs, 0);
            fvalue = (double)utemp * 0.1;
            fvalue = Math.Round(fvalue, 2);
            if (fvalue <= 0) value = Res2Str("unused");
            else value = fvalue.ToString() + "℃";
            this.UpdateTextBlock(this.txtSetupHighTemper, value);

            // 제상방식
            if (data[22] == 0) this.UpdateTextBlock(this.txtSetupDefrostType, Res2Str("natural"));
            else if (data[22] == 1) this.UpdateTextBlock(this.txtSetupDefrostType, Res2Str("heater"));
            else if (data[22] == 2) this.UpdateTextBlock(this.txtSetupDefrostType, Res2Str("comp_run_time"));

            // 송풍운전
            if (data[24] == 0) this.UpdateTextBlock(this.txtSetupAirBlowType, Res2Str("manual"));
            else if (data[24] == 1) this.UpdateTextBlock(this.txtSetupAirBlowType, Res2Str("auto"));
            else if (data[24] == 2) this.UpdateTextBlock(this.txtSetupAirBlowType, Res2Str("mixing"));

            // RUN DOWN TIME
            tbs[0] = data[26];
            tbs[1] = data[25];
            // The value is unsigned seconds. A value of 0 shows the literal "LP", the same text
            // btnSetupPumpDown_Click offers as the matched value for 0.
            utemp = BitConverter.ToUInt16(tbs, 0);
            if (utemp == 0) this.UpdateTextBlock(this.txtSetupPumpDown, "LP");
            else this.UpdateTextBlock(this.txtSetupPumpDown, utemp.ToString() + Res2Str("sec"));

            // 토출온도 입력보정감
            sbyte hbyte;
            // A single signed byte in tenths of a degree. For example, 0xF6 is -10, shown as -1℃.
            hbyte = (sbyte)data[28];
            fvalue = (double)hbyte * 0.1;
            value = fvalue.ToString() + "℃";
            this.UpdateTextBlock(this.txtSetupTemperCal, value);

            // 압축기 경보지연
            if (data[30] == 0) value = Res2Str("unused");
            else value = data[30].ToString() + Res2Str("sec");
            // data[30] is shown in whole seconds, with 0 shown as "unused".
            this.UpdateTextBlock(this.txtSetupCompWarning, value);

            // LP 알람5분
            if (data[32] == 0) value = Res2Str("unused");
            else if(data[32] < 60) value = data[32].ToString() + Res2Str("sec");
            else value = (data[32] - 59).ToString() + Res2Str("minute");
            // One byte covers two units. Values 1 to 59 are seconds; values of 60 and above are
            // minutes counted from 60 as 1, so 75 shows 16 minutes. btnSetupLP_Click builds its
            // list with the same mapping, where key i+60 is labelled i+1 minutes.
            this.UpdateTextBlock(this.txtSetupLP, value);

            // 제상종료온도사용
            if (data[34] == 0) this.UpdateTextBlock(this.txtSetupDefrostEndingUse, Res2Str("unused"));
            else this.UpdateTextBlock(this.txtSetupDefrostEndingUse, Res2Str("used"));

            // 제상종료온도
            tbs[0] = data[36];
            // The defrost end temperature setting, in signed tenths like the set temperature.
            tbs[1] = data[35];
            temp = BitConverter.ToInt16(tbs, 0);
            fvalue = (double)temp * 0.1;
            value = fvalue.ToString() + "℃";
            this.UpdateTextBlock(this.txtSetupDefrostEndingTemper, value);

            // 제상온도센서 입력보정감
            hbyte = (sbyte)data[38];
            // A signed byte in tenths, decoded the same way as the temperature calibration.
            fvalue = (double)hbyte * 0.1;
            value = fvalue.ToString() + "℃";
            this.UpdateTextBlock(this.txtSetupDefrostSensorTemperCal, value);

            // 전원 ON/OFF 버튼
            this.SetImagePowerButton(this.imgPower, data[40], 1);

            // 강제제상 버튼
            this.SetImageDefrostButton(this.imgForcedDefrost, data[40], 2);

            // data[40] is a bit field read here with masks 2, 4, 8, 16, 32 and 64. Mask 1 drives
            // the power button above, and mask 2 drives both the forced-defrost button and the
            // defrost LED. The humidifier output uses mask 1 of data[39], the first byte of the
            // same pair.
            this.SetLEDForSystem(data[40], 2, this.imgSystemDefrost);
            this.SetLEDForSystem(data[40], 4, this.imgSystemSol);
            this.SetLEDForSystem(data[40], 8, this.imgSystemComp);
            this.SetLEDForSystem(data[40], 16, this.imgSystemFanOut);
            this.SetLEDForSystem(data[40], 32, this.imgSystemDefrostOut);
            this.SetLEDForSystem(data[40], 64, this.imgSystemRoomHeaterOut);
            this.SetLEDForSystem(data[39], 1, this.imgSystemHumiOut);


            // Named parts of the ani animation follow the same data[40] bits; Defrost runs if any
            // of 0x02, 0x20 or 0x40 is set. For example, with data[40]=0x0C, SolenoidValve,
            // Compressor, Condensor and Pipe run, while Defrost and Evaporator stop.
            if ((data[40] & 0x02) > 0 || (data[40] & 0x20) > 0 || (data[40] & 0x40) > 0) this.UpdateAnimation(this.ani, "Defrost", true);
            else this.UpdateAnimation(this.ani, "Defrost", false);

            if ((data[40] & 0x04) > 0) this.UpdateAnimation(this.ani, "SolenoidValve", true);
            else this.UpdateAnimation(this.ani, "SolenoidValve", false);

            // Compressor and Condensor always switch together on bit 0x08.
            if ((data[40] & 0x08) > 0)
            {
                this.UpdateAnimation(this.ani, "Compressor", true);
                this.UpdateAnimation(this.ani, "Condensor", true);
            }
            else
            {
                this.UpdateAnimation(this.ani, "Compressor", false);
                this.UpdateAnimation(this.ani, "Condensor", false);
            }

            // Pipe runs when either the solenoid bit 0x04 or the compressor bit 0x08 is set.
            if ((data[40] & 0x04) > 0 || (data[40] & 0x08) > 0) this.UpdateAnimation(this.ani, "Pipe", true);
            else this.UpdateAnimation(this.ani, "Pipe", false);

            // Uses bit 0x10, the same mask as the fan output LED.
            if ((data[40] & 0x10) > 0) this.UpdateAnimation(this.ani, "Evaporator", true);
            else this.UpdateAnimation(this.ani, "Evaporator", false);
             


            // WARN
            this.SetLEDForWarning(data[42], 1, this.imgWarnTHSensor);
            // data[42] carries eight warning bits (masks 1 through 128) and data[41] carries six
            // more (1 through 32). Each bit lights its own image through SetLEDForWarning.
            this.SetLEDForWarning(data[42], 2, this.imgWarnFan);
            this.SetLEDForWarning(data[42], 4, this.imgWarnComp);
            this.SetLEDForWarning(data[42], 8, this.imgWarnReverse);
            this.SetLEDForWarning(data[42], 16, this.imgWarnDefrostHeater);
            this.SetLEDForWarning(data[42], 32, this.imgWarnLP);
            this.SetLEDForWarning(data[42], 64, this.imgWarnLowTemper);
            this.SetLEDForWarning(data[42], 128, this.imgWarnHighTemper);

            // Bits 64 and 128 of data[41] are not read.
            this.SetLEDForWarning(data[41], 1, this.imgWarnDefrostSensor);
            this.SetLEDForWarning(data[41], 2, this.imgWarnLPUnstable);
            this.SetLEDForWarning(data[41], 4, this.imgWarnHP);
            this.SetLEDForWarning(data[41], 8, this.imgWarnOP);
            this.SetLEDForWarning(data[41], 16, this.imgWarnOverCooling);
            this.SetLEDForWarning(data[41], 32, this.imgWarnINT);

            // 현재온도
            tbs[0] = data[44];
            tbs[1] = data[43];
            // The current temperature, in signed tenths. The F1 format always shows one decimal,
            // so raw -35 gives "-3.5℃".
            temp = BitConverter.ToInt16(tbs, 0);
            fvalue = (double)temp * 0.1;
            curtemper = fvalue; // 그래프에 전달 위해서
            value = string.Format("{0:F1}℃", fvalue);
            this.UpdateTextBlock(this.curTemper, value); 

            // 제상종료온도
            tbs[0] = data[46];
            tbs[1] = data[45];
            temp = BitConverter.ToInt16(tbs, 0);
            fvalue = (double)temp * 0.1;
            // Shown in one text together with its localised label, formatted to one decimal.
            this.UpdateTextBlock(this.txtDefrostingStopTemper, string.Format("{0} : {1:F1}℃", Res2Str("defrost_fin_temp"), fvalue));

            // 제상동시작/종료까지 남은시간
            if ((data[40] & 0x02) > 0) value = string.Format("{0} : {1}{2}", Res2Str("remain_time_stop_to_defrost"), data[52], Res2Str("minute"));
            else value = string.Format("{0} : {1}{2} {3}{4}", Res2Str("remain_time_start_to_defrost"), data[48], Res2Str("hours"), data[50], Res2Str("minute"));
            // While bit 0x02 of data[40] is set, the text gives the minutes left until defrost
            // stops, from data[52]. Otherwise it gives the hours and minutes until defrost starts,
            // from data[48] and data[50], with each localised unit placed directly after its
            // number.
            this.UpdateTextBlock(this.txtDefrostingTime, value);

            // 원격 정지 표시
            if(data[54] > 0) this.ShowControl(this.txtRemoteStop, true);
            else this.ShowControl(this.txtRemoteStop, false);

            // 도어 오픈			
            if (data[56] > 0) this.UpdateAnimation(this.ani, "Door", true);
            else this.UpdateAnimation(this.ani, "Door", false);

            // 혼합운전 가동인터벌
            if (data[58] == 0) value = Res2Str("unused");
            else value = data[58].ToString() + Res2Str("minute");
            // Whole minutes, with 0 shown as "unused".
            this.UpdateTextBlock(this.txtSetupMixing, value);

            // 혼합운전 정지인터벌
            if (data[60] == 0) value = Res2Str("unused");
            else value = data[60].ToString() + Res2Str("minute");
            // Follows the same rule as the mixing run interval.
            this.UpdateTextBlock(this.txtSetupMixingStop, value);

            // 현재 습도
            tbs[0] = data[62];
            tbs[1] = data[61];
            // The current humidity, in unsigned tenths of a percent. For example, raw 655 gives
            // 65.5%.
            utemp = BitConverter.ToUInt16(tbs, 0);
            fvalue = (double)utemp * 0.1;
            curhumi = fvalue;
            value = string.Format("{0:F1}%", fvalue);
            this.UpdateTextBlock(this.curHumi, value);
                        
            // 가습ON폭
            fvalue = (double)data[64] * 0.1;
            // A single unsigned byte in tenths, so the shown range is 0.0 to 25.5%. A raw 0 shows
            // "unused", the same zero test btnSetupHumidTolerance_Click makes on recent_data[30].
            if (fvalue == 0) value = Res2Str("unused");
            else value = string.Format("{0:F1}%", fvalue);
            this.UpdateTextBlock(this.txtSetupHumidTolerance, value);

            // 제습ON폭
            fvalue = (double)data[66] * 0.1;
            // Follows the same rule as the humidification width, for the dehumidification width.
            if (fvalue == 0) value = Res2Str("unused");
            else value = string.Format("{0:F1}%", fvalue);
            this.UpdateTextBlock(this.txtSetupDehumiTolerance, value);

            //습도센서입력보정
            hbyte = (sbyte)data[68];
            // A signed byte in tenths of a percent.
            fvalue = (double)hbyte * 0.1;
            value = string.Format("{0:F1}%", fvalue);
            this.UpdateTextBlock(this.txtSetupHumiCal, value);

            // 밀폐도어감지스탭
            if (data[70] == 0) value = string.Format("{0} : {1}", Res2Str("comp_step"), Res2Str("comp_stop"));
            else value = string.Format("{0} : {1}", Res2Str("comp_step"), Res2Str("comp_condition_completed"));
            // Only zero versus non-zero is shown: 0 gives the stop text, and any other value gives
            // the condition-completed text.
            this.UpdateTextBlock(this.txtCompStep, value);

            // 밀폐도어감지스탭
            if (data[72] == 0) value = string.Format("{0} : {1}", Res2Str("dehumi_step"), Res2Str("dehumi_stop"));
            else value = string.Format("{0} : {1}", Res2Str("dehumi_step"), Res2Str("dehumi_condition_completed"));
            // Applies the same zero test to data[72], for the dehumidification step text.
            this.UpdateTextBlock(this.txtDehumiStep, value);

            // The humidity setting, from the pair for register 236, in unsigned tenths.
            // btnSetupHumi_Click passes factor 10 to match.
            tbs[0] = data[74];
            tbs[1] = data[73];
            utemp = BitConverter.ToUInt16(tbs, 0);
            fvalue = (double)utemp * 0.1;
            value = string.Format("{0:F1}%", fvalue);
            this.UpdateTextBlock(this.txtSetupHumi, value);

            // Called last with the values decoded above, so one frame yields at most one new point
            // per series.
            this.UpdateRealtimeGraph(curtemper, curhumi);
        }

        /// <summary>
        /// 실시간 그래프 업데이트. xml에 설정된 시간 주기로 호출되어야 한다.
        /// </summary>
        private void UpdateRealtimeGraph(double value1, double value2)
        {
            // BeginInvoke queues the work and returns at once. This way the collections the graphs
            // read are only changed on the plotter's dispatcher thread, and the two values travel
            // as arguments.
            this.realtimePlotter.Dispatcher.BeginInvoke(new UpdateRealtimGraphDelegate(UpdateRealtimeGraphCall), value1, value2);
        }

        private void UpdateRealtimeGraphCall(double value1, double value2)
        {
            // xml에 지정된 시간 넓이(분 단위) 밖에 있는 자료 제거
            DateTime widthTime = DateTime.Now;
            // Any exception is logged with its stack trace and swallowed, so a failed update does
            // not propagate out of the queued call.
            try
            {
                RealtimeGraphItem item;
                // Points are appended in time order, so the oldest ones sit at the front. The loop
                // drops them one at a time until the first remaining point is within
                // RealtimeGraphWidth minutes; with a width of 10, anything older than 600 seconds
                // goes.
                while (true)
                {
                    if (this.rtgraph_col1.Count > 0)
                    {
                        item = this.rtgraph_col1[0];
                        if ((DateTime.Now - item.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60) this.rtgraph_col1.RemoveAt(0);
                        else break;
                    }
                    else break;
                }
                // Applies the same trim to the humidity series, checked against its own count.
                while (true)
                {
                    if (this.rtgraph_col2.Count > 0)
                    {
                        item = this.rtgraph_col2[0];
                        if ((DateTime.Now - item.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60) this.rtgraph_col2.RemoveAt(0);
                        else break;
                    }
                    else break;
                }

                // If the newest point is not older than now, for example when two updates land in
                // the same clock tick, nothing is added, which keeps X values increasing. Only
                // col1 is checked because both series are always appended together.
                if (this.rtgraph_col1.Count > 0)
                {
                    item = this.rtgraph_col1[this.rtgraph_col1.Count - 1];
                    if (widthTime <= item.Date) return;
                }

                // 추가
                this.rtgraph_col1.Add(new RealtimeGraphItem() { Date = widthTime, Rate = value1 });
                this.rtgraph_col2.Add(new RealtimeGraphItem() { Date = widthTime, Rate = value2 });
            }
            catch (Exception e)
            {
                Logging.PrintLog("DV_UC2013T_1C_HS::UpdateRealtimeGraphCall() : " + e.Message + "\n" + e.StackTrace);
            }            
        }

        /// <summary>
        /// The arguments are the label, current text, unit, register 201 minus 1, factor 10 to
        /// match the tenths in UpdateUI, range text, and numeric limits -45 to 80.
        /// </summary>
        private void btnSetupTemper_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            this.SetupControllerValue(Res2Str("set_temp"), this.txtSetupTemper.Text, "℃", (ushort)(201 - 1), 10D, Range2Str("-45.0~80.0", "℃"), -45, 80);
        }

        /// <summary>
        /// Uses register 236 minus 1, factor 10 and limits 5 to 99.
        /// </summary>
        private void btnSetupHumi_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            this.SetupControllerValue(Res2Str("set_humi"), this.txtSetupHumi.Text, "%", (ushort)(236 - 1), 10D, Range2Str("5.0~99.0", "%"), 5, 99);
        }

        private void btnSetupCoolingTolerance_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // The cooling and heating deviations both use factor 10 and limits 0.2 to 9.9, on
            // registers 202 and 203 minus 1.
            this.SetupControllerValue(Res2Str("cooling_dev"), this.txtSetupCoolingTolerance.Text, "℃", (ushort)(202 - 1), 10D, Range2Str("0.2~9.9", "℃"), 0.2d, 9.9D);
        }

        private void btnSetupHeatingTolerance_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            this.SetupControllerValue(Res2Str("heating_dev"), this.txtSetupHeatingTolerance.Text, "℃", (ushort)(203 - 1), 10D, Range2Str("0.2~9.9", "℃"), 0.2d, 9.9D);
        }

        private void btnSetupHumidTolerance_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // The last argument is true when the current raw value, recent_data[30] (register 231
            // minus 201), is 0, which UpdateUI shows as "unused". The 0 passed with the "unused"
            // text is the matched value for that state.
            this.SetupControllerValue_SingleMatchedValue(Res2Str("humidifi_dev"), this.txtSetupHumidTolerance.Text, "%", (ushort)(231 - 1), 10D, Range2Str("0.1~20.0", "%"), 0.1, 20, false, 0, Res2Str("unused"), (this.controller.recent_data[30] == 0 ? true : false));
        }

        private void btnSetupDehumiTolerance_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            this.SetupControllerValue_SingleMatchedValue(Res2Str("dehumidifi_dev"), this.txtSetupDehumiTolerance.Text, "%", (ushort)(232 - 1), 10D, Range2Str("0.1~20.0", "%"), 0.1, 20, false, 0, Res2Str("unused"), (this.controller.recent_data[31] == 0 ? true : false));
        }

        private void btnSetupDefrostCycle_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // Uses factor 1 because the field is whole hours. recent_data[3] is this register's
            // slot, 204 minus 201.
            this.SetupControllerValue_SingleMatchedValue(Res2Str("defrost_cycle"), this.txtSetupDefrostCycle.Text, Res2Str("hours"), (ushort)(204 - 1), 1D, Range2Str("1~24", Res2Str("hours")), 1, 24, false, 0, Res2Str("unused"), (this.controller.recent_data[3] == 0 ? true : false));
        }

        private void btnSetupDefrostTime_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // A plain range of 1 to 59 minutes with no matched zero value, since UpdateUI shows
            // this field without an "unused" case.
            this.SetupControllerValue(Res2Str("defrost_time"), this.txtSetupDefrostTime.Text, Res2Str("minute"), (ushort)(205 - 1), 1D, Range2Str("1~59", Res2Str("minute")), 1, 59);
        }

        private void btnSetupAirBlowDelay_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // Follows the same pattern as the defrost cycle, on register 206 with recent_data[5].
            this.SetupControllerValue_SingleMatchedValue(Res2Str("airblow_delay_after_defrost"), this.txtSetupAirBlowDelay.Text, Res2Str("sec"), (ushort)(206 - 1), 1D, Range2Str("1~240", Res2Str("sec")), 1, 240, false, 0, Res2Str("unused"), (this.controller.recent_data[5] == 0 ? true : false));
        }

        private void btnSetupCoolingDelay_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            this.SetupControllerValue_SingleMatchedValue(Res2Str("cooling_delay_after_defrost"), this.txtSetupCoolingDelay.Text, Res2Str("sec"), (ushort)(207 - 1), 1D, Range2Str("1~240", Res2Str("sec")), 1, 240, false, 0, Res2Str("unused"), (this.controller.recent_data[6] == 0 ? true : false));
        }

        private void btnSetupLowTemper_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // Uses factor 10 with limits 0.1 to 80; a zero raw value in recent_data[7] marks the
            // "unused" state.
            this.SetupControllerValue_SingleMatchedValue(Res2Str("set_low_temper"), this.txtSetupLowTemper.Text, "℃", (ushort)(208 - 1), 10D, Range2Str("0.1~80.0", "℃"), 0.1D, 80, true, 0, Res2Str("unused"), (this.controller.recent_data[7] == 0 ? true : false));
        }

        private void btnSetupHiTemper_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // The same as the low alarm, on register 209 with recent_data[8].
            this.SetupControllerValue_SingleMatchedValue(Res2Str("set_high_temper"), this.txtSetupHighTemper.Text, "℃", (ushort)(209 - 1), 10D, Range2Str("0.1~80.0", "℃"), 0.1D, 80, true, 0, Res2Str("unused"), (this.controller.recent_data[8] == 0 ? true : false));
        }

        private void btnSetupDefrostType_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // Keys 0 to 2 are the same codes UpdateUI turns into the natural, heater and
            // comp_run_time texts; recent_data[9] supplies the current code.
            XProtocol.SetupWindows.ListValueItems ends = new XProtocol.SetupWindows.ListValueItems();
            ends.Add(0, Res2Str("natural"));
            ends.Add(1, Res2Str("heater"));
            ends.Add(2, Res2Str("comp_run_time"));
            this.SetupControllerListValue(Res2Str("defrost_type"), this.controller.recent_data[9], (ushort)(210 - 1), true, ends);
        }

        private void btnSetupAirBlowType_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // Codes 0 to 2 match the air-blow texts in UpdateUI; recent_data[10] supplies the
            // current code.
            XProtocol.SetupWindows.ListValueItems ends = new XProtocol.SetupWindows.ListValueItems();
            ends.Add(0, Res2Str("manual"));
            ends.Add(1, Res2Str("auto"));
            ends.Add(2, Res2Str("mixing"));
            this.SetupControllerListValue(Res2Str("airblow_type"), this.controller.recent_data[10], (ushort)(211 - 1), true, ends);
        }

        private void btnSetupMixing_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // Uses an empty unit string, a range of 0 to 60 minutes and factor 1, and goes through
            // ParameterSetupControllerValue rather than SetupControllerValue.
            this.ParameterSetupControllerValue(Res2Str("mixing_run_time"), this.txtSetupMixing.Text, "", (ushort)(228 - 1), 1D, Range2Str("0~60", Res2Str("minute")), 0, 60);
        }

        private void btnSetupMixingStop_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            this.ParameterSetupControllerValue(Res2Str("mixing_stop_time"), this.txtSetupMixingStop.Text, "", (ushort)(229 - 1), 1D, Range2Str("0~60", Res2Str("minute")), 0, 60);
        }

        private void btnSetupTemperCal_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // A signed calibration with factor 10 and limits -9.9 to 9.9, on register 213 minus 1.
            this.ParameterSetupControllerValue(Res2Str("temper_cal"), this.txtSetupTemperCal.Text, "℃", (ushort)(213 - 1), 10D, Range2Str("-9.9~9.9", "℃"), -9.9, 9.9);
        }

        private void btnSetupHumiCal_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // Uses the same calibration limits for humidity, on register 233 minus 1.
            this.ParameterSetupControllerValue(Res2Str("humi_cal"), this.txtSetupHumiCal.Text, "%", (ushort)(233 - 1), 10D, Range2Str("-9.9~9.9", "%"), -9.9, 9.9);
        }

        private void btnSetupDefrostEndingUse_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // Offers two codes, 0 and 1, matching the zero test UpdateUI applies to this flag.
            XProtocol.SetupWindows.ListValueItems ends = new XProtocol.SetupWindows.ListValueItems();
            ends.Add(0, Res2Str("unused"));
            ends.Add(1, Res2Str("used"));
            this.SetupControllerListValue(Res2Str("defrost_fin_temp"), this.controller.recent_data[15], (ushort)(216 - 1), true, ends);
        }

        private void btnSetupPumpDown_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // The matched value 0 is labelled "LP", the text UpdateUI shows for a zero pump-down
            // time.
            this.SetupControllerValue_SingleMatchedValue(Res2Str("pump_down"), this.txtSetupPumpDown.Text, Res2Str("sec"), (ushort)(212 - 1), 1, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, "LP", (this.controller.recent_data[11] == 0 ? true : false));
        }

        private void btnSetupCompWarning_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // Limits of 1 to 250 seconds fit in the single byte UpdateUI reads for this field.
            this.SetupControllerValue_SingleMatchedValue(Res2Str("alarm_comp"), this.txtSetupCompWarning.Text, Res2Str("sec"), (ushort)(214 - 1), 1D, Range2Str("1~250", Res2Str("sec")), 1, 250, true, 0, Res2Str("unused"), (this.controller.recent_data[13] == 0 ? true : false));
        }

        private void btnSetupLP_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // Key 0 is "unused" and keys 60 to 119 map to 1 to 60 minutes, while free entry covers
            // 1 to 59 seconds. This is the same split UpdateUI uses when showing this byte;
            // recent_data[14] is the current raw value.
            XProtocol.SetupWindows.ListValueItems ends = new XProtocol.SetupWindows.ListValueItems();
            ends.Add(0, Res2Str("unused"));
            for (int i = 0; i < 60; i++) ends.Add(i + 60, string.Format("{0}{1}", i + 1, Res2Str("minute")));
            this.SetupControllerValue_MultiMatchedValue(Res2Str("lp_alarm"), this.txtSetupLP.Text, Res2Str("sec"), (ushort)(215 - 1), 1, Range2Str("1~59", Res2Str("sec")), 1, 59, true, ends, this.controller.recent_data[14]);
        }

        private void btnSetupDefrostEndingTemper_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // Signed tenths with limits -45 to 80, matching the decoding of data[35] and data[36].
            this.ParameterSetupControllerValue(Res2Str("defrost_end_temper"), this.txtSetupDefrostEndingTemper.Text, "℃", (ushort)(217 - 1), 10D, Range2Str("-45~80", "℃"), -45, 80);
        }

        private void btnSetupDefrostSensorTemperCal_Click(object sender, System.Windows.RoutedEventArgs e)
        {
            // Uses the same limits as the other calibrations, for register 218 minus 1.
            this.ParameterSetupControllerValue(Res2Str("defrost_temper_cal"), this.txtSetupDefrostSensorTemperCal.Text, "℃", (ushort)(218 - 1), 10D, Range2Str("-9.9~9.9", "℃"), -9.9, 9.9);
        }

        /// <summary>
        /// Needs a controller; without one, an error box is shown and nothing is sent. Otherwise it
        /// passes register 218 (219 minus 1), the current byte recent_data[18] and mask 1, the same
        /// bit UpdateUI uses for the power button.
        /// </summary>
        private void imgPower_MouseUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            if (this.controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), System.Windows.MessageBoxButton.OK, MessageBoxImage.Error);
            }
            else this.SetupChangePowerValue(219 - 1, (ushort)this.controller.recent_data[18], 1);
        }

        /// <summary>
        /// Works like the power handler but with mask 0x02, the bit UpdateUI reads for forced
        /// defrost and the defrost LED.
        /// </summary>
        private void imgForcedDefrost_MouseUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            if (this.controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), System.Windows.MessageBoxButton.OK, MessageBoxImage.Error);
            }
            else this.SetupChangeDefrostValue((ushort)(219 - 1), (ushort)this.controller.recent_data[18], 0x02);
        }

		/// <summary>
		/// Returns the view to a blank state: the animation is stopped, the buttons and every LED
		/// get a zero byte and mask, all text blocks are emptied, and the remote-stop text is
		/// hidden. Points already in the realtime graph are left as they are.
		/// </summary>
		public override void InitializeUI()
		{
			this.RunAnimation(this.ani, false);
			this.SetImagePowerButton(this.imgPower, 0, 0);
			this.SetImageDefrostButton(this.imgForcedDefrost, 0, 0);
			this.SetLEDForSystem(0, 0, this.imgSystemDefrost);
			this.SetLEDForSystem(0, 0, this.imgSystemSol);
			this.SetLEDForSystem(0, 0, this.imgSystemComp);
			this.SetLEDForSystem(0, 0, this.imgSystemFanOut);
			this.SetLEDForSystem(0, 0, this.imgSystemDefrostOut);
			this.SetLEDForSystem(0, 0, this.imgSystemRoomHeaterOut);
			this.SetLEDForSystem(0, 0, this.imgSystemHumiOut);
			this.SetLEDForSystem(0, 0, this.imgWarnTHSensor);
			this.SetLEDForSystem(0, 0, this.imgWarnFan);
			this.SetLEDForSystem(0, 0, this.imgWarnComp);
			this.SetLEDForSystem(0, 0, this.imgWarnReverse);
			this.SetLEDForSystem(0, 0, this.imgWarnDefrostHeater);
			this.SetLEDForSystem(0, 0, this.imgWarnLP);
			this.SetLEDForSystem(0, 0, this.imgWarnLowTemper);
			this.SetLEDForSystem(0, 0, this.imgWarnHighTemper);
			this.SetLEDForSystem(0, 0, this.imgWarnDefrostSensor);
			this.SetLEDForSystem(0, 0, this.imgWarnLPUnstable);
			this.SetLEDForSystem(0, 0, this.imgWarnHP);
			this.SetLEDForSystem(0, 0, this.imgWarnOP);
			this.SetLEDForSystem(0, 0, this.imgWarnOverCooling);
			this.SetLEDForSystem(0, 0, this.imgWarnINT);

			// Empties each text field UpdateUI fills, so values from an earlier frame don't stay
			// on screen.
			this.UpdateTextBlock(this.txtDefrostingTime, "");
            this.UpdateTextBlock(this.txtDefrostingStopTemper, "");
            this.UpdateTextBlock(this.txtCompStep, "");
            this.UpdateTextBlock(this.txtDehumiStep, "");
            this.UpdateTextBlock(this.curTemper, "");
            this.UpdateTextBlock(this.curHumi, "");
			this.UpdateTextBlock(this.txtSetupTemper, "");
            this.UpdateTextBlock(this.txtSetupHumi, "");
			this.UpdateTextBlock(this.txtSetupCoolingTolerance, "");
			this.UpdateTextBlock(this.txtSetupHeatingTolerance, "");
			this.UpdateTextBlock(this.txtSetupHumidTolerance, "");
			this.UpdateTextBlock(this.txtSetupDehumiTolerance, "");
			this.UpdateTextBlock(this.txtSetupDefrostCycle, "");
			this.UpdateTextBlock(this.txtSetupDefrostTime, "");
			this.UpdateTextBlock(this.txtSetupAirBlowDelay, "");
			this.UpdateTextBlock(this.txtSetupCoolingDelay, "");
            this.UpdateTextBlock(this.txtSetupLowTemper, "");
            this.UpdateTextBlock(this.txtSetupHighTemper, "");
            this.UpdateTextBlock(this.txtSetupDefrostType, "");
            this.UpdateTextBlock(this.txtSetupAirBlowType, "");
            this.UpdateTextBlock(this.txtSetupMixing, "");
            this.UpdateTextBlock(this.txtSetupMixingStop, "");            
            this.UpdateTextBlock(this.txtSetupTemperCal, "");
            this.UpdateTextBlock(this.txtSetupHumiCal, "");
            this.UpdateTextBlock(this.txtSetupPumpDown, "");
            this.UpdateTextBlock(this.txtSetupCompWarning, "");
            this.UpdateTextBlock(this.txtSetupLP, "");
            this.UpdateTextBlock(this.txtSetupDefrostEndingUse, "");
            this.UpdateTextBlock(this.txtSetupDefrostEndingTemper, "");
            this.UpdateTextBlock(this.txtSetupDefrostSensorTemperCal, "");
            // Hidden here; UpdateUI shows it again whenever data[54] is non-zero.
            this.ShowControl(this.txtRemoteStop, false);
		}
	}
}
