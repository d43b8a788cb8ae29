/*
 * Shows a rack controller's settings, live readings, warning and output LEDs, equipment animations
 * and a rolling low/high pressure chart, and opens setup dialogs when the user clicks a value.
 * UpdateUI takes each new data frame and decodes fixed byte offsets into formatted text, LED
 * states and animation flags. It then hands the current low and high pressure to
 * UpdateRealtimeGraph. That method queues UpdateRealtimeGraphCall on the plotter's dispatcher,
 * which trims points older than the configured window and appends one timestamped point to each of
 * the two collections that Init bound to the plotter as line sources. Click handlers read the
 * displayed text or controller.recent_data and pass a label, a code, a scale and bounds to
 * inherited setup helpers, while InitializeUI blanks everything back to an idle state.
 */
using System;
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;
using XProtocol.SetupWindows;

namespace XProtocol.DetailView
{
    /// <summary>
    /// DV_RackControllerRack110V10.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class DV_RackControllerRack110V10 : BaseDetailView
    {
        /// <summary>
        /// Low-pressure points for the chart's first line, kept oldest first: they are trimmed from
        /// the front and appended at the back, and only inside UpdateRealtimeGraphCall.
        /// </summary>
        ObservableCollection<RealtimeGraphItem> rtgraph_col1;
        /// <summary>
        /// High-pressure points for the second line. This collection receives one item whenever the
        /// low-pressure collection does, with the same timestamp, so both lines share x values and
        /// length.
        /// </summary>
        ObservableCollection<RealtimeGraphItem> rtgraph_col2;

        /// <summary>
        /// Signature matching UpdateRealtimeGraphCall, so that method can be wrapped and queued
        /// through Dispatcher.BeginInvoke with its two pressures packed into an object array.
        /// </summary>
        private delegate void UpdateRealtimGraphDelegate(Double value1, Double value2);

        /// <summary>
        /// Parameterless constructor: leaves the inherited controller unset, so imgPower_MouseUp
        /// shows an error, and handlers that read controller.recent_data need a controller assigned
        /// first.
        /// </summary>
        public DV_RackControllerRack110V10()
        {
            // InitializeComponent must run before Init, because Init uses realtimePlotter and
            // dateAxis, which are created from the XAML.
            InitializeComponent();
            Init();
        }

        public DV_RackControllerRack110V10(Common.Controller ctrl, String controllerName)
        {
            InitializeComponent();
            // The name label is filled from the argument, and the controller goes into the
            // inherited field that the click handlers read recent_data from.
            UpdateTextBlock(txtDetailController, controllerName);
            controller = ctrl;
            Init();
        }

        private void Init()
        {
            // Orange for low pressure and green for high pressure; index 0 and index 1 match the
            // order of the two AddLineGraph calls below.
            Color[] lineColorTable = { Color.FromRgb(255, 161, 0), Color.FromRgb(75, 250, 6) };

            rtgraph_col1 = new ObservableCollection<RealtimeGraphItem>();
            rtgraph_col2 = new ObservableCollection<RealtimeGraphItem>();

            // Each collection becomes a line of thickness 2, with legend text from the lp and hp
            // resource keys. After this point, the collections are filled only by
            // UpdateRealtimeGraphCall.
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col1), lineColorTable[0], 2, Res2Str("lp"));
            realtimePlotter.AddLineGraph(CreateRealtimeGraphDataSource(rtgraph_col2), lineColorTable[1], 2, Res2Str("hp"));
            realtimePlotter.NewLegend.HorizontalAlignment = System.Windows.HorizontalAlignment.Right;
        }

        /// <summary>
        /// Wraps a point collection as a plotter data source. The x value is the date axis's
        /// numeric conversion of each item's Date, so points line up with that axis's time labels,
        /// and the y value is Rate as is.
        /// </summary>
        protected Microsoft.Research.DynamicDataDisplay.DataSources.EnumerableDataSource<RealtimeGraphItem>
          CreateRealtimeGraphDataSource(ObservableCollection<RealtimeGraphItem> rates)
        {
            var s1 = new Microsoft.Research.DynamicDataDisplay.DataSources.EnumerableDataSource<RealtimeGraphItem>(rates);
            s1.SetXMapping(ci => dateAxis.ConvertToDouble(ci.Date));
            s1.SetYMapping(ci => ci.Rate);

            return s1;
        }

        /// <summary>
        /// Decodes one status frame into the view. Two-byte fields are stored high byte first, with
        /// H at the odd index and L at the even one. They are rebuilt by putting L in element 0 and
        /// H in element 1 before BitConverter, which on a little-endian machine reads element 0 as
        /// the low byte. Indexes up to 98 are read, so a non-empty array shorter than 99 bytes
        /// throws IndexOutOfRangeException at the first missing index, after the earlier controls
        /// have already been updated.
        /// </summary>
        public override void UpdateUI(byte[] data)
        {
            // Null and empty frames leave every control as it was.
            if (data == null) return;
            if (data.Length == 0) return;

            /* ret_data[3] : SysData1 - byte H */
            /* ret_data[4] : SysData1 - byte L - SV_LP (Low Pressure SetUp Value) */
            /* ret_data[5] : SysData2 - byte H */
            /* ret_data[6] : SysData2 - byte L - SV_HP (High Pressure SetUp Value) */
            /* ret_data[7] : SysData3 - byte H */
            /* ret_data[8] : SysData3 - byte L - SV_L5 (Low Pressure Tolerance UP) */
            /* ret_data[9] : SysData4 - byte H */
            /* ret_data[10] : SysData4 - byte L - SV_H5 (High Pressure Tolerance] */
            /* ret_data[11] : SysData5 - byte H */
            /* ret_data[12] : SysData5 - byte L - SV_CS (Comp Step) */
            /* ret_data[13] : SysData6 - byte H */
            /* ret_data[14] : SysData6 - byte L - SV_FN (Fan Num) */
            /* ret_data[15] : SysData7 - byte H */
            /* ret_data[16] : SysData7 - byte L - SV_PW (On Stop Waiting Time) */
            /* ret_data[17] : SysData8 - byte H */
            /* ret_data[18] : SysData8 - byte L - SV_SD (Sccessive Comp On Stop Waiting Time) */

            /* ret_data[19] : SysData9 - byte H */
            /* ret_data[20] : SysData9 - byte L - MXLP (Max LP) */
            /* ret_data[21] : SysData10 - byte H */
            /* ret_data[22] : SysData10 - byte L - MNLP (Min LP) */
            /* ret_data[23] : SysData11 - byte H */
            /* ret_data[24] : SysData11 - byte L - MXHP (Max HP) */
            /* ret_data[25] : SysData12 - byte H */
            /* ret_data[26] : SysData12 - byte L - MNHP (Min HP) */
            /* ret_data[27] : SysData13 - byte H */
            /* ret_data[28] : SysData13 - byte L - SV_LPC (Cal.d L.P) */
            /* ret_data[29] : SysData14 - byte H */
            /* ret_data[30] : SysData14 - byte L - SV_HPC (Cal.d H.P) */
            /* ret_data[31] : SysData15 - byte H */
            /* ret_data[32] : SysData15 - byte L - SV_CCP (Cmprsr A. Starting Delay) */
            /* ret_data[33] : SysData16 - byte H */
            /* ret_data[34] : SysData16 - byte L - SV_RCP (Recompressor A. Starting Delay) */
            /* ret_data[35] : SysData17 - byte H */
            /* ret_data[36] : SysData17 - byte L - SV_CCF (Conden.F A. Starting Delay) */
            /* ret_data[37] : SysData18 - byte H */
            /* ret_data[38] : SysData18 - byte L - SV_RCF (Recon.F A. Starting Delay) */

            /* ret_data[39] : SysData19 - byte H */
            /* ret_data[40] : SysData19 - byte L - CHS_S (Switching Oper.n Command) */
            /* ret_data[41] : SysData20 - byte H */
            /* ret_data[42] : SysData20 - byte L - SV_OM (Collection Setup) */
            /* ret_data[43] : SysData21 - byte H */
            /* ret_data[44] : SysData21 - byte L - SV_OC (Oil Collect Time - Compressor ON) */
            /* ret_data[45] : SysData22 - byte H */
            /* ret_data[46] : SysData22-byte L - SV_OC (Oil Collect Time - Compressor OFF (0 : Not Used + Compressor)) */
            /* ret_data[47] : SysData23 - byte H */
            /* ret_data[48] : SysData23-byte L - SV_VN (0 : OFF, 1 : ON) */

            byte[] conb_byte = new byte[2];

            // Worked example: data[3]=0x00 and data[4]=0x4B give 75, shown as 7.5bar. data[3]=0xFF
            // and data[4]=0xF6 give Int16 -10, shown as -1.0bar, which is how the negative end of
            // the -1..10bar setup range comes through.
            conb_byte[0] = data[4];     /* LP */
            conb_byte[1] = data[3];
            Int16 sv_lp = BitConverter.ToInt16(conb_byte, 0);
            String _valueString = String.Format("{0:F1}bar", (float)sv_lp / 10.0);

            // The set low pressure appears twice: once on the main panel and once in the setup
            // list.
            UpdateTextBlock(txtSetupLowPressureMainPanel, _valueString);
            UpdateTextBlock(txtSetupLowPressure, _valueString);

            // High pressure is read unsigned, since its setup range of 10..35bar has no negatives;
            // bytes 0x01,0x5E give 350, shown as 35.0bar.
            conb_byte[0] = data[6];     /* HP */
            conb_byte[1] = data[5];
            UInt16 sv_hp = BitConverter.ToUInt16(conb_byte, 0);
            _valueString = String.Format("{0:F1}bar", (float)sv_hp / 10.0);

            UpdateTextBlock(txtSetupHiPressureMainPanel, _valueString);
            UpdateTextBlock(txtSetupHiPressure, _valueString);

            // A single byte in tenths, read unsigned: 0x0F is 15, shown as 1.5bar, which covers
            // the 0.1..9.9bar range used by the matching setup button.
            _valueString = String.Format("{0:F1}bar", data[8] / 10.0);   /* LP Tolerance In */

            UpdateTextBlock(txtSetupLowPressureToleranceIn, _valueString);

            // The OUT tolerance reads its byte as signed, because its setup range is -9.9..0.0bar;
            // 0xF6 becomes -10, shown as -1.0bar.
            SByte sv_l5 = (SByte)data[98];   /* Low Pressure Tolerenace OUT */
            _valueString = String.Format("{0:F1}bar", (float)sv_l5 / 10.0);

            UpdateTextBlock(txtSetupLowPressureToleranceOut, _valueString);

            _valueString = String.Format("{0:F1}bar", data[10] / 10.0);  /* HP Tolerance */

            UpdateTextBlock(txtSetupHiPressureTolerance, _valueString);

            // Whole counts and times take the low byte only and add a Korean unit suffix for steps
            // or seconds; a value of 3 shows as 3스텝.
            _valueString = String.Format("{0}스텝", data[12]);        /* Compressor Step */

            UpdateTextBlock(txtSetupCompStep, _valueString);

            _valueString = String.Format("{0}스텝", data[14]);        /* Fan Step */

            UpdateTextBlock(txtSetupFanStep, _valueString);

            _valueString = String.Format("{0}초", data[16]); /* Power Cutoff Return(sec) */

            UpdateTextBlock(txtSetupPowerCutReturn, _valueString);

            _valueString = String.Format("{0}초", data[18]);  /* Stop Delay */

            UpdateTextBlock(txtSetupStopDelay, _valueString);

            // Max and min LP and HP reuse the signed 16-bit variable and the same tenths scaling
            // as the set point. Reading them as signed lets the -1 lower bound of their setup
            // ranges come through as -1.0bar.
            conb_byte[0] = data[20];     /* MXLP (Max LP) */
            conb_byte[1] = data[19];
            sv_lp = BitConverter.ToInt16(conb_byte, 0);
            _valueString = String.Format("{0:F1}bar", (float)sv_lp / 10.0);      /* Max LP */

            UpdateTextBlock(txtSetupMaxLP, _valueString);

            conb_byte[0] = data[22];     /* MNLP (Min LP) */
            conb_byte[1] = data[21];
            sv_lp = BitConverter.ToInt16(conb_byte, 0);
            _valueString = String.Format("{0:F1}bar", (float)sv_lp / 10.0);      /* Min LP */

            UpdateTextBlock(txtSetupMinLP, _valueString);

            conb_byte[0] = data[24];     /* MXHP (Max HP) */
            conb_byte[1] = data[23];
            sv_lp = BitConverter.ToInt16(conb_byte, 0);
            _valueString = String.Format("{0:F1}bar", (float)sv_lp / 10.0);      /* Max HP */

            UpdateTextBlock(txtSetupMaxHP, _valueString);

            conb_byte[0] = data[26];     /* MNHP (Min HP) */
            conb_byte[1] = data[25];
            sv_lp = BitConverter.ToInt16(conb_byte, 0);
            _valueString = String.Format("{0:F1}bar", (float)sv_lp / 10.0);      /* Min HP */

            UpdateTextBlock(txtSetupMinHP, _valueString);

            // Calibration offsets are single signed bytes in tenths, matching the -9.9..9.9bar
            // setup range: 0x05 shows 0.5bar and 0xFB shows -0.5bar.
            sv_l5 = (SByte)data[28];     /* SV_LPC (Cal.d LP) */
            _valueString = String.Format("{0:F1}bar", (float)sv_l5 / 10.0);

            UpdateTextBlock(txtSetupLowPressureCal, _valueString);

            sv_l5 = (SByte)data[30];     /* SV_HPC (Cal.d HP) */
            _valueString = String.Format("{0:F1}bar", (float)sv_l5 / 10.0);

            UpdateTextBlock(txtSetupHiPressureCal, _valueString);
               

            // Delay values are whole seconds taken from a single low byte, so at most 255 can be
            // shown; the setup dialogs limit them to 0..100.
            _valueString = String.Format("{0}초", data[32]);    /* Comp ON Delay */

            UpdateTextBlock(txtSetupCompOnDelay, _valueString);

            _valueString = String.Format("{0}초", data[34]);    /* Comp OFF Delay */

            UpdateTextBlock(txtSetupCompOffDelay, _valueString);

            _valueString = String.Format("{0}초", data[36]);    /* Fan ON Delay */

            UpdateTextBlock(txtSetupFanOnDelay, _valueString);

            _valueString = String.Format("{0}초", data[38]);    /* Fan OFF Delay */

            UpdateTextBlock(txtSetupFanOffDelay, _valueString);

            // Zero means not used and any non-zero byte means used. The not-used text comes from
            // resources, while the used text is a fixed Korean string.
            if (data[40] == 0)
                _valueString = Res2Str("unused");
            else
                _valueString = "사용";

            UpdateTextBlock(txtSetupSwitching, _valueString);

            if (data[42] == 0)
                _valueString = Res2Str("unused");
            else
                _valueString = "사용";

            UpdateTextBlock(txtSetupOilCollect, _valueString);

            // The two oil collection time buttons are shown only while collection is enabled, so
            // the times can be edited only then. Their text blocks are still refreshed below in
            // both cases.
            if (data[42] == 0)  /* Oil Recycle */
            {
                ShowControl(btnSetupOilCollectCompON, false);
                ShowControl(btnSetupOilCollectCompOFF, false);
            }
            else
            {
                ShowControl(btnSetupOilCollectCompON, true);
                ShowControl(btnSetupOilCollectCompOFF, true);
            }

            // The compressor-ON collection time is a single byte in minutes, which covers the
            // 1..60 setup range.
            _valueString = String.Format("{0}분", data[44]);    /* Oil Recycle - Comp ON Time*/

            UpdateTextBlock(txtSetupOilCollectCompON, _valueString);

            // The compressor-OFF collection time needs both bytes, since its setup range reaches
            // 360 seconds, more than one byte can hold; bytes 0x01,0x68 give 360.
            conb_byte[0] = data[46];     /* Oil Recycle - Comp OFF Time */
            conb_byte[1] = data[45];
            UInt16 sv_oil_time = BitConverter.ToUInt16(conb_byte, 0);

            _valueString = String.Format("{0}초", sv_oil_time);    /* Oil Recycle - Comp OFF Time*/

            UpdateTextBlock(txtSetupOilCollectCompOFF, _valueString);

            // The power icon state comes from byte 48, with a final argument of 1 where
            // InitializeUI passes 0.
            SetImagePowerButton(imgPower, data[48], 1);

            // Byte 50 is a warning bit field: bits 0x01..0x08 mark compressors 1..4 and bits
            // 0x10..0x80 mark the four pressure limit warnings. Each call tests one mask, so 0x21
            // lights compressor 1 and the LP high-pressure warning.
            SetLEDForWarning(data[50], 0x01, imgWarnComp1);
            SetLEDForWarning(data[50], 0x02, imgWarnComp2);
            SetLEDForWarning(data[50], 0x04, imgWarnComp3);
            SetLEDForWarning(data[50], 0x08, imgWarnComp4);

            SetLEDForWarning(data[50], 0x10, imgWarnLPLowPressure);
            SetLEDForWarning(data[50], 0x20, imgWarnLPHiPressure);
            SetLEDForWarning(data[50], 0x40, imgWarnHPLowPressure);
            SetLEDForWarning(data[50], 0x80, imgWarnHPHiPressure);

            // In byte 49, bits 0x02..0x10 map to condenser fans 1..4, and 0x20, 0x40 and 0x80 map
            // to oil pressure, rack and water leak.
            SetLEDForWarning(data[49], 0x02, imgWarnCondensorFan1);
            SetLEDForWarning(data[49], 0x04, imgWarnCondensorFan2);
            SetLEDForWarning(data[49], 0x08, imgWarnCondensorFan3);
            SetLEDForWarning(data[49], 0x10, imgWarnCondensorFan4);

            SetLEDForWarning(data[49], 0x20, imgWarnOilPressure);
            SetLEDForWarning(data[49], 0x40, imgWarnRack);
            SetLEDForWarning(data[49], 0x80, imgWarnWaterLeak);

            // Byte 52 reports outputs: the low nibble is compressors 1..4 and the high nibble is
            // fans 1..4. The same byte drives the animations below.
            SetLEDForSystem(data[52], 0x01, imgOutputComp1);
            SetLEDForSystem(data[52], 0x02, imgOutputComp2);
            SetLEDForSystem(data[52], 0x04, imgOutputComp3);
            SetLEDForSystem(data[52], 0x08, imgOutputComp4);

            SetLEDForSystem(data[52], 0x10, imgOutputFan1);
            SetLEDForSystem(data[52], 0x20, imgOutputFan2);
            SetLEDForSystem(data[52], 0x40, imgOutputFan3);
            SetLEDForSystem(data[52], 0x80, imgOutputFan4);

            // Only bit 0x01 of byte 54 is tested, for the interlock lamp.
            SetLEDForSystem(data[54], 0x01, imgInterlock);

            // The shared accumulator, oil separator and receiver pipes run whenever any compressor
            // bit in the low nibble is set; the four tests together equal (data[52] & 0x0F) != 0.
            // With 0x12, the shared pipes, compressor 2 and fan 1 run, while compressors 1, 3 and
            // 4 are set to stop.
            if ((data[52] & 0x01) > 0 || (data[52] & 0x02) > 0 || (data[52] & 0x04) > 0 || (data[52] & 0x08) > 0)
            {
                UpdateAnimation(ani, "AccumInPipe", true);
                UpdateAnimation(ani, "AccumOutPipe", true);
                UpdateAnimation(ani, "OilSepInPipe", true);
                UpdateAnimation(ani, "OilSepOutPipe", true);
                UpdateAnimation(ani, "RecvInPipe", true);
                UpdateAnimation(ani, "RecvOutPipe", true);
            }
            else
            {
                UpdateAnimation(ani, "AccumInPipe", false);
                UpdateAnimation(ani, "AccumOutPipe", false);
                UpdateAnimation(ani, "OilSepInPipe", false);
                UpdateAnimation(ani, "OilSepOutPipe", false);
                UpdateAnimation(ani, "RecvInPipe", false);
                UpdateAnimation(ani, "RecvOutPipe", false);
            }

            // Each compressor's in pipe, out pipe and body follow its own bit together. When the
            // bit clears, each is set to false explicitly rather than left as it was.
            if ((data[52] & 0x01) > 0)  /* Compresser */
            {
                UpdateAnimation(ani, "Comp1InPipe", true);
                UpdateAnimation(ani, "Comp1OutPipe", true);
                UpdateAnimation(ani, "Comp1", true);
            }
            else
            {
                UpdateAnimation(ani, "Comp1InPipe", false);
                UpdateAnimation(ani, "Comp1OutPipe", false);
                UpdateAnimation(ani, "Comp1", false);
            }

            if ((data[52] & 0x02) > 0)  /* Compresser */
            {
                UpdateAnimation(ani, "Comp2InPipe", true);
                UpdateAnimation(ani, "Comp2OutPipe", true);
                UpdateAnimation(ani, "Comp2", true);
            }
            else
            {
                UpdateAnimation(ani, "Comp2InPipe", false);
                UpdateAnimation(ani, "Comp2OutPipe", false);
                UpdateAnimation(ani, "Comp2", false);
            }

            if ((data[52] & 0x04) > 0)  /* Compresser */
            {
                UpdateAnimation(ani, "Comp3InPipe", true);
                UpdateAnimation(ani, "Comp3OutPipe", true);
                UpdateAnimation(ani, "Comp3", true);
            } else
            {
                UpdateAnimation(ani, "Comp3InPipe", false);
                UpdateAnimation(ani, "Comp3OutPipe", false);
                UpdateAnimation(ani, "Comp3", false);
            }

            if ((data[52] & 0x08) > 0)  /* Compresser */
            {
                UpdateAnimation(ani, "Comp4InPipe", true);
                UpdateAnimation(ani, "Comp4OutPipe", true);
                UpdateAnimation(ani, "Comp4", true);
            }
            else
            {
                UpdateAnimation(ani, "Comp4InPipe", false);
                UpdateAnimation(ani, "Comp4OutPipe", false);
                UpdateAnimation(ani, "Comp4", false);
            }

            // Fans follow bits 0x10..0x80 of the same byte, with one animation each.
            if ((data[52] & 0x10) > 0)  /* Fan */
                UpdateAnimation(ani, "Fan1", true);
            else
                UpdateAnimation(ani, "Fan1", false);

            if ((data[52] & 0x20) > 0)  /* Fan */
                UpdateAnimation(ani, "Fan2", true);
            else
                UpdateAnimation(ani, "Fan2", false);

            if ((data[52] & 0x40) > 0)  /* Fan */
                UpdateAnimation(ani, "Fan3", true);
            else
                UpdateAnimation(ani, "Fan3", false);

            if ((data[52] & 0x80) > 0)  /* Fan */
                UpdateAnimation(ani, "Fan4", true);
            else
                UpdateAnimation(ani, "Fan4", false);

            // Current low pressure is a signed 16-bit value whose scale depends on byte 96. Zero
            // means hundredths, shown with two decimals, so raw 250 gives 2.50bar. Any other value
            // means tenths, so raw 250 gives 25.0, formatted with the culture's default decimal
            // count.
            conb_byte[0] = data[58];     /* Low Pressure */
            conb_byte[1] = data[57];
            Int16 low_pressure = BitConverter.ToInt16(conb_byte, 0);

            // pressure_lp keeps the scaled value, so the chart gets bar values, not raw counts.
            Double pressure_lp;
            if (data[96] == 0) {
                pressure_lp = (double)low_pressure / 100;
                _valueString = String.Format("{0:F2}bar", pressure_lp);
            } else
            {
                pressure_lp = (double)low_pressure / 10;
                _valueString = String.Format("{0:F}bar", pressure_lp);
            }

            UpdateTextBlock(txtCurLowPressureMainPanel, _valueString);

            // Current high pressure is tenths in every frame: raw 0x00,0xFA is 250, shown as
            // 25.0bar and sent to the chart as 25.0.
            conb_byte[0] = data[60];     /* High Pressure */
            conb_byte[1] = data[59];

            Int16 high_pressure = BitConverter.ToInt16(conb_byte, 0);
            Double pressure_hp = (double)high_pressure / 10;

            _valueString = String.Format("{0:F1}bar", pressure_hp);

            UpdateTextBlock(txtCurHiPressureMainPanel, _valueString);

            // Run-hour counters are unsigned 16-bit values, so each reads 0..65535 hours;
            // 0x01,0x2C gives 300시간.
            conb_byte[0] = data[62];     // Compressor 1
            conb_byte[1] = data[61];
            UInt16 comp1_accum_time = BitConverter.ToUInt16(conb_byte, 0);

            _valueString = String.Format("{0}시간", comp1_accum_time);
            UpdateTextBlock(txtComp1AccumTime, _valueString);

            conb_byte[0] = data[64];     // Compressor 2
            conb_byte[1] = data[63];
            UInt16 comp2_accum_time = BitConverter.ToUInt16(conb_byte, 0);

            _valueString = String.Format("{0}시간", comp2_accum_time);
            UpdateTextBlock(txtComp2AccumTime, _valueString);

            conb_byte[0] = data[66];     // Compressor 3
            conb_byte[1] = data[65];
            UInt16 comp3_accum_time = BitConverter.ToUInt16(conb_byte, 0);

            _valueString = String.Format("{0}시간", comp3_accum_time);
            UpdateTextBlock(txtComp3AccumTime, _valueString);

            conb_byte[0] = data[68];     // Compressor 4
            conb_byte[1] = data[67];
            UInt16 comp4_accum_time = BitConverter.ToUInt16(conb_byte, 0);

            _valueString = String.Format("{0}시간", comp4_accum_time);
            UpdateTextBlock(txtComp4AccumTime, _valueString);

            // Condenser fan hours use the next four byte pairs, 69..76, with the same layout.
            conb_byte[0] = data[70];     // Condensor Fan 1
            conb_byte[1] = data[69];
            UInt16 condensor_fan1_accum_time = BitConverter.ToUInt16(conb_byte, 0);

            _valueString = String.Format("{0}시간", condensor_fan1_accum_time);
            UpdateTextBlock(txtCondensorFan1AccumTime, _valueString);

            conb_byte[0] = data[72];     // Condensor Fan 2
            conb_byte[1] = data[71];
            UInt16 condensor_fan2_accum_time = BitConverter.ToUInt16(conb_byte, 0);

            _valueString = String.Format("{0}시간", condensor_fan2_accum_time);
            UpdateTextBlock(txtCondensorFan2AccumTime, _valueString);

            conb_byte[0] = data[74];     // Condensor Fan 3
            conb_byte[1] = data[73];
            UInt16 condensor_fan3_accum_time = BitConverter.ToUInt16(conb_byte, 0);

            _valueString = String.Format("{0}시간", condensor_fan3_accum_time);
            UpdateTextBlock(txtCondensorFan3AccumTime, _valueString);

            conb_byte[0] = data[76];     // Condensor Fan 4
            conb_byte[1] = data[75];
            UInt16 condensor_fan4_accum_time = BitConverter.ToUInt16(conb_byte, 0);

            _valueString = String.Format("{0}시간", condensor_fan4_accum_time);
            UpdateTextBlock(txtCondensorFan4AccumTime, _valueString);

            // Byte 90 selects the condenser fan control mode: 0 is fan step output, 1 is fan step
            // plus 4..20mA, and 2 is 4..20mA only, while any other value shows Unknown.
            // btnSetupCondensorFanControl_Click offers the same three labels.
            if (data[90] == 0)
                UpdateTextBlock(txtSetupCondensorFanControl, "팬스텝출력");
            else if (data[90] == 1)
                UpdateTextBlock(txtSetupCondensorFanControl, "팬스텝출력 + 4~20㎃");
            else if (data[90] == 2)
                UpdateTextBlock(txtSetupCondensorFanControl, "4~20㎃");
            else
                UpdateTextBlock(txtSetupCondensorFanControl, "Unknown");

            // The AO low-limit button is hidden for mode 0 and shown for every other value,
            // including those displayed as Unknown.
            if (data[90] == 0)      /* Condensor Fan Control Mode가 Fan Step Only 로 세팅된 경우에는 */
               ShowControl(btnSetupAOLowLimit, false);  /* AO Low-limit 값을 Disable */
            else
                ShowControl(btnSetupAOLowLimit, true);

            // The AO low limit is a plain percentage byte, which the setup dialog limits to
            // 0..100.
            UpdateTextBlock(txtSetupAOLowLimit, string.Format("{0}%", data[92]));

            // Charting happens last, after all text and LED updates, and receives only the scaled
            // pressures.
            UpdateRealtimeGraph(pressure_lp, pressure_hp);
        }
        
        /// <summary>
        /// Queues the chart update on the plotter's dispatcher without waiting, so the collections
        /// behind the plotter are changed only on that dispatcher's thread, whichever thread calls
        /// UpdateUI. The values are boxed into an object array that matches the delegate's two
        /// Double parameters.
        /// </summary>
        private void UpdateRealtimeGraph(Double value1, Double value2)
        {
            realtimePlotter.Dispatcher.BeginInvoke(new DV_RackControllerRack110V10.UpdateRealtimGraphDelegate(this.UpdateRealtimeGraphCall), new Object[] { value1, value2 });
        }

        /// <summary>
        /// Keeps a sliding time window on both lines. It drops points from the front while they are
        /// older than RealtimeGraphWidth minutes, then appends one point per line stamped with the
        /// same time. With a width of 5, any point more than 300 seconds old is removed.
        /// </summary>
        private void UpdateRealtimeGraphCall(Double value1, Double value2)
        {
            // The timestamp is taken once, so both new points share it exactly.
            DateTime cur_t = DateTime.Now;
            RealtimeGraphItem rt_d;

            try
            {
                // Points are in time order, so trimming stops at the first point inside the window
                // instead of scanning the rest.
                while (true)
                {
                    if (rtgraph_col1.Count > 0)
                    {
                        rt_d = rtgraph_col1[0];

                        // RealtimeGraphWidth is treated as minutes here, hence the factor of 60.
                        // It is read on every pass, so a changed setting takes effect on the next
                        // update.
                        if ((DateTime.Now - rt_d.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                            rtgraph_col1.RemoveAt(0);
                        else
                            break;
                    }
                    else
                    {
                        break;
                    }
                }

                // The second line is trimmed the same way on its own; because its points carry the
                // same dates, this removes the same number of points.
                while (true)
                {
                    if (rtgraph_col2.Count > 0)
                    {
                        rt_d = rtgraph_col2[0];

                        if ((DateTime.Now - rt_d.Date).TotalSeconds > XProtocolManager.Instance().RealtimeGraphWidth * 60)
                            rtgraph_col2.RemoveAt(0);
                        else
                            break;
                    }
                    else
                    {
                        break;
                    }
                }

                // If the newest low-pressure point is not older than now, the update is skipped
                // for both lines. This keeps x values strictly increasing and the two lines the
                // same length, even when two calls land on the same clock tick or the clock goes
                // back.
                if (rtgraph_col1.Count > 0)
                {
                    rt_d = rtgraph_col1[rtgraph_col1.Count - 1];
                    if (cur_t <= rt_d.Date)
                        return;
                }

                // Appends happen only after the duplicate check, one per collection.
                rtgraph_col1.Add(new RealtimeGraphItem()
                {
                    Date = cur_t,
                    Rate = value1
                });

                rtgraph_col2.Add(new RealtimeGraphItem()
                {
                    Date = cur_t,
                    Rate = value2
                });
            }
            catch (Exception ex)
            {
                // Any exception here is logged with its message and stack trace and is not
                // rethrown, so it does not reach the dispatcher.
                Util.Logging.PrintLog("DV_RackControllerRack110V10::UpdateRealtimeGraphCall() : " + ex.Message + "\n" + ex.StackTrace);
            }
        }

        /// <summary>
        /// Low pressure set point: code 200, with a factor of 10 matching the tenths that UpdateUI
        /// displays, and bounds of -1..10bar. Codes 200..203 and 247 go through
        /// SetupControllerValue, while the other numeric settings use
        /// ParameterSetupControllerValue.
        /// </summary>
        private void btnSetupLowPressure_Click(object sender, RoutedEventArgs e)
        {
            /* SV_LP (Low Pressure SetUp Value) */
            SetupControllerValue("저압설정", txtSetupLowPressure.Text, "bar", 200, 10.0f, "범위:-1~10bar", -1.0f, 10.0f);
        }

        /// <summary>
        /// High pressure set point: code 201, tenths scale, 10..35bar; unlike the low pressure
        /// title, this one comes from resources.
        /// </summary>
        private void btnSetupHiPressure_Click(object sender, RoutedEventArgs e)
        {
            /* SV_HP (High Pressure SetUp Value) */
            SetupControllerValue(Res2Str("set_hp"), txtSetupHiPressure.Text, "bar", 201, 10.0f, "범위:10~35bar", 10.0f, 35.0f);
        }

        private void btnSetupLowPressureToleranceIn_Click(object sender, RoutedEventArgs e)
        {
            /* SV_L5 (Low Pressure Tolerance UP) */
            SetupControllerValue("저압편차 IN", txtSetupLowPressureToleranceIn.Text, "bar", 202, 10.0, "범위:0.1~9.9bar", 0.1, 9.9);
        }

        /// <summary>
        /// The OUT tolerance uses code 247, outside the 200..221 run of its neighbours, and a range
        /// of -9.9..0.0 with no positive values, matching the signed byte that UpdateUI reads for
        /// it.
        /// </summary>
        private void btnSetupLowPressureToleranceOut_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue("저압편차 OUT", txtSetupLowPressureToleranceOut.Text, "bar", 247, 10.0, "범위:-9.9~0.0bar", -9.9, 0.0);
        }

        private void btnSetupHiPressureTolerance_Click(object sender, RoutedEventArgs e)
        {
            /* SV_H5 (High Pressure Tolerance) */
            SetupControllerValue("고압편차", txtSetupHiPressureTolerance.Text, "bar", 203, 10.0, "범위:0.1~9.9bar", 0.1, 9.9);
        }

        /// <summary>
        /// Step counts and second-based delays pass a factor of 1, so the entered number is used
        /// unscaled, like the raw bytes shown for them.
        /// </summary>
        private void btnSetupCompStep_Click(object sender, RoutedEventArgs e)
        {
            /* SV_CS (Comp Step) */
            ParameterSetupControllerValue(Res2Str("comp_step"), txtSetupCompStep.Text, "Step", 204, 1.0f, "범위:0~4Step", 0.0f, 4.0f);
        }

        /// <summary>
        /// The allowed fan steps depend on the stored condenser fan control mode in
        /// recent_data[43], the same element btnSetupCondensorFanControl_Click offers as the
        /// current mode. Mode 0 allows 0..4 steps and any other mode allows 0..3.
        /// </summary>
        private void btnSetupFanStep_Click(object sender, RoutedEventArgs e)
        {
            /* SV_FN (Fan Num) */
            if (controller.recent_data[43] == 0)    /* FAN Step Control */
                ParameterSetupControllerValue("팬스텝", txtSetupFanStep.Text, "Step", 205, 1.0f, "범위:0~4Step", 0.0f, 4.0f);
            else   /* Condensor Fan Control이 팬스텝+냉각모듈, 냉각모듈 인 경우에는 */
                ParameterSetupControllerValue("팬스텝", txtSetupFanStep.Text, "Step", 205, 1.0f, "범위:0~3Step", 0.0f, 3.0f);
        }

        private void btnSetupPowerCutReturn_Click(object sender, RoutedEventArgs e)
        {
            /* SV_PW (On Stop Waiting Time(초)) */
            ParameterSetupControllerValue(Res2Str("outage_recovery"), txtSetupPowerCutReturn.Text, Res2Str("sec"),
                206, 1.0f, "범위:0~100초", 0.0f, 100.0f);
        }

        private void btnSetupStopDelay_Click(object sender, RoutedEventArgs e)
        {
            /* SV_SD (Sccessive Comp On Stop Waiting Time(초)) */
            ParameterSetupControllerValue(Res2Str("stop_delay"), txtSetupStopDelay.Text, Res2Str("sec"),
                207, 1.0f, "범위:0~100초", 0.0f, 100.0f);
        }

        /// <summary>
        /// The LP and HP limits use codes 208..211 with tenths scaling; both LP limits take
        /// -1..10bar and both HP limits take -1..35bar.
        /// </summary>
        private void btnSetupMaxLP_Click(object sender, RoutedEventArgs e)
        {
            /* MXLP (Max LP Value) */
            ParameterSetupControllerValue("최대LP", txtSetupMaxLP.Text, "bar", 208, 10.0f, "범위:-1~10bar", -1.0f, 10.0f);
        }

        private void btnSetupMinLP_Click(object sender, RoutedEventArgs e)
        {
            /* MNLP (Min LP Value) */
            ParameterSetupControllerValue("최소LP", txtSetupMinLP.Text, "bar", 209, 10.0f, "범위:-1~10bar", -1.0f, 10.0f);
        }

        private void btnSetupMaxHP_Click(object sender, RoutedEventArgs e)
        {
            /* MXHP (Max HP Value) */
            ParameterSetupControllerValue("최대HP", txtSetupMaxHP.Text, "bar", 210, 10.0f, "범위:-1~35bar", -1.0f, 35.0f);
        }

        private void btnSetupMinHP_Click(object sender, RoutedEventArgs e)
        {
            /* MNHP (Min HP Value) */
            ParameterSetupControllerValue("최소HP", txtSetupMinHP.Text, "bar", 211, 10.0f, "범위:-1~35bar", -1.0f, 35.0f);
        }

        /// <summary>
        /// Calibration offsets, codes 212 and 213, accept -9.9..9.9bar in tenths, the same
        /// signed-byte range that UpdateUI displays.
        /// </summary>
        private void btnSetupLowPressureCal_Click(object sender, RoutedEventArgs e)
        {
            /* SV_LPC (Cal.d L.P) */
            ParameterSetupControllerValue(Res2Str("lp_cal"), txtSetupLowPressureCal.Text, "bar", 212, 10.0, "범위:-9.9~9.9bar", -9.9, 9.9);
        }

        private void btnSetupHiPressureCal_Click(object sender, RoutedEventArgs e)
        {
            /* SV_HPC (Cal.d H.P) */
            ParameterSetupControllerValue(Res2Str("hp_cal"), txtSetupHiPressureCal.Text, "bar", 213, 10.0, "범위:-9.9~9.9bar", -9.9, 9.9);
        }

        /// <summary>
        /// The four delay settings, codes 214..217, share the 0..100 second range and the unit text
        /// from resources.
        /// </summary>
        private void btnSetupCompOnDelay_Click(object sender, RoutedEventArgs e)
        {
            /* SV_CCP (Cmpssor A. Starting Delay) */
            ParameterSetupControllerValue("콤프ON지연", txtSetupCompOnDelay.Text, Res2Str("sec"),
                214, 1.0f, "범위:0~100초", 0.0f, 100.0f);
        }

        private void btnSetupCompOffDelay_Click(object sender, RoutedEventArgs e)
        {
            /* SV_RCP (Recompressor A. Starting Delay) */
            ParameterSetupControllerValue("콤프OFF지연", txtSetupCompOffDelay.Text, Res2Str("sec"),
                215, 1.0f, "범위:0~100초", 0.0f, 100.0f);
        }

        private void btnSetupFanOnDelay_Click(object sender, RoutedEventArgs e)
        {
            /* SV_CCF (Conden.F A. Starting Delay) */
            ParameterSetupControllerValue("팬ON지연", txtSetupFanOnDelay.Text, Res2Str("sec"),
                216, 1.0f, "범위:0~100초", 0.0f, 100.0f);
        }

        private void btnSetupFanOffDelay_Click(object sender, RoutedEventArgs e)
        {
            /* SV_RCF (Recon.F A. Starting Delay) */
            ParameterSetupControllerValue("팬OFF지연", txtSetupFanOffDelay.Text, Res2Str("sec"),
                217, 1.0f, "범위:0~100초", 0.0f, 100.0f);
        }

        /// <summary>
        /// On/off options are offered as a two-entry list, 0 for unused and 1 for used; here the
        /// current choice comes from recent_data[18] and the code is 218.
        /// </summary>
        private void btnSetupSwitching_Click(object sender, RoutedEventArgs e)
        {
            /* CHS_S (Switching Oper.n Command) */
            XProtocol.SetupWindows.ListValueItems _valueList = new XProtocol.SetupWindows.ListValueItems();
            _valueList.Add(0, Res2Str("unused"));
            _valueList.Add(1, Res2Str("used"));

            SetupControllerListValue(Res2Str("switching_op"), controller.recent_data[18], 218, true, _valueList);
        }

        /// <summary>
        /// Oil collection on/off uses the same two-entry list, with recent_data[19] as the current
        /// value and code 219.
        /// </summary>
        private void btnSetupOilCollect_Click(object sender, RoutedEventArgs e)
        {
            /* SV_OM (Collection Setup) */
            XProtocol.SetupWindows.ListValueItems _valueList = new XProtocol.SetupWindows.ListValueItems();
            _valueList.Add(0, Res2Str("unused"));
            _valueList.Add(1, Res2Str("used"));
            
            SetupControllerListValue("오일회수설정", controller.recent_data[19], 219, true, _valueList);
        }

        /// <summary>
        /// Minutes with a factor of 1 and a range of 1..60, matching the single byte that UpdateUI
        /// reads for this setting.
        /// </summary>
        private void btnSetupOilCollectCompON_Click(object sender, RoutedEventArgs e)
        {
            /* SV_OC (Oil Collect Time - Compressor ON), 설정범위 : 1~60분 */
            ParameterSetupControllerValue("오일회수시(콤프ON)", txtSetupOilCollectCompON.Text, Res2Str("minute"), 220, 1.0f, "범위:1~60분", 1.0f, 60.0f);
        }

        /// <summary>
        /// Seconds with a range of 1..360, which needs the 16-bit value that UpdateUI reads for
        /// this setting.
        /// </summary>
        private void btnSetupOilCollectCompOFF_Click(object sender, RoutedEventArgs e)
        {
            /* SV_OC (Oil Collect Time - Compressor OFF), 설정범위 : 1~360sec */
            ParameterSetupControllerValue("오일회수시(콤프OFF)", txtSetupOilCollectCompOFF.Text, Res2Str("sec"), 221, 1.0f, "범위:1~360초", 1.0f, 360.0f);
        }

        /// <summary>
        /// Offers the three condenser fan control modes with the same labels UpdateUI shows for
        /// byte 90; the current value comes from recent_data[43] and the code is 243.
        /// </summary>
        private void btnSetupCondensorFanControl_Click(object sender, RoutedEventArgs e)
        {
            /* Compressor & Fan Control Type Setup */
            XProtocol.SetupWindows.ListValueItems _valueList = new XProtocol.SetupWindows.ListValueItems();
            _valueList.Add(0, "팬스텝출력");            // 0 : 팬스텝출력
            _valueList.Add(1, "팬스텝출력 + 4~20㎃");    // 1 : 팬스텝출력 + 냉각모듈
            _valueList.Add(2, "4~20㎃");             // 2 : 냉각모듈

            SetupControllerListValue("응축기팬제어", controller.recent_data[43], 243, true, _valueList);
        }

        /// <summary>
        /// AO low limit: code 244, 0..100 percent, unscaled.
        /// </summary>
        private void btnSetupAOLowLimit_Click(object sender, RoutedEventArgs e)
        {// AO Low-limit Value
            ParameterSetupControllerValue("AO하한설정", txtSetupAOLowLimit.Text, "%", 244, 1.0f, "범위:0~100%", 0.0f, 100.0f);
        }

        /// <summary>
        /// Passes code 222 and the stored power byte recent_data[22] to SetupChangePowerValue. When
        /// no controller is set, it shows an error box and stops before that call.
        /// </summary>
        private void imgPower_MouseUp(object sender, MouseButtonEventArgs e)
        {
            if(controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }

            SetupChangePowerValue(222, (UInt16)controller.recent_data[22], 1);
        }
        
        /// <summary>
        /// Returns the view to a blank idle state. It calls RunAnimation with false, turns the
        /// compressor, fan and warning LEDs off through SetLEDForSystem with value and mask both
        /// zero, empties the text blocks and sets the power icon with value 0.
        /// </summary>
        public override void InitializeUI()
        {
            RunAnimation(ani, false);
            SetLEDForSystem(0x00, 0x00, imgWarnComp1);
            SetLEDForSystem(0x00, 0x00, imgWarnComp2);
            SetLEDForSystem(0x00, 0x00, imgWarnComp3);
            SetLEDForSystem(0x00, 0x00, imgWarnComp4);
            SetLEDForSystem(0x00, 0x00, imgWarnLPLowPressure);
            SetLEDForSystem(0x00, 0x00, imgWarnLPHiPressure);
            SetLEDForSystem(0x00, 0x00, imgWarnHPLowPressure);
            SetLEDForSystem(0x00, 0x00, imgWarnHPHiPressure);
            SetLEDForSystem(0x00, 0x00, imgWarnCondensorFan1);
            SetLEDForSystem(0x00, 0x00, imgWarnCondensorFan2);
            SetLEDForSystem(0x00, 0x00, imgWarnCondensorFan3);
            SetLEDForSystem(0x00, 0x00, imgWarnCondensorFan4);
            SetLEDForSystem(0x00, 0x00, imgWarnOilPressure);
            SetLEDForSystem(0x00, 0x00, imgWarnRack);
            SetLEDForSystem(0x00, 0x00, imgWarnWaterLeak);
            SetLEDForSystem(0x00, 0x00, imgOutputComp1);
            SetLEDForSystem(0x00, 0x00, imgOutputComp2);
            SetLEDForSystem(0x00, 0x00, imgOutputComp3);
            SetLEDForSystem(0x00, 0x00, imgOutputComp4);
            SetLEDForSystem(0x00, 0x00, imgOutputFan1);
            SetLEDForSystem(0x00, 0x00, imgOutputFan2);
            SetLEDForSystem(0x00, 0x00, imgOutputFan3);
            SetLEDForSystem(0x00, 0x00, imgOutputFan4);

            // The text blocks that UpdateUI writes are cleared, so no reading from an earlier
            // frame stays visible until the next UpdateUI call.
            UpdateTextBlock(txtComp1AccumTime, "");
            UpdateTextBlock(txtComp2AccumTime, "");
            UpdateTextBlock(txtComp3AccumTime, "");
            UpdateTextBlock(txtComp4AccumTime, "");
            UpdateTextBlock(txtCondensorFan1AccumTime, "");
            UpdateTextBlock(txtCondensorFan2AccumTime, "");
            UpdateTextBlock(txtCondensorFan3AccumTime, "");
            UpdateTextBlock(txtCondensorFan4AccumTime, "");
            UpdateTextBlock(txtSetupLowPressureMainPanel, "");
            UpdateTextBlock(txtCurLowPressureMainPanel, "");
            UpdateTextBlock(txtSetupHiPressureMainPanel, "");
            UpdateTextBlock(txtCurHiPressureMainPanel, "");
            UpdateTextBlock(txtSetupLowPressure, "");
            UpdateTextBlock(txtSetupHiPressure, "");
            UpdateTextBlock(txtSetupLowPressureToleranceIn, "");
            UpdateTextBlock(txtSetupLowPressureToleranceOut, "");
            UpdateTextBlock(txtSetupHiPressureTolerance, "");
            UpdateTextBlock(txtSetupCompStep, "");
            UpdateTextBlock(txtSetupFanStep, "");
            UpdateTextBlock(txtSetupPowerCutReturn, "");
            UpdateTextBlock(txtSetupStopDelay, "");
            UpdateTextBlock(txtSetupMaxLP, "");
            UpdateTextBlock(txtSetupMinLP, "");
            UpdateTextBlock(txtSetupMaxHP, "");
            UpdateTextBlock(txtSetupMinHP, "");
            UpdateTextBlock(txtSetupLowPressureCal, "");
            UpdateTextBlock(txtSetupHiPressureCal, "");
            UpdateTextBlock(txtSetupCompOnDelay, "");
            UpdateTextBlock(txtSetupCompOffDelay, "");
            UpdateTextBlock(txtSetupFanOnDelay, "");
            UpdateTextBlock(txtSetupFanOffDelay, "");
            UpdateTextBlock(txtSetupSwitching, "");
            UpdateTextBlock(txtSetupOilCollect, "");
            UpdateTextBlock(txtSetupOilCollectCompON, "");
            UpdateTextBlock(txtSetupOilCollectCompOFF, "");
            UpdateTextBlock(txtSetupCondensorFanControl, "");
            UpdateTextBlock(txtSetupAOLowLimit, "");
            // The final argument here is 0, where UpdateUI passes 1.
            SetImagePowerButton(imgPower, 0x00, 0);
        }
    }
}
