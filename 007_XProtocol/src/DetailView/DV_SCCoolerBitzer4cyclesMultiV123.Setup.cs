/*
 * Click handlers for the setup tab of a detail view. Each button opens a dialog through a
 * base-class helper, passing a title, the text box's current text, a unit, a write address, a
 * scale, a displayed range and the enforced bounds. Current values come only from
 * controller.recent_data. Wherever a handler reads its own setting, the index is its write address
 * minus 200 (137 is read, 337 is written). Four parallel groups of pressure-step settings take
 * their bounds from neighbouring readings and open only while reading 323 is 1. Raw pressures and
 * temperatures are in tenths, hence the 0.1 multipliers and the 10.0 scales.
 */
#region namespace
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;


using XProtocol;
using XControls;
using XProtocol.SetupWindows;

using Util;

using XLanguage;

#endregion

namespace XProtocol.DetailView
{
	/// <summary>
	/// Interaction logic for DV_SCCoolerBitzer4cyclesMultiV123.xaml
	/// </summary>
	public partial class DV_SCCoolerBitzer4cyclesMultiV123 : BaseDetailView
	{
        /// <summary>
        /// XOR with 0xFFFF flips the low 16 bits and leaves any higher bits untouched, so 0x0005
        /// becomes 0xFFFA. Applying it twice gives back the original value.
        /// </summary>
        private int getMaskValue(int value)
        {
            return value ^ 0xFFFF;
        }
      
        private void imgPower_MouseUp(object sender, MouseButtonEventArgs e)
        {
            // With no controller attached there is no reading to pass on, so an error box appears
            // and nothing is sent.
            if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }

            // Reading 135 pairs with address 335. The ushort cast keeps only the low 16 bits in
            // C#'s default unchecked context, so a negative int would wrap rather than throw.
            int value = controller.recent_data[135];
            SetupChangePowerValue(335, (ushort)value, 1);
        }

        private void btnSetupPowerReturn_Click(object sender, RoutedEventArgs e)
        {
            // Reading 137 pairs with address 337. The last three arguments pass the number 0.0,
            // the unused label and whether the raw reading is currently 0. This lets the helper
            // relate a stored zero to that label.
            int value = controller.recent_data[137];
            SetupControllerValue_SingleMatchedValue(Res2Str("outage_recovery"), txtSetupPowerReturn.Text, Res2Str("sec"), 337, 1.0, Range2Str("0~250", Res2Str("sec")), 1.0, 250.0, true, 0.0, Res2Str("unused"), value == 0);
        }

        private void btnSetupStopDelay_Click(object sender, RoutedEventArgs e)
        {
            // Same pattern as the outage recovery button: reading 138 pairs with address 338, and
            // the bounds are 1.0 to 250.0 seconds at scale 1.0.
            int value = controller.recent_data[138];
            SetupControllerValue_SingleMatchedValue(Res2Str("stop_delay"), txtSetupStopDelay.Text, Res2Str("sec"), 338, 1.0, Range2Str("0~250", Res2Str("sec")), 1.0, 250.0, true, 0.0, Res2Str("unused"), value == 0);
        }

        private void btnSetupCompDelay_Click(object sender, RoutedEventArgs e)
        {
            // Reading 139 pairs with address 339. The zero test again marks whether the stored
            // value currently matches the unused entry.
            int value = controller.recent_data[139];
            SetupControllerValue_SingleMatchedValue(Res2Str("comp_delay"), txtSetupCompDelay.Text, Res2Str("sec"), 339, 1.0, Range2Str("0~250", Res2Str("sec")), 1.0, 250.0, true, 0.0, Res2Str("unused"), value == 0);
        }

        private void btnSetupCompRestart_Click(object sender, RoutedEventArgs e)
        {
            // Reading 140 pairs with address 340. This delay allows up to 600 seconds, a wider
            // range than the neighbouring 250-second delays.
            int value = controller.recent_data[140];
            SetupControllerValue_SingleMatchedValue(Res2Str("comp_restart"), txtSetupCompRestart.Text, Res2Str("sec"), 340, 1.0, Range2Str("0~600", Res2Str("sec")), 1.0, 600.0, true, 0.0, Res2Str("unused"), value == 0);
        }

        private void btnSetupCondensorFanDelay_Click(object sender, RoutedEventArgs e)
        {
            // Reading 141 pairs with address 341. The enforced upper bound passed here is 252.0
            // while the displayed range text reads 0~250.
            int value = controller.recent_data[141];
            SetupControllerValue_SingleMatchedValue(Res2Str("condenser_fan_delay"), txtSetupCondensorFanDelay.Text, Res2Str("sec"), 341, 1.0, Range2Str("0~250", Res2Str("sec")), 1.0, 252.0, true, 0.0, Res2Str("unused"), value == 0);
        }

        private void btnStartLSV_Click(object sender, RoutedEventArgs e)
        {
            // A plain two-choice list: the current raw reading 142 preselects entry 0 or 1, and
            // the choice is written to 342.
            int value = controller.recent_data[142];
            ListValueItems listValue = new ListValueItems();
            // These two labels are literal text rather than Res2Str keys, so they do not follow
            // the language setting the other labels use.
            listValue.Add(0, "사용안함");
            listValue.Add(1, "사용함");
            SetupControllerListValue("스타트시 LSV출력", value, 342, true, listValue);
        }

        private void btnSetupECOOutput_Click(object sender, RoutedEventArgs e)
        {
            // Reading 143 pairs with address 343.
            int value = controller.recent_data[143];
            // Besides whole minutes from 1 to 60, three fixed codes are offered: 0 for unused, and
            // the negative values -1 and -2 for the 75% and 100% choices. The raw value is passed
            // whole so the helper can tell which code, if any, is current.
            ListValueItems minusValue = new ListValueItems();
            minusValue.Add(0, Res2Str("unused"));
            minusValue.Add(-1, "75%");
            minusValue.Add(-2, "100%");
           
            SetupControllerValue_MultiMatchedValue(Res2Str("eco_out"), txtSetupECOOutput.Text, Res2Str("minute"), 343, 1.0, Range2Str("1~60", Res2Str("minute")), 1.0, 60.0, true, minusValue, value); 
        }
        
        private void btnSetupTemp_Click(object sender, RoutedEventArgs e)
        {
            // No current reading is passed here, only the text box. Scale 10.0 matches tenths of a
            // degree, the unit in which raw readings are multiplied by 0.1 elsewhere in this file.
            // The enforced bounds are -45 to 100.
            SetupControllerValue(Res2Str("set_temp"), txtSetupTemp.Text, "℃", 344, 10.0, Range2Str("-45.0~100.0", "℃"), -45, 100);
        }

        private void btnSetupTempDev_Click(object sender, RoutedEventArgs e)
        {
            // Same tenths scale. The deviation must be at least 0.1, so zero is not accepted.
            SetupControllerValue(Res2Str("temper_dev"), txtSetupTempDev.Text, "℃", 345, 10.0, Range2Str("0.1~9.9", "℃"), 0.1, 9.9);
        }

        /// <summary>
        /// Each group of six pressure settings is kept ordered as LP &lt; 50% run ≤ 75% stop &lt;
        /// 75% run ≤ 100% stop &lt; 100% run ≤ 15.0 bar. Every bound is taken from a neighbour's
        /// current reading, so changing one value moves the range offered for the next. A strict
        /// step is enforced by adding or subtracting one raw tenth.
        /// </summary>
        private void btnSetupLP_Click(object sender, RoutedEventArgs e)
        {
            // Unless reading 323 is 1 the click falls through silently with no message. The same
            // gate guards all twenty-four pressure-step handlers.
            if (controller.recent_data[323] == 1)
            {
                // LP must stay at least 0.1 bar below the 50% run reading at 147. With raw 35
                // there, the upper bound is (35 - 1) * 0.1 = 3.4 bar; the lower bound is fixed at
                // -1.0.
                string range = Range2Str(string.Format("-1.0~{0:F1}", (controller.recent_data[147] - 1) * 0.1), "bar");
                SetupControllerValue(Res2Str("lp_set"), txtSetupLP.Text, "bar", 346, 10.0, range, -1, (controller.recent_data[147] - 1) * 0.1);
            }
        }

        private void btnSetup50Run_Click(object sender, RoutedEventArgs e)
        {
            // 50% run lies strictly above LP (reading 146) and at most at 75% stop (reading 148).
            if (controller.recent_data[323] == 1)
            {
                string range = Range2Str(string.Format("{0:F1}~{1:F1}", controller.recent_data[146] * 0.1, controller.recent_data[148] * 0.1), "bar");
                // With 146 = 20 and 148 = 40, the enforced bounds are (20 + 1) * 0.1 = 2.1 to 4.0
                // bar.
                SetupControllerValue(Res2Str("fifty_percent_run"), txtSetup50Run.Text, "bar", 347, 10.0, range, (controller.recent_data[146] + 1) * 0.1, controller.recent_data[148] * 0.1);
            }
        }

        private void btnSetup75Stop_Click(object sender, RoutedEventArgs e)
        {
            // 75% stop may equal 50% run (reading 147) but must stay one tenth below 75% run
            // (reading 149).
            if (controller.recent_data[323] == 1)
            {
                string range = Range2Str(string.Format("{0:F1}~{1:F1}", controller.recent_data[147] * 0.1, controller.recent_data[149] * 0.1), "bar");
                // With 147 = 30 and 149 = 50, the enforced bounds are 3.0 to (50 - 1) * 0.1 = 4.9
                // bar.
                SetupControllerValue(Res2Str("seventy_five_percent_stop"), txtSetup75Stop.Text, "bar", 348, 10.0, range, controller.recent_data[147] * 0.1, (controller.recent_data[149] - 1) * 0.1);
            }
        }

        private void btnSetup75Run_Click(object sender, RoutedEventArgs e)
        {
            // 75% run lies at least one tenth above 75% stop (reading 148) and at most at 100%
            // stop (reading 150).
            if (controller.recent_data[323] == 1)
            {
                string range = Range2Str(string.Format("{0:F1}~{1:F1}", (controller.recent_data[148] + 1) * 0.1, controller.recent_data[150] * 0.1), "bar");
                SetupControllerValue(Res2Str("seventy_five_percent_run"), txtSetup75Run.Text, "bar", 349, 10.0, range, (controller.recent_data[148] + 1) * 0.1, controller.recent_data[150] * 0.1);
            }
        }

        private void btnSetup100Stop_Click(object sender, RoutedEventArgs e)
        {
            // 100% stop may equal 75% run (reading 149) and must stay one tenth below 100% run
            // (reading 151).
            if (controller.recent_data[323] == 1)
            {
                string range = Range2Str(string.Format("{0:F1}~{1:F1}", controller.recent_data[149] * 0.1, (controller.recent_data[151] - 1) * 0.1), "bar");
                SetupControllerValue(Res2Str("one_hundred_percent_stop"), txtSetup100Stop.Text, "bar", 350, 10.0, range, controller.recent_data[149] * 0.1, (controller.recent_data[151] - 1) * 0.1);
            }
        }

        private void btnSetup100Run_Click(object sender, RoutedEventArgs e)
        {
            // 100% run lies at least one tenth above 100% stop (reading 150). It is the only step
            // whose upper limit is a constant, 15 bar, rather than a neighbour's reading.
            if (controller.recent_data[323] == 1)
            {
                string range = Range2Str(string.Format("{0:F1}~15.0", (controller.recent_data[150] + 1) * 0.1), "bar");
                SetupControllerValue(Res2Str("one_hundred_percent_run"), txtSetup100Run.Text, "bar", 351, 10.0, range, (controller.recent_data[150] + 1) * 0.1, 15);
            }
        }

        /// <summary>
        /// The second group repeats the six steps with every index shifted by 6: readings 152 to
        /// 157 and addresses 352 to 357. The neighbour relations are unchanged.
        /// </summary>
        private void btnSetupLP2_Click(object sender, RoutedEventArgs e)
        {
            if (controller.recent_data[323] == 1)
            {
                // LP for the second group stays below its 50% run reading at 153.
                string range = Range2Str(string.Format("-1.0~{0:F1}", (controller.recent_data[153] - 1) * 0.1), "bar");
                SetupControllerValue(Res2Str("lp_set"), txtSetupLP2.Text, "bar", 352, 10.0, range, -1, (controller.recent_data[153] - 1) * 0.1);
            }
        }

        private void btnSetup50Run2_Click(object sender, RoutedEventArgs e)
        {
            if (controller.recent_data[323] == 1)
            {
                // Bounds come from LP at 152 and 75% stop at 154.
                string range = Range2Str(string.Format("{0:F1}~{1:F1}", controller.recent_data[152] * 0.1, controller.recent_data[154] * 0.1), "bar");
                SetupControllerValue(Res2Str("fifty_percent_run"), txtSetup50Run2.Text, "bar", 353, 10.0, range, (controller.recent_data[152] + 1) * 0.1, controller.recent_data[154] * 0.1);
            }
        }

        private void btnSetup75Stop2_Click(object sender, RoutedEventArgs e)
        {
            if (controller.recent_data[323] == 1)
            {
                // Lower bound is 50% run at 153; the upper bound comes from 75% run at 155 minus
                // one tenth.
                string range = Range2Str(string.Format("{0:F1}~{1:F1}", controller.recent_data[153] * 0.1, controller.recent_data[155] * 0.1), "bar");
                SetupControllerValue(Res2Str("seventy_five_percent_stop"), txtSetup75Stop2.Text, "bar", 354, 10.0, range, controller.recent_data[153] * 0.1, (controller.recent_data[155] - 1) * 0.1);
            }
        }

        private void btnSetup75Run2_Click(object sender, RoutedEventArgs e)
        {
            if (controller.recent_data[323] == 1)
            {
                // Bounds come from 75% stop at 154 plus one tenth and 100% stop at 156.
                string range = Range2Str(string.Format("{0:F1}~{1:F1}", (controller.recent_data[154] + 1) * 0.1, controller.recent_data[156] * 0.1), "bar");
                SetupControllerValue(Res2Str("seventy_five_percent_run"), txtSetup75Run2.Text, "bar", 355, 10.0, range, (controller.recent_data[154] + 1) * 0.1, controller.recent_data[156] * 0.1);
            }
        }

        private void btnSetup100Stop2_Click(object sender, RoutedEventArgs e)
        {
            if (controller.recent_data[323] == 1)
            {
                // Bounds come from 75% run at 155 and 100% run at 157 minus one tenth.
                string range = Range2Str(string.Format("{0:F1}~{1:F1}", controller.recent_data[155] * 0.1, (controller.recent_data[157] - 1) * 0.1), "bar");
                SetupControllerValue(Res2Str("one_hundred_percent_stop"), txtSetup100Stop2.Text, "bar", 356, 10.0, range, controller.recent_data[155] * 0.1, (controller.recent_data[157] - 1) * 0.1);
            }
        }

        private void btnSetup100Run2_Click(object sender, RoutedEventArgs e)
        {
            if (controller.recent_data[323] == 1)
            {
                // Bounded below by 100% stop at 156 plus one tenth and above by the fixed 15 bar.
                string range = Range2Str(string.Format("{0:F1}~15.0", (controller.recent_data[156] + 1) * 0.1), "bar");
                SetupControllerValue(Res2Str("one_hundred_percent_run"), txtSetup100Run2.Text, "bar", 357, 10.0, range, (controller.recent_data[156] + 1) * 0.1, 15);
            }
        }

        /// <summary>
        /// The third group shifts by another 6: readings 158 to 163 and addresses 358 to 363.
        /// </summary>
        private void btnSetupLP3_Click(object sender, RoutedEventArgs e)
        {
            if (controller.recent_data[323] == 1)
            {
                // LP stays below the 50% run reading at 159.
                string range = Range2Str(string.Format("-1.0~{0:F1}", (controller.recent_data[159] - 1) * 0.1), "bar");
                SetupControllerValue(Res2Str("lp_set"), txtSetupLP3.Text, "bar", 358, 10.0, range, -1, (controller.recent_data[159] - 1) * 0.1);
            }
        }

        private void btnSetup50Run3_Click(object sender, RoutedEventArgs e)
        {
            if (controller.recent_data[323] == 1)
            {
                // Neighbours are LP at 158 and 75% stop at 160.
                string range = Range2Str(string.Format("{0:F1}~{1:F1}", controller.recent_data[158] * 0.1, controller.recent_data[160] * 0.1), "bar");
                SetupControllerValue(Res2Str("fifty_percent_run"), txtSetup50Run3.Text, "bar", 359, 10.0, range, (controller.recent_data[158] + 1) * 0.1, controller.recent_data[160] * 0.1);
            }
        }

        private void btnSetup75Stop3_Click(object sender, RoutedEventArgs e)
        {
            if (controller.recent_data[323] == 1)
            {
                // Neighbours are 50% run at 159 and 75% run at 161.
                string range = Range2Str(string.Format("{0:F1}~{1:F1}", controller.recent_data[159] * 0.1, controller.recent_data[161] * 0.1), "bar");
                SetupControllerValue(Res2Str("seventy_five_percent_stop"), txtSetup75Stop3.Text, "bar", 360, 10.0, range, controller.recent_data[159] * 0.1, (controller.recent_data[161] - 1) * 0.1);
            }
        }

        private void btnSetup75Run3_Click(object sender, RoutedEventArgs e)
        {
            if (controller.recent_data[323] == 1)
            {
                // Neighbours are 75% stop at 160 and 100% stop at 162.
                string range = Range2Str(string.Format("{0:F1}~{1:F1}", (controller.recent_data[160] + 1) * 0.1, controller.recent_data[162] * 0.1), "bar");
                SetupControllerValue(Res2Str("seventy_five_percent_run"), txtSetup75Run3.Text, "bar", 361, 10.0, range, (controller.recent_data[160] + 1) * 0.1, controller.recent_data[162] * 0.1);
            }
        }

        private void btnSetup100Stop3_Click(object sender, RoutedEventArgs e)
        {
            if (controller.recent_data[323] == 1)
            {
                // Neighbours are 75% run at 161 and 100% run at 163.
                string range = Range2Str(string.Format("{0:F1}~{1:F1}", controller.recent_data[161] * 0.1, (controller.recent_data[163] - 1) * 0.1), "bar");
                SetupControllerValue(Res2Str("one_hundred_percent_stop"), txtSetup100Stop3.Text, "bar", 362, 10.0, range, controller.recent_data[161] * 0.1, (controller.recent_data[163] - 1) * 0.1);
            }
        }

        private void btnSetup100Run3_Click(object sender, RoutedEventArgs e)
        {
            if (controller.recent_data[323] == 1)
            {
                // Bounded below by 100% stop at 162 plus one tenth, capped at 15 bar.
                string range = Range2Str(string.Format("{0:F1}~15.0", (controller.recent_data[162] + 1) * 0.1), "bar");
                SetupControllerValue(Res2Str("one_hundred_percent_run"), txtSetup100Run3.Text, "bar", 363, 10.0, range, (controller.recent_data[162] + 1) * 0.1, 15);
            }
        }

        /// <summary>
        /// The fourth group uses readings 164 to 169 and addresses 364 to 369.
        /// </summary>
        private void btnSetupLP4_Click(object sender, RoutedEventArgs e)
        {
            if (controller.recent_data[323] == 1)
            {
                // LP stays below the 50% run reading at 165.
                string range = Range2Str(string.Format("-1.0~{0:F1}", (controller.recent_data[165] - 1) * 0.1), "bar");
                SetupControllerValue(Res2Str("lp_set"), txtSetupLP4.Text, "bar", 364, 10.0, range, -1, (controller.recent_data[165] - 1) * 0.1);
            }
        }

        private void btnSetup50Run4_Click(object sender, RoutedEventArgs e)
        {
            if (controller.recent_data[323] == 1)
            {
                // Neighbours are LP at 164 and 75% stop at 166.
                string range = Range2Str(string.Format("{0:F1}~{1:F1}", controller.recent_data[164] * 0.1, controller.recent_data[166] * 0.1), "bar");
                SetupControllerValue(Res2Str("fifty_percent_run"), txtSetup50Run4.Text, "bar", 365, 10.0, range, (controller.recent_data[164] + 1) * 0.1, controller.recent_data[166] * 0.1);
            }
        }

        private void btnSetup75Stop4_Click(object sender, RoutedEventArgs e)
        {
            if (controller.recent_data[323] == 1)
            {
                // Neighbours are 50% run at 165 and 75% run at 167.
                string range = Range2Str(string.Format("{0:F1}~{1:F1}", controller.recent_data[165] * 0.1, controller.recent_data[167] * 0.1), "bar");
                SetupControllerValue(Res2Str("seventy_five_percent_stop"), txtSetup75Stop4.Text, "bar", 366, 10.0, range, controller.recent_data[165] * 0.1, (controller.recent_data[167] - 1) * 0.1);
            }
        }

        private void btnSetup75Run4_Click(object sender, RoutedEventArgs e)
        {
            if (controller.recent_data[323] == 1)
            {
                // Neighbours are 75% stop at 166 and 100% stop at 168.
                string range = Range2Str(string.Format("{0:F1}~{1:F1}", (controller.recent_data[166] + 1) * 0.1, controller.recent_data[168] * 0.1), "bar");
                SetupControllerValue(Res2Str("seventy_five_percent_run"), txtSetup75Run4.Text, "bar", 367, 10.0, range, (controller.recent_data[166] + 1) * 0.1, controller.recent_data[168] * 0.1);
            }
        }

        private void btnSetup100Stop4_Click(object sender, RoutedEventArgs e)
        {
            if (controller.recent_data[323] == 1)
            {
                // Neighbours are 75% run at 167 and 100% run at 169.
                string range = Range2Str(string.Format("{0:F1}~{1:F1}", controller.recent_data[167] * 0.1, (controller.recent_data[169] - 1) * 0.1), "bar");
                SetupControllerValue(Res2Str("one_hundred_percent_stop"), txtSetup100Stop4.Text, "bar", 368, 10.0, range, controller.recent_data[167] * 0.1, (controller.recent_data[169] - 1) * 0.1);
            }
        }

        private void btnSetup100Run4_Click(object sender, RoutedEventArgs e)
        {
            if (controller.recent_data[323] == 1)
            {
                // Bounded below by 100% stop at 168 plus one tenth, capped at 15 bar.
                string range = Range2Str(string.Format("{0:F1}~15.0", (controller.recent_data[168] + 1) * 0.1), "bar");
                SetupControllerValue(Res2Str("one_hundred_percent_run"), txtSetup100Run4.Text, "bar", 369, 10.0, range, (controller.recent_data[168] + 1) * 0.1, 15);
            }
        }

        private void btnSetupControlType_Click(object sender, RoutedEventArgs e)
        {
            // Reading 170 pairs with address 370. Entry 1 is literal text while entry 0 comes from
            // resources, so only one label follows the language setting.
            int value = controller.recent_data[170];
            ListValueItems listValue = new ListValueItems();
            listValue.Add(0, Res2Str("pressure"));
            listValue.Add(1, "온도압력");
            SetupControllerListValue(Res2Str("control_method"), value, 370, true, listValue);
        }

        private void btnSetupAirblowType_Click(object sender, RoutedEventArgs e)
        {
            int value = controller.recent_data[171];
            ListValueItems listValue = new ListValueItems();
            listValue.Add(0, Res2Str("manual"));
            listValue.Add(1, Res2Str("auto"));
            SetupControllerListValue(Res2Str("airblowing"), value, 371, true, listValue);
        }

        private void btnSetupCondensorFanStep_Click(object sender, RoutedEventArgs e)
        {
            // Reading 172 pairs with address 372. Codes 0 to 4 stand for unused and steps one to
            // four; a reading outside 0 to 4 matches no entry.
            int value = controller.recent_data[172];
            ListValueItems listValue = new ListValueItems();
            listValue.Add(0, Res2Str("unused"));
            listValue.Add(1, Res2Str("step1"));
            listValue.Add(2, Res2Str("step2"));
            listValue.Add(3, Res2Str("step3"));
            listValue.Add(4, Res2Str("step4"));
            SetupControllerListValue(Res2Str("condenser_fan_step"), value, 372, true, listValue);
        }

        private void btnSetupCondensorFanSwitching_Click(object sender, RoutedEventArgs e)
        {
            // Reading 173 pairs with address 373.
            int value = controller.recent_data[173];
            ListValueItems listValue = new ListValueItems();
            listValue.Add(0, Res2Str("sequencial_switching"));
            listValue.Add(1, Res2Str("integral_shift"));
            SetupControllerListValue(Res2Str("condenser_fan_shift"), value, 373, true, listValue);
        }

        private void btnSetupCondensorFanHP_Click(object sender, RoutedEventArgs e)
        {
            // Neither fan pressure setting passes a current reading. At scale 10.0 they are
            // handled in tenths of a bar, within -1 to 50.
            SetupControllerValue(Res2Str("condenser_fan_hp"), txtSetupCondensorFanHP.Text, "bar", 374, 10.0, Range2Str("-1.0~50.0", "bar"), -1, 50);
        }

        private void btnSetupCondensorFanHPDev_Click(object sender, RoutedEventArgs e)
        {
            // The deviation must be between 0.1 and 5.0 bar; zero is rejected.
            SetupControllerValue(Res2Str("condenser_fan_hp_dev"), txtSetupCondensorFanHPDev.Text, "bar", 375, 10.0, Range2Str("0.1~5.0", "bar"), 0.1, 5);
        }

        private void btnSetupRunType_Click(object sender, RoutedEventArgs e)
        {
            // Reading 176 pairs with address 376.
            int value = controller.recent_data[176];
            ListValueItems listValue = new ListValueItems();
            listValue.Add(0, Res2Str("unit_cooler"));
            listValue.Add(1, Res2Str("chiller"));
            SetupControllerListValue(Res2Str("product_select"), value, 376, true, listValue);
        }

        private void btnSetupScrewType_Click(object sender, RoutedEventArgs e)
        {
            // Reading 177 pairs with address 377. Codes 0 to 3 map to fixed model labels given as
            // literal text.
            int value = controller.recent_data[177];
            ListValueItems listValue = new ListValueItems();
            listValue.Add(0, "CSH");
            listValue.Add(1, "HS64");
            listValue.Add(2, "HS74");
            listValue.Add(3, "HS85");
            SetupControllerListValue(Res2Str("screw_model"), value, 377, true, listValue);
        }

        private void btnSetupCompType_Click(object sender, RoutedEventArgs e)
        {
            // Reading 178 pairs with address 378.
            int value = controller.recent_data[178];
            ListValueItems listValue = new ListValueItems();
            listValue.Add(0, Res2Str("yd_type"));
            listValue.Add(1, Res2Str("pw_type"));
            SetupControllerListValue(Res2Str("comp_run_type"), value, 378, true, listValue);
        }

        private void btnSetupStep_Click(object sender, RoutedEventArgs e)
        {
            // Reading 181 pairs with address 381. Addresses 379 and 380 between them are written
            // by the two switching-time handlers further down, which read no current value.
            int value = controller.recent_data[181];
            ListValueItems listValue = new ListValueItems();
            listValue.Add(0, Res2Str("step1_2"));
            listValue.Add(1, Res2Str("step3_2"));
            SetupControllerListValue(Res2Str("step_run"), value, 381, true, listValue);
        }

        private void btnSetup50RunTime_Click(object sender, RoutedEventArgs e)
        {
            // Reading 182 pairs with address 382. Here 0 minutes is inside the enforced bounds and
            // is also the value paired with the unused label.
            int value = controller.recent_data[182];
            SetupControllerValue_SingleMatchedValue(Res2Str("fifty_percent_run"), txtSetup50RunTime.Text, Res2Str("minute"), 382, 1.0, Range2Str("0~240", Res2Str("minute")), 0.0, 240.0, true, 0.0, Res2Str("unused"), value == 0);
        }

        private void btnSetupStartTime_Click(object sender, RoutedEventArgs e)
        {
            // Reading 183 pairs with address 383, bounded 0 to 999 seconds.
            int value = controller.recent_data[183];
            SetupControllerValue_SingleMatchedValue(Res2Str("start_time"), txtSetupStartTime.Text, Res2Str("sec"), 383, 1.0, Range2Str("0~999", Res2Str("sec")), 0.0, 999.0, true, 0.0, Res2Str("unused"), value == 0);
        }
        private void btnSetupYDDelay_Click(object sender, RoutedEventArgs e)
        {   
            // ParameterSetupControllerValue is used for the switching times, compressor stop
            // temperature and injection settings. These handlers pass no current reading or
            // matched value. Scale 10.0 gives tenths of a second, and the enforced bounds passed
            // are 0.0 to 30.0.
            ParameterSetupControllerValue(Res2Str("yd_switching_time"), txtSetupYDDelay.Text, Res2Str("sec"), 379, 10.0, Range2Str("0.1~30.0", Res2Str("sec")), 0.0, 30.0);
        }

        private void btnPartWindingDelay_Click(object sender, RoutedEventArgs e)
        {
            // The title is a literal mixed-language string. The bounds are 0.3 to 5.0 seconds in
            // tenths.
            ParameterSetupControllerValue("Part Winding전환시간", txtSetupPartWindingDelay.Text, Res2Str("sec"), 380, 10.0, Range2Str("0.3~5.0",Res2Str("sec")), 0.3, 5);
        }

        private void btnSetup1StepDelay_Click(object sender, RoutedEventArgs e)
        {
            // The four step delays read 184 to 187 and write 384 to 387. Each allows 0 to 600
            // seconds, uses a literal title and passes whether the current reading is 0.
            int value = controller.recent_data[184];
            SetupControllerValue_SingleMatchedValue("25%지연", txtSetup1StepDelay.Text, Res2Str("sec"), 384, 1.0, Range2Str("0~600", Res2Str("sec")), 0.0, 600.0,true,0.0, Res2Str("unused"), value == 0);
        }

        private void btnSetup2StepDelay_Click(object sender, RoutedEventArgs e)
        {
            int value = controller.recent_data[185];
            SetupControllerValue_SingleMatchedValue("50%지연", txtSetup2StepDelay.Text, Res2Str("sec"), 385, 1.0, Range2Str("0~600", Res2Str("sec")), 0.0, 600.0,true, 0.0, Res2Str("unused"), value == 0);
        }

        private void btnSetup3StepDelay_Click(object sender, RoutedEventArgs e)
        {            
            // The third step delay: reading 186 pairs with address 386.
            int value = controller.recent_data[186];

            SetupControllerValue_SingleMatchedValue("75%지연", txtSetup3StepDelay.Text, Res2Str("sec"), 386, 1.0, Range2Str("0~600", Res2Str("sec")), 0.0, 600.0,true, 0.0, Res2Str("unused"), value == 0);
        }

        private void btnSetup4StepDelay_Click(object sender, RoutedEventArgs e)
        {
            // The fourth step delay: reading 187 pairs with address 387.
            int value = controller.recent_data[187];
            SetupControllerValue_SingleMatchedValue("100%지연", txtSetup4StepDelay.Text, Res2Str("sec"), 387, 1.0, Range2Str("0~600", Res2Str("sec")), 0.0, 600.0,true, 0.0, Res2Str("unused"), value == 0);
        }

        private void btnSetupCompStop_Click(object sender, RoutedEventArgs e)
        {
            // Temperature in tenths of a degree, from 0.1 to 150.
            ParameterSetupControllerValue(Res2Str("comp_stop_temp"), txtSetupCompStop.Text, "℃", 388, 10.0, Range2Str("0.1~150.0", "℃"), 0.1, 150);
        }

        private void btnSetupInjectionOutputTemp_Click(object sender, RoutedEventArgs e)
        {
            // Same tenths scale and 0.1 to 150 bounds as the compressor stop temperature.
            ParameterSetupControllerValue(Res2Str("injection_output_temp"), txtSetupInjectionOutputTemp.Text, "℃", 389, 10.0, Range2Str("0.1~150.0", "℃"), 0.1, 150);
        }

        private void btnSetupInjectionStopDev_Click(object sender, RoutedEventArgs e)
        {
            // The deviation is limited to 0.1 to 10.0 degrees.
            ParameterSetupControllerValue(Res2Str("injection_stop_dev"), txtSetupInjectionStopDev.Text, "℃", 390, 10.0, Range2Str("0.1~10.0", "℃"), 0.1, 10);
        }

        private void btnSetupInjectionOutput_Click(object sender, RoutedEventArgs e)
        {
            // Reading 191 pairs with address 391. Code 0 is unused, 1 is time and 2 is
            // temperature.
            int value = controller.recent_data[191];
            ListValueItems listValue = new ListValueItems();
            listValue.Add(0, Res2Str("unused"));
            listValue.Add(1, Res2Str("time"));
            listValue.Add(2, Res2Str("temper"));
            SetupControllerListValue(Res2Str("injection_output"), value, 391, true, listValue);
        }

        private void btnSetupInjectionDelay_Click(object sender, RoutedEventArgs e)
        {
            // Unlike its neighbours this injection setting uses scale 1.0, whole seconds from 1 to
            // 250.
            ParameterSetupControllerValue(Res2Str("injection_delay"), txtSetupInjectionDelay.Text, Res2Str("sec"), 392, 1.0, Range2Str("1~250", Res2Str("sec")), 1.0, 250);
        }
      
        private void btnSetupWarnAirblow_Click(object sender, RoutedEventArgs e)
        {
            // Reading 198 pairs with address 398. The title comes from the di1AlarmName field
            // instead of a resource key, so it follows whatever that field currently holds.
            int value = controller.recent_data[198];
            SetupControllerValue_SingleMatchedValue(di1AlarmName, txtSetupWarnAirblow.Text, Res2Str("sec"), 398, 1.0, Range2Str("0~6000", Res2Str("sec")), 0.0, 6000.0, true, 0.0, Res2Str("unused"), value == 0);
        }

        private void btnSetupWarnComp_Click(object sender, RoutedEventArgs e)
        {
            // Alarm delays from here on read 199 to 210 and write 399 to 410. Each allows 0 to
            // 6000 seconds except the LP input alarm.
            int value = controller.recent_data[199];
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_comp"), txtSetupWarnComp.Text, Res2Str("sec"), 399, 1.0, Range2Str("0~6000", Res2Str("sec")), 0.0, 6000.0, true, 0.0, Res2Str("unused"), value == 0);
            
        }

        private void btnSetupWarnLPInput_Click(object sender, RoutedEventArgs e)
        {
            int value = controller.recent_data[200];
            // This alarm's lower bound is 1.0 and its ceiling is 600 seconds. A zero can therefore
            // only arrive as the matched unused value, not as a typed number.
            SetupControllerValue_SingleMatchedValue(Res2Str("lp_input_alarm"), txtSetupWarnLPInput.Text,Res2Str("sec"), 400, 1.0, Range2Str("1~600", Res2Str("sec")), 1.0, 600.0, true, 0.0, Res2Str("unused"), value == 0);
        }

        private void btnSetupWarnHPInput_Click(object sender, RoutedEventArgs e)
        {
            // Reading 201 pairs with address 401, 0 to 6000 seconds.
            int value = controller.recent_data[201];
            SetupControllerValue_SingleMatchedValue(Res2Str("hp_input_alarm"), txtSetupWarnHPInput.Text, Res2Str("sec"), 401, 1.0, Range2Str("0~6000", Res2Str("sec")), 0.0, 6000.0, true, 0.0, Res2Str("unused"), value == 0);
        }

        private void btnSetupWarnINT_Click(object sender, RoutedEventArgs e)
        {
            int value = controller.recent_data[202];
            SetupControllerValue_SingleMatchedValue(Res2Str("int_alarm"), txtSetupWarnINT.Text, Res2Str("sec"), 402, 1.0, Range2Str("0~6000", Res2Str("sec")), 0.0, 6000.0, true, 0.0, Res2Str("unused"), value == 0);
        }

        private void btnSetupWarnOilFlow_Click(object sender, RoutedEventArgs e)
        {
            // Reading 203 pairs with address 403.
            int value = controller.recent_data[203];
            SetupControllerValue_SingleMatchedValue(Res2Str("oil_flow_alarm"), txtSetupWarnOilFlow.Text, Res2Str("sec"), 403, 1.0, Range2Str("0~6000", Res2Str("sec")), 0.0, 6000.0, true, 0.0, Res2Str("unused"), value == 0);
        }

        private void btnSetupWarnOilLevel_Click(object sender, RoutedEventArgs e)
        {
            int value = controller.recent_data[204];
            SetupControllerValue_SingleMatchedValue(Res2Str("oil_level_alarm"), txtSetupWarnOilLevel.Text, Res2Str("sec"), 404, 1.0, Range2Str("0~6000", Res2Str("sec")), 0.0, 6000.0, true, 0.0, Res2Str("unused"), value == 0);
        }

        private void btnSetupWarnOilDP_Click(object sender, RoutedEventArgs e)
        {
            // Reading 205 pairs with address 405.
            int value = controller.recent_data[205];
            SetupControllerValue_SingleMatchedValue(Res2Str("oil_dp_alarm"), txtSetupWarnOilDP.Text, Res2Str("sec"), 405, 1.0, Range2Str("0~6000", Res2Str("sec")), 0.0, 6000.0, true, 0.0, Res2Str("unused"), value == 0);
        }

        private void btnSetupWarnOilFan_Click(object sender, RoutedEventArgs e)
        {
            int value = controller.recent_data[206];
            SetupControllerValue_SingleMatchedValue(Res2Str("oil_fan_alarm"), txtSetupWarnOilFan.Text, Res2Str("sec"), 406, 1.0, Range2Str("0~6000", Res2Str("sec")), 0.0, 6000.0, true, 0.0, Res2Str("unused"), value == 0);
        }

        private void btnSetupWarnReverse_Click(object sender, RoutedEventArgs e)
        {
            // Reading 207 pairs with address 407.
            int value = controller.recent_data[207];
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_rp"), txtSetupWarnReverse.Text, Res2Str("sec"), 407, 1.0, Range2Str("0~6000", Res2Str("sec")), 0.0, 6000.0, true, 0.0, Res2Str("unused"), value == 0);
        }

        private void btnSetupWarnCondensorFan1_Click(object sender, RoutedEventArgs e)
        {
            // The three condenser fan alarms read 208 to 210 and write 408 to 410, with identical
            // bounds.
            int value = controller.recent_data[208];
            SetupControllerValue_SingleMatchedValue(Res2Str("condenser_fan1_alarm"), txtSetupWarnCondensorFan1.Text, Res2Str("sec"), 408, 1.0, Range2Str("0~6000", Res2Str("sec")), 0.0, 6000.0, true, 0.0, Res2Str("unused"), value == 0);
        }

        private void btnSetupWarnCondensorFan2_Click(object sender, RoutedEventArgs e)
        {
            int value = controller.recent_data[209];
            SetupControllerValue_SingleMatchedValue(Res2Str("condenser_fan2_alarm"), txtSetupWarnCondensorFan2.Text, Res2Str("sec"), 409, 1.0, Range2Str("0~6000", Res2Str("sec")), 0.0, 6000.0, true, 0.0, Res2Str("unused"), value == 0);
        }

        private void btnSetupWarnCondensorFan3_Click(object sender, RoutedEventArgs e)
        {
            // The last alarm delay: reading 210 pairs with address 410.
            int value = controller.recent_data[210];
            SetupControllerValue_SingleMatchedValue(Res2Str("condenser_fan3_alarm"), txtSetupWarnCondensorFan3.Text, Res2Str("sec"), 410, 1.0, Range2Str("0~6000", Res2Str("sec")), 0.0, 6000.0, true, 0.0, Res2Str("unused"), value == 0);
        }
    }
}
