/*
 * Drives a live detail panel for one controller. UpdateUI takes each received byte frame and
 * decodes fixed offsets into setting and status text, warning and output LED images, contact
 * labels and three plotted values. Most two-byte fields are big-endian words at data[n] (high) and
 * data[n+1] (low). One byte, data[88], chooses whether the LP-side pressures are hundredths or
 * tenths of a bar, and the setup click handlers make the same choice from
 * controller.recent_data[42]. The plotted values go through UpdateRealtimeGraph onto the plotter's
 * dispatcher, where the three collections created in Init are trimmed to a time window and
 * appended together. Init and most handlers read controller, so it has to be assigned before Init
 * runs.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using Microsoft.Research.DynamicDataDisplay;
using Microsoft.Research.DynamicDataDisplay.DataSources;
using Microsoft.Research.DynamicDataDisplay.Charts;
using XProtocol.SetupWindows;
using Util;

namespace XProtocol.DetailView
{
    /// <summary>
    /// SC Cooler Stepless Pressure V3.21ÀÇ »ó¼¼ È­¸éÀ» Ç¥½ÃÇÑ´Ù.
    /// </summary>
    public partial class DV_SCCoolerSteplessPressureV321 : BaseDetailView
    {
        /// <summary>
        /// Point buffers for the LP, HP and discharge lines, in the order Init adds them.
        /// UpdateRealtimeGraphCall appends to and trims all three together, so index i holds one
        /// sample time in each and the counts stay equal.
        /// </summary>
        private ObservableCollection<RealtimeGraphItem> rtgraph_col1;
        private ObservableCollection<RealtimeGraphItem> rtgraph_col2;
        private ObservableCollection<RealtimeGraphItem> rtgraph_col3;

        /// <summary>
        /// »ý¼ºÀÚ
        /// </summary>
        public DV_SCCoolerSteplessPressureV321()
        {
            InitializeComponent();

            Init();
        }
        /// <summary>
        /// »ý¼ºÀÚ
        /// </summary>
        /// <param name="ctrl">¸ðÀÇ±â½ÇÁöÁ¤º¸</param>
        /// <param name="controllerName">¸ðÀÇ±â½ÇÀÇ ÀÌ¸§</param>
        public DV_SCCoolerSteplessPressureV321(Common.Controller ctrl, string controllerName)
        {
            InitializeComponent();

            // Must come before Init, because Init reads controller.ProtocolKey to decide whether
            // the contact panel is shown.
            controller = ctrl;

            UpdateTextBlock(txtDetailController, controllerName);
            Init();
        }

        /// <summary>
        /// Builds the three plotted lines, each backed by its own collection, and shows the contact
        /// border only for the two protocol keys whose frames UpdateUI reads contact bits from.
        /// </summary>
        private void Init()
        {
            // Entry i colours line i below, so reordering this array recolours LP, HP and
            // discharge independently of their data.
            Color[] lineColors = new Color[3] { Color.FromRgb(0xFF, 0xA1, 0x00), Color.FromRgb(0x4B, 0xFA, 0x06), Color.FromRgb(0xFF, 0x03, 0xC7) };

            rtgraph_col1 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col2 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col3 = new ObservableCollection<RealtimeGraphItem>();

            // The line order LP, HP, discharge must match the keyValue1, keyValue2, keyValue3
            // order that UpdateUI passes to UpdateRealtimeGraph, or values land on the wrong line.
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col1), lineColors[0], 2, "LP");
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col2), lineColors[1], 2, "HP");
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col3), lineColors[2], 2, Res2Str("discharge_temper"));

            realtimePlotter.NewLegend.HorizontalAlignment = HorizontalAlignment.Right;

            // The same two keys gate the contact-text block in UpdateUI, so the panel made visible
            // here is the one that gets filled.
            if (controller.ProtocolKey == "SCDDC400STEPLESSPRV332001" || controller.ProtocolKey == "SCDDC400STEPLESSPRV432001")
                ShowControl(bdContact, true);
        }

        /// <summary>
        /// Wraps a collection so the plotter draws it: each item becomes one point, with the sample
        /// time on X and Rate on Y. The line then follows the adds and removes that
        /// UpdateRealtimeGraphCall makes.
        /// </summary>
        protected EnumerableDataSource<RealtimeGraphItem> CreateRealtimeGraphDataSource(ObservableCollection<RealtimeGraphItem> rates)
        {
            var res = new EnumerableDataSource<RealtimeGraphItem>(rates);

            // X is converted through dateAxis so the point positions agree with the plotter's date
            // axis scale.
            res.SetXMapping(ci => dateAxis.ConvertToDouble(ci.Date));
            res.SetYMapping(ci => ci.Rate);
            return res;
        }

        /// <summary>
        /// Áö½Ã¹°¿¡ ´ëÇÑ ÃÖÁ¾ µ¥ÀÌÅÍ¸¦ Ȱ¿ëÇÑ OutPut°ªÀ» °»½ÅÇÑ´Ù.
        /// </summary>
        /// <param name="data">Áö½Ã¹° ÃÖÁ¾ µ¥ÀÌÅÍ</param>
        public override void UpdateUI(byte[] data)
        {
            // Beyond null or empty, the method assumes the frame is long enough for every fixed
            // offset it reads, up to data[124].
            if (data == null) return;
            if (data.Length == 0) return;

            // Shared two-byte buffer, refilled for every word. The low byte (data[n+1]) goes into
            // index 0 and the high byte (data[n]) into index 1, which turns the frame's big-endian
            // word into the order BitConverter expects on a little-endian host.
            byte[] TempValue = new byte[2];
            Int16 iValue;
            UInt16 uiValue;

            string strValue;
            double keyValue1 = 0;
            double keyValue2 = 0;
            double keyValue3 = 0;

            //OPCODE - 0x00

            TempValue[0] = data[4];     //HP Setup Low
            TempValue[1] = data[3];     //HP Setup High

            // Example: data[3]=0x01 and data[4]=0x2C give TempValue {0x2C, 0x01}, which reads as
            // 0x012C = 300.
            iValue = BitConverter.ToInt16(TempValue, 0);

            // Tenths of a bar, so raw 300 displays as "30.0bar". A negative word such as 0xFFF6
            // (-10) displays as "-1.0bar" because it is read as signed.
            strValue = string.Format("{0:F1}bar", iValue * 0.1);
            UpdateTextBlock(txtSetupHP, strValue);

            TempValue[0] = data[6];     //HP Stop Deviation Low
            TempValue[1] = data[5];     //HP Stop Deviation High

            iValue = BitConverter.ToInt16(TempValue, 0);

            strValue = string.Format("{0:F1}bar", iValue * 0.1);
            UpdateTextBlock(txtSetupHPDeviation, strValue);

            // A zero here selects the narrow pressure range, whose LP-side values are hundredths
            // of a bar. Any non-zero value selects tenths. Example: raw 250 shows as "2.50bar" in
            // this branch and "25.0bar" in the other.
            if (data[88] == 0)//º¸ÀÏ·¯ À¯¹«(0:50bar,1:35bar)
            {
                TempValue[0] = data[8];     //LP Setup Low
                TempValue[1] = data[7];     //LP Setup High

                iValue = BitConverter.ToInt16(TempValue, 0);

                // F2 keeps both hundredths digits so the display can be re-entered in the setup
                // dialog at the same resolution.
                strValue = string.Format("{0:F2}bar", iValue * 0.01);
                UpdateTextBlock(txtSetupLP, strValue);

                TempValue[0] = data[10];     //LP Start Deviation Low
                TempValue[1] = data[9];     //LP Start Deviation High

                iValue = BitConverter.ToInt16(TempValue, 0);

                strValue = string.Format("{0:F2}bar", iValue * 0.01);
                UpdateTextBlock(txtSetupCompRunDeviation, strValue);

                TempValue[0] = data[12];     //LP Stop Deviation Low
                TempValue[1] = data[11];     //LP Stop Deviation High

                iValue = BitConverter.ToInt16(TempValue, 0);

                strValue = string.Format("{0:F2}bar", iValue * 0.01);
                UpdateTextBlock(txtSetupCompStopDeviation, strValue);

                TempValue[0] = data[14];     //Pressure Up Deviation Low
                TempValue[1] = data[13];     //Pressure Up Deviation High

                iValue = BitConverter.ToInt16(TempValue, 0);

                strValue = string.Format("{0:F2}bar", iValue * 0.01);
                UpdateTextBlock(txtSetupCapacityIncrementDeviation, strValue);

                TempValue[0] = data[16];     //Pressure Down Deviation Low
                TempValue[1] = data[15];     //Pressure Down Deviation High

                iValue = BitConverter.ToInt16(TempValue, 0);

                strValue = string.Format("{0:F2}bar", iValue * 0.01);
                UpdateTextBlock(txtSetupCapacityDecrementDeviation, strValue);

                TempValue[0] = data[42];     //Pump Down SV SV Pressure Low
                TempValue[1] = data[41];     //Pump Down SV SV Pressure High

                iValue = BitConverter.ToInt16(TempValue, 0);

                strValue = string.Format("{0:F2}bar", iValue * 0.01);
                UpdateTextBlock(txtSetupPumpDownPressure, strValue);

                // Fixed range label for selection 0. It is the same text as item 0 offered by
                // btnSetupSelectPressure_Click.
                UpdateTextBlock(txtSetupSelectPressure, "-1~9bar");

                TempValue[0] = data[108];     //LP Low
                TempValue[1] = data[107];     //LP High

                iValue = BitConverter.ToInt16(TempValue, 0);
                // keyValue1 is scaled per branch, so the LP graph line is always in bar whichever
                // range is selected.
                keyValue1 = iValue * 0.01;

                strValue = string.Format("{0:F2}bar", keyValue1);
                UpdateTextBlock(txtKeyValue1, strValue);
            }
            else
            {
                // Same offsets as the branch above, scaled by 0.1 and shown with one decimal.
                TempValue[0] = data[8];     //LP Setup Low
                TempValue[1] = data[7];     //LP Setup High

                iValue = BitConverter.ToInt16(TempValue, 0);

                strValue = string.Format("{0:F1}bar", iValue * 0.1);
                UpdateTextBlock(txtSetupLP, strValue);

                TempValue[0] = data[10];     //LP Start Deviation Low
                TempValue[1] = data[9];     //LP Start Deviation High

                iValue = BitConverter.ToInt16(TempValue, 0);

                strValue = string.Format("{0:F1}bar", iValue * 0.1);
                UpdateTextBlock(txtSetupCompRunDeviation, strValue);

                TempValue[0] = data[12];     //LP Stop Deviation Low
                TempValue[1] = data[11];     //LP Stop Deviation High

                iValue = BitConverter.ToInt16(TempValue, 0);

                strValue = string.Format("{0:F1}bar", iValue * 0.1);
                UpdateTextBlock(txtSetupCompStopDeviation, strValue);

                TempValue[0] = data[14];     //Pressure Up Deviation Low
                TempValue[1] = data[13];     //Pressure Up Deviation High

                iValue = BitConverter.ToInt16(TempValue, 0);

                strValue = string.Format("{0:F1}bar", iValue * 0.1);
                UpdateTextBlock(txtSetupCapacityIncrementDeviation, strValue);

                TempValue[0] = data[16];     //Pressure Down Deviation Low
                TempValue[1] = data[15];     //Pressure Down Deviation High

                iValue = BitConverter.ToInt16(TempValue, 0);

                strValue = string.Format("{0:F1}bar", iValue * 0.1);
                UpdateTextBlock(txtSetupCapacityDecrementDeviation, strValue);

                TempValue[0] = data[42];     //Pump Down SV SV Pressure Low
                TempValue[1] = data[41];     //Pump Down SV SV Pressure High

                iValue = BitConverter.ToInt16(TempValue, 0);

                strValue = string.Format("{0:F1}bar", iValue * 0.1);
                UpdateTextBlock(txtSetupPumpDownPressure, strValue);

                // The wide-range label depends on the protocol key, mirroring item 1 of the list
                // built in btnSetupSelectPressure_Click.
                if (controller.ProtocolKey == "SCDDC400STEPLESSPRV432001")
                    UpdateTextBlock(txtSetupSelectPressure, "-1~50bar");
                else
                    UpdateTextBlock(txtSetupSelectPressure, "-1~35bar");

                TempValue[0] = data[108];     //LP Low
                TempValue[1] = data[107];     //LP High

                iValue = BitConverter.ToInt16(TempValue, 0);
                keyValue1 = iValue * 0.1;

                strValue = string.Format("{0:F1}bar", keyValue1);
                UpdateTextBlock(txtKeyValue1, strValue);
            }

            TempValue[0] = data[18];     //HP Warning Low
            TempValue[1] = data[17];     //HP Warning High

            iValue = BitConverter.ToInt16(TempValue, 0);

            // A raw value of -11 or lower is shown as the unused text instead of a pressure.
            // btnSetupHPWarning_Click offers -11 as the matched "unused" value and tests
            // recent_data[7] against it.
            if (iValue <= -11)
                UpdateTextBlock(txtSetupHPWarning, Res2Str("unused"));
            else
            {
                strValue = string.Format("{0:F1}bar", iValue * 0.1);
                UpdateTextBlock(txtSetupHPWarning, strValue);
            }

            TempValue[0] = data[20];     //LP Warning Low
            TempValue[1] = data[19];     //LP Warning High

            iValue = BitConverter.ToInt16(TempValue, 0);

            // Same -11 sentinel as the HP warning; btnSetupLPWarning_Click pairs it with
            // recent_data[8].
            if (iValue <= -11)
                UpdateTextBlock(txtSetupLPWarning, Res2Str("unused"));
            else
            {
                strValue = string.Format("{0:F1}bar", iValue * 0.1);
                UpdateTextBlock(txtSetupLPWarning, strValue);
            }

            TempValue[0] = data[22];     //Discharge Low
            TempValue[1] = data[21];     //Discharge High

            iValue = BitConverter.ToInt16(TempValue, 0);

            // For temperatures the sentinel is 0 or below. This matches the dialog minimum of 0.1℃
            // and its matched "unused" value of 0.
            if (iValue <= 0)
                UpdateTextBlock(txtSetupDischargeWarning, Res2Str("unused"));
            else
            {
                strValue = string.Format("{0:F1}℃", iValue * 0.1);
                UpdateTextBlock(txtSetupDischargeWarning, strValue);
            }

            TempValue[0] = data[24];     //Discharge Low
            TempValue[1] = data[23];     //Discharge High

            iValue = BitConverter.ToInt16(TempValue, 0);

            if (iValue <= 0)
                UpdateTextBlock(txtSetupDischargeControl, Res2Str("unused"));
            else
            {
                strValue = string.Format("{0:F1}℃", iValue * 0.1);
                UpdateTextBlock(txtSetupDischargeControl, strValue);
            }

            TempValue[0] = data[26];     //Restart Time Low
            TempValue[1] = data[25];     //Restart Time High

            // Time words are read unsigned, so they run from 0 to 65535 seconds and never display
            // negative.
            uiValue = BitConverter.ToUInt16(TempValue, 0);

            strValue = string.Format("{0}초", uiValue);
            UpdateTextBlock(txtSetupRestartTime, strValue);

            // Only the low byte of the word at data[27..28] is shown. The setup range of 0 to 100
            // seconds fits in that byte.
            strValue = string.Format("{0}초", data[28]);
            UpdateTextBlock(txtSetupDeltaRun, strValue);

            TempValue[0] = data[30];     //Run Time Low
            TempValue[1] = data[29];     //Run Time High

            uiValue = BitConverter.ToUInt16(TempValue, 0);

            strValue = string.Format("{0}초", uiValue);
            UpdateTextBlock(txtSetupRuntime, strValue);

            // The four solenoid delay times and the pump-down time are likewise single low bytes
            // of their words (data[32], 34, 36, 38 and 40).
            strValue = string.Format("{0}초", data[32]);
            UpdateTextBlock(txtSetupSVOntimeOnCapacityIncreasing, strValue);

            strValue = string.Format("{0}초", data[34]);
            UpdateTextBlock(txtSetupSVOfftimeOnCapacityIncreasing, strValue);

            strValue = string.Format("{0}초", data[36]);
            UpdateTextBlock(txtSetupSVOntimeOnCapacityDecreasing, strValue);

            strValue = string.Format("{0}초", data[38]);
            UpdateTextBlock(txtSetupSVOfftimeOnCapacityDecreasing, strValue);

            strValue = string.Format("{0}초", data[40]);
            UpdateTextBlock(txtSetupPumpDownTime, strValue);

            // Calibration offsets are the low byte read as signed. Example: 0xF6 becomes -10 and
            // shows as "-1.0bar", within the -9.9 to 9.9 range the calibration dialogs allow.
            sbyte cValue = (sbyte)data[44];

            strValue = string.Format("{0:F1}bar", cValue * 0.1);
            UpdateTextBlock(txtSetupCalLP, strValue);

            cValue = (sbyte)data[46];

            strValue = string.Format("{0:F1}bar", cValue * 0.1);
            UpdateTextBlock(txtSetupCalHP, strValue);

            cValue = (sbyte)data[48];

            strValue = string.Format("{0:F1}℃", cValue * 0.1);
            UpdateTextBlock(txtSetupCalDischarge, strValue);

            TempValue[0] = data[50];     //Water Flow Low
            TempValue[1] = data[49];     //Water Flow High

            uiValue = BitConverter.ToUInt16(TempValue, 0);

            strValue = string.Format("{0}초", uiValue);
            UpdateTextBlock(txtSetupWarningWaterFlow, strValue);

            TempValue[0] = data[52];     //Oil Alarm Low
            TempValue[1] = data[51];     //Oil Alarm High

            uiValue = BitConverter.ToUInt16(TempValue, 0);

            strValue = string.Format("{0}초", uiValue);
            UpdateTextBlock(txtSetupWarningOilAlarm, strValue);

            TempValue[0] = data[54];     //LP Count Low
            TempValue[1] = data[53];     //LP Count High

            uiValue = BitConverter.ToUInt16(TempValue, 0);

            // A count of 0 means the LP count alarm is unused; any other count is shown with the
            // count suffix.
            if (uiValue == 0)
                strValue = Res2Str("unused");
            else
                strValue = string.Format("{0}회", uiValue);

            UpdateTextBlock(txtSetupWarningLPCount, strValue);

            TempValue[0] = data[56];     //HP Count Low
            TempValue[1] = data[55];     //HP Count High

            uiValue = BitConverter.ToUInt16(TempValue, 0);

            strValue = string.Format("{0}초", uiValue);
            UpdateTextBlock(txtSetupWarningHP, strValue);

            TempValue[0] = data[58];     //Delta Count Low
            TempValue[1] = data[57];     //Delta Count High

            uiValue = BitConverter.ToUInt16(TempValue, 0);

            strValue = string.Format("{0}초", uiValue);
            UpdateTextBlock(txtSetupWarningDP, strValue);

            // Only the low byte of the word at data[73..74] is tested. Zero shows unused and
            // anything else shows used, the two list values offered by btnSetupUseAccumOil_Click.
            if (data[74] == 0)
                UpdateTextBlock(txtSetupUseAccumOil, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetupUseAccumOil, Res2Str("used"));

            // Setup and live status words alternate here. data[75..76] and data[79..80] fill the
            // txtSystem* fields, while data[77..78] and data[81..82] fill the txtSetup* fields
            // that the accumulated-oil click handlers edit.
            TempValue[0] = data[76];     //Accum Oil Time Low
            TempValue[1] = data[75];     //Accum Oil Time High

            uiValue = BitConverter.ToUInt16(TempValue, 0);

            strValue = string.Format("{0}초", uiValue);
            UpdateTextBlock(txtSystemAccumOilAlarmTime, strValue);

            TempValue[0] = data[78];     //Accum Oil Alarm Low
            TempValue[1] = data[77];     //Accum Oil Alarm High

            uiValue = BitConverter.ToUInt16(TempValue, 0);

            strValue = string.Format("{0}초", uiValue);
            UpdateTextBlock(txtSetupAccumOilAlarmTime, strValue);

            TempValue[0] = data[80];     //Accum Oil Check Low
            TempValue[1] = data[79];     //Accum Oil Check High

            uiValue = BitConverter.ToUInt16(TempValue, 0);

            strValue = string.Format("{0}초", uiValue);
            UpdateTextBlock(txtSystemAccumOilAlarmCheckTime, strValue);

            TempValue[0] = data[82];     //Accum Oil Check Level Low
            TempValue[1] = data[81];     //Accum Oil Check Level High

            uiValue = BitConverter.ToUInt16(TempValue, 0);

            strValue = string.Format("{0}초", uiValue);
            UpdateTextBlock(txtSetupAccumOilAlarmCheckTime, strValue);

            // Zero means outage recovery is unused. Otherwise the low byte is the delay in
            // seconds, and the 1 to 250 dialog range fits in that byte.
            if (data[86] == 0)
                strValue = Res2Str("unused");
            else
                strValue = string.Format("{0}초", data[86]);
            UpdateTextBlock(txtSetupOutageRecovery, strValue);

            // data[90] is the low byte of a flag word. Bit 0 picks the stop method, bit 1 the
            // setting lock and bit 2 the incremental solenoid. The three SettingParameterBitValue
            // handlers edit this same word under code 0xf3.
            if ((data[90] & 0x01) == 0x00)
                UpdateTextBlock(txtSetupStopType, "압력");
            else
                UpdateTextBlock(txtSetupStopType, "시간");

            if ((data[90] & 0x02) == 0x00)
                UpdateTextBlock(txtSetupUseSettingLock, Res2Str("unused"));
            else
                UpdateTextBlock(txtSetupUseSettingLock, Res2Str("used"));

            if ((data[90] & 0x04) == 0x00)
                UpdateTextBlock(txtSetupIncrementalSV, "OFF");
            else
                UpdateTextBlock(txtSetupIncrementalSV, "ON");

            // As with outage recovery, zero is shown as unused and any other value as seconds.
            if (data[92] == 0)
                strValue = Res2Str("unused");
            else
                strValue = string.Format("{0}초", data[92]);

            UpdateTextBlock(txtSetupCoolingDelay, strValue);

            // The power image is driven from the low byte of the word whose full value
            // imgPower_MouseUp sends back with code 0xf5.
            SetImagePowerButton(imgPower, data[94], 1);

            //Warn
            SetLEDForWarning(data[98], 0x01, imgWarnHPSetup);     //HP Setup Down
            // Warning LEDs read eight bits of data[98], bits 0x02 to 0x80 of data[97] and bits
            // 0x01 to 0x04 of data[96]. Each image depends only on its own bit, so several
            // warnings can be lit at once.
            SetLEDForWarning(data[98], 0x02, imgWarnLPSetup);     //LP Setup Down
            SetLEDForWarning(data[98], 0x04, imgWarnCondensor);   //Condensor Fan Communication Warning
            SetLEDForWarning(data[98], 0x08, imgWarnWaterFlow);   //Water Flow Warning
            SetLEDForWarning(data[98], 0x10, imgWarnCompOverCurrent);   //Comp Inverter Over Current Warning
            SetLEDForWarning(data[98], 0x20, imgWarnDP);   //Delta HP, LP Warning
            SetLEDForWarning(data[98], 0x40, imgWarnLPSensor);   //LP Transducer Sensor Warning
            SetLEDForWarning(data[98], 0x80, imgWarnHPSensor);   //HP Transducer Sensor Warning
            SetLEDForWarning(data[97], 0x02, imgWarnControlSensor);   //Control Temper Sensor Warning
            SetLEDForWarning(data[97], 0x04, imgWarnDischargeSensor);   //Discharge Temper Sensor Warning
            SetLEDForWarning(data[97], 0x08, imgWarnCoolant);   //Coolant Delta Temper Warning
            SetLEDForWarning(data[97], 0x10, imgWarnHPSwitch);   //HP Switch Warning
            SetLEDForWarning(data[97], 0x20, imgWarnOilLevel);   //Oil Level Low Warningg
            SetLEDForWarning(data[97], 0x40, imgWarnReversePhase);   //Reverse Phase Warning
            SetLEDForWarning(data[97], 0x80, imgWarnDischargeHighTemper);   //ÅäÃâ°í¿Â°æº¸
            SetLEDForWarning(data[96], 0x01, imgWarnDischargeGas);   //Discharge 2 Load Off Warning
            SetLEDForWarning(data[96], 0x02, imgWarnPump);   //Stator Heater Warning
            SetLEDForWarning(data[96], 0x04, imgWarnAccumOil);   //Accumulated Oil Warning


            //System
            SetLEDForSystem(data[100], 0x01, imgOutputMCMain);       //Output MC Main
            // Output LEDs use all eight bits of data[100] and bits 0x02 to 0x20 of data[102]. Bit
            // 0x01 of data[102] is not shown.
            SetLEDForSystem(data[100], 0x02, imgOutputMCY);       //Output MC Y
            SetLEDForSystem(data[100], 0x04, imgOutputMCD);       //Output MC D
            SetLEDForSystem(data[100], 0x08, imgOutputSV1);       //Output SV1
            SetLEDForSystem(data[100], 0x10, imgOutputSV2);       //Output SV2
            SetLEDForSystem(data[100], 0x20, imgOutputSV3);       //Output SV3
            SetLEDForSystem(data[100], 0x40, imgOutputSV4);       //Output SV4
            SetLEDForSystem(data[100], 0x80, imgOutputSV5);       //Output SV5
            SetLEDForSystem(data[102], 0x02, imgOutputCondensorFan1);   //Output Condensor Fan1
            SetLEDForSystem(data[102], 0x04, imgOutputCondensorFan2);   //Output Condensor Fan2
            SetLEDForSystem(data[102], 0x08, imgOutputCondensorFan3);   //Output Condensor Fan3
            SetLEDForSystem(data[102], 0x10, imgOutputCondensorFan4);   //Output Condensor Fan4
            SetLEDForSystem(data[102], 0x20, imgOutputPump);   //Output Pump

            // HP is always scaled by 0.1, whatever data[88] selects, so only the LP line changes
            // resolution with the range.
            TempValue[0] = data[110];     //HP Low
            TempValue[1] = data[109];     //HP High

            iValue = BitConverter.ToInt16(TempValue, 0);

            keyValue2 = iValue * 0.1;

            strValue = string.Format("{0:F1}bar", keyValue2);
            UpdateTextBlock(txtKeyValue2, strValue);

            TempValue[0] = data[112];     //Discharge Low
            TempValue[1] = data[111];     //Discharge High

            iValue = BitConverter.ToInt16(TempValue, 0);
            // Discharge temperature in tenths of a degree, the third plotted value.
            keyValue3 = iValue * 0.1;

            strValue = string.Format("{0:F1}℃", keyValue3);
            UpdateTextBlock(txtKeyValue3, strValue);

            // Step codes 0, 1 and 2 get their own labels. Any other code shows "Unknown" rather
            // than leaving the previous step text.
            if (data[114] == 0)
                UpdateTextBlock(txtSystemStep, Res2Str("stop"));
            else if (data[114] == 1)
                UpdateTextBlock(txtSystemStep, "스타트");
            else if (data[114] == 2)
                UpdateTextBlock(txtSystemStep, Res2Str("run"));
            else
                UpdateTextBlock(txtSystemStep, "Unknown");

            TempValue[0] = data[118];     //Restert time Low
            TempValue[1] = data[117];     //Restert time High

            // Remaining restart time, read as unsigned seconds.
            uiValue = BitConverter.ToUInt16(TempValue, 0);

            strValue = string.Format("{0}초", uiValue);
            UpdateTextBlock(txtSystemRestartRemainTime, strValue);

            // Bit 0 of data[122] marks pump-down in progress. While it is clear, the
            // remaining-time field is reset to "-" and its border hidden, so a stale countdown is
            // not left on screen.
            if ((data[122] & 0x01) > 0)
            {
                TempValue[0] = data[120];     //PD Alarm Time Low
                TempValue[1] = data[119];     //PD Alarm Time High

                uiValue = BitConverter.ToUInt16(TempValue, 0);

                strValue = string.Format("{0}초", uiValue);
                UpdateTextBlock(txtSystemPumpDownRemainTime, strValue);

                ShowControl(bdPumpDown, true);
            }
            else
            {
                UpdateTextBlock(txtSystemPumpDownRemainTime, "-");
                ShowControl(bdPumpDown, false);
            }

            // Bits 1 and 2 of data[122] mark capacity increasing or decreasing. The border is
            // shown if either bit is set.
            if ((data[122] & 0x06) > 0)
            {
                // If both bits are set, the increasing text wins because it is tested first.
                if ((data[122] & 0x02) > 0)
                {
                    // When neither inner test matches, txtInDecRun keeps its previous text, but
                    // that cannot happen here since the outer test already required bit 1 or bit
                    // 2.
                    UpdateTextBlock(txtInDecRun, "증가운전 중");
                }
                else if ((data[122] & 0x04) > 0)
                {
                    UpdateTextBlock(txtInDecRun, "감소운전 중");
                }

                ShowControl(bdInDec, true);
            }
            else
            {
                ShowControl(bdInDec, false);
            }


            // A set bit shows "N.C" and a clear bit "N.O", across all eight bits of data[124] and
            // bits 0 and 1 of data[123]. For other protocol keys these fields keep the empty text
            // from InitializeUI.
            if (controller.ProtocolKey == "SCDDC400STEPLESSPRV332001" || controller.ProtocolKey == "SCDDC400STEPLESSPRV432001")
            {
                UpdateTextBlock(txtContactRemote, ((data[124] & 0x01) > 0 ? "N.C" : "N.O"));
                UpdateTextBlock(txtContactOilDP, ((data[124] & 0x02) > 0 ? "N.C" : "N.O"));
                UpdateTextBlock(txtContactCompOCR, ((data[124] & 0x04) > 0 ? "N.C" : "N.O"));
                UpdateTextBlock(txtContactLP, ((data[124] & 0x08) > 0 ? "N.C" : "N.O"));
                UpdateTextBlock(txtContactHP, ((data[124] & 0x10) > 0 ? "N.C" : "N.O"));
                UpdateTextBlock(txtContactOLS, ((data[124] & 0x20) > 0 ? "N.C" : "N.O"));
                UpdateTextBlock(txtContactWFS, ((data[124] & 0x40) > 0 ? "N.C" : "N.O"));
                UpdateTextBlock(txtContactPump, ((data[124] & 0x80) > 0 ? "N.C" : "N.O"));
                UpdateTextBlock(txtContactReversePhase, ((data[123] & 0x01) > 0 ? "N.C" : "N.O"));
                UpdateTextBlock(txtContactCFO, ((data[123] & 0x02) > 0 ? "N.C" : "N.O"));
            }

            // Called last so that all three key values have been assigned in this frame. On a
            // pressure-range change, the LP value already uses the new scaling.
            UpdateRealtimeGraph(keyValue1, keyValue2, keyValue3);
        }

        private delegate void UpdateRealtimGraphDelegate(double value1, double value2, double value3);

        /// <summary>
        /// Queues the append on the plotter's dispatcher instead of running it here. The three
        /// values travel as arguments, so a later frame cannot overwrite them before the queued
        /// call runs.
        /// </summary>
        private void UpdateRealtimeGraph(double value1, double value2, double value3)
        {
            // BeginInvoke does not wait, so UpdateUI returns before the point is added.
            realtimePlotter.Dispatcher.BeginInvoke(new UpdateRealtimGraphDelegate(UpdateRealtimeGraphCall), value1, value2, value3);
        }

        /// <summary>
        /// Runs on the plotter's dispatcher. It trims samples older than the configured window and
        /// then appends one point per line with a shared timestamp.
        /// </summary>
        private void UpdateRealtimeGraphCall(double value1, double value2, double value3)
        {
            // A single timestamp is taken so the three points appended below share the same X
            // value.
            DateTime ct = DateTime.Now;

            try
            {
                // Samples are time-ordered, so the loop drops from the front until it meets the
                // first one still inside the window. Example: a RealtimeGraphWidth of 5 gives a
                // 300-second window, so any sample older than that is removed.
                while (rtgraph_col1.Count > 0)
                {
                    RealtimeGraphItem rgi = rtgraph_col1[0];

                    // RealtimeGraphWidth is multiplied by 60 before being compared with
                    // TotalSeconds.
                    if ((DateTime.Now - rgi.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                    {
                        // Only col1's age is checked, but one item is removed from every
                        // collection. This keeps the three lines index-aligned.
                        if (rtgraph_col1 != null && rtgraph_col1.Count > 0) rtgraph_col1.RemoveAt(0);
                        if (rtgraph_col2 != null && rtgraph_col2.Count > 0) rtgraph_col2.RemoveAt(0);
                        if (rtgraph_col3 != null && rtgraph_col3.Count > 0) rtgraph_col3.RemoveAt(0);
                    }
                    else
                        break;
                }

                if (rtgraph_col1.Count > 0)
                {
                    RealtimeGraphItem item;

                    item = rtgraph_col1[rtgraph_col1.Count - 1];
                    // Drops the sample when the clock has not moved past the last point, for
                    // example when two queued calls get the same DateTime.Now or the clock steps
                    // back. This keeps X strictly increasing.
                    if (ct <= item.Date) return;
                }

                // All three adds happen together, preserving the equal-count rule the trimming
                // loop relies on.
                rtgraph_col1.Add(new RealtimeGraphItem { Date = ct, Rate = value1 });
                rtgraph_col2.Add(new RealtimeGraphItem { Date = ct, Rate = value2 });
                rtgraph_col3.Add(new RealtimeGraphItem { Date = ct, Rate = value3 });
            }
            catch (Exception ex)
            {
                // Failures are logged and swallowed, so one bad update does not stop later frames
                // from being plotted.
                Logging.PrintLog("UpdateRealtimeGraph::UpdateRealtimeGraphCall() : " + ex.Message + "\n" + ex.StackTrace);
            }
        }

        /// <summary>
        /// HP ¼³Á¤ ¹öÆ° ÀÌº¥Æ®
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupHP_Click(object sender, RoutedEventArgs e)
        {
            // The command codes follow the recent_data word index: code = 0xC8 + k. Here k = 0 is
            // the word at data[3..4]. A factor of 10 pairs with the tenths display, and the upper
            // limit depends on the protocol key.
            if (controller.ProtocolKey == "SCDDC400STEPLESSPRV432001")
                SetupControllerValue(Res2Str("set_hp"), txtSetupHP.Text, "bar", 0xC8, 10, "범위:-1.0 ~ 50.0bar", -1.0, 50.0);
            else
                SetupControllerValue(Res2Str("set_hp"), txtSetupHP.Text, "bar", 0xC8, 10, "범위:-1.0 ~ 30.0bar", -1.0, 30.0);
        }

        /// <summary>
        /// HP Deviation ¼³Á¤ ¹öÆ° ÀÌº¥Æ®
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupHPDeviation_Click(object sender, RoutedEventArgs e)
        {
            // Code 0xC9 is word 1 (data[5..6]). HP deviation is always tenths of a bar.
            SetupControllerValue("고압편차", txtSetupHPDeviation.Text, "bar", 0xc9, 10, "범위:0.0 ~ 10.0bar", 0.0, 10.0);
        }

        /// <summary>
        /// LP ¼³Á¤ ¹öÆ° ÀÌº¥Æ®
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupLP_Click(object sender, RoutedEventArgs e)
        {
            // recent_data[42] is word 42, which sits by position at data[87..88], the same range
            // byte UpdateUI reads as data[88]. Zero pairs with a factor of 100 and two decimals,
            // so 2.50bar corresponds to raw 250. Otherwise the factor is 10.
            if (controller.recent_data[42] == 0)
                SetupControllerValue("LP설정", txtSetupLP.Text, "bar", 0xca, 100, "범위:0.00 ~ 10.00bar", 0.0, 10.0);
            else
                SetupControllerValue("LP설정", txtSetupLP.Text, "bar", 0xca, 10, "범위:0.0 ~ 10.0bar", 0.0, 10.0);
        }

        /// <summary>
        /// Comp Run Deviation ¹öÆ° ÀÌº¥Æ®
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupCompRunDeviation_Click(object sender, RoutedEventArgs e)
        {
            // Same range switch as LP setup, for word 3 (code 0xCB, data[9..10]). The upper limit
            // is 9.99 or 9.9 to match the resolution.
            if (controller.recent_data[42] == 0)
                SetupControllerValue("콤프기동편차", txtSetupCompRunDeviation.Text, "bar", 0xcb, 100, "범위:0.00 ~ 9.99bar", 0.00, 9.99);
            else
                SetupControllerValue("콤프기동편차", txtSetupCompRunDeviation.Text, "bar", 0xcb, 10, "범위:0.0 ~ 9.9bar", 0.0, 9.9);
        }

        /// <summary>
        /// Comp Stop Deviation ¹öÆ°ÀÌº¥Æ®
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupCompStopDeviation_Click(object sender, RoutedEventArgs e)
        {
            // Word 4 (code 0xCC, data[11..12]), with the same factor and limits as the run
            // deviation.
            if (controller.recent_data[42] == 0)
                SetupControllerValue("콤프정지편차", txtSetupCompStopDeviation.Text, "bar", 0xcc, 100, "범위:0.00 ~ 9.99bar", 0.00, 9.99);
            else
                SetupControllerValue("콤프정지편차", txtSetupCompStopDeviation.Text, "bar", 0xcc, 10, "범위:0.0 ~ 9.9bar", 0.0, 9.9);
        }

        /// <summary>
        /// Capacity Increment Deviation ¹öÆ° ÀÌº¥Æ®
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupCapacityIncrementDeviation_Click(object sender, RoutedEventArgs e)
        {
            // Word 5 (code 0xCD, data[13..14]), with the same range-dependent factor.
            if (controller.recent_data[42] == 0)
                SetupControllerValue("용량증가편차", txtSetupCapacityIncrementDeviation.Text, "bar", 0xcd, 100, "범위:0.00 ~ 9.99bar", 0.00, 9.99);
            else
                SetupControllerValue("용량증가편차", txtSetupCapacityIncrementDeviation.Text, "bar", 0xcd, 10, "범위:0.0 ~ 9.9bar", 0.0, 9.9);
        }

        /// <summary>
        /// Capacity Decrement Deviation ¹öÆ° ÀÌº¥Æ®
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupCapacityDecrementDeviation_Click(object sender, RoutedEventArgs e)
        {
            // Word 6 (code 0xCE, data[15..16]), with the same range-dependent factor.
            if (controller.recent_data[42] == 0)
                SetupControllerValue("용량감소편차", txtSetupCapacityDecrementDeviation.Text, "bar", 0xce, 100, "범위:0.00 ~ 9.99bar", 0.0, 9.99);
            else
                SetupControllerValue("용량감소편차", txtSetupCapacityDecrementDeviation.Text, "bar", 0xce, 10, "범위:0.0 ~ 9.9bar", 0.0, 9.9);
        }

        /// <summary>
        /// HP Warning ¼³Á¤ ¹öÆ° ÀÌº¥Æ®
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupHPWarning_Click(object sender, RoutedEventArgs e)
        {
            // Word 7 (code 0xCF). The dialog also offers the matched value -11 as unused, and the
            // last argument tells it whether the current word already holds that sentinel, which
            // UpdateUI displays as unused.
            if (controller.ProtocolKey == "SCDDC400STEPLESSPRV432001")
                SetupControllerValue_SingleMatchedValue("고압경보설정", txtSetupHPWarning.Text, "bar", 0xcf, 10, "범위:-1.0 ~ 50.0bar", -1.0, 50.0, true, -11, Res2Str("unused"), controller.recent_data[7] == -11);
            else
                SetupControllerValue_SingleMatchedValue("고압경보설정", txtSetupHPWarning.Text, "bar", 0xcf, 10, "범위:-1.0 ~ 30.0bar", -1.0, 30.0, true, -11, Res2Str("unused"), controller.recent_data[7] == -11);
        }

        /// <summary>
        /// LP Warning ¼³Á¤ ¹öÆ° ÀÌº¥Æ®
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupLPWarning_Click(object sender, RoutedEventArgs e)
        {
            // Word 8 (code 0xD0), with the same -11 sentinel. The upper limit again depends on the
            // protocol key.
            if (controller.ProtocolKey == "SCDDC400STEPLESSPRV432001")
                SetupControllerValue_SingleMatchedValue("저압경보설정", txtSetupLPWarning.Text, "bar", 0xd0, 10, "범위:-1.0 ~ 10.0bar", -1.0, 10.0, true, -11, Res2Str("unused"), controller.recent_data[8] == -11);
            else
                SetupControllerValue_SingleMatchedValue("저압경보설정", txtSetupLPWarning.Text, "bar", 0xd0, 10, "범위:-1.0 ~ 30.0bar", -1.0, 30.0, true, -11, Res2Str("unused"), controller.recent_data[8] == -11);
        }

        /// <summary>
        /// Discharge Warning ¼³Á¤ ¹öÆ° ÀÌº¥Æ®
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupDischargeWarning_Click(object sender, RoutedEventArgs e)
        {
            // Word 9 (code 0xD1). The temperature minimum of 0.1 leaves 0 free to act as the
            // unused value that UpdateUI shows for readings of 0 or below.
            SetupControllerValue_SingleMatchedValue("토출경보설정", txtSetupDischargeWarning.Text, "℃", 0xd1, 10, "범위:0.1 ~ 150.0℃", 0.1, 150, true, 0, Res2Str("unused"), controller.recent_data[9] == 0);
        }

        /// <summary>
        /// Discharge Control ¼³Á¤ ¹öÆ° ÀÌº¥Æ®
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupDischargeControl_Click(object sender, RoutedEventArgs e)
        {
            // Word 10 (code 0xD2), with the same 0-as-unused rule as the discharge warning.
            SetupControllerValue_SingleMatchedValue("토출제어설정", txtSetupDischargeControl.Text, "℃", 0xd2, 10, "범위:0.1 ~ 150.0℃", 0.1, 150, true, 0, Res2Str("unused"), controller.recent_data[10] == 0);
        }

        /// <summary>
        /// Restart Time ¹öÆ° ÀÌº¥Æ®
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupRestartTime_Click(object sender, RoutedEventArgs e)
        {
            // A factor of 1 means whole seconds, matching the unsigned word shown from
            // data[25..26].
            ParameterSetupControllerValue("재기동시간", txtSetupRestartTime.Text, Res2Str("sec"), 0xd3, 1, "범위:1 ~ 900초", 1, 900);
        }

        /// <summary>
        /// Delta Run ¹öÆ° ÀÌº¥Æ®
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupDeltaRun_Click(object sender, RoutedEventArgs e)
        {
            // Word 13 (code 0xD4). UpdateUI shows only the low byte data[28], and this 0 to 100
            // range fits in it.
            ParameterSetupControllerValue("델타운전", txtSetupDeltaRun.Text, Res2Str("sec"), 0xd4, 1, "범위:0 ~ 100초", 0, 100);
        }

        /// <summary>
        /// Run Time ¹öÆ° ÀÌº¥Æ®
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupRuntime_Click(object sender, RoutedEventArgs e)
        {
            // Word 14 (code 0xD5), whole seconds from 1 to 300, shown from the unsigned word at
            // data[29..30].
            ParameterSetupControllerValue("기동시간", txtSetupRuntime.Text, Res2Str("sec"), 0xd5, 1, "범위:1 ~ 300초", 1, 300);
        }

        /// <summary>
        /// SV On Delay Time When Capacity Increment ¹öÆ° ÀÌº¥Æ®
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupSVOntimeOnCapacityIncreasing_Click(object sender, RoutedEventArgs e)
        {
            // Codes 0xD6 to 0xD9 are words 15 to 18. Each is shown from its low byte (data[32] to
            // data[38]) and limited to 0 to 100 seconds.
            ParameterSetupControllerValue("용량증가시 전자변 ON시간", txtSetupSVOntimeOnCapacityIncreasing.Text, Res2Str("sec"), 0xd6, 1, "범위:0 ~ 100초", 0, 100);
        }

        /// <summary>
        /// SV Off Delay Time When Capacity Increment ¹öÆ° ÀÌº¥Æ®
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupSVOfftimeOnCapacityIncreasing_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue("용량증가시 전자변 OFF시간", txtSetupSVOfftimeOnCapacityIncreasing.Text, Res2Str("sec"), 0xd7, 1, "범위:0 ~ 100초", 0, 100);
        }

        /// <summary>
        /// SV On Delay Time When Capacity Decrement ¹öÆ° ÀÌº¥Æ®
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupSVOntimeOnCapacityDecreasing_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue("용량감소시 전자변 ON시간", txtSetupSVOntimeOnCapacityDecreasing.Text, Res2Str("sec"), 0xd8, 1, "범위:0 ~ 100초", 0, 100);
        }

        /// <summary>
        /// SV Off Delay Time When Capacity Decrement ¹öÆ° ÀÌº¥Æ®
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupSVOfftimeOnCapacityDecreasing_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue("용량감소시 전자변 OFF시간", txtSetupSVOfftimeOnCapacityDecreasing.Text, Res2Str("sec"), 0xd9, 1, "범위:0 ~ 100초", 0, 100);
        }

        /// <summary>
        /// Pump Down Time ¹öÆ° ÀÌº¥Æ®
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupPumpDownTime_Click(object sender, RoutedEventArgs e)
        {
            // Word 19 (code 0xDA), shown from data[40]. The 240-second maximum still fits in one
            // byte.
            ParameterSetupControllerValue(Res2Str("pump_down"), txtSetupPumpDownTime.Text, Res2Str("sec"), 0xda, 1, "범위:0 ~ 240초", 0, 240);
        }

        /// <summary>
        /// Pump Down SV Pressure ¹öÆ° ÀÌº¥Æ®
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupPumpDownPressure_Click(object sender, RoutedEventArgs e)
        {
            // Word 20 (code 0xDB, data[41..42]). It follows the same range byte as the LP
            // settings: hundredths for selection 0, tenths otherwise.
            if (controller.recent_data[42] == 0)
                ParameterSetupControllerValue("펌프다운압력", txtSetupPumpDownPressure.Text, "bar", 0xdb, 100, "범위:-10.00 ~ 10.00bar", -10.0, 10.0);
            else
                ParameterSetupControllerValue("펌프다운압력", txtSetupPumpDownPressure.Text, "bar", 0xdb, 10, "범위:-10.0 ~ 10.0bar", -10.0, 10.0);
        }

        /// <summary>
        /// LP Sensor Cal ¹öÆ° ÀÌº¥Æ®
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupCalLP_Click(object sender, RoutedEventArgs e)
        {
            // Codes 0xDC to 0xDE are words 21 to 23. With a factor of 10 the range of -9.9 to 9.9
            // is raw -99 to 99, which fits the signed low byte UpdateUI reads.
            ParameterSetupControllerValue("LP센서보정", txtSetupCalLP.Text, "bar", 0xdc, 10, "범위:-9.9 ~ 9.9bar", -9.9, 9.9);
        }

        /// <summary>
        /// HP Sensor Cal ¹öÆ° ÀÌº¥Æ®
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupCalHP_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue("HP센서보정", txtSetupCalHP.Text, "bar", 0xdd, 10, "범위:-9.9 ~ 9.9bar", -9.9, 9.9);
        }

        /// <summary>
        /// Discharge Sensor Cal ¹öÆ° ÀÌº¥Æ®
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupCalDischarge_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue("토출온도센서보정", txtSetupCalDischarge.Text, "℃", 0xde, 10, "범위:-9.9 ~ 9.9℃", -9.9, 9.9);
        }

        /// <summary>
        /// Warning Water Flow ¹öÆ° ÀÌº¥Æ®
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupWarningWaterFlow_Click(object sender, RoutedEventArgs e)
        {
            // Word 24 (code 0xDF), whole seconds from 0 to 360.
            ParameterSetupControllerValue("물흐름 경보시간", txtSetupWarningWaterFlow.Text, Res2Str("sec"), 0xdf, 1, "범위:0 ~ 360초", 0, 360);
        }

        /// <summary>
        /// Warning Oil Alarm ¹öÆ° ÀÌº¥Æ®
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupWarningOilAlarm_Click(object sender, RoutedEventArgs e)
        {
            // Word 25 (code 0xE0), whole seconds from 0 to 360.
            ParameterSetupControllerValue("오일알람 경보시간", txtSetupWarningOilAlarm.Text, Res2Str("sec"), 0xe0, 1, "범위:0 ~ 360초", 0, 360);
        }

        /// <summary>
        /// Warning LP Count ¹öÆ° ÀÌº¥Æ®
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupWarningLPCount_Click(object sender, RoutedEventArgs e)
        {
            // The unit and range text come from resources here, unlike the literal range strings
            // in most other handlers.
            string unit = Res2Str("count");
            string comment = string.Format("{0}:1 ~ 360{1}", Res2Str("range"), unit);
            // Word 26 (code 0xE1, data[53..54]). Zero is the matched unused value, so the entry
            // range starts at 1.
            SetupControllerValue_SingleMatchedValue("저압횟수", txtSetupWarningLPCount.Text, unit, 0xe1, 1, comment, 1, 360, true, 0, Res2Str("unused"), controller.recent_data[25] == 0);
        }

        /// <summary>
        /// Warning HP ¹öÆ° ÀÌº¥Æ®
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupWarningHP_Click(object sender, RoutedEventArgs e)
        {
            // Word 27 (code 0xE2), whole seconds from 0 to 360.
            ParameterSetupControllerValue("고압입력감지시간", txtSetupWarningHP.Text, Res2Str("sec"), 0xe2, 1, "범위:0 ~ 360초", 0, 360);
        }

        /// <summary>
        /// Warning DP ¹öÆ° ÀÌº¥Æ®
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupWarningDP_Click(object sender, RoutedEventArgs e)
        {
            // Word 28 (code 0xE3), whole seconds from 0 to 360.
            ParameterSetupControllerValue("차압입력감지시간", txtSetupWarningDP.Text, Res2Str("sec"), 0xe3, 1, "범위:0 ~ 360초", 0, 360);
        }

        /// <summary>
        /// Use Accum Oil ¹öÆ° ÀÌº¥Æ®
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupUseAccumOil_Click(object sender, RoutedEventArgs e)
        {
            // List values 0 and 1 are the two states UpdateUI distinguishes from data[74]: zero
            // versus non-zero.
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("used"));

            // Word 36 (code 0xEB). Its current value comes from recent_data[36] and is used to
            // preselect the list.
            SetupControllerListValue("오일누적 사용유무", controller.recent_data[35], 0xeb, true, items);
        }

        /// <summary>
        /// Accum Oil Alarm Time ¹öÆ° ÀÌº¥Æ®
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupAccumOilAlarmTime_Click(object sender, RoutedEventArgs e)
        {
            // Word 38 (code 0xED), whose setup value UpdateUI reads at data[77..78].
            ParameterSetupControllerValue("오일누적알람 설정시간", txtSetupAccumOilAlarmTime.Text, Res2Str("sec"), 0xed, 1, "범위:0 ~ 600초", 0, 600);
        }

        /// <summary>
        /// Accum Oil Alarm Check Time ¹öÆ° ÀÌº¥Æ®
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupAccumOilAlarmCheckTime_Click(object sender, RoutedEventArgs e)
        {
            // Word 40 (code 0xEF), whose setup value UpdateUI reads at data[81..82].
            ParameterSetupControllerValue("오일누적알람 체크시간", txtSetupAccumOilAlarmCheckTime.Text, Res2Str("sec"), 0xef, 1, "범위:0 ~ 600초", 0, 600);
        }

        /// <summary>
        /// Outage Recovery ¹öÆ° ÀÌº¥Æ®
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupOutageRecovery_Click(object sender, RoutedEventArgs e)
        {
            string unit = Res2Str("sec");
            string comment = string.Format("{0}:1 ~ 250{1}", Res2Str("range"), unit);

            // Word 42 (code 0xF1), with zero as the matched unused value, as UpdateUI shows for
            // data[86].
            SetupControllerValue_SingleMatchedValue(Res2Str("outage_recovery"), txtSetupOutageRecovery.Text, unit, 0xf1, 1, comment, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[41] == 0);
        }

        /// <summary>
        /// Select Pressure ¹öÆ° ÀÌº¥Æ®
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupSelectPressure_Click(object sender, RoutedEventArgs e)
        {
            // The item texts are the same labels UpdateUI writes to txtSetupSelectPressure, so the
            // list and the display agree for both protocol-key cases.
            ListValueItems items = new ListValueItems();
            items.Add(0, "-1~9bar");

            if (controller.ProtocolKey == "SCDDC400STEPLESSPRV432001")
                items.Add(1, "-1~50bar");
            else
                items.Add(1, "-1~35bar");

            // Word 43 (code 0xF2). Changing it changes the LP scaling UpdateUI applies to later
            // frames and the factor the LP-side handlers pick from recent_data[42].
            SetupControllerListValue("압력선택", controller.recent_data[42], 0xf2, true, items);
        }

        /// <summary>
        /// Stop Type ¹öÆ° ÀÌº¥Æ®
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupStopType_Click(object sender, RoutedEventArgs e)
        {
            // All three flag handlers edit the same word 44 (code 0xF3). The clear mask is the
            // bit's 16-bit complement, e.g. 0xFFFE = ~0x0001. The first label goes with the set
            // bit and the second with the clear bit, matching UpdateUI's reading of data[90].
            SettingParameterBitValue("정지방식", 0xf3, 0x01, 0xfffe, Res2Str("hours"), "압력");
        }

        /// <summary>
        /// Use Setting Lock ¹öÆ° ÀÌº¥Æ®
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupUseSettingLock_Click(object sender, RoutedEventArgs e)
        {
            // Bit 0x02, cleared through mask 0xFFFD. A set bit means the lock is in use, as in
            // UpdateUI.
            SettingParameterBitValue("설정잠금 사용유무", 0xf3, 0x02, 0xfffd, "사용함", Res2Str("unused"));
        }

        /// <summary>
        /// Incremental SV ¹öÆ° ÀÌº¥Æ®
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupIncrementalSV_Click(object sender, RoutedEventArgs e)
        {
            // Bit 0x04, cleared through mask 0xFFFB. A set bit shows ON.
            SettingParameterBitValue("증가전자변 설정", 0xf3, 0x04, 0xfffb, "ON", "OFF");
        }

        /// <summary>
        /// Cooling Delay ¹öÆ° ÀÌº¥Æ®
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetupCoolingDelay_Click(object sender, RoutedEventArgs e)
        {
            string unit = Res2Str("sec");
            string comment = string.Format("{0}:1 ~ 250{1}", Res2Str("range"), unit);

            // Word 45 (code 0xF4, data[91..92]). Zero is the matched unused value, as UpdateUI
            // shows for data[92].
            SetupControllerValue_SingleMatchedValue(Res2Str("cooling_delay"), txtSetupCoolingDelay.Text, unit, 0xf4, 1, comment, 1, 250, true, 0, Res2Str("unused"), controller.recent_data[44] == 0);
        }

        private void imgPower_MouseUp(object sender, MouseButtonEventArgs e)
        {
            // The error is shown before recent_data is touched, so a missing controller never
            // sends a power command.
            if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }

            // Code 0xF5 is word 46, the same word whose low byte data[94] sets the power image in
            // UpdateUI. Its current value is passed along with the code.
            SetupChangePowerValue(0xf5, (ushort)controller.recent_data[45], 1);
        }

        /// <summary>
        /// ÃʱâÈ­¸é UI¸¦ ÃʱâÈ­ ½ÃÅ²´Ù.
        /// </summary>
        public override void InitializeUI()
        {
            ShowControl(txtRemoteStop, false);
            ShowControl(bdPumpDown, false);
            ShowControl(bdInDec, false);

            // Empty text is used instead of zero-valued strings, so "0.0bar" is never mistaken for
            // a reading.
            UpdateTextBlock(txtSetupHP, "");
            UpdateTextBlock(txtSetupHPDeviation, "");
            UpdateTextBlock(txtSetupLP, "");
            UpdateTextBlock(txtSetupCompRunDeviation, "");
            UpdateTextBlock(txtSetupCompStopDeviation, "");
            UpdateTextBlock(txtSetupCapacityIncrementDeviation, "");
            UpdateTextBlock(txtSetupCapacityDecrementDeviation, "");
            UpdateTextBlock(txtSetupHPWarning, "");
            UpdateTextBlock(txtSetupLPWarning, "");
            UpdateTextBlock(txtSetupDischargeWarning, "");
            UpdateTextBlock(txtSetupDischargeControl, "");
            UpdateTextBlock(txtSetupRestartTime, "");
            UpdateTextBlock(txtSetupDeltaRun, "");
            UpdateTextBlock(txtSetupRuntime, "");
            UpdateTextBlock(txtSetupSVOntimeOnCapacityIncreasing, "");
            UpdateTextBlock(txtSetupSVOfftimeOnCapacityIncreasing, "");
            UpdateTextBlock(txtSetupSVOntimeOnCapacityDecreasing, "");
            UpdateTextBlock(txtSetupSVOfftimeOnCapacityDecreasing, "");
            UpdateTextBlock(txtSetupPumpDownTime, "");
            UpdateTextBlock(txtSetupPumpDownPressure, "");
            UpdateTextBlock(txtSetupCalLP, "");
            UpdateTextBlock(txtSetupCalHP, "");
            UpdateTextBlock(txtSetupCalDischarge, "");
            UpdateTextBlock(txtSetupWarningWaterFlow, "");
            UpdateTextBlock(txtSetupWarningOilAlarm, "");
            UpdateTextBlock(txtSetupWarningLPCount, "");
            UpdateTextBlock(txtSetupWarningHP, "");
            UpdateTextBlock(txtSetupWarningDP, "");
            UpdateTextBlock(txtSetupUseAccumOil, "");
            UpdateTextBlock(txtSetupAccumOilAlarmTime, "");
            UpdateTextBlock(txtSetupAccumOilAlarmCheckTime, "");
            UpdateTextBlock(txtSetupOutageRecovery, "");
            UpdateTextBlock(txtSetupSelectPressure, "");
            UpdateTextBlock(txtSetupStopType, "");
            UpdateTextBlock(txtSetupUseSettingLock, "");
            UpdateTextBlock(txtSetupIncrementalSV, "");
            UpdateTextBlock(txtSetupCoolingDelay, "");
            UpdateTextBlock(txtKeyValue1, "");
            UpdateTextBlock(txtKeyValue2, "");
            UpdateTextBlock(txtKeyValue3, "");

            //Output
            SetLEDForSystem(0, 0, imgOutputMCMain);
            // Output images are reset with value 0 and mask 0, unlike the real bit masks UpdateUI
            // uses.
            SetLEDForSystem(0, 0, imgOutputMCY);
            SetLEDForSystem(0, 0, imgOutputMCD);
            SetLEDForSystem(0, 0, imgOutputSV1);
            SetLEDForSystem(0, 0, imgOutputSV2);
            SetLEDForSystem(0, 0, imgOutputSV3);
            SetLEDForSystem(0, 0, imgOutputSV4);
            SetLEDForSystem(0, 0, imgOutputSV5);
            SetLEDForSystem(0, 0, imgOutputCondensorFan1);     //Condensor Fan1
            SetLEDForSystem(0, 0, imgOutputCondensorFan2);     //Condensor Fan2
            SetLEDForSystem(0, 0, imgOutputCondensorFan3);     //Condensor Fan3
            SetLEDForSystem(0, 0, imgOutputCondensorFan4);     //Condensor Fan4
            SetLEDForSystem(0, 0, imgOutputPump);

            //Warning
            SetLEDForSystem(0, 0, imgWarnHPSetup);
            // Warning images are also reset through SetLEDForSystem, even though UpdateUI drives
            // them with SetLEDForWarning.
            SetLEDForSystem(0, 0, imgWarnLPSetup);
            SetLEDForSystem(0, 0, imgWarnCondensor);
            SetLEDForSystem(0, 0, imgWarnWaterFlow);
            SetLEDForSystem(0, 0, imgWarnCompOverCurrent);
            SetLEDForSystem(0, 0, imgWarnDP);
            SetLEDForSystem(0, 0, imgWarnLPSensor);
            SetLEDForSystem(0, 0, imgWarnHPSensor);
            SetLEDForSystem(0, 0, imgWarnControlSensor);
            SetLEDForSystem(0, 0, imgWarnDischargeSensor);
            SetLEDForSystem(0, 0, imgWarnCoolant);
            SetLEDForSystem(0, 0, imgWarnHPSwitch);
            SetLEDForSystem(0, 0, imgWarnOilLevel);
            SetLEDForSystem(0, 0, imgWarnReversePhase);
            SetLEDForSystem(0, 0, imgWarnDischargeHighTemper);
            SetLEDForSystem(0, 0, imgWarnDischargeGas);
            SetLEDForSystem(0, 0, imgWarnPump);
            SetLEDForSystem(0, 0, imgWarnAccumOil);

            //System Status
            UpdateTextBlock(txtSystemAccumOilAlarmTime, "");
            // The live status fields are cleared like the setup fields. UpdateUI rewrites each of
            // them on every frame.
            UpdateTextBlock(txtSystemAccumOilAlarmCheckTime, "");
            UpdateTextBlock(txtSystemStep, "");
            UpdateTextBlock(txtSystemRestartRemainTime, "");
            UpdateTextBlock(txtSystemPumpDownRemainTime, "");

            // Cleared contact texts stay empty for protocol keys outside the two that UpdateUI
            // fills them for.
            UpdateTextBlock(txtContactCFO, "");
            UpdateTextBlock(txtContactCompOCR, "");
            UpdateTextBlock(txtContactHP, "");
            UpdateTextBlock(txtContactLP, "");
            UpdateTextBlock(txtContactOilDP, "");
            UpdateTextBlock(txtContactOLS, "");
            UpdateTextBlock(txtContactPump, "");
            UpdateTextBlock(txtContactRemote, "");
            UpdateTextBlock(txtContactReversePhase, "");
            UpdateTextBlock(txtContactWFS, "");
        }
    }
}
