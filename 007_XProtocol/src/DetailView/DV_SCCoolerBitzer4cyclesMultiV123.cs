/*
 * Turns button clicks on a four-unit cooler controller view into setting requests. Each handler
 * fixes a label, a unit, a numeric key, a range text and numeric bounds, and takes its input from
 * a text box, a bit mask or a fixed list of choices. It hands all of this to one of five setup
 * helpers: SetupControllerValue, SetupControllerValue_SingleMatchedValue,
 * ParameterSetupControllerValue, SettingParameterBitValue or SetupControllerListValue. The only
 * shared state read here is controller.recent_data, which supplies a current value or a yes/no
 * flag. Handlers are independent of one another and need no call order.
 */
using System.Windows;
using System.Windows.Controls;

namespace XProtocol.DetailView
{
    public partial class DV_SCCoolerBitzer4cyclesMultiV123 : BaseDetailView
    {
        /// <summary>
        /// Alarm timers use the SingleMatchedValue form, which takes the usual value arguments plus
        /// a matched number, a label for it, and a flag.
        /// </summary>
        private void btnSetupWarnCondensorFan4_Click(object sender, RoutedEventArgs e)
        {
            // The final argument is true only when controller.recent_data[211] equals 0, the same
            // number passed just before the "unused" label. The helper is thus told whether the
            // stored value already matches that special value. Every recent_data index checked in
            // this file is the numeric key minus 200: here 411 pairs with 211.
            SetupControllerValue_SingleMatchedValue(Res2Str("condenser_fan4_alarm"), txtSetupWarnCondensorFan4.Text, Res2Str("sec"), 411, 1, Range2Str("0~6000", Res2Str("sec")), 0, 6000, true, 0, Res2Str("unused"), controller.recent_data[211] == 0);
        }
        private void btnSetupWarnWaterFlow_Click(object sender, RoutedEventArgs e)
        {
            // Same pattern with key 412 and recent_data[212]. The range text "0~6000" and the
            // bounds 0 and 6000 are separate arguments, so changing the range means editing both.
            SetupControllerValue_SingleMatchedValue(Res2Str("water_flow_alarm"), txtSetupWarnWaterFlow.Text, Res2Str("sec"), 412, 1, Range2Str("0~6000", Res2Str("sec")), 0, 6000, true, 0, Res2Str("unused"), controller.recent_data[212] == 0);
        }
        private void btnSetupWarnLPUnstable_Click(object sender, RoutedEventArgs e)
        {
            // Key 414 pairs with recent_data[214], again key minus 200.
            SetupControllerValue_SingleMatchedValue(Res2Str("lp_unstable_alarm"), txtSetupWarnLPUnstable.Text, Res2Str("count"), 414, 1, Range2Str("0~6000", Res2Str("sec")), 0, 6000, true, 0, Res2Str("unused"), controller.recent_data[214] == 0);
        }
        private void btn1UnitSensor1Use_Click(object sender, RoutedEventArgs e)
        {
            // Unit 1's eight sensor buttons all pass key 419 and differ only in mask_value, one
            // bit each: 1 is bit 0, through 128 as bit 7. The eight buttons therefore address
            // separate bits under one key.
            ushort mask_value = 1;
            // The Korean label is passed literally rather than through Res2Str. The mask goes in
            // twice, once raw and once through getMaskValue cast to ushort, and the "used" and
            // "unused" resources name the bit's two states.
            SettingParameterBitValue("저압센서[AI1]", 419, mask_value, (ushort)getMaskValue(mask_value), Res2Str("used"), Res2Str("unused"));
        }
        private void btn1UnitSensor2Use_Click(object sender, RoutedEventArgs e)
        {
            ushort mask_value = 2;
            SettingParameterBitValue("고압센서[AI2]", 419, mask_value, (ushort)getMaskValue(mask_value), Res2Str("used"), Res2Str("unused"));
        }
        private void btn1UnitSensor3Use_Click(object sender, RoutedEventArgs e)
        {
            ushort mask_value = 4;
            SettingParameterBitValue("유압센서[AI3]", 419, mask_value, (ushort)getMaskValue(mask_value), Res2Str("used"), Res2Str("unused"));
        }
        private void btn1UnitSensor4Use_Click(object sender, RoutedEventArgs e)
        {
            ushort mask_value = 8;
            SettingParameterBitValue("토출센서[AI4]", 419, mask_value, (ushort)getMaskValue(mask_value), Res2Str("used"), Res2Str("unused"));
        }
        private void btn1UnitSensor5Use_Click(object sender, RoutedEventArgs e)
        {
            ushort mask_value = 16;
            // 16 is bit 4, matching the AI5 in the label; the mask's bit number is always the AI
            // number minus one.
            SettingParameterBitValue("제어센서[AI5]", 419, mask_value, (ushort)getMaskValue(mask_value), Res2Str("used"), Res2Str("unused"));
        }
        private void btn1UnitSensor6Use_Click(object sender, RoutedEventArgs e)
        {
            ushort mask_value = 32;
            SettingParameterBitValue("오일센서[AI6]", 419, mask_value, (ushort)getMaskValue(mask_value), Res2Str("used"), Res2Str("unused"));
        }
        private void btn1UnitSensor7Use_Click(object sender, RoutedEventArgs e)
        {
            ushort mask_value = 64;
            SettingParameterBitValue("흡입센서[AI7]", 419, mask_value, (ushort)getMaskValue(mask_value), Res2Str("used"), Res2Str("unused"));
        }
        private void btn1UnitSensor8Use_Click(object sender, RoutedEventArgs e)
        {
            ushort mask_value = 128;
            // 128 is bit 7, the highest bit any sensor handler here uses, so only the low byte of
            // the 16-bit value is touched.
            SettingParameterBitValue("전류센서[AI8]", 419, mask_value, (ushort)getMaskValue(mask_value), Res2Str("used"), Res2Str("unused"));
        }
        private void btn2UnitSensor1Use_Click(object sender, RoutedEventArgs e)
        {
            // Unit 2 repeats the same eight masks and labels with key 420. Units 3 and 4 use 421
            // and 422, so unit n uses key 418 + n; for example, unit 3 gives 421.
            ushort mask_value = 1;
            SettingParameterBitValue("저압센서[AI1]", 420, mask_value, (ushort)getMaskValue(mask_value), Res2Str("used"), Res2Str("unused"));
        }
        private void btn2UnitSensor2Use_Click(object sender, RoutedEventArgs e)
        {
            ushort mask_value = 2;
            SettingParameterBitValue("고압센서[AI2]", 420, mask_value, (ushort)getMaskValue(mask_value), Res2Str("used"), Res2Str("unused"));
        }
        private void btn2UnitSensor3Use_Click(object sender, RoutedEventArgs e)
        {
            ushort mask_value = 4;
            SettingParameterBitValue("유압센서[AI3]", 420, mask_value, (ushort)getMaskValue(mask_value), Res2Str("used"), Res2Str("unused"));
        }
        private void btn2UnitSensor4Use_Click(object sender, RoutedEventArgs e)
        {
            ushort mask_value = 8;
            SettingParameterBitValue("토출센서[AI4]", 420, mask_value, (ushort)getMaskValue(mask_value), Res2Str("used"), Res2Str("unused"));
        }
        private void btn2UnitSensor5Use_Click(object sender, RoutedEventArgs e)
        {
            ushort mask_value = 16;
            SettingParameterBitValue("제어센서[AI5]", 420, mask_value, (ushort)getMaskValue(mask_value), Res2Str("used"), Res2Str("unused"));
        }
        private void btn2UnitSensor6Use_Click(object sender, RoutedEventArgs e)
        {
            ushort mask_value = 32;
            SettingParameterBitValue("오일센서[AI6]", 420, mask_value, (ushort)getMaskValue(mask_value), Res2Str("used"), Res2Str("unused"));
        }
        private void btn2UnitSensor7Use_Click(object sender, RoutedEventArgs e)
        {
            ushort mask_value = 64;
            SettingParameterBitValue("흡입센서[AI7]", 420, mask_value, (ushort)getMaskValue(mask_value), Res2Str("used"), Res2Str("unused"));
        }
        private void btn2UnitSensor8Use_Click(object sender, RoutedEventArgs e)
        {
            ushort mask_value = 128;
            SettingParameterBitValue("전류센서[AI8]", 420, mask_value, (ushort)getMaskValue(mask_value), Res2Str("used"), Res2Str("unused"));
        }
        private void btn3UnitSensor1Use_Click(object sender, RoutedEventArgs e)
        {
            ushort mask_value = 1;
            // Unit 3 sensor block, key 421, masks again running 1 to 128 in AI order.
            SettingParameterBitValue("저압센서[AI1]", 421, mask_value, (ushort)getMaskValue(mask_value), Res2Str("used"), Res2Str("unused"));
        }
        private void btn3UnitSensor2Use_Click(object sender, RoutedEventArgs e)
        {
            ushort mask_value = 2;
            SettingParameterBitValue("고압센서[AI2]", 421, mask_value, (ushort)getMaskValue(mask_value), Res2Str("used"), Res2Str("unused"));
        }
        private void btn3UnitSensor3Use_Click(object sender, RoutedEventArgs e)
        {
            ushort mask_value = 4;
            SettingParameterBitValue("유압센서[AI3]", 421, mask_value, (ushort)getMaskValue(mask_value), Res2Str("used"), Res2Str("unused"));
        }
        private void btn3UnitSensor4Use_Click(object sender, RoutedEventArgs e)
        {
            ushort mask_value = 8;
            SettingParameterBitValue("토출센서[AI4]", 421, mask_value, (ushort)getMaskValue(mask_value), Res2Str("used"), Res2Str("unused"));
        }
        private void btn3UnitSensor5Use_Click(object sender, RoutedEventArgs e)
        {
            ushort mask_value = 16;
            SettingParameterBitValue("제어센서[AI5]", 421, mask_value, (ushort)getMaskValue(mask_value), Res2Str("used"), Res2Str("unused"));
        }
        private void btn3UnitSensor6Use_Click(object sender, RoutedEventArgs e)
        {
            ushort mask_value = 32;
            SettingParameterBitValue("오일센서[AI6]", 421, mask_value, (ushort)getMaskValue(mask_value), Res2Str("used"), Res2Str("unused"));
        }
        private void btn3UnitSensor7Use_Click(object sender, RoutedEventArgs e)
        {
            ushort mask_value = 64;
            SettingParameterBitValue("흡입센서[AI7]", 421, mask_value, (ushort)getMaskValue(mask_value), Res2Str("used"), Res2Str("unused"));
        }
        private void btn3UnitSensor8Use_Click(object sender, RoutedEventArgs e)
        {
            ushort mask_value = 128;
            SettingParameterBitValue("전류센서[AI8]", 421, mask_value, (ushort)getMaskValue(mask_value), Res2Str("used"), Res2Str("unused"));
        }
        private void btn4UnitSensor1Use_Click(object sender, RoutedEventArgs e)
        {
            ushort mask_value = 1;
            // Unit 4 sensor block, key 422. Adding a unit would continue at 423, but that key is
            // already taken by the first calibration handler.
            SettingParameterBitValue("저압센서[AI1]", 422, mask_value, (ushort)getMaskValue(mask_value), Res2Str("used"), Res2Str("unused"));
        }
        private void btn4UnitSensor2Use_Click(object sender, RoutedEventArgs e)
        {
            ushort mask_value = 2;
            SettingParameterBitValue("고압센서[AI2]", 422, mask_value, (ushort)getMaskValue(mask_value), Res2Str("used"), Res2Str("unused"));
        }
        private void btn4UnitSensor3Use_Click(object sender, RoutedEventArgs e)
        {
            ushort mask_value = 4;
            SettingParameterBitValue("유압센서[AI3]", 422, mask_value, (ushort)getMaskValue(mask_value), Res2Str("used"), Res2Str("unused"));
        }
        private void btn4UnitSensor4Use_Click(object sender, RoutedEventArgs e)
        {
            ushort mask_value = 8;
            SettingParameterBitValue("토출센서[AI4]", 422, mask_value, (ushort)getMaskValue(mask_value), Res2Str("used"), Res2Str("unused"));
        }
        private void btn4UnitSensor5Use_Click(object sender, RoutedEventArgs e)
        {
            ushort mask_value = 16;
            SettingParameterBitValue("제어센서[AI5]", 422, mask_value, (ushort)getMaskValue(mask_value), Res2Str("used"), Res2Str("unused"));
        }
        private void btn4UnitSensor6Use_Click(object sender, RoutedEventArgs e)
        {
            ushort mask_value = 32;
            SettingParameterBitValue("오일센서[AI6]", 422, mask_value, (ushort)getMaskValue(mask_value), Res2Str("used"), Res2Str("unused"));
        }
        private void btn4UnitSensor7Use_Click(object sender, RoutedEventArgs e)
        {
            ushort mask_value = 64;
            SettingParameterBitValue("흡입센서[AI7]", 422, mask_value, (ushort)getMaskValue(mask_value), Res2Str("used"), Res2Str("unused"));
        }
        private void btn4UnitSensor8Use_Click(object sender, RoutedEventArgs e)
        {
            ushort mask_value = 128;
            SettingParameterBitValue("전류센서[AI8]", 422, mask_value, (ushort)getMaskValue(mask_value), Res2Str("used"), Res2Str("unused"));
        }
        private void btn1UnitA1Cal_Click(object sender, RoutedEventArgs e)
        {
            // Calibration keys run from 423 to 454, eight per unit in AI order: unit n, input k
            // uses 423 + 8(n − 1) + (k − 1). Unit 3, input 5 gives 423 + 16 + 4 = 443, which is
            // what btn3UnitA5Cal passes. The bar and ℃ inputs pass 10 with the one-decimal range
            // -9.9~9.9.
            ParameterSetupControllerValue("1호기-저압보정", txt1UnitA1Cal.Text, "bar", 423, 10, Range2Str("-9.9~9.9", "bar"), -9.9, 9.9);
        }
        private void btn1UnitA2Cal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue("1호기-고압보정", txt1UnitA2Cal.Text, "bar", 424, 10, Range2Str("-9.9~9.9", "bar"), -9.9, 9.9);
        }
        private void btn1UnitA3Cal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue("1호기-유압보정", txt1UnitA3Cal.Text, "bar", 425, 10, Range2Str("-9.9~9.9", "bar"), -9.9, 9.9);
        }
        private void btn1UnitA4Cal_Click(object sender, RoutedEventArgs e)
        {
            // Passes the clicked button in place of a label and text-box text. Inputs 4, 5 and 8
            // of every unit are called this way; the rest pass an explicit Korean label and their
            // text box.
            ParameterSetupControllerValue(sender, "℃", 426, 10, Range2Str("-9.9~9.9", "℃"), -9.9, 9.9);
        }
        private void btn1UnitA5Cal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", 427, 10, Range2Str("-9.9~9.9", "℃"), -9.9, 9.9);
        }
        private void btn1UnitA6Cal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue("1호기-오일온도보정", txt1UnitA6Cal.Text, "℃", 428, 10, Range2Str("-9.9~9.9", "℃"), -9.9, 9.9);
        }
        private void btn1UnitA7Cal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue("1호기-흡입온도보정", txt1UnitA7Cal.Text, "℃", 429, 10, Range2Str("-9.9~9.9", "℃"), -9.9, 9.9);
        }
        private void btn1UnitA8Cal_Click(object sender, RoutedEventArgs e)
        {
            // The eighth input passes 1 instead of 10, with whole-number bounds -99 and 99. In
            // every handler here, ranges with one decimal place go with 10 and whole-number ranges
            // go with 1.
            ParameterSetupControllerValue(sender, "A", 430, 1, Range2Str("-99~99", "A"), -99, 99);
        }
        private void btn2UnitA1Cal_Click(object sender, RoutedEventArgs e)
        {
            // Unit 2 starts at 431, eight above unit 1's 423.
            ParameterSetupControllerValue("2호기-저압보정", txt2UnitA1Cal.Text, "bar", 431, 10, Range2Str("-9.9~9.9", "bar"), -9.9, 9.9);
        }
        private void btn2UnitA2Cal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue("2호기-고압보정", txt2UnitA2Cal.Text, "bar", 432, 10, Range2Str("-9.9~9.9", "bar"), -9.9, 9.9);
        }
        private void btn2UnitA3Cal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue("2호기-유압보정", txt2UnitA3Cal.Text, "bar", 433, 10, Range2Str("-9.9~9.9", "bar"), -9.9, 9.9);
        }
        private void btn2UnitA4Cal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", 434, 10, Range2Str("-9.9~9.9", "℃"), -9.9, 9.9);
        }
        private void btn2UnitA5Cal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", 435, 10, Range2Str("-9.9~9.9", "℃"), -9.9, 9.9);
        }
        private void btn2UnitA6Cal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue("2호기-오일온도보정", txt2UnitA6Cal.Text, "℃", 436, 10, Range2Str("-9.9~9.9", "℃"), -9.9, 9.9);
        }
        private void btn2UnitA7Cal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue("2호기-흡입온도보정", txt2UnitA7Cal.Text, "℃", 437, 10, Range2Str("-9.9~9.9", "℃"), -9.9, 9.9);
        }
        private void btn2UnitA8Cal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "A", 438, 1, Range2Str("-99~99", "A"), -99, 99);
        }
        private void btn3UnitA1Cal_Click(object sender, RoutedEventArgs e)
        {
            // Unit 3 starts at 439 = 423 + 16.
            ParameterSetupControllerValue("3호기-저압보정", txt3UnitA1Cal.Text, "bar", 439, 10, Range2Str("-9.9~9.9", "bar"), -9.9, 9.9);
        }
        private void btn3UnitA2Cal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue("3호기-고압보정", txt3UnitA2Cal.Text, "bar", 440, 10, Range2Str("-9.9~9.9", "bar"), -9.9, 9.9);
        }
        private void btn3UnitA3Cal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue("3호기-유압보정", txt3UnitA3Cal.Text, "bar", 441, 10, Range2Str("-9.9~9.9", "bar"), -9.9, 9.9);
        }
        private void btn3UnitA4Cal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", 442, 10, Range2Str("-9.9~9.9", "℃"), -9.9, 9.9);
        }
        private void btn3UnitA5Cal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", 443, 10, Range2Str("-9.9~9.9", "℃"), -9.9, 9.9);
        }
        private void btn3UnitA6Cal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue("3호기-오일온도보정", txt3UnitA6Cal.Text, "℃", 444, 10, Range2Str("-9.9~9.9", "℃"), -9.9, 9.9);
        }
        private void btn3UnitA7Cal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue("3호기-흡입온도보정", txt3UnitA7Cal.Text, "℃", 445, 10, Range2Str("-9.9~9.9", "℃"), -9.9, 9.9);
        }
        private void btn3UnitA8Cal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "A", 446, 1, Range2Str("-99~99", "A"), -99, 99);
        }
        private void btn4UnitA1Cal_Click(object sender, RoutedEventArgs e)
        {
            // Unit 4 starts at 447 = 423 + 24 and ends at 454 with its eighth input.
            ParameterSetupControllerValue("4호기-저압보정", txt4UnitA1Cal.Text, "bar", 447, 10, Range2Str("-9.9~9.9", "bar"), -9.9, 9.9);
        }
        private void btn4UnitA2Cal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue("4호기-고압보정", txt4UnitA2Cal.Text, "bar", 448, 10, Range2Str("-9.9~9.9", "bar"), -9.9, 9.9);
        }
        private void btn4UnitA3Cal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue("4호기-유압보정", txt4UnitA3Cal.Text, "bar", 449, 10, Range2Str("-9.9~9.9", "bar"), -9.9, 9.9);
        }
        private void btn4UnitA4Cal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", 450, 10, Range2Str("-9.9~9.9", "℃"), -9.9, 9.9);
        }
        private void btn4UnitA5Cal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", 451, 10, Range2Str("-9.9~9.9", "℃"), -9.9, 9.9);
        }
        private void btn4UnitA6Cal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue("4호기-오일온도보정", txt4UnitA6Cal.Text, "℃", 452, 10, Range2Str("-9.9~9.9", "℃"), -9.9, 9.9);
        }
        private void btn4UnitA7Cal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue("4호기-흡입온도보정", txt4UnitA7Cal.Text, "℃", 453, 10, Range2Str("-9.9~9.9", "℃"), -9.9, 9.9);
        }
        private void btn4UnitA8Cal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "A", 454, 1, Range2Str("-99~99", "A"), -99, 99);
        }
        private void btnLPSbasics_Click(object sender, RoutedEventArgs e)
        {
            // The plain SetupControllerValue form, with no matched value or flag. The text
            // "-1.0~35.0" is only the displayed range; -1 and 35 are the numeric bounds passed
            // separately.
            SetupControllerValue("기본-저압설정", txtLPSbasics.Text, "bar", 455, 10, Range2Str("-1.0~35.0", "bar"), -1, 35);
        }
        private void btnLPDP_Click(object sender, RoutedEventArgs e)
        {
            // Same form as the basic setting, with key 456 and bounds -1 to 15.
            SetupControllerValue("저압편차", txtLPDP.Text, "bar", 456, 10, Range2Str("-1.0~15.0", "bar"), -1, 15);
        }
        private void btnSetupOilFanTemp_Click(object sender, RoutedEventArgs e)
        {
            // -451 is passed as the single matched value and also compared with recent_data[257],
            // which is key 457 minus 200. It equals the lower bound -45.1 multiplied by the 10
            // passed after the unit.
            SetupControllerValue_SingleMatchedValue(Res2Str("oil_fan"), txtSetupOilFanTemp.Text, "℃", 457, 10, Range2Str("-45.1~100.0", "℃"), -45.1, 100, true, -451, Res2Str("unused"), controller.recent_data[257] == -451);
        }
        private void btnSetupOilFanTempDev_Click(object sender, RoutedEventArgs e)
        {
            // The deviation uses ParameterSetupControllerValue with a lower bound of 0.1, so 0
            // lies outside the bounds passed.
            ParameterSetupControllerValue(Res2Str("oil_fan_dev"), txtSetupOilFanTempDev.Text, "℃", 458, 10, Range2Str("0.1~9.9", "℃"), 0.1, 9.9);
        }
        private void btnSetupOBCTTemp_Click(object sender, RoutedEventArgs e)
        {
            // OBCT follows the oil fan pattern exactly: key 459, recent_data[259], and -451 as the
            // matched value. The label is a literal rather than a resource.
            SetupControllerValue_SingleMatchedValue("OBCT", txtSetupOBCTTemp.Text, "℃", 459, 10, Range2Str("-45.1~100.0", "℃"), -45.1, 100, true, -451, Res2Str("unused"), controller.recent_data[259] == -451);
        }
        private void btnSetupOBCTTempDev_Click(object sender, RoutedEventArgs e)
        {
            // Paired deviation for OBCT with key 460 and the same 0.1 to 9.9 bounds as the oil fan
            // deviation.
            ParameterSetupControllerValue(Res2Str("obct_dev"), txtSetupOBCTTempDev.Text, "℃", 460, 10, Range2Str("0.1~9.9", "℃"), 0.1, 9.9);
        }
        private void btn1UnitAO1Out_Click(object sender, RoutedEventArgs e)
        {
            // A new choice list is built on every click, with keys 0, 1 and 2. Only key 0's label
            // comes from resources; "LP" and "HP" are literals.
            SetupWindows.ListValueItems set = new SetupWindows.ListValueItems();
            set.Add(0, Res2Str("control_temper"));
            set.Add(1, "LP");
            set.Add(2, "HP");
            // The current recent_data[287] is passed with key 487, the usual minus-200 pairing.
            // Output keys follow unit n, output k → 487 + 2(n − 1) + (k − 1); for example, unit 4
            // output 2 gives 487 + 6 + 1 = 494.
            SetupControllerListValue("1호기-AO1출력설정", controller.recent_data[287], 487, true, set);
        }
        private void btn1UnitAO2Out_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems set = new SetupWindows.ListValueItems();
            set.Add(0, Res2Str("control_temper"));
            set.Add(1, "LP");
            set.Add(2, "HP");
            SetupControllerListValue("1호기-AO2출력설정", controller.recent_data[288], 488, true, set);
        }
        private void btn2UnitAO1Out_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems set = new SetupWindows.ListValueItems();
            set.Add(0, Res2Str("control_temper"));
            set.Add(1, "LP");
            set.Add(2, "HP");
            // Unit 2 output 1: 487 + 2 = 489, paired with recent_data[289].
            SetupControllerListValue("2호기-AO1출력설정", controller.recent_data[289], 489, true, set);
        }
        private void btn2UnitAO2Out_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems set = new SetupWindows.ListValueItems();
            set.Add(0, Res2Str("control_temper"));
            set.Add(1, "LP");
            set.Add(2, "HP");
            SetupControllerListValue("2호기-AO2출력설정", controller.recent_data[290], 490, true, set);
        }
        private void btn3UnitAO1Out_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems set = new SetupWindows.ListValueItems();
            set.Add(0, Res2Str("control_temper"));
            set.Add(1, "LP");
            set.Add(2, "HP");
            // Unit 3 output 1: 487 + 4 = 491, paired with recent_data[291].
            SetupControllerListValue("3호기-AO1출력설정", controller.recent_data[291], 491, true, set);
        }
        private void btn3UnitAO2Out_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems set = new SetupWindows.ListValueItems();
            set.Add(0, Res2Str("control_temper"));
            set.Add(1, "LP");
            set.Add(2, "HP");
            SetupControllerListValue("3호기-AO2출력설정", controller.recent_data[292], 492, true, set);
        }
        private void btn4UnitAO1Out_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems set = new SetupWindows.ListValueItems();
            set.Add(0, Res2Str("control_temper"));
            set.Add(1, "LP");
            set.Add(2, "HP");
            // Unit 4 output 1: 487 + 6 = 493, paired with recent_data[293].
            SetupControllerListValue("4호기-AO1출력설정", controller.recent_data[293], 493, true, set);
        }
        private void btn4UnitAO2Out_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems set = new SetupWindows.ListValueItems();
            set.Add(0, Res2Str("control_temper"));
            set.Add(1, "LP");
            set.Add(2, "HP");
            SetupControllerListValue("4호기-AO2출력설정", controller.recent_data[294], 494, true, set);
        }
        private void btn1unitAO1Cal_Click(object sender, RoutedEventArgs e)
        {
            // Output calibration keys 495 to 502 use the same two-per-unit order as the output
            // selectors, each eight above its selector. Here 495 = 487 + 8. They pass 1 with
            // whole-percent bounds -10 and 10. Unit 1's text boxes have no numeric suffix, while
            // units 2 to 4 end in 2, 3 and 4.
            ParameterSetupControllerValue("1호기-AO1보정", txtSetupAO1Cal.Text, "%", 495, 1, Range2Str("-10~10", "%"), -10, 10);
        }
        private void btn1unitAO2Cal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue("1호기-AO2보정", txtSetupAO2Cal.Text, "%", 496, 1, Range2Str("-10~10", "%"), -10, 10);
        }
        private void btn2unitAO1Cal_Click(object sender, RoutedEventArgs e)
        {
            // Unit 2 output 1 calibration, key 497, read from txtSetupAO1Cal2.
            ParameterSetupControllerValue("2호기-AO1보정", txtSetupAO1Cal2.Text, "%", 497, 1, Range2Str("-10~10", "%"), -10, 10);
        }
        private void btn2unitAO2Cal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue("2호기-AO2보정", txtSetupAO2Cal2.Text, "%", 498, 1, Range2Str("-10~10", "%"), -10, 10);
        }
        private void btn3unitAO1Cal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue("3호기-AO1보정", txtSetupAO1Cal3.Text, "%", 499, 1, Range2Str("-10~10", "%"), -10, 10);
        }
        private void btn3unitAO2Cal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue("3호기-AO2보정", txtSetupAO2Cal3.Text, "%", 500, 1, Range2Str("-10~10", "%"), -10, 10);
        }
        private void btn4unitAO1Cal_Click(object sender, RoutedEventArgs e)
        {
            // Unit 4 output 1 calibration, key 501, read from txtSetupAO1Cal4.
            ParameterSetupControllerValue("4호기-AO1보정", txtSetupAO1Cal4.Text, "%", 501, 1, Range2Str("-10~10", "%"), -10, 10);
        }
        private void btn4unitAO2Cal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue("4호기-AO2보정", txtSetupAO2Cal4.Text, "%", 502, 1, Range2Str("-10~10", "%"), -10, 10);
        }
        private void btnDI16_Click(object sender, RoutedEventArgs e)
        {
            // Two literal Korean choices keyed 0 and 1. The clicked button is passed in place of a
            // label, together with recent_data[303] and key 503.
            SetupWindows.ListValueItems set = new SetupWindows.ListValueItems();
            set.Add(0, "물흐름");
            set.Add(1, "과냉");
            SetupControllerListValue(sender, controller.recent_data[303], 503, true, set);
        }
        private void btnRefrigerantSet_Click(object sender, RoutedEventArgs e)
        {
            // Four refrigerant names keyed 0 to 3 in the order listed. Reordering the Add calls
            // changes which number each name is paired with.
            SetupWindows.ListValueItems set = new SetupWindows.ListValueItems();
            set.Add(0, "R-22");
            set.Add(1, "R-404A");
            set.Add(2, "R-448A");
            set.Add(3, "R-507A");
            // Key 504 pairs with recent_data[304], continuing the run of list settings at 503.
            SetupControllerListValue(sender, controller.recent_data[304], 504, true, set);
        }
        private void btnSetupTempUpperLimit_Click(object sender, RoutedEventArgs e)
        {
            // The upper and lower limits share the range -50.0~100.0 with factor 10. They are set
            // by independent calls, so nothing in these handlers keeps the lower limit below the
            // upper.
            ParameterSetupControllerValue(Res2Str("record_temper_upper_limit"), txtSetupTempUpperLimit.Text, "℃", 505, 10, Range2Str("-50.0~100.0", "℃"), -50, 100);
        }
        private void btnSetupTempLowerLimit_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("record_temper_lower_limit"), txtSetupTempLowerLimit.Text, "℃", 506, 10, Range2Str("-50.0~100.0", "℃"), -50, 100);
        }
        private void btnSetupPressureLowerLimit_Click(object sender, RoutedEventArgs e)
        {
            // Pressure limits use keys 507 and 508, with the lower limit on the smaller key, the
            // reverse of the temperature pair where 505 is the upper limit.
            ParameterSetupControllerValue(Res2Str("pressure_lower_limit"), txtSetupPressureLowerLimit.Text, "bar", 507, 10, Range2Str("-1.0~50.0", "bar"), -1, 50);
        }
        private void btnSetupPressureUpperLimit_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("pressure_upper_limit"), txtSetupPressureUpperLimit.Text, "bar", 508, 10, Range2Str("-1.0~50.0", "bar"), -1, 50);
        }
        private void btnSetupCurrentLowerLimit_Click(object sender, RoutedEventArgs e)
        {
            // Keys 509 and 510 follow the pressure pair and pass the same unit, range and factor
            // 10 as it does.
            ParameterSetupControllerValue("전류하한설정", txtSetupLowerCur.Text, "bar", 509, 10, Range2Str("-1.0~50.0", "bar"), -1, 50);
        }
        private void btnSetupCurrentUpperLimit_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue("전류상한설정", txtSetupUpwerCur.Text, "bar", 510, 10, Range2Str("-1.0~50.0", "bar"), -1, 50);
        }
        private void btnSetupStartAfterStop_Click(object sender, RoutedEventArgs e)
        {
            // Key 512 pairs with recent_data[312]. Here 0 is both the lower bound and the matched
            // value, and the factor is 1, matching the whole-second range 0~360.
            SetupControllerValue_SingleMatchedValue(Res2Str("stop_n_start_output"), txtSetupStopAfterStart.Text, Res2Str("sec"), 512, 1, Range2Str("0~360", Res2Str("sec")), 0, 360, true, 0, Res2Str("unused"), controller.recent_data[312] == 0);
        }
        private void btnSetupWarnHP_Click(object sender, RoutedEventArgs e)
        {
            // Key 511 pairs with recent_data[311]. The matched value -11 is below the lower bound
            // -1.0 times the factor 10, which is -10. In the oil fan case, by contrast, the
            // matched value equals the scaled lower bound.
            SetupControllerValue_SingleMatchedValue(Res2Str("hp_alarm"), txtSetupWarnHP.Text, "bar", 511, 10, Range2Str("-1.0~50.0", "bar"), -1, 50, true, -11, Res2Str("unused"), controller.recent_data[311] == -11);
        }
        private void btnSetupWarnDP_Click(object sender, RoutedEventArgs e)
        {
            // Key 415 pairs with recent_data[215], keeping the minus-200 rule even though it sits
            // among the 41x alarm keys rather than the 50x group. The matched value 0 lies below
            // the lower bound 0.1.
            SetupControllerValue_SingleMatchedValue(Res2Str("dp_alarm"), txtSetupWarnDP.Text, "bar", 415, 10, Range2Str("0.1~10.0", "bar"), 0.1, 10, true, 0, Res2Str("unused"), controller.recent_data[215] == 0);
        }
    }
}
