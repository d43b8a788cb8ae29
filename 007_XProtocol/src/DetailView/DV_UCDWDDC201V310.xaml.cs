/*
 * Displays one controller's state in a WPF detail view and sends setting changes back to it.
 * UpdateUI decodes each frame as big-endian 16-bit fields: field n sits at data[3+2n] (high byte)
 * and data[4+2n] (low byte). It turns these into text, LED images, equipment animations and two
 * temperature traces. The click handlers pair field n with write address 200+n and read its
 * current value from controller.recent_data[n]. The graph keeps two sample lists trimmed to the
 * configured width. While the defrost schedule dialog is open, UpdateUI feeds it the controller
 * clock and nine defrost times, and chart edits return through ChangeDefrostTime as writes to
 * addresses 234 to 242.
 */
using Common;
using Facilities;
using Microsoft.Research.DynamicDataDisplay;
using Microsoft.Research.DynamicDataDisplay.Charts;
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using Util;
using XProtocol.SetupWindows;

namespace XProtocol.DetailView
{
    /// <summary>
    /// DV_UCDWDDC201V310.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class DV_UCDWDDC201V310 : BaseDetailView
    {
        /// <summary>
        /// Samples of the inner sensor temperature for the first line graph.
        /// UpdateRealtimeGraphCall appends to this list and to rtgraph_col2 together, with the same
        /// timestamp, so age trimming removes the same points from both.
        /// </summary>
        private ObservableCollection<RealtimeGraphItem> rtgraph_col1 = null;
        /// <summary>
        /// Samples of the defrost sensor temperature for the second line graph, paired index by
        /// index with rtgraph_col1.
        /// </summary>
        private ObservableCollection<RealtimeGraphItem> rtgraph_col2 = null;

        // defrost schedule
        private XProtocol.SetupWindows.ScheduleChartWnd defrostScheduleWnd = null;

        /// <summary>
        /// This constructor assigns no controller, so the handlers that read controller.ProtocolKey
        /// or recent_data need one set before they run.
        /// </summary>
        public DV_UCDWDDC201V310()
        {
            // InitializeComponent has to come before Init, because Init uses realtimePlotter and
            // dateAxis, which the XAML creates.
            InitializeComponent();
            this.Init();
        }

        /// <summary>
        /// Binds the view to a controller and shows its name in the header before the graphs are
        /// set up.
        /// </summary>
        public DV_UCDWDDC201V310(Controller ctrl, String controllerName)
        {
            InitializeComponent();
            this.controller = ctrl;
            this.UpdateTextBlock(this.txtDetailController, controllerName);
            this.Init();
        }

        /// <summary>
        /// Creates the two sample lists and registers one line graph for each, in a fixed order.
        /// The first, orange series is the inner temperature and the second, green one is the
        /// defrost sensor temperature. Both are 2 pixels thick and carry localized legend names.
        /// </summary>
        private void Init()
        {
            Color[] arrLineColors = {
                Color.FromRgb(255, 161, 0) //HeaderFontLight2
                , Color.FromRgb(75, 250, 6) //NormalFontBright3
            };

            rtgraph_col1 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col2 = new ObservableCollection<RealtimeGraphItem>();

            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col1), arrLineColors[0], 2, Res2Str("temper"));
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col2), arrLineColors[1], 2, Res2Str("defrost_temper"));

            this.realtimePlotter.NewLegend.HorizontalAlignment = HorizontalAlignment.Right;
        }

        /// <summary>
        /// Wraps a sample list as a DynamicDataDisplay data source. X is each item's Date converted
        /// through dateAxis, so points line up with the time axis, and Y is the stored Rate. The
        /// source reads the same collection that UpdateRealtimeGraphCall edits.
        /// </summary>
        protected Microsoft.Research.DynamicDataDisplay.DataSources.EnumerableDataSource<RealtimeGraphItem> CreateRealtimeGraphDataSource(ObservableCollection<RealtimeGraphItem> rates)
        {
            var x_ds = new Microsoft.Research.DynamicDataDisplay.DataSources.EnumerableDataSource<RealtimeGraphItem>(rates);
            x_ds.SetXMapping(ci => this.dateAxis.ConvertToDouble(ci.Date));
            x_ds.SetYMapping(ci => ci.Rate);
            return x_ds;
        }

        /// <summary>
        /// Decodes one status frame and refreshes the text, LEDs, animations and graph. Each field
        /// is rebuilt by putting the low byte in u2b[0] and the high byte in u2b[1]. On a
        /// little-endian host, BitConverter then gives high*256 + low. Example: data[3]=0xFF and
        /// data[4]=0x9C read as Int16 give -100, shown as -10.0℃. Values multiplied by 0.1 are
        /// tenths of a degree.
        /// </summary>
        public override void UpdateUI(byte[] data)
        {
            // A null or empty frame leaves the display unchanged. The code below reads indexes up
            // to data[96], so the frame must be at least 97 bytes long.
            if (data == null) return;
            if (data.Length == 0) return;

            byte[] u2b = new byte[2];
            Int16 hiv;
            UInt16 iv;
            string sv;
            sbyte bv;
            // These hold the decoded current temperatures until the end of the method, where both
            // are handed to the graph together.
            double dCurInnerSensorTemper = 0;
            double dCurDefrostSensorTemper = 0;

            //00.설정온도 ################################################################################################################
            u2b[0] = data[4];
            // Field 0 is read as a signed Int16 so setpoints below zero decode correctly. The same
            // text goes to both the main panel and the settings list.
            u2b[1] = data[3];
            hiv = BitConverter.ToInt16(u2b, 0);
            sv = String.Format("{0:F1}℃", hiv * 0.1);
            this.UpdateTextBlock(this.setupTemper, sv); //setupTemper
            this.UpdateTextBlock(this.txtSetupTemper, sv); //txtSetupTemper
            //01.냉방편차 ################################################################################################################
            u2b[0] = data[6];
            u2b[1] = data[5];
            // Tolerances are unsigned tenths of a degree, so 15 shows as 1.5℃.
            iv = BitConverter.ToUInt16(u2b, 0);
            sv = String.Format("{0:F1}℃", iv * 0.1);
            this.UpdateTextBlock(this.txtSetupCoolingTolerance, sv); //txtSetupCoolingTolerance
            //02.난방편차 ################################################################################################################
            u2b[0] = data[8];
            u2b[1] = data[7];
            iv = BitConverter.ToUInt16(u2b, 0);
            // A heating tolerance of 0 is shown as the localized unused text instead of 0.0℃.
            if (iv == 0) sv = Res2Str("unused"); else sv = String.Format("{0:F1}℃", iv * 0.1);
            this.UpdateTextBlock(this.txtSetupHeatingTolerance, sv); //txtSetupHeatingTolerance
            //03.제상횟수 ################################################################################################################
            u2b[0] = data[10];
            u2b[1] = data[9];
            iv = BitConverter.ToUInt16(u2b, 0);
            // The defrost count shows 0 as unused; any other value is shown as the raw count with
            // the count suffix.
            if (iv == 0) sv = Res2Str("unused"); else sv = String.Format("{0}회", iv);
            this.UpdateTextBlock(this.txtSetupDefrostCount, sv); //txtSetupDefrostCount
            //04.제상설정 ################################################################################################################
            u2b[0] = data[12];
            u2b[1] = data[11];
            iv = BitConverter.ToUInt16(u2b, 0);
            // Defrost duration in minutes, with no unused case. Its low byte, data[12], is also
            // passed with each schedule slot to the chart below.
            sv = String.Format("{0}분", iv);
            this.UpdateTextBlock(this.txtSetupDefrostTime, sv); //txtSetupDefrostTime
            //05.송풍지연 ################################################################################################################
            u2b[0] = data[14];
            u2b[1] = data[13];
            iv = BitConverter.ToUInt16(u2b, 0);
            // Delays 05 and 06 are whole seconds, with 0 shown as unused. The matching buttons
            // preselect unused when recent_data[5] or recent_data[6] is 0.
            if (iv == 0) sv = Res2Str("unused"); else sv = String.Format("{0}초", iv);
            this.UpdateTextBlock(this.txtSetupAirBlowDelay, sv); //txtSetupAirBlowDelay
            //06.냉방지연 ################################################################################################################
            u2b[0] = data[16];
            u2b[1] = data[15];
            iv = BitConverter.ToUInt16(u2b, 0);
            if (iv == 0) sv = Res2Str("unused"); else sv = String.Format("{0}초", iv);
            this.UpdateTextBlock(this.txtSetupCoolingDelay, sv); //txtSetupCoolingDelay
            //07.저온경보 ################################################################################################################
            u2b[0] = data[18];
            u2b[1] = data[17];
            iv = BitConverter.ToUInt16(u2b, 0);


            // Low alarm threshold. For UCDDC201V350001, only 0 means unused, so 1 shows as 0.1℃.
            // For other keys, every value up to 19 shows as unused, and 20 is the first value
            // shown, as 2.0℃.
            if (this.controller.ProtocolKey == "UCDDC201V350001") //저온경보 19 to 0
            {
                if (iv > 0)
                    sv = String.Format("{0:F1}℃", iv * 0.1);
                else
                    sv = Res2Str("unused");
            }
            else
            {
                if (iv > 19) sv = String.Format("{0:F1}℃", iv * 0.1); else sv = Res2Str("unused");
            }
            this.UpdateTextBlock(this.txtSetupLowTemper, sv); //txtSetupLowTemper
            //08.고온경보 ################################################################################################################
            u2b[0] = data[20];
            u2b[1] = data[19];
            iv = BitConverter.ToUInt16(u2b, 0);


            // The high alarm threshold follows the low alarm rule: any nonzero value is shown for
            // UCDDC201V350001, and values above 19 for other keys.
            if (this.controller.ProtocolKey == "UCDDC201V350001") //고온경보 19 to 0
            {
                if (iv > 0)
                    sv = String.Format("{0:F1}℃", iv * 0.1);
                else
                    sv = Res2Str("unused");
            }
            else
            {
                if (iv > 19) sv = String.Format("{0:F1}℃", iv * 0.1); else sv = Res2Str("unused");
            }
            this.UpdateTextBlock(this.txtSetupHiTemper, sv); //txtSetupHiTemper
            //09.제상운전종류 ################################################################################################################
            u2b[0] = data[22];
            u2b[1] = data[21];
            iv = BitConverter.ToUInt16(u2b, 0);
            // Defrost method code. Codes outside 0 to 2 show the literal text Unknown.
            // btnSetupDefrostType_Click offers the same three codes.
            switch (iv)
            {
                case 0:
                    sv = Res2Str("natural"); //자연제상
                    break;
                case 1:
                    sv = Res2Str("heater"); //전기히터제상
                    break;
                case 2:
                    sv = Res2Str("water_defrosting"); //가온제상(DefrostWaterPump) = DC201V2.0.0에서는 지원하지 않는 기능
                    break;
                default:
                    sv = "Unknown";
                    break;
            }
            this.UpdateTextBlock(this.txtSetupDefrostType, sv); //txtSetupDefrostType
            //10.송풍설정 ################################################################################################################
            u2b[0] = data[24];
            u2b[1] = data[23];
            iv = BitConverter.ToUInt16(u2b, 0);
            // Air blow mode: 0 is manual and any other value is auto.
            this.UpdateTextBlock(this.txtSetupAirBlowType, (iv == 0) ? Res2Str("manual") : Res2Str("auto")); //txtSetupAirBlowType
            //11.펌프다운설정 ################################################################################################################
            u2b[0] = data[26];
            u2b[1] = data[25];
            iv = BitConverter.ToUInt16(u2b, 0);
            // Pump-down packs two units into one number. Values 1 to 59 are seconds, and 60 and up
            // are minutes counted from 60, so 60 shows 1 minute and 75 shows 16 minutes.
            // btnSetupPumpDown_Click builds its minute choices with the same offset.
            if (iv >= 60)
            {
                iv = Convert.ToUInt16(iv - 59);
                sv = String.Format("{0}분", iv);
            }
            else if (iv >= 1) sv = String.Format("{0}초", iv);
            else
            {
                // A pump-down of 0 depends on the LP alarm field. data[30] is that field's low
                // byte; when it is nonzero the value shows as LP instead of unused. This matches
                // the label btnSetupPumpDown_Click picks from recent_data[13].
                if (data[30] == 0) sv = Res2Str("unused");
                else sv = "LP";
            }

            this.UpdateTextBlock(this.txtSetupPumpDown, sv); //txtSetupPumpDown
                                                             
            //12.내부센서온도보정 ###########################################################################################################
            u2b[0] = data[28];
            u2b[1] = data[27];

            // Only the low byte is used, cast to sbyte so the calibration offset can be negative.
            // For example, 0xFB becomes -5 and shows as -0.5℃.
            bv = (sbyte)data[28];
            sv = String.Format("{0:F1}℃", bv * 0.1);
            this.UpdateTextBlock(this.txtSetupInnerSensorTemperCal, sv); //txtSetupInnerSensorTemperCal
            //13.LP경보 ################################################################################################################
            u2b[0] = data[30];
            u2b[1] = data[29];
            iv = BitConverter.ToUInt16(u2b, 0);
            // LP alarm uses the pump-down encoding with no unused case here. Values 0 to 59 show
            // as seconds (0 shows as 0 seconds), and 60 and up show as minutes, so 61 shows 2
            // minutes.
            if (iv <= 59)
            {
                sv = String.Format("{0}초", iv);
            }
            else
            {
                sv = String.Format("{0}분", iv-59);
            }
            this.UpdateTextBlock(this.txtSetupLP, sv); //txtSetupLP
            //14.펌프작동지연 ################################################################################################################
            u2b[0] = data[32];
            u2b[1] = data[31];
            iv = BitConverter.ToUInt16(u2b, 0);
            // For UCDDC201V330001 and UCDDC201V350001, a pump delay of 0 is shown as 0 seconds;
            // for other keys, 0 means unused. btnSetupPumpDelay_Click makes the same split.
            if (this.controller.ProtocolKey == "UCDDC201V330001" || this.controller.ProtocolKey == "UCDDC201V350001")
            {
                sv = String.Format("{0}초", iv);
            }
            else
            {
                if (iv == 0) sv = Res2Str("unused"); else sv = String.Format("{0}초", iv);
            }
            this.UpdateTextBlock(this.txtSetupPumpDelay, sv); //txtSetupPumpDelay
            //15.Fuzzy지연 ################################################################################################################
            u2b[0] = data[34];
            u2b[1] = data[33];
            iv = BitConverter.ToUInt16(u2b, 0);
            // Fuzzy delay is in whole seconds, with 0 shown as unused.
            if (iv == 0) sv = Res2Str("unused"); else sv = String.Format("{0}초", iv);
            this.UpdateTextBlock(this.txtSetupFuzzyDelay, sv); //txtSetupFuzzyDelay
            //16.제상마감운전설정 ################################################################################################################
            u2b[0] = data[36];
            u2b[1] = data[35];
            iv = BitConverter.ToUInt16(u2b, 0);
            // Besides the used/unused text, this field shows or hides the defrost-ending
            // temperature rows and their two setup buttons, so the layout follows each frame.
            this.UpdateTextBlock(this.txtSetupDefrostEndingRun, (iv == 0) ? "사용안함" : Res2Str("used")); //txtSetupDefrostEndingRun
            if (iv > 0)
            {
                // Rows are shown by giving them a 45-pixel height. ShowMainValuePanel queues this
                // to the UI thread when the caller is not on it.
                ShowMainValuePanel(true);
                ShowControl(this.btnSetupDefrostSensorTemperCal, true);
                ShowControl(this.btnSetupDefrostEndingTemper, true);
            }
            else
            {
                // Zero height collapses the rows without removing them from the grid.
                ShowMainValuePanel(false);
                ShowControl(this.btnSetupDefrostSensorTemperCal, false);
                ShowControl(this.btnSetupDefrostEndingTemper, false);
            }
            //17.제상마감설정온도 ################################################################################################################
            u2b[0] = data[38];
            u2b[1] = data[37];
            // The defrost-ending target is signed tenths of a degree and is displayed in both the
            // settings list and the main panel.
            hiv = BitConverter.ToInt16(u2b, 0);
            sv = String.Format("{0:F1}℃", hiv * 0.1);
            this.UpdateTextBlock(this.txtSetupDefrostEndingTemper, sv); //txtSetupDefrostEndingTemper
            this.UpdateTextBlock(this.setupDefrostEndingTemper, sv); //setupDefrostEndingTemper
            //18.제상온도센서보정 ################################################################################################################
            u2b[0] = data[40];
            u2b[1] = data[39];
            // As with field 12, only the low byte is read, as a signed tenth-degree offset.
            bv = (sbyte)data[40];
            sv = String.Format("{0:F1}℃", bv * 0.1);
            this.UpdateTextBlock(this.txtSetupDefrostSensorTemperCal, sv); //txtSetupDefrostSensorTemperCal

            //43.운전상태 ###################################################################################################################
            SetImagePowerButton(this.imgPower, data[42], 1); //imgPower
            // These bits come from data[42], the low byte of run-state field 19. Bit 0x01 drives
            // the power image above and bit 0x02 the defrost image. imgPower_MouseUp and
            // imgDefrost_MouseUp pass the same masks with address 219.
            SetImageDefrostButton(this.imgDefrost, data[42], 2); //imgDefrost
            SetLEDForSystem(data[42], 2, this.imgSystemDefrost); //imgSystemDefrost
            SetLEDForSystem(data[42], 4, this.imgSystemFan); //imgSystemFan
            SetLEDForSystem(data[42], 8, this.imgSystemSol); //imgSystemSol
            SetLEDForSystem(data[42], 16, this.imgSystemComp1); //imgSystemComp1
            SetLEDForSystem(data[42], 32, this.imgSystemComp2); //imgSystemComp2
            SetLEDForSystem(data[42], 64, this.imgSystemDH); //imgSystemDefrostHeater
            SetLEDForSystem(data[42], 128, this.imgSystemDefrostWaterPump); //imgSystemDefrostWaterPump
            // Heater 1 is the only output taken from the high byte, data[41].
            SetLEDForSystem(data[41], 1, this.imgSystemHeater1); //imgSystemHeater1
            // The remote stop LED receives bit 0x20 of two bytes: data[52], the low byte of field
            // 24, and data[58], the low byte of field 27. SetLEDForRemoteStop4 combines them.
            SetLEDForRemoteStop4(data[52], 32, data[58], 32, this.imgSystemRemoteStop); //imgSystemRemoteStop wing or fancoil onoff
            // The animations follow the same data[42] bits as the LEDs: 0x02 for defrost, 0x04 for
            // the evaporator and 0x08 for the solenoid valve.
            if ((data[42] & 0x02) > 0)
            {
                UpdateAnimation(ani, "Defrost", true);
            }
            else
            {
                UpdateAnimation(ani, "Defrost", false);
            }
            if ((data[42] & 0x04) > 0)
            {
                UpdateAnimation(ani, "Evaporator", true);
            }
            else
            {
                UpdateAnimation(ani, "Evaporator", false);
            }
            if ((data[42] & 0x08) > 0)
            {
                UpdateAnimation(ani, "SolenoidValve", true);
            }
            else
            {
                UpdateAnimation(ani, "SolenoidValve", false);
            }
            // Either compressor bit (0x10 or 0x20) runs both the compressor and the condenser
            // animations.
            if (((data[42] & 0x10) > 0) || ((data[42] & 0x20) > 0))
            {
                UpdateAnimation(ani, "Compressor", true);
                UpdateAnimation(ani, "Condensor", true);
            }
            else
            {
                UpdateAnimation(ani, "Compressor", false);
                UpdateAnimation(ani, "Condensor", false);
            }
            // The pipe animates when the solenoid bit or either compressor bit is set. For
            // example, data[42]=0x10 alone animates the compressor, condenser and pipe.
            if (((data[42] & 0x08) > 0) || ((data[42] & 0x10) > 0) || ((data[42] & 0x20) > 0))
            {
                UpdateAnimation(ani, "Pipe", true);
            }
            else
            {
                UpdateAnimation(ani, "Pipe", false);
            }
            //44.경보상태 ###################################################################################################################
            SetLEDForWarning(data[44], 1, this.imgWarnTemperSensor); //imgWarnTemperSensor
            // Alarm bits come from field 20. The low byte, data[44], supplies eight bits (the
            // first used above), and the high byte, data[43], supplies bits 0x01, 0x02 and 0x04.
            SetLEDForWarning(data[44], 2, this.imgWarnFan); //imgWarnFan
            SetLEDForWarning(data[44], 4, this.imgWarnComp); //imgWarnComp
            SetLEDForWarning(data[44], 8, this.imgWarnReverse); //imgWarnReverse
            SetLEDForWarning(data[44], 16, this.imgWarnDefrostWaterPump); //imgWarnDefrostWaterPump
            SetLEDForWarning(data[44], 32, this.imgWarnLP); //imgWarnLP
            SetLEDForWarning(data[44], 64, this.imgWarnLowTemper); //imgWarnLowTemper
            SetLEDForWarning(data[44], 128, this.imgWarnHiTemper); //imgWarnHiTemper
            SetLEDForWarning(data[43], 1, this.imgWarnDefrostSensor); //imgWarnDefrostSensor
            SetLEDForWarning(data[43], 2, this.imgWarnLPUnstabled); //imgWarnLPUnstabled
            SetLEDForWarning(data[43], 4, this.imgWarnHP); //imgWarnHP
            //45~46.현재감지온도 ###########################################################################################################
            u2b[0] = data[46];
            u2b[1] = data[45];
            // The current inner temperature, field 21, is kept as a double for the graph as well
            // as shown. For example, 0x00FA gives 25.0℃.
            hiv = BitConverter.ToInt16(u2b, 0);
            dCurInnerSensorTemper = hiv * 0.1;
            sv = String.Format("{0:F1}℃", dCurInnerSensorTemper);
            this.UpdateTextBlock(this.curTemper, sv); //curTemper
            //47~48.현재제상온도 ################################################################################################################
            u2b[0] = data[48];
            u2b[1] = data[47];
            // The current defrost sensor temperature, field 22, is decoded the same way and later
            // sent to the second graph series.
            hiv = BitConverter.ToInt16(u2b, 0);
            dCurDefrostSensorTemper = hiv * 0.1;
            sv = String.Format("{0:F1}℃", dCurDefrostSensorTemper);
            this.UpdateTextBlock(this.curDefrostSensorTemper, sv); //curDefrostSensorTemper
            //49~50.Comp경보설정값 ###########################################################################################################
            u2b[0] = data[50];
            u2b[1] = data[49];
            // Compressor alarm delay in whole seconds. Here 0 is shown as 0 seconds, while
            // btnSetupComp_Click treats recent_data[23] of 0 as unused.
            iv = BitConverter.ToUInt16(u2b, 0);
            sv = String.Format("{0}초", iv);
            this.UpdateTextBlock(this.txtSetupComp, sv); //txtSetupComp
            //51.경과시간 ###################################################################################################################
            UInt16[] tm = new UInt16[6];
            // Fields 25 and 26 hold the hours and minutes until the next defrost. The minutes are
            // zero-padded to two digits in the countdown text.
            u2b[0] = data[54];
            u2b[1] = data[53];
            tm[0] = BitConverter.ToUInt16(u2b, 0);
            u2b[0] = data[56];
            u2b[1] = data[55];
            tm[1] = BitConverter.ToUInt16(u2b, 0);
            sv = String.Format("{0} 시간 {1:D2} 분 후에 제상시작", tm[0], tm[1]);
            // While defrost bit 0x02 of data[42] is set, the countdown text is replaced by the
            // in-defrost label.
            if ((data[42] & 0x02) > 0)
            {
                sv = "(제상중)";
            }
            this.UpdateTextBlock(this.txtDefrostStatus, sv);
            //71.CurrentTime ###################################################################################################################
            u2b[0] = data[60];
            u2b[1] = data[59];
            iv = BitConverter.ToUInt16(u2b, 0);
            // Fields 28 to 33 are the controller clock: the year stored as an offset added to
            // 2000, then month, day, hour, minute and second.
            tm[0] = Convert.ToUInt16(iv + 2000);

            u2b[0] = data[62];
            u2b[1] = data[61];
            iv = BitConverter.ToUInt16(u2b, 0);
            tm[1] = iv;

            u2b[0] = data[64];
            u2b[1] = data[63];
            iv = BitConverter.ToUInt16(u2b, 0);
            tm[2] = iv;

            u2b[0] = data[66];
            u2b[1] = data[65];
            iv = BitConverter.ToUInt16(u2b, 0);
            tm[3] = iv;

            u2b[0] = data[68];
            u2b[1] = data[67];
            iv = BitConverter.ToUInt16(u2b, 0);
            tm[4] = iv;

            u2b[0] = data[70];
            u2b[1] = data[69];
            iv = BitConverter.ToUInt16(u2b, 0);
            tm[5] = iv;

            // defrost schedule
            if (defrostScheduleWnd != null)
            {
                // This block runs only while the schedule dialog is open, because
                // imgSetupDefrostSchedule_MouseUp clears defrostScheduleWnd after ShowDialog
                // returns. The chart receives the low bytes of the hour field (data[66]) and the
                // minute field (data[68]) as the controller's current time.
                defrostScheduleWnd.scheduleChart.SetCurrentTime(data[66], data[68]);

                // change defrost schedule time
                defrostScheduleWnd.scheduleChart.SetDefrostTime(1, data[71], data[72], data[12]);
                // Slot 1 above and slots 2 to 9 here read fields 34 to 42. Each field holds the
                // hour in its high byte and the minute in its low byte, the same packing
                // SetDefrostTimeForDWController writes back. data[12], the low byte of defrost
                // duration field 04, goes with each slot.
                defrostScheduleWnd.scheduleChart.SetDefrostTime(2, data[73], data[74], data[12]);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(3, data[75], data[76], data[12]);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(4, data[77], data[78], data[12]);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(5, data[79], data[80], data[12]);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(6, data[81], data[82], data[12]);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(7, data[83], data[84], data[12]);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(8, data[85], data[86], data[12]);
                defrostScheduleWnd.scheduleChart.SetDefrostTime(9, data[87], data[88], data[12]);
            }

            sv = String.Format("{0:D4}/{1:D2}/{2:D2} {3:D2}:{4:D2}:{5:D2}", tm[0], tm[1], tm[2], tm[3], tm[4], tm[5]);
            //90.A01출력값--냉방비례 ################################################################################################################
            u2b[0] = data[90];
            u2b[1] = data[89];
            iv = BitConverter.ToUInt16(u2b, 0);

            // Output mode codes 0 to 3 each select a fixed label. Any other code leaves the text
            // block as it was.
            if (iv == 0) this.UpdateTextBlock(this.txtSetupA01Output, "냉방비례");
            else if (iv == 1) this.UpdateTextBlock(this.txtSetupA01Output, "난방비례");
            else if (iv == 2) this.UpdateTextBlock(this.txtSetupA01Output, "제어온도레코드");
            else if (iv == 3) this.UpdateTextBlock(this.txtSetupA01Output, "제상온도레코드");
            //92.A02출력값--난방비례 ################################################################################################################
            u2b[0] = data[92];
            u2b[1] = data[91];
            iv = BitConverter.ToUInt16(u2b, 0);
            // The second analog output, field 44, uses the same four codes as A01.
            if (iv == 0) this.UpdateTextBlock(this.txtSetupA02Output, "냉방비례");
            else if (iv == 1) this.UpdateTextBlock(this.txtSetupA02Output, "난방비례");
            else if (iv == 2) this.UpdateTextBlock(this.txtSetupA02Output, "제어온도레코드");
            else if (iv == 3) this.UpdateTextBlock(this.txtSetupA02Output, "제상온도레코드");
            //94.온도레코드하한 ################################################################################################################
            u2b[0] = data[94];
            u2b[1] = data[93];
            // The record lower bound is a signed whole degree rather than tenths, and
            // btnSetupTemperRecordLower_Click passes 1 instead of 10 for it.
            hiv = BitConverter.ToInt16(u2b, 0);
            sv = String.Format("{0}℃", hiv);
            this.UpdateTextBlock(this.txtSetupTemperRecordLower, sv); //txtSetupTemperRecordLower
            //96.온도레코드상한 ################################################################################################################
            u2b[0] = data[96];
            u2b[1] = data[95];
            // The upper record bound, field 46, is also in signed whole degrees.
            hiv = BitConverter.ToInt16(u2b, 0);
            sv = String.Format("{0}℃", hiv);
            this.UpdateTextBlock(this.txtSetupTemperRecordUpper, sv); //txtSetupTemperRecordUpper
            //활동그래프그리기
            this.UpdateRealtimeGraph(dCurInnerSensorTemper, dCurDefrostSensorTemper);
        }

        /// <summary>
        /// Queues the sample onto the plotter's dispatcher with BeginInvoke. UpdateUI does not wait
        /// for the graph, and the sample lists are changed on that dispatcher's thread.
        /// </summary>
        private void UpdateRealtimeGraph(double value1, double value2)
        {
            this.realtimePlotter.Dispatcher.BeginInvoke(new UpdateRealtimGraphDelegate(this.UpdateRealtimeGraphCall), value1, value2);
        }

        /// <summary>
        /// Takes the time once so both series get the same stamp. Stale points are dropped from the
        /// front of each list. A new pair is then appended, unless the clock has not moved past the
        /// newest point.
        /// </summary>
        private void UpdateRealtimeGraphCall(double value1, double value2)
        {
            DateTime dt = DateTime.Now;
            try
            {
                RealtimeGraphItem item;
                // The graph width is in minutes. With a width of 10, points older than 600 seconds
                // are removed.
                int realtimeGraphWidth = XProtocolManager.Instance().RealtimeGraphWidth;
                while (true)
                {
                    // Points are appended in time order, so removal from index 0 stops at the
                    // first point recent enough to keep.
                    if (this.rtgraph_col1.Count > 0)
                    {
                        item = this.rtgraph_col1[0];
                        if ((DateTime.Now - item.Date).TotalSeconds > (realtimeGraphWidth * 60)) this.rtgraph_col1.RemoveAt(0); else break;
                    }
                    else break;
                }
                while (true)
                {
                    if (this.rtgraph_col2.Count > 0)
                    {
                        item = this.rtgraph_col2[0];
                        if ((DateTime.Now - item.Date).TotalSeconds > (realtimeGraphWidth * 60)) this.rtgraph_col2.RemoveAt(0); else break;
                    }
                    else break;
                }
                // Checking only rtgraph_col1 is enough because both lists receive their points
                // together. A time equal to or earlier than the last point skips this sample, so X
                // values keep increasing.
                if (this.rtgraph_col1.Count > 0)
                {
                    item = this.rtgraph_col1[rtgraph_col1.Count - 1];
                    if (dt <= item.Date) return;
                }
                rtgraph_col1.Add(new RealtimeGraphItem() { Date = dt, Rate = value1 });
                rtgraph_col2.Add(new RealtimeGraphItem() { Date = dt, Rate = value2 });
            }
            catch (Exception ex)
            {
                // Any failure is logged with its stack trace, and this sample is not added.
                Logging.PrintLog("DV_UCDWDDC201V310::UpdateRealtimeGraphCall() : " + ex.Message + "\n" + ex.StackTrace);
            }
        }

        /// <summary>
        /// Shows or hides the two defrost-related grid rows. CheckAccess tells whether the caller
        /// is on the row's UI thread. If so, the height changes at once; otherwise the change is
        /// queued with BeginInvoke and happens later.
        /// </summary>
        private void ShowMainValuePanel(bool bShow)
        {
            if(this.DefrostEndingSetupTemper.CheckAccess())
                ShowDefrostEndingSetupTemperCall(bShow);
            else this.DefrostEndingSetupTemper.Dispatcher.BeginInvoke(new ShowDefrostEndingSetupTemperDelegate(this.ShowDefrostEndingSetupTemperCall), bShow);

            if (this.DefrostSensorTemper.CheckAccess())
                ShowDefrostSensorTemperCall(bShow);
            else this.DefrostSensorTemper.Dispatcher.BeginInvoke(new ShowDefrostSensorTemperDelegate(this.ShowDefrostSensorTemperCall), bShow);
        }
        private delegate void ResizeMainValuePanelDelegate(bool bShow);
        /// <summary>
        /// These delegate types let the show/hide and graph calls be queued through
        /// Dispatcher.BeginInvoke.
        /// </summary>
        private delegate void ShowDefrostEndingSetupTemperDelegate(bool bShow);
        private delegate void ShowDefrostSensorTemperDelegate(bool bShow);
        private delegate void UpdateRealtimGraphDelegate(double value1, double value2);

        /// <summary>
        /// A 45-pixel row height shows the defrost-ending setpoint row, and 0 collapses it.
        /// </summary>
        private void ShowDefrostEndingSetupTemperCall(bool bShow)
        {
            if (bShow) this.DefrostEndingSetupTemper.Height = new GridLength(45);
            else this.DefrostEndingSetupTemper.Height = new GridLength(0);
        }

        /// <summary>
        /// Uses the same 45-pixel or zero-height rule, for the defrost sensor temperature row.
        /// </summary>
        private void ShowDefrostSensorTemperCall(bool bShow)
        {
            if (bShow) this.DefrostSensorTemper.Height = new GridLength(45);
            else this.DefrostSensorTemper.Height = new GridLength(0);
        }

        /// <summary>
        /// Setpoint editor for address 200 (field 0). The allowed range depends on the protocol
        /// key: -80.0 to 120.0 for UCDDC201V330001, -45.0 to 150.0 for UCDDC201V350001, and -60.0
        /// to 99.0 otherwise. The factor 10 matches UpdateUI showing this field in tenths.
        /// </summary>
        private void btnSetupTemper_Click(object sender, RoutedEventArgs e)
        {
            if (this.controller.ProtocolKey == "UCDDC201V330001")
                SetupControllerValue(Res2Str("set_temp"), this.txtSetupTemper.Text, "℃", 200, 10, "범위:-80.0~120.0℃", -80.0, 120.0);
            else if (this.controller.ProtocolKey == "UCDDC201V350001")
                SetupControllerValue(Res2Str("set_temp"), this.txtSetupTemper.Text, "℃", 200, 10, "범위:-45.0~150.0℃", -45.0, 150.0);
            else
                SetupControllerValue(Res2Str("set_temp"), this.txtSetupTemper.Text, "℃", 200, 10, "범위:-60.0~99.0℃", -60.0, 99.0);
        }

        /// <summary>
        /// Cooling tolerance goes to address 201 in tenths, from 0.1 to 9.9 degrees.
        /// </summary>
        private void btnSetupCoolingTolerance_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(Res2Str("cooling_dev"), this.txtSetupCoolingTolerance.Text, "℃", 201, 10, "범위:0.1~9.9℃", 0.1, 9.9);
        }

        /// <summary>
        /// Heating tolerance allows 0, the value UpdateUI displays as unused.
        /// </summary>
        private void btnSetupHeatingTolerance_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(Res2Str("heating_dev"), this.txtSetupHeatingTolerance.Text, "℃", 202, 10, "범위:0~9.9℃", 0.0, 9.9);
        }

        /// <summary>
        /// Defrost count goes to address 203 as a whole number from 0 to 9; 0 is the value UpdateUI
        /// shows as unused.
        /// </summary>
        private void btnSetupDefrostCount_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue("제상횟수", this.txtSetupDefrostCount.Text, "회", 203, 1, "범위:0~9회", 0.0, 9.0);
        }
        /// <summary>
        /// The minimum defrost duration is 1 minute for UCDDC201V330001 and UCDDC201V350001, and 0
        /// for other keys.
        /// </summary>
        private void btnSetupDefrostTime_Click(object sender, RoutedEventArgs e)
        {
            if(this.controller.ProtocolKey == "UCDDC201V330001" || this.controller.ProtocolKey == "UCDDC201V350001")
                SetupControllerValue(Res2Str("defrost_time"), this.txtSetupDefrostTime.Text, Res2Str("minute"), 204, 1, "범위:1~59분", 1.0, 59.0);
            else
                SetupControllerValue(Res2Str("defrost_time"), this.txtSetupDefrostTime.Text, Res2Str("minute"), 204, 1, "범위:0~59분", 0.0, 59.0);
        }

        /// <summary>
        /// The SingleMatchedValue variant adds one special value beside the 1 to 999 second range.
        /// Here that value is 0, labelled unused, and it is preselected when recent_data[5] is 0.
        /// </summary>
        private void btnSetupAirBlowDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("airblow_delay"), this.txtSetupAirBlowDelay.Text, Res2Str("sec"), 205, 1, "범위:1~999초", 1.0, 999.0
                , false, 0, Res2Str("unused"), (this.controller.recent_data[5] == 0));
        }

        /// <summary>
        /// Cooling delay follows the air blow delay pattern, using field 6 and address 206.
        /// </summary>
        private void btnSetupCoolingDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("cooling_delay"), this.txtSetupCoolingDelay.Text, Res2Str("sec"), 206, 1, "범위:1~999초", 1.0, 999.0
                , false, 0, Res2Str("unused"), (this.controller.recent_data[6] == 0));
        }

        /// <summary>
        /// The unused value for the low alarm differs by key. It is 19 for UCDDC201V330001, whose
        /// range starts at 2.0, and 0 for the other keys, whose ranges start at 0.1. The matching
        /// recent_data[7] comparison preselects it.
        /// </summary>
        private void btnSetupLowTemper_Click(object sender, RoutedEventArgs e)
        {
            if (this.controller.ProtocolKey == "UCDDC201V330001")
                SetupControllerValue_SingleMatchedValue(Res2Str("set_low_temper"), this.txtSetupLowTemper.Text, "℃", 207, 10, "범위:2.0~120.0℃", 2.0, 120.0, true, 19, Res2Str("unused"), (this.controller.recent_data[7] == 19));
            else if (this.controller.ProtocolKey == "UCDDC201V350001")
                SetupControllerValue_SingleMatchedValue(Res2Str("set_low_temper"), this.txtSetupLowTemper.Text, "℃", 207, 10, "범위:0.1~120.0℃", 0.1, 120.0, true, 0, Res2Str("unused"), (this.controller.recent_data[7] == 0));
            else
                SetupControllerValue_SingleMatchedValue(Res2Str("set_low_temper"), this.txtSetupLowTemper.Text, "℃", 207, 10, "범위:0.1~80.0℃", 0.1, 80.0, true, 0, Res2Str("unused"), (this.controller.recent_data[7] == 0));
        }
        /// <summary>
        /// The high alarm uses the same per-key ranges and unused values as the low alarm, with
        /// field 8 and address 208.
        /// </summary>
        private void btnSetupHiTemper_Click(object sender, RoutedEventArgs e)
        {
            if (this.controller.ProtocolKey == "UCDDC201V330001")
                SetupControllerValue_SingleMatchedValue(Res2Str("set_high_temper"), this.txtSetupHiTemper.Text, "℃", 208, 10
                , "범위:2.0~120.0℃", 2.0, 120.0
                , true, 19, Res2Str("unused"), (this.controller.recent_data[8] == 19));
            else if (this.controller.ProtocolKey == "UCDDC201V350001")
                SetupControllerValue_SingleMatchedValue(Res2Str("set_high_temper"), this.txtSetupHiTemper.Text, "℃", 208, 10
                , "범위:0.1~120.0℃", 0.1, 120.0
                , true, 0, Res2Str("unused"), (this.controller.recent_data[8] == 0));
            else
                SetupControllerValue_SingleMatchedValue(Res2Str("set_high_temper"), this.txtSetupHiTemper.Text, "℃", 208, 10
                , "범위:0.1~80.0℃", 0.1, 80.0
                , true, 0, Res2Str("unused"), (this.controller.recent_data[8] == 0));
        }
        /// <summary>
        /// Offers the three defrost methods UpdateUI can name, preselects recent_data[9], and
        /// writes the chosen code to address 209.
        /// </summary>
        private void btnSetupDefrostType_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems li = new ListValueItems();
            li.Add(0, Res2Str("natural"));
            li.Add(1, Res2Str("heater"));
            li.Add(2, Res2Str("water_defrosting"));
            SetupControllerListValue(Res2Str("defrost_type"), this.controller.recent_data[9], 209, true, li);
        }
        /// <summary>
        /// Air blow mode list: 0 is manual and 1 is auto, written to address 210.
        /// </summary>
        private void btnSetupAirBlowType_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems li = new ListValueItems();
            li.Add(0, Res2Str("manual"));
            li.Add(1, Res2Str("auto"));
            SetupControllerListValue(Res2Str("airblow_type"), this.controller.recent_data[10], 210, true, li);
        }

        /// <summary>
        /// Pump-down combines a numeric entry of 1 to 59 seconds with listed choices. Code 0 is
        /// labelled unused or LP, depending on whether the LP alarm value recent_data[13] is 0.
        /// Codes 60 to 119 stand for 1 to 60 minutes. Example: choosing 5 minutes writes 64, which
        /// UpdateUI decodes as 64 - 59 = 5 minutes.
        /// </summary>
        private void btnSetupPumpDown_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems li = new ListValueItems();
            if (this.controller.recent_data[13] == 0) li.Add(0, Res2Str("unused"));
            else li.Add(0, "LP");
            for (int i = 0; i < 60; i++)
            {
                li.Add(i + 60, String.Format("{0}분", i + 1));
            }
            SetupControllerValue_MultiMatchedValue(Res2Str("pump_down"), this.txtSetupPumpDown.Text, Res2Str("sec"), 211, 1, "범위:1~59초", 1.0, 59.0
                , true, li, this.controller.recent_data[11]);
        }
        /// <summary>
        /// Inner sensor calibration is edited through ParameterSetupControllerValue, in tenths from
        /// -5.0 to 5.0. UpdateUI reads it back from a single signed byte.
        /// </summary>
        private void btnSetupInnerSensorTemperCal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("sensor_dev"), this.txtSetupInnerSensorTemperCal.Text, "℃", 212, 10, "범위:-5.0~5.0℃", -5.0, 5.0);
        }

        /// <summary>
        /// LP alarm choices are code 0 for unused and codes 60 to 119 for 1 to 60 minutes,
        /// alongside 1 to 59 seconds entered as a number. The result is written to address 213.
        /// </summary>
        private void btnSetupLP_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems li = new ListValueItems();
            li.Add(0, Res2Str("unused"));
            for (int i = 0; i < 60; i++)
            {
                li.Add(i + 60, String.Format("{0}분", i + 1));
            }
            SetupControllerValue_MultiMatchedValue(Res2Str("lp_alarm"), this.txtSetupLP.Text, Res2Str("sec"), 213, 1, "범위:1~59초", 1.0, 59.0
                , true, li, this.controller.recent_data[13]);
        }

        /// <summary>
        /// For UCDDC201V330001 and UCDDC201V350001, the pump delay is a plain 1 to 999 second
        /// value. Other keys add 0 as an unused choice, in line with how UpdateUI shows 0 for each
        /// key group.
        /// </summary>
        private void btnSetupPumpDelay_Click(object sender, RoutedEventArgs e)
        {
            if(this.controller.ProtocolKey == "UCDDC201V330001" || this.controller.ProtocolKey == "UCDDC201V350001")
                SetupControllerValue(Res2Str("pump_delay"), this.txtSetupPumpDelay.Text, Res2Str("sec"), 214, 1, "범위:1~999초", 1.0, 999.0);
            else
                SetupControllerValue_SingleMatchedValue(Res2Str("pump_delay"), this.txtSetupPumpDelay.Text, Res2Str("sec"), 214, 1, "범위:1~999초", 1.0, 999.0, false, 0, Res2Str("unused"), (this.controller.recent_data[14] == 0));
        }
        /// <summary>
        /// Fuzzy delay is 1 to 999 seconds, or 0 for unused, written to address 215.
        /// </summary>
        private void btnSetupFuzzyDelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("fuzzy_delay"), this.txtSetupFuzzyDelay.Text, Res2Str("sec"), 215, 1, "범위:1~999초", 1.0, 999.0
                , false, 0, Res2Str("unused"), (this.controller.recent_data[15] == 0));
        }
        /// <summary>
        /// This writes address 216, the field UpdateUI uses to show or hide the defrost-ending rows
        /// and buttons.
        /// </summary>
        private void btnSetupDefrostEndingRun_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems li = new ListValueItems();
            li.Add(0, Res2Str("unused"));
            li.Add(1, Res2Str("used"));
            SetupControllerListValue("제상마감운전설정", this.controller.recent_data[16], 216, true, li);
        }
        /// <summary>
        /// The defrost-ending temperature range depends on the key: -80.0 to 120.0, -45.0 to 150.0,
        /// or -45.0 to 70.0 for other keys. It is written to address 217 in tenths.
        /// </summary>
        private void btnSetupDefrostEndingTemper_Click(object sender, RoutedEventArgs e)
        {
            if (this.controller.ProtocolKey == "UCDDC201V330001")
                ParameterSetupControllerValue(Res2Str("defrost_end_temper"), this.txtSetupDefrostEndingTemper.Text, "℃", 217, 10, "범위:-80.0~120.0℃", -80.0, 120.0);
            else if (this.controller.ProtocolKey == "UCDDC201V350001")
                ParameterSetupControllerValue(Res2Str("defrost_end_temper"), this.txtSetupDefrostEndingTemper.Text, "℃", 217, 10, "범위:-45.0~150.0℃", -45.0, 150.0);
            else
                ParameterSetupControllerValue(Res2Str("defrost_end_temper"), this.txtSetupDefrostEndingTemper.Text, "℃", 217, 10, "범위:-45.0~70.0℃", -45.0, 70.0);
        }
        /// <summary>
        /// The defrost sensor offset runs from -9.9 to 9.9 in tenths and goes to address 218. As a
        /// raw value, -99 to 99 fits the single signed byte UpdateUI reads.
        /// </summary>
        private void btnSetupDefrostSensorTemperCal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("defrost_temper_cal"), this.txtSetupDefrostSensorTemperCal.Text, "℃", 218, 10, "범위:-9.9~9.9℃", -9.9, 9.9);
        }
        /// <summary>
        /// Compressor alarm delay goes to address 223, as 1 to 250 seconds or 0 for unused.
        /// </summary>
        private void btnSetupComp_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_comp"), this.txtSetupComp.Text, Res2Str("sec"), 223, 1, "범위:1~250초", 1.0, 250.0
                , true, 0, Res2Str("unused"), (this.controller.recent_data[23] == 0));
        }
        /// <summary>
        /// Writes field 43's mode code to address 243. The labels match those UpdateUI shows for
        /// codes 0 to 3.
        /// </summary>
        private void btnSetupA01Output_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems li = new ListValueItems();
            li.Add(0, "냉방비례");
            li.Add(1, "난방비례");
            li.Add(2, "제어온도레코드");
            li.Add(3, "제상온도레코드");
            SetupControllerListValue("A01출력설정", this.controller.recent_data[43], 243, true, li);
        }
        /// <summary>
        /// The second output, field 44, offers the same four modes and writes to address 244.
        /// </summary>
        private void btnSetupA02Output_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems li = new ListValueItems();
            li.Add(0, "냉방비례");
            li.Add(1, "난방비례");
            li.Add(2, "제어온도레코드");
            li.Add(3, "제상온도레코드");
            SetupControllerListValue("A02출력설정", this.controller.recent_data[44], 244, true, li);
        }
        /// <summary>
        /// Record bounds are whole degrees (factor 1), with ranges set per key. The lower bound
        /// goes to address 245.
        /// </summary>
        private void btnSetupTemperRecordLower_Click(object sender, RoutedEventArgs e)
        {
            if (this.controller.ProtocolKey == "UCDDC201V330001")
                ParameterSetupControllerValue("온도레코드하한", this.txtSetupTemperRecordLower.Text, "℃", 245, 1, "범위:-80~120℃", -80.0, 120.0);
            else if (this.controller.ProtocolKey == "UCDDC201V350001")
                ParameterSetupControllerValue("온도레코드하한", this.txtSetupTemperRecordLower.Text, "℃", 245, 1, "범위:-45~150℃", -45.0, 150.0);
            else
                ParameterSetupControllerValue("온도레코드하한", this.txtSetupTemperRecordLower.Text, "℃", 245, 1, "범위:-50~150℃", -50.0, 150.0);
        }
        /// <summary>
        /// The upper bound goes to address 246, with the same per-key ranges as the lower bound.
        /// </summary>
        private void btnSetupTemperRecordUpper_Click(object sender, RoutedEventArgs e)
        {
            if (this.controller.ProtocolKey == "UCDDC201V330001")
                ParameterSetupControllerValue("온도레코드상한", this.txtSetupTemperRecordUpper.Text, "℃", 246, 1, "범위:-80~120℃", -80.0, 120.0);
            else if (this.controller.ProtocolKey == "UCDDC201V350001")
                ParameterSetupControllerValue("온도레코드상한", this.txtSetupTemperRecordUpper.Text, "℃", 246, 1, "범위:-45~150℃", -45.0, 150.0);
            else
                ParameterSetupControllerValue("온도레코드상한", this.txtSetupTemperRecordUpper.Text, "℃", 246, 1, "범위:-50~150℃", -50.0, 150.0);
        }

        /// <summary>
        /// Opens the defrost schedule dialog modally. The field is set before ShowDialog so
        /// UpdateUI can push live times into the chart while it is open. It is reset to null after
        /// the dialog closes, so UpdateUI stops. Chart edits reach ChangeDefrostTime through
        /// SetDefrostTimeForDWControllerHandler.
        /// </summary>
        private void imgSetupDefrostSchedule_MouseUp(object sender, MouseButtonEventArgs e)
        {
            defrostScheduleWnd = new ScheduleChartWnd();
            defrostScheduleWnd.scheduleChart.eqpNo = 0;
            defrostScheduleWnd.scheduleChart.converterID = this.controller.ConverterID;
            defrostScheduleWnd.scheduleChart.controllerID = this.controller.ID;
            defrostScheduleWnd.scheduleChart.SetControllerName(this.controller.Name);
            defrostScheduleWnd.Owner = XProtocolManager.Instance().Owner;
            // Each click builds a new window, so the handler is attached once per window shown.
            defrostScheduleWnd.scheduleChart.SetDefrostTimeForDWControllerHandler += this.ChangeDefrostTime;
            defrostScheduleWnd.ShowDialog();
            defrostScheduleWnd = null;
        }

        /// <summary>
        /// 제상예약 차트에서 설정하는 경우 컨트롤러에 제상시간을 다시 설정해야 한다.
        /// </summary>
        private void ChangeDefrostTime(byte[] buffer)
        {
            UInt16 converter_id = 0;
            byte controller_id = 0;
            byte eqpNo = 0;
            byte count = 0;
            byte hour = 0;
            byte minute = 0;

            // The chart's buffer holds the converter id in bytes 0 and 1 (read with BitConverter),
            // the controller id in byte 2, the equipment number in byte 3, the defrost slot in
            // byte 4, and the hour and minute in bytes 5 and 6.
            converter_id = BitConverter.ToUInt16(buffer, 0);
            controller_id = buffer[2];
            eqpNo = buffer[3];
            count = buffer[4];
            hour = buffer[5];
            minute = buffer[6];
            SetDefrostTimeForDWController(converter_id, controller_id, eqpNo, count, hour, minute);
        }
        
        /// <summary>
        /// 번지 예약차트에서 제상시간을 수정하는 경우, 각 컨트롤러에 제상시간을 설정한다.
        /// </summary>
        public void SetDefrostTimeForDWController(ushort converter_id, byte controller_id, byte eqpNo, byte count, byte hour, byte minute)
        {
            try
            {
                // Nothing is written when no controller is bound to this view.
                if (this.controller != null)
                {
                    UInt16 addr = 0;
                    // Slots 1 to 9 map to address 233 + slot, that is 234 to 242. These are the
                    // fields 34 to 42 that UpdateUI reads the schedule from.
                    switch (count)
                    {
                        case 1:
                            addr = 234;
                            break;
                        case 2:
                            addr = 235;
                            break;
                        case 3:
                            addr = 236;
                            break;
                        case 4:
                            addr = 237;
                            break;
                        case 5:
                            addr = 238;
                            break;
                        case 6:
                            addr = 239;
                            break;
                        case 7:
                            addr = 240;
                            break;
                        case 8:
                            addr = 241;
                            break;
                        case 9:
                            addr = 242;
                            break;
                    }
                    byte[] u2b = new byte[2];
                    // On a little-endian host, this puts the hour in the high byte and the minute
                    // in the low byte. For example, 13:30 becomes 13*256 + 30 = 3358, the same
                    // layout UpdateUI passes to SetDefrostTime.
                    u2b[1] = hour;
                    u2b[0] = minute;
                    UInt16 newValue = BitConverter.ToUInt16(u2b, 0);

                    // The confirmation text names the slot and the zero-padded time.
                    string message = String.Format("{0}회 제상시간을 {1:D2}시{2:D2}분으로 변경했습니다.", count, hour, minute);
                    SetValueForController(addr, newValue, message);
                }
            }
            catch (Exception ex)
            {
                // Exceptions are logged and not rethrown, so the chart callback returns normally.
                Logging.PrintLog("DV_UCDWDDC201V310::SetDefrostTimeForDWController() : " + ex.Message + "\n" + ex.StackTrace);
            }
        }
        private void imgPower_MouseUp(object sender, MouseButtonEventArgs e)
        {
            // With no bound controller, an error box is shown and nothing is sent.
            if (this.controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }
            // Power is toggled through address 219, passing the current run-state value
            // recent_data[19] and mask 1, the bit UpdateUI reads for the power image.
            SetupChangePowerValue(219, (ushort)this.controller.recent_data[19], 1);
        }

        private void imgDefrost_MouseUp(object sender, MouseButtonEventArgs e)
        {
            if (this.controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }
            // Defrost start and stop use the same address and current value, with mask 2, the
            // defrost bit of the run state.
            SetupChangeDefrostValue(219, (ushort)this.controller.recent_data[19], 2);
        }

        /// <summary>
        /// Returns the view to a blank state. It stops the animation and resets each button image
        /// and LED that UpdateUI sets, passing value 0 and mask 0. Warning LEDs are also reset
        /// through SetLEDForSystem. It then clears the status text, the main-panel values and the
        /// listed settings texts.
        /// </summary>
        public override void InitializeUI()
        {
            RunAnimation(this.ani, false);

            SetImagePowerButton(imgPower, 0, 0); //imgPower
            SetImageDefrostButton(imgDefrost, 0, 0); //imgDefrost
            SetLEDForSystem(0, 0, this.imgSystemDefrost); //imgSystemDefrost
            SetLEDForSystem(0, 0, this.imgSystemFan); //imgSystemFan
            SetLEDForSystem(0, 0, this.imgSystemSol); //imgSystemSol
            SetLEDForSystem(0, 0, this.imgSystemComp1); //imgSystemComp1
            SetLEDForSystem(0, 0, this.imgSystemComp2); //imgSystemComp2
            SetLEDForSystem(0, 0, this.imgSystemDH); //imgSystemDefrostHeater
            SetLEDForSystem(0, 0, this.imgSystemDefrostWaterPump); //imgSystemDefrostWaterPump
            SetLEDForSystem(0, 0, this.imgSystemHeater1); //imgSystemHeater1
            SetLEDForSystem(0, 0, this.imgSystemRemoteStop); //imgSystemRemoteStop

            SetLEDForSystem(0, 0, this.imgWarnTemperSensor); //imgWarnTemperSensor
            SetLEDForSystem(0, 0, this.imgWarnFan); //imgWarnFan
            SetLEDForSystem(0, 0, this.imgWarnComp); //imgWarnComp
            SetLEDForSystem(0, 0, this.imgWarnReverse); //imgWarnReverse
            SetLEDForSystem(0, 0, this.imgWarnDefrostWaterPump); //imgWarnDefrostWaterPump
            SetLEDForSystem(0, 0, this.imgWarnLP); //imgWarnLP
            SetLEDForSystem(0, 0, this.imgWarnLowTemper); //imgWarnLowTemper
            SetLEDForSystem(0, 0, this.imgWarnHiTemper); //imgWarnHiTemper
            SetLEDForSystem(0, 0, this.imgWarnDefrostSensor); //imgWarnDefrostSensor
            SetLEDForSystem(0, 0, this.imgWarnLPUnstabled); //imgWarnLPUnstabled
            SetLEDForSystem(0, 0, this.imgWarnHP); //imgWarnHP

            this.UpdateTextBlock(txtDefrostStatus, "");
            this.UpdateTextBlock(setupTemper, "");
            this.UpdateTextBlock(curTemper, "");
            this.UpdateTextBlock(setupDefrostEndingTemper, "");
            this.UpdateTextBlock(curDefrostSensorTemper, "");

            this.UpdateTextBlock(txtSetupTemper, ""); //txtSetupTemper
            this.UpdateTextBlock(txtSetupCoolingTolerance, ""); //txtSetupCoolingTolerance
            this.UpdateTextBlock(txtSetupHeatingTolerance, ""); //txtSetupHeatingTolerance
            this.UpdateTextBlock(txtSetupDefrostCount, ""); //txtSetupDefrostCount
            this.UpdateTextBlock(txtSetupDefrostTime, ""); //txtSetupDefrostTime
            this.UpdateTextBlock(txtSetupAirBlowDelay, ""); //txtSetupAirBlowDelay
            this.UpdateTextBlock(txtSetupCoolingDelay, ""); //txtSetupCoolingDelay
            this.UpdateTextBlock(txtSetupLowTemper, ""); //txtSetupLowTemper
            this.UpdateTextBlock(txtSetupHiTemper, ""); //txtSetupHiTemper
            this.UpdateTextBlock(txtSetupDefrostType, ""); //txtSetupDefrostType
            this.UpdateTextBlock(txtSetupAirBlowType, ""); //txtSetupAirBlowType
            this.UpdateTextBlock(txtSetupPumpDown, ""); //txtSetupPumpDown
            this.UpdateTextBlock(txtSetupInnerSensorTemperCal, ""); //txtSetupInnerSensorTemperCal
            this.UpdateTextBlock(txtSetupLP, ""); //txtSetupLP
            this.UpdateTextBlock(txtSetupPumpDelay, ""); //txtSetupPumpDelay
            this.UpdateTextBlock(txtSetupFuzzyDelay, ""); //txtSetupFuzzyDelay
            this.UpdateTextBlock(txtSetupDefrostEndingRun, ""); //txtSetupDefrostEndingRun
            this.UpdateTextBlock(txtSetupDefrostEndingTemper, ""); //txtSetupDefrostEndingTemper
            this.UpdateTextBlock(txtSetupDefrostSensorTemperCal, ""); //txtSetupDefrostSensorTemperCal
        }
    }
}
