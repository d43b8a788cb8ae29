/*
 * Shows one controller's detail screen. UpdateUI decodes a received byte frame into setting texts,
 * alarm and output LEDs, a mode-dependent equipment animation and three live temperature series.
 * The click handlers open setup dialogs that send new values back through inherited setup helpers.
 * Two-byte fields are big-endian pairs that are swapped before BitConverter reads them, and most
 * temperatures are tenths of a degree. The graph collections are created in Init and are only
 * changed on the plotter's dispatcher thread, and InitializeUI blanks everything UpdateUI fills.
 */
using Common;
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using XControls;
using Microsoft.Research.DynamicDataDisplay.DataSources;
using Microsoft.Research.DynamicDataDisplay.PointMarkers;
using System.Windows.Media.Animation;
using XProtocol.SetupWindows;

namespace XProtocol.DetailView
{
    /// <summary>
    /// DV_SCCoolerBitzerIntegratedV31.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class DV_SCCoolerBitzerIntegratedV31 : BaseDetailView
    {
        private delegate void ResizeCurValuesPanelDelegate(bool bShow);
        /// <summary>
        /// Lets ShowDischargeTemperInCurValuesPanel queue its row change onto the panel's
        /// dispatcher when UpdateUI runs on another thread.
        /// </summary>
        private delegate void ShowDischargeTemperInCurValuesPanelDelegate(bool bShow);
        /// <summary>
        /// Points of the first plotted series, the current temperature. Like the other two
        /// collections, it is built and bound to the plotter in Init, and trimmed and appended only
        /// in UpdateRealtimeGraphCall.
        /// </summary>
        private ObservableCollection<RealtimeGraphItem> rtgraph_col1;
        /// <summary>
        /// Second series: current oil temperature.
        /// </summary>
        private ObservableCollection<RealtimeGraphItem> rtgraph_col2;
        /// <summary>
        /// Third series: discharge temperature. It only receives new points while the discharge-use
        /// byte of the frame is non-zero.
        /// </summary>
        private ObservableCollection<RealtimeGraphItem> rtgraph_col3;

        /// <summary>
        /// Builds the view without a controller, so the controller field keeps whatever the base
        /// class gives it; imgPower_MouseUp shows an error in that case.
        /// </summary>
        public DV_SCCoolerBitzerIntegratedV31()
        {
            InitializeComponent();
            Init();
        }

        /// <summary>
        /// Stores the controller so the setup handlers, which read controller.recent_data, have a
        /// source; the name is written into txtDetailController.
        /// </summary>
        public DV_SCCoolerBitzerIntegratedV31(Controller ctrl, string controllerName)
        {
            InitializeComponent();
            controller = ctrl;
            UpdateTextBlock(txtDetailController, controllerName);
            Init();
        }

        /// <summary>
        /// Creates the three graph collections and registers one line per collection with the
        /// plotter, so the series exist before UpdateUI posts its first point. Colors go by array
        /// position: orange for temperature, green for oil temperature, magenta for discharge
        /// temperature.
        /// </summary>
        private void Init()
        {
            Color[] col = new Color[]
            {
                Color.FromRgb(255,161,00),
                Color.FromRgb(75,250,6),
                Color.FromRgb(255,3,199),
            };

            rtgraph_col1 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col2 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col3 = new ObservableCollection<RealtimeGraphItem>();

            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col1), col[0], 2.0, Res2Str("temper"));
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col2), col[1], 2.0, Res2Str("oil_temper"));
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col3), col[2], 2.0, Res2Str("discharge_temper"));

            realtimePlotter.NewLegend.HorizontalAlignment = HorizontalAlignment.Right;
        }

        /// <summary>
        /// Wraps a collection as a plot source: X is the item's Date converted through dateAxis so
        /// points line up with the time axis, and Y is the stored Rate value.
        /// </summary>
        protected Microsoft.Research.DynamicDataDisplay.DataSources.EnumerableDataSource<RealtimeGraphItem> CreateRealtimeGraphDataSource(ObservableCollection<RealtimeGraphItem> rates)
        {
            var res = new Microsoft.Research.DynamicDataDisplay.DataSources.EnumerableDataSource<RealtimeGraphItem>(rates);
            res.SetXMapping(rd => dateAxis.ConvertToDouble(rd.Date));
            res.SetYMapping(rd => rd.Rate);
            return res;
        }

        /// <summary>
        /// Resizes the discharge row from any thread. On the panel's own thread it runs at once;
        /// otherwise the change is posted asynchronously, so the row may update after UpdateUI has
        /// returned.
        /// </summary>
        private void ShowDischargeTemperInCurValuesPanel(bool bShow)
        {
            if (DischargeTemperInCurValuesPanel.CheckAccess())
                ShowDischargeTemperInCurValuesPanelCall(bShow);
            else
                DischargeTemperInCurValuesPanel.Dispatcher.BeginInvoke(new ShowDischargeTemperInCurValuesPanelDelegate(ShowDischargeTemperInCurValuesPanelCall), bShow);
        }

        /// <summary>
        /// Shows the discharge-temperature row at a height of 45, or collapses it to zero height,
        /// which hides the row without removing it.
        /// </summary>
        private void ShowDischargeTemperInCurValuesPanelCall(bool bShow)
        {
            if (bShow)
                DischargeTemperInCurValuesPanel.Height = new GridLength(45.0);
            else
                DischargeTemperInCurValuesPanel.Height = new GridLength(0.0);
        }

        /// <summary>
        /// Decodes one controller frame. Null or empty input is ignored; any other frame must reach
        /// index 122 (123 bytes), or indexing throws. Single-byte fields sit at even indices. The
        /// field read at byte 2k+4 is the one whose setup handler uses number 200+k and
        /// recent_data[k]; for example, discharge use is at byte 16 with number 206 and
        /// recent_data[6].
        /// </summary>
        public override void UpdateUI(byte[] data)
        {
            if (data == null)
                return;
            if (data.Length == 0)
                return;

            // Collected while decoding and handed to UpdateRealtimeGraph at the end.
            double cur_temper = 0.0;
            double cur_oil_temper = 0.0;
            double cur_discharge = 0.0;

            // Reused two-byte buffer. swapped[0] takes the low byte at the even index and
            // swapped[1] the high byte at the odd index, so on a little-endian host BitConverter
            // reads the value in the right order. Example: data[3]=0xFF and data[4]=0x9C give
            // 0xFF9C = -100, shown as -10℃.
            byte[] swapped = new byte[2];
            swapped[0] = data[4];
            swapped[1] = data[3];

            // The setup temperature is signed tenths, so values below zero are possible. The
            // deviation, OBCT, discharge and oil setup fields that follow are read unsigned.
            short val16 = BitConverter.ToInt16(swapped, 0);
            double dval = (double)val16 * 0.1;
            // Plain ToString drops trailing zeros, so raw 200 shows as "20℃", while the current
            // readings further down always use one decimal.
            string strValue = dval.ToString() + "℃";
            UpdateTextBlock(txtSetupTemper, strValue);

            swapped[0] = data[6];
            swapped[1] = data[5];
            UInt16 uval16 = BitConverter.ToUInt16(swapped, 0);
            dval = (double)uval16 * 0.1;
            strValue = dval.ToString() + "℃";
            UpdateTextBlock(txtSetupDeviationTemper, strValue);

            // Defrost cycle and defrost time are raw single bytes with no scaling.
            strValue = data[8].ToString() + Res2Str("hours");
            UpdateTextBlock(txtSetupDefrostCycle, strValue);

            strValue = data[10].ToString() + Res2Str("minute");
            UpdateTextBlock(txtSetupDefrostTime, strValue);

            swapped[0] = data[12];
            swapped[1] = data[11];
            uval16 = BitConverter.ToUInt16(swapped, 0);
            dval = (double)uval16 * 0.1;
            strValue = dval.ToString() + "℃";
            UpdateTextBlock(txtSetupOBCTTemper, strValue);

            swapped[0] = data[14];
            swapped[1] = data[13];
            uval16 = BitConverter.ToUInt16(swapped, 0);
            dval = (double)uval16 * 0.1;
            strValue = dval.ToString() + "℃";
            UpdateTextBlock(txtSetupDeviationOBCTTemper, strValue);

            // Any non-zero byte counts as ON. The same byte also decides whether the discharge row
            // is shown and whether the third graph series gets points.
            strValue = data[16] > 0 ? "ON" : "OFF";
            UpdateTextBlock(txtSetupUseDischarge, strValue);
            if (data[16] > 0)
                ShowDischargeTemperInCurValuesPanel(true);
            else
                ShowDischargeTemperInCurValuesPanel(false);

            swapped[0] = data[18];
            swapped[1] = data[17];
            uval16 = BitConverter.ToUInt16(swapped, 0);
            dval = (double)uval16 * 0.1;
            strValue = dval.ToString() + "℃";
            UpdateTextBlock(txtSetupDischargeTemper, strValue);

            swapped[0] = data[20];
            swapped[1] = data[19];
            uval16 = BitConverter.ToUInt16(swapped, 0);
            dval = (double)uval16 * 0.1;
            strValue = dval.ToString() + "℃";
            UpdateTextBlock(txtSetupDischargeDeviation, strValue);

            swapped[0] = data[22];
            swapped[1] = data[21];
            uval16 = BitConverter.ToUInt16(swapped, 0);
            dval = (double)uval16 * 0.1;
            strValue = dval.ToString() + "℃";
            UpdateTextBlock(txtSetupOilTemper, strValue);

            swapped[0] = data[24];
            swapped[1] = data[23];
            uval16 = BitConverter.ToUInt16(swapped, 0);
            dval = (double)uval16 * 0.1;
            strValue = dval.ToString() + "℃";
            UpdateTextBlock(txtSetupOilDeviationTemper, strValue);

            strValue = data[26] > 0 ? "ON" : "OFF";
            UpdateTextBlock(txtSetupUseComp50Percent, strValue);

            // Forced time is a raw byte with a fixed hour suffix.
            strValue = data[28].ToString() + "시";
            UpdateTextBlock(txtSetupForcedTime, strValue);

            // Sensor corrections are signed single bytes in tenths. For example, 0xF6 casts to -10
            // and shows as -1℃, which fits the -9.9 to 9.9 range the setup handlers allow.
            sbyte val = (sbyte)data[30];
            dval = (double)val * 0.1;
            strValue = dval.ToString() + "℃";
            UpdateTextBlock(txtSetupDeviationSensor1, strValue);

            val = (sbyte)data[32];
            dval = (double)val * 0.1;
            strValue = dval.ToString() + "℃";
            UpdateTextBlock(txtSetupDeviationSensor2, strValue);

            val = (sbyte)data[34];
            dval = (double)val * 0.1;
            strValue = dval.ToString() + "℃";
            UpdateTextBlock(txtSetupDeviationSensor3, strValue);

            strValue = data[36].ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupPumpDown, strValue);

            // Minimum and maximum temperature are signed 16-bit tenths, like the setup
            // temperature.
            swapped[0] = data[38];
            swapped[1] = data[37];
            val16 = BitConverter.ToInt16(swapped, 0);
            dval = (double)val16 * 0.1;
            strValue = dval.ToString() + "℃";
            UpdateTextBlock(txtSetupMinTemper, strValue);

            swapped[0] = data[40];
            swapped[1] = data[39];
            val16 = BitConverter.ToInt16(swapped, 0);
            dval = (double)val16 * 0.1;
            strValue = dval.ToString() + "℃";
            UpdateTextBlock(txtSetupMaxTemper, strValue);

            strValue = data[42].ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupReRunTime, strValue);

            strValue = data[44].ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupStep1Time, strValue);

            strValue = data[46].ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupStep2Time, strValue);

            strValue = data[48].ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupStep3Time, strValue);

            strValue = data[50].ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupStep4Time, strValue);

            strValue = data[52].ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupOilLevel, strValue);

            strValue = data[54].ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupOilCirculation, strValue);

            // Air blow control: zero is auto, and any non-zero value is manual.
            strValue = data[56] > 0 ? Res2Str("manual") : Res2Str("auto");
            UpdateTextBlock(txtSetupAirBlowControl, strValue);

            // Defrost type: 0 is OFF, 1 is heater, and every other value is natural. These are the
            // same choices btnSetupDefrostType_Click offers.
            strValue = data[58] == 0 ? "OFF" : (data[58] == 1 ? Res2Str("heater") : Res2Str("natural"));
            UpdateTextBlock(txtSetupDefrostType, strValue);

            strValue = data[60].ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupFanDelayAfterDefrost, strValue);

            strValue = data[62].ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupCompDelayAfterDefrost, strValue);

            // Step control: 0 shows 3단 and any other value shows 1단, matching the list in
            // btnSetupStepControl_Click.
            strValue = data[64] == 0 ? "3단" : "1단";
            UpdateTextBlock(txtSetupStepControl, strValue);

            // Drive type: 0 is OFF, 1 is 펌프, and anything else is 팬. Value 1 is also the switch
            // that picks the pump animation further down.
            strValue = data[66] == 0 ? "OFF" : (data[66] == 1 ? "펌프" : "팬");
            UpdateTextBlock(txtSetupDriveType, strValue);

            strValue = data[68] == 0 ? "기본" : "연동";
            UpdateTextBlock(txtSetupDrive, strValue);

            // Stop delay packs seconds and minutes into one byte. Values 0 to 59 are seconds, and
            // 60 and above are minutes counted from 60, so 60 shows 1 minute and 65 shows 6.
            // btnSetupStopDelay_Click builds its list with the same offset.
            if(data[70]>59)
                strValue = (data[70] - 59).ToString() + Res2Str("minute");
            else
                strValue = data[70].ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupStopDelay, strValue);

            strValue = data[72].ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupAlarmTime, strValue);

            // Zero shows the unused label instead of 0 seconds; btnSetupISV_Click treats 0 the
            // same way.
            if (data[78] == 0)
                strValue = Res2Str("unused");
            else
                strValue = data[78].ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupISV, strValue);

            // LP alarm: zero is auto, and any other value is manual.
            strValue = data[80] == 0 ? Res2Str("auto") : Res2Str("manual");
            UpdateTextBlock(txtSetupLPAlarm, strValue);

            // Accumulated run times are unsigned 16-bit whole hours with no scaling, so they run
            // from 0 to 65535.
            swapped[0] = data[82];
            swapped[1] = data[81];
            uval16 = BitConverter.ToUInt16(swapped, 0);
            strValue = uval16.ToString() + Res2Str("hours");
            UpdateTextBlock(txtCompAccumTime, strValue);

            swapped[0] = data[84];
            swapped[1] = data[83];
            uval16 = BitConverter.ToUInt16(swapped, 0);
            strValue = uval16.ToString() + Res2Str("hours");
            UpdateTextBlock(txtFanAccumTime, strValue);

            swapped[0] = data[86];
            swapped[1] = data[85];
            uval16 = BitConverter.ToUInt16(swapped, 0);
            strValue = uval16.ToString() + Res2Str("hours");
            UpdateTextBlock(txtDefrostHeaterAccumTime, strValue);

            // The power state comes from byte 88, the same field imgPower_MouseUp reads as
            // recent_data[42] when toggling.
            SetImagePowerButton(imgPower, data[88], 1);
            // Byte 92 carries eight alarm flags, one per bit from 1 to 128. Each call lights its
            // LED from one bit, so several alarms can show at once.
            SetLEDForWarning(data[92], 1, imgWarnHighPressure);
            SetLEDForWarning(data[92], 2, imgWarnDischargeHighTemper);
            SetLEDForWarning(data[92], 4, imgWarnReverse);
            SetLEDForWarning(data[92], 8, imgWarnOilCirculation);
            SetLEDForWarning(data[92], 16, imgWarnOilLevel);
            SetLEDForWarning(data[92], 32, imgWarnLowPressure);
            SetLEDForWarning(data[92], 64, imgWarnOverCurrent);
            SetLEDForWarning(data[92], 128, imgWarnInnerTemperSensor);

            // Byte 91 carries six more alarm flags in bits 1 to 32; its top two bits are not
            // shown.
            SetLEDForWarning(data[91], 1, imgWarnAirBlower);
            SetLEDForWarning(data[91], 2, imgWarnDefrostHeater);
            SetLEDForWarning(data[91], 4, imgWarnOilTemperSensor);
            SetLEDForWarning(data[91], 8, imgWarnOilTemperOverHeat);
            SetLEDForWarning(data[91], 16, imgWarnWFS);
            SetLEDForWarning(data[91], 32, imgWarnDischargeSensor);

            // Byte 110 holds eight output flags. Bits 4, 8, 16, 64 and 128 are read again below to
            // drive the animation.
            SetLEDForSystem(data[110], 1, imgOutputCR1);
            SetLEDForSystem(data[110], 2, imgOutputCR2);
            SetLEDForSystem(data[110], 4, imgOutputMC1);
            SetLEDForSystem(data[110], 8, imgOutputMC2);
            SetLEDForSystem(data[110], 16, imgOutputLSV);
            SetLEDForSystem(data[110], 32, imgOutputByPass);
            SetLEDForSystem(data[110], 64, imgOutputFan);
            SetLEDForSystem(data[110], 128, imgOutputDH);

            // Byte 112 holds six more outputs; bit 1 also drives the pump element of the pump
            // animation.
            SetLEDForSystem(data[112], 1, imgOutputPump);
            SetLEDForSystem(data[112], 2, imgOutputCR3);
            SetLEDForSystem(data[112], 4, imgOutputCR4);
            SetLEDForSystem(data[112], 8, imgOutputISV);
            SetLEDForSystem(data[112], 16, imgOutputOBCT);
            SetLEDForSystem(data[112], 32, imgOutputOilFan);

            // Only bit 1 of byte 116 is used, for remote stop.
            SetLEDForRemoteStop(data[116], 1, imgSystemRemoteStop);

            // Current temperature and oil temperature are signed tenths formatted with exactly one
            // decimal; for example, raw 250 gives "25.0℃".
            swapped[0] = data[118];
            swapped[1] = data[117];
            val16 = BitConverter.ToInt16(swapped, 0);
            dval = (double)val16 * 0.1;
            cur_temper = dval;
            strValue = string.Format("{0:F1}℃", dval);
            UpdateTextBlock(curTemper, strValue);

            swapped[0] = data[120];
            swapped[1] = data[119];
            val16 = BitConverter.ToInt16(swapped, 0);
            dval = (double)val16 * 0.1;
            cur_oil_temper = dval;
            strValue = strValue = string.Format("{0:F1}℃", dval);
            UpdateTextBlock(curOilTemper, strValue);

            // Discharge temperature is read unsigned, so it never shows below zero. Raw 1500 shows
            // 150.0℃, the top of the range its setup handler allows.
            swapped[0] = data[122];
            swapped[1] = data[121];
            uval16 = BitConverter.ToUInt16(swapped, 0);
            dval = (double)uval16 * 0.1;
            cur_discharge = dval;
            strValue = string.Format("{0:F1}℃", dval);
            UpdateTextBlock(curDischargeTemper, strValue);

            // Drive type 1 switches the view to the pump layout: the defrost and air-blow setup
            // buttons are hidden, ani1 is stopped and hidden, and ani2 is shown. Every other drive
            // type, including 0 and 2, takes the else branch and restores them.
            if (data[66] == 1)
            {
                ShowControl(btnSetupDefrostCycle, false);
                ShowControl(btnSetupDefrostTime, false);
                ShowControl(btnSetupAirBlowControl, false);
                ShowControl(btnSetupDefrostType, false);
                ShowControl(btnSetupFanDelayAfterDefrost, false);
                ShowControl(btnSetupCompDelayAfterDefrost, false);

                RunAnimation(ani1, false);

                ShowControl(ani1, false);
                ShowControl(ani2, true);

                // Each element follows one output bit: the pump follows bit 1 of byte 112, the
                // compressors follow bits 4 and 8 of byte 110, both solenoid valves follow bit 16,
                // and defrost follows bit 128.
                if ((data[112] & 1) > 0)
                    UpdateAnimation(ani2, "Pump", true);
                else
                    UpdateAnimation(ani2, "Pump", false);

                if ((data[110] & 4) > 0)
                    UpdateAnimation(ani2, "Compressor1", true);
                else
                    UpdateAnimation(ani2, "Compressor1", false);

                if ((data[110] & 8) > 0)
                    UpdateAnimation(ani2, "Compressor2", true);
                else
                    UpdateAnimation(ani2, "Compressor2", false);

                if ((data[110] & 16) > 0)
                {
                    UpdateAnimation(ani2, "SolenoidValve1", true);
                    UpdateAnimation(ani2, "SolenoidValve2", true);
                }
                else
                {
                    UpdateAnimation(ani2, "SolenoidValve1", false);
                    UpdateAnimation(ani2, "SolenoidValve2", false);
                }

                // A pipe is active when either its compressor bit or the solenoid bit is on. With
                // byte 110 = 0x10, both pipes run; with 0x04, only Pipe1 runs.
                if ((data[110] & 4) > 0 || (data[110] & 16) > 0)
                    UpdateAnimation(ani2, "Pipe1", true);
                else
                    UpdateAnimation(ani2, "Pipe1", false);

                if ((data[110] & 8) > 0 || (data[110] & 16) > 0)
                    UpdateAnimation(ani2, "Pipe2", true);
                else
                    UpdateAnimation(ani2, "Pipe2", false);

                if ((data[110] & 128) > 0)
                    UpdateAnimation(ani2, "Defrost", true);
                else
                    UpdateAnimation(ani2, "Defrost", false);
            }
            else
            {
                // The normal layout mirrors the pump branch on ani1. It has no pump element, adds
                // condensers that follow their compressors, and adds an evaporator tied to fan bit
                // 64.
                ShowControl(btnSetupDefrostCycle, true);
                ShowControl(btnSetupDefrostTime, true);
                ShowControl(btnSetupAirBlowControl, true);
                ShowControl(btnSetupDefrostType, true);
                ShowControl(btnSetupFanDelayAfterDefrost, true);
                ShowControl(btnSetupCompDelayAfterDefrost, true);

                RunAnimation(ani2, false);

                ShowControl(ani1, true);
                ShowControl(ani2, false);

                if ((data[110] & 128) > 0)
                    UpdateAnimation(ani1, "Defrost", true);
                else
                    UpdateAnimation(ani1, "Defrost", false);

                if ((data[110] & 16) > 0)
                {
                    UpdateAnimation(ani1, "SolenoidValve1", true);
                    UpdateAnimation(ani1, "SolenoidValve2", true);
                }
                else
                {
                    UpdateAnimation(ani1, "SolenoidValve1", false);
                    UpdateAnimation(ani1, "SolenoidValve2", false);
                }

                if ((data[110] & 4) > 0)
                {
                    UpdateAnimation(ani1, "Compressor1", true);
                    UpdateAnimation(ani1, "Condensor1", true);
                }
                else
                {
                    UpdateAnimation(ani1, "Compressor1", false);
                    UpdateAnimation(ani1, "Condensor1", false);
                }

                if ((data[110] & 8) > 0)
                {
                    UpdateAnimation(ani1, "Compressor2", true);
                    UpdateAnimation(ani1, "Condensor2", true);
                }
                else
                {
                    UpdateAnimation(ani1, "Compressor2", false);
                    UpdateAnimation(ani1, "Condensor2", false);
                }

                // Same pipe rule as the pump layout: the pipe is active when its compressor bit or
                // the solenoid bit is set.
                if ((data[110] & 16) > 0 || (data[110] & 4) > 0)
                    UpdateAnimation(ani1, "Pipe1", true);
                else
                    UpdateAnimation(ani1, "Pipe1", false);

                if ((data[110] & 16) > 0 || (data[110] & 8) > 0)
                    UpdateAnimation(ani1, "Pipe2", true);
                else
                    UpdateAnimation(ani1, "Pipe2", false);

                if ((data[110] & 64) > 0)
                    UpdateAnimation(ani1, "Evaporator", true);
                else
                    UpdateAnimation(ani1, "Evaporator", false);
            }

            // The mask tells UpdateRealtimeGraph which series get a point. Mask 7 (bits 1, 2 and
            // 4) adds all three while discharge is in use; mask 3 adds only temperature and oil
            // temperature, so the discharge line stops growing and ages out of the window.
            if (data[16] > 0)
            {
                UpdateRealtimeGraph(cur_temper, cur_oil_temper, cur_discharge, 0.0, 7);
            }
            else
            {
                UpdateRealtimeGraph(cur_temper, cur_oil_temper, 0.0, 0.0, 3);
            }
        }

        /// <summary>
        /// Signature used to post UpdateRealtimeGraphCall to the plotter's dispatcher with all five
        /// arguments.
        /// </summary>
        private delegate void UpdateRealtimGraphDelegate(double value1, double value2, double value3, double value4, byte bShowValues);

        /// <summary>
        /// Always posts asynchronously, even when already on the UI thread. The point is therefore
        /// added after UpdateUI returns, and its timestamp is taken when the call runs, not when
        /// the frame arrived.
        /// </summary>
        private void UpdateRealtimeGraph(double value1, double value2, double value3, double value4, byte bShowValues)
        {
            realtimePlotter.Dispatcher.BeginInvoke(new UpdateRealtimGraphDelegate(UpdateRealtimeGraphCall), value1, value2, value3, value4, bShowValues);
        }

        /// <summary>
        /// Runs on the plotter's thread. It first drops points older than the graph width from the
        /// front of each series, then appends new points with one shared timestamp so the series
        /// stay aligned on the time axis.
        /// </summary>
        private void UpdateRealtimeGraphCall(double value1, double value2, double value3, double value4, byte bShowValues)
        {
            DateTime dt = DateTime.Now;

            try
            {
                // Points are appended in time order, so trimming can stop at the first point still
                // inside the window. The width is in minutes; for example, a width of 10 keeps
                // points newer than 600 seconds.
                while (rtgraph_col1.Count > 0)
                {
                    RealtimeGraphItem item = rtgraph_col1[0];
                    if ((DateTime.Now - item.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                        rtgraph_col1.RemoveAt(0);
                    else
                        break;
                }

                while (rtgraph_col2.Count > 0)
                {
                    RealtimeGraphItem item = rtgraph_col2[0];
                    if ((DateTime.Now - item.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                        rtgraph_col2.RemoveAt(0);
                    else
                        break;
                }

                while (rtgraph_col3.Count > 0)
                {
                    RealtimeGraphItem item = rtgraph_col3[0];
                    if ((DateTime.Now - item.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                        rtgraph_col3.RemoveAt(0);
                    else
                        break;
                }

                // If the clock has not moved past the newest temperature point, nothing is added,
                // which keeps points in time order. Only the first series is checked; both masks
                // UpdateUI passes include bit 1, so this series always holds the newest timestamp.
                if (rtgraph_col1.Count > 0)
                {
                    var last = rtgraph_col1[rtgraph_col1.Count - 1];
                    if (dt <= last.Date)
                        return;
                }

                // Bit 0x01 feeds series one, 0x02 series two and 0x04 series three; for example,
                // mask 3 adds to the first two only.
                if ((bShowValues & 0x01) > 0)
                    rtgraph_col1.Add(new RealtimeGraphItem { Date = dt, Rate = value1 });

                if ((bShowValues & 0x02) > 0)
                    rtgraph_col2.Add(new RealtimeGraphItem { Date = dt, Rate = value2 });

                if ((bShowValues & 0x04) > 0)
                    rtgraph_col3.Add(new RealtimeGraphItem { Date = dt, Rate = value3 });
            }
            catch (Exception e)
            {
                // Any failure while editing the collections is logged with its stack trace, and
                // that point is dropped without stopping the view.
                Util.Logging.PrintLog("DV_UCTHControl2CycleV20::UpdateRealtimeGraphCall() : " + e.Message + "\n" + e.StackTrace);
            }
        }

        /// <summary>
        /// Setup temperature editor. The arguments are the current text, the unit, number 200,
        /// scale 10.0 (which pairs with the 0.1 factor UpdateUI applies to the same field) and the
        /// allowed range -45.0 to 45.0. The other numeric handlers pass their arguments in the same
        /// order.
        /// </summary>
        private void btnSetupTemper_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(Res2Str("set_temp"), txtSetupTemper.Text, "℃", 200, 10.0, "범위:-45.0 ~ 45.0℃", -45.0, 45.0);
        }

        private void btnSetupDeviationTemper_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue("온도편차", txtSetupDeviationTemper.Text, "℃", 201, 10.0, "범위:0.2 ~ 10.0℃", 0.2, 10.0);
        }

        /// <summary>
        /// Maximum and minimum temperature go through ParameterSetupControllerValue instead of
        /// SetupControllerValue, as do the step times, oil timers, first sensor correction, pump
        /// down, restart, alarm time and post-defrost delays.
        /// </summary>
        private void btnSetupMaxTemper_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue("최고온도", txtSetupMaxTemper.Text, "℃", 218, 10.0, "범위:-45.0 ~ 45.0℃", -45.0, 45.0);
        }

        private void btnSetupMinTemper_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue("최저온도", txtSetupMinTemper.Text, "℃", 217, 10.0, "범위:-45.0 ~ 45.0℃", -45.0, 45.0);
        }

        /// <summary>
        /// Step times use scale 1.0 because UpdateUI shows these bytes unscaled; the range is 5 to
        /// 250 seconds.
        /// </summary>
        private void btnSetupStep1Time_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue("스텝1시간", txtSetupStep1Time.Text, Res2Str("sec"), 220, 1.0, "범위:5 ~ 250초", 5, 250);
        }

        private void btnSetupStep2Time_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue("스텝2시간", txtSetupStep2Time.Text, Res2Str("sec"), 221, 1.0, "범위:5 ~ 250초", 5, 250);
        }

        private void btnSetupStep3Time_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue("스텝3시간", txtSetupStep3Time.Text, Res2Str("sec"), 222, 1.0, "범위:5 ~ 250초", 5, 250);
        }

        private void btnSetupStep4Time_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue("스텝4시간", txtSetupStep4Time.Text, Res2Str("sec"), 223, 1.0, "범위:5 ~ 250초", 5, 250);
        }

        private void btnSetupOilTemper_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue("오일설정온도", txtSetupOilTemper.Text, "℃", 209, 10.0, "범위:0.0 ~ 99.9℃", 0.0, 99.9);
        }

        private void btnSetupOilDeviationTemper_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue("오일편차", txtSetupOilDeviationTemper.Text, "℃", 210, 10.0, "범위:0.1 ~ 10.0℃", 0.1, 10.0);
        }

        private void btnSetupOilLevel_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue("오일레벨", txtSetupOilLevel.Text, Res2Str("sec"), 224, 1.0, "범위:1 ~ 240초", 1, 240);
        }

        private void btnSetupOilCirculation_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue("오일순환", txtSetupOilCirculation.Text, Res2Str("sec"), 225, 1.0, "범위:1 ~ 240초", 1, 240);
        }

        /// <summary>
        /// On/off fields use a value list instead of typed input. The current value comes from
        /// recent_data[6], and false is passed here where the mode fields further down pass true.
        /// </summary>
        private void btnSetupUseDischarge_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, "OFF");
            items.Add(1, "ON");
            SetupControllerListValue("토출사용유무", controller.recent_data[6], 206, false, items);
        }

        private void btnSetupDischargeTemper_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue("토출설정온도", txtSetupDischargeTemper.Text, "℃", 207, 10.0, "범위:0.0 ~ 150.0℃", 0.0, 150.0);
        }

        private void btnSetupDischargeDeviation_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue("토출온도편차", txtSetupDischargeDeviation.Text, "℃", 208, 10.0, "범위:0.1 ~ 9.9℃", 0.1, 9.9);
        }

        private void btnSetupUseComp50Percent_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, "OFF");
            items.Add(1, "ON");
            SetupControllerListValue("콤프50%사용", controller.recent_data[11], 211, false, items);
        }

        /// <summary>
        /// Sensor corrections accept -9.9 to 9.9 at scale 10.0, which is raw -99 to 99, inside the
        /// signed byte UpdateUI reads.
        /// </summary>
        private void btnSetupDeviationSensor1_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("sensor_dev"), txtSetupDeviationSensor1.Text, "℃", 213, 10.0, "범위:-9.9 ~ 9.9℃", -9.9, 9.9);
        }

        private void btnSetupDeviationSensor2_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue("오일온도보정", txtSetupDeviationSensor2.Text, "℃", 214, 10.0, "범위:-9.9 ~ 9.9℃", -9.9, 9.9);
        }

        private void btnSetupDeviationSensor3_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue("토출온도보정", txtSetupDeviationSensor3.Text, "℃", 215, 10.0, "범위:-9.9 ~ 9.9℃", -9.9, 9.9);
        }

        private void btnSetupPumpDown_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("pump_down"), txtSetupPumpDown.Text, Res2Str("sec"), 216, 1.0, "범위:0 ~ 240초", 0, 240);
        }

        private void btnSetupOBCTTemper_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue("OBCT 설정온도", txtSetupOBCTTemper.Text, "℃", 204, 10.0, "범위:0.0 ~ 99.9℃", 0.0, 99.9);
        }

        private void btnSetupDeviationOBCTTemper_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue("OBCT 온도편차", txtSetupDeviationOBCTTemper.Text, "℃", 205, 10.0, "범위:0.1 ~ 10.0℃", 0.1, 10.0);
        }

        private void btnSetupForcedTime_Click(object sender, RoutedEventArgs e)
        {
            // Forced time takes 1 to 24 at scale 1.0 with the hour suffix UpdateUI also shows.
            SetupControllerValue("강제시간설정", txtSetupForcedTime.Text, "시", 212, 1.0, "범위:1 ~ 24시", 1, 24);
        }

        private void btnSetupReRunTime_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue("재기동시간", txtSetupReRunTime.Text, Res2Str("sec"), 219, 1.0, "범위:0 ~ 240초", 0, 240);
        }

        /// <summary>
        /// List values follow UpdateUI's decoding: 0 is 3단 and 1 is 1단.
        /// </summary>
        private void btnSetupStepControl_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, "3단");
            items.Add(1, "1단");
            SetupControllerListValue("스텝제어", controller.recent_data[30], 230, true, items);
        }

        /// <summary>
        /// Choosing 1 (펌프) here is what switches UpdateUI to the pump animation and hides the
        /// defrost and air-blow buttons.
        /// </summary>
        private void btnSetupDriveType_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, "OFF");
            items.Add(1, "펌프");
            items.Add(2, "팬");
            SetupControllerListValue("기동종류", controller.recent_data[31], 231, true, items);
        }

        private void btnSetupDrive_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, "기본");
            items.Add(1, Res2Str("interlock2"));
            SetupControllerListValue(Res2Str("op_mode"), controller.recent_data[32], 232, true, items);
        }

        /// <summary>
        /// Offers typed input of 0 to 59 seconds plus a list of 1 to 60 minutes stored as 60 to
        /// 119. This is the same encoding UpdateUI decodes; for example, picking "5분" stores 64,
        /// which UpdateUI shows as 64 - 59 = 5 minutes.
        /// </summary>
        private void btnSetupStopDelay_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            for (int i = 0; i < 60; ++i)
            {
                items.Add(i + 60, string.Format("{0}분", i + 1));
            }
            SetupControllerValue_MultiMatchedValue(Res2Str("stop_delay"), txtSetupStopDelay.Text, Res2Str("sec"), 233, 1.0, "범위:0~59초", 0, 59, true, items, controller.recent_data[33]);
        }

        private void btnSetupAlarmTime_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue("알람시간", txtSetupAlarmTime.Text, Res2Str("sec"), 234, 1.0, "범위:0 ~ 60초", 0, 60);
        }

        /// <summary>
        /// Accepts 1 to 250 seconds, with 0 offered separately as the unused choice. The last
        /// argument is true when recent_data[37] is 0, the value UpdateUI shows as unused.
        /// </summary>
        private void btnSetupISV_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue("ISV 설정", txtSetupISV.Text, Res2Str("sec"), 237, 1.0, "범위:1~250초", 1, 250, true, 0, Res2Str("unused"), controller.recent_data[37] == 0);
        }

        private void btnSetupLPAlarm_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("auto"));
            items.Add(1, Res2Str("manual"));
            SetupControllerListValue("LP알람", controller.recent_data[38], 238, true, items);
        }

        /// <summary>
        /// Defrost cycle and time, like the other defrost and air-blow handlers below, belong to
        /// buttons UpdateUI hides while drive type 1 is set.
        /// </summary>
        private void btnSetupDefrostCycle_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(Res2Str("defrost_cycle"), txtSetupDefrostCycle.Text, Res2Str("hours"), 202, 1.0, "범위:1 ~ 24시간", 1, 24);
        }

        private void btnSetupDefrostTime_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue(Res2Str("defrost_time"), txtSetupDefrostTime.Text, Res2Str("minute"), 203, 1.0, "범위:1 ~ 60분", 1, 60);
        }

        private void btnSetupAirBlowControl_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("auto"));
            items.Add(1, Res2Str("manual"));
            SetupControllerListValue("송풍제어", controller.recent_data[26], 226, true, items);
        }

        private void btnSetupDefrostType_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, "OFF");
            items.Add(1, Res2Str("heater"));
            items.Add(2, Res2Str("natural"));
            SetupControllerListValue("제상방법", controller.recent_data[27], 227, true, items);
        }

        private void btnSetupFanDelayAfterDefrost_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue("제상 후 팬 지연", txtSetupFanDelayAfterDefrost.Text, Res2Str("sec"), 228, 1.0, "범위:0 ~ 250초", 0, 250);
        }

        private void btnSetupCompDelayAfterDefrost_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue("제상 후 콤프 지연", txtSetupCompDelayAfterDefrost.Text, Res2Str("sec"), 229, 1.0, "범위:0 ~ 250초", 0, 250);
        }

        /// <summary>
        /// Toggles power. Without a controller it shows an error and stops; otherwise it passes
        /// number 242, the current power byte from recent_data[42] (read by UpdateUI as byte 88)
        /// and the value 1.
        /// </summary>
        private void imgPower_MouseUp(object sender, MouseButtonEventArgs e)
        {
            if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }
            SetupChangePowerValue(242, (ushort)controller.recent_data[42], 1);
        }

        /// <summary>
        /// Returns the view to a blank state: both animations stopped, every LED UpdateUI drives
        /// given a zero value and a zero mask, every text cleared, and the power button set from
        /// zero.
        /// </summary>
        public override void InitializeUI()
        {
            // 애니메이션 초기화
            RunAnimation(ani1, false);
            RunAnimation(ani2, false);

            // LED 초기화
            SetLEDForSystem(0, 0, imgSystemRemoteStop);

            // Same warning LEDs as bytes 92 and 91 in UpdateUI, in the same order.
            SetLEDForWarning(0, 0, imgWarnHighPressure);
            SetLEDForWarning(0, 0, imgWarnDischargeHighTemper);
            SetLEDForWarning(0, 0, imgWarnReverse);
            SetLEDForWarning(0, 0, imgWarnOilCirculation);
            SetLEDForWarning(0, 0, imgWarnOilLevel);
            SetLEDForWarning(0, 0, imgWarnLowPressure);
            SetLEDForWarning(0, 0, imgWarnOverCurrent);
            SetLEDForWarning(0, 0, imgWarnInnerTemperSensor);

            SetLEDForWarning(0, 0, imgWarnAirBlower);
            SetLEDForWarning(0, 0, imgWarnDefrostHeater);
            SetLEDForWarning(0, 0, imgWarnOilTemperSensor);
            SetLEDForWarning(0, 0, imgWarnOilTemperOverHeat);
            SetLEDForWarning(0, 0, imgWarnWFS);
            SetLEDForWarning(0, 0, imgWarnDischargeSensor);

            // Output LEDs of bytes 110 and 112, in UpdateUI's order.
            SetLEDForSystem(0, 0, imgOutputCR1);
            SetLEDForSystem(0, 0, imgOutputCR2);
            SetLEDForSystem(0, 0, imgOutputMC1);
            SetLEDForSystem(0, 0, imgOutputMC2);
            SetLEDForSystem(0, 0, imgOutputLSV);
            SetLEDForSystem(0, 0, imgOutputByPass);
            SetLEDForSystem(0, 0, imgOutputFan);
            SetLEDForSystem(0, 0, imgOutputDH);

            SetLEDForSystem(0, 0, imgOutputPump);
            SetLEDForSystem(0, 0, imgOutputCR3);
            SetLEDForSystem(0, 0, imgOutputCR4);
            SetLEDForSystem(0, 0, imgOutputISV);
            SetLEDForSystem(0, 0, imgOutputOBCT);
            SetLEDForSystem(0, 0, imgOutputOilFan);

            // Counters and live readings are blanked rather than set to zero, so no value shows
            // until a frame arrives.
            UpdateTextBlock(txtCompAccumTime, "");
            UpdateTextBlock(txtFanAccumTime, "");
            UpdateTextBlock(txtDefrostHeaterAccumTime, "");

            UpdateTextBlock(curTemper, "");
            UpdateTextBlock(curOilTemper, "");
            UpdateTextBlock(curDischargeTemper, "");

            // Setting texts are cleared too, so a setup dialog opened before the next frame
            // receives empty current text.
            UpdateTextBlock(txtSetupTemper, "");
            UpdateTextBlock(txtSetupDeviationTemper, "");
            UpdateTextBlock(txtSetupMaxTemper, "");
            UpdateTextBlock(txtSetupMinTemper, "");
            UpdateTextBlock(txtSetupStep1Time, "");
            UpdateTextBlock(txtSetupStep2Time, "");
            UpdateTextBlock(txtSetupStep3Time, "");
            UpdateTextBlock(txtSetupStep4Time, "");
            UpdateTextBlock(txtSetupOilTemper, "");
            UpdateTextBlock(txtSetupOilDeviationTemper, "");
            UpdateTextBlock(txtSetupOilLevel, "");
            UpdateTextBlock(txtSetupOilCirculation, "");
            UpdateTextBlock(txtSetupUseDischarge, "");
            UpdateTextBlock(txtSetupDischargeTemper, "");
            UpdateTextBlock(txtSetupDischargeDeviation, "");
            UpdateTextBlock(txtSetupUseComp50Percent, "");
            UpdateTextBlock(txtSetupDeviationSensor1, "");
            UpdateTextBlock(txtSetupDeviationSensor2, "");
            UpdateTextBlock(txtSetupDeviationSensor3, "");
            UpdateTextBlock(txtSetupPumpDown, "");
            UpdateTextBlock(txtSetupOBCTTemper, "");
            UpdateTextBlock(txtSetupDeviationOBCTTemper, "");
            UpdateTextBlock(txtSetupForcedTime, "");
            UpdateTextBlock(txtSetupReRunTime, "");
            UpdateTextBlock(txtSetupStepControl, "");
            UpdateTextBlock(txtSetupDriveType, "");
            UpdateTextBlock(txtSetupDrive, "");
            UpdateTextBlock(txtSetupStopDelay, "");
            UpdateTextBlock(txtSetupAlarmTime, "");
            UpdateTextBlock(txtSetupISV, "");
            UpdateTextBlock(txtSetupLPAlarm, "");
            UpdateTextBlock(txtSetupDefrostCycle, "");
            UpdateTextBlock(txtSetupDefrostTime, "");
            UpdateTextBlock(txtSetupAirBlowControl, "");
            UpdateTextBlock(txtSetupDefrostType, "");
            UpdateTextBlock(txtSetupFanDelayAfterDefrost, "");
            UpdateTextBlock(txtSetupCompDelayAfterDefrost, "");

            // Power button reset with a zero state and zero mask.
            SetImagePowerButton(imgPower, 0, 0);
        }
    }
}
