/*
 * Click handlers for the setup page of a multi-unit cooler detail view. Each handler passes fixed
 * arguments to a shared helper of the base view: a controller register number, a display label or
 * the clicked button, a unit, a scale factor and the allowed range. Four kinds of helper appear.
 * One toggles single bits for the sensor and unit enable flags. One takes a number with min/max
 * bounds, one also offers an "unused" sentinel value, and one picks from a numbered list. Wherever
 * a current value is read back, it comes from controller.recent_data at the write register minus
 * 200; for example, register 487 is read from recent_data[287]. No state is kept in this file, and
 * each handler rebuilds its arguments on every click.
 */
using System.Windows;
using System.Windows.Controls;
using XControls;
using XLanguage;



namespace XProtocol.DetailView
{
    public partial class DV_SCCoolerBitzer4cyclesMultiV133 : BaseDetailView
    {
        #region UNIT2~4 설정 사용유무

        #region UNIT2 설정 사용
        /// <summary>
        /// UNIT2 sensor enable flags live in register 420. Sensor AIn uses the one-bit value 1
        /// &lt;&lt; (n − 1), so AI7 gets 0x40 (bit 6) and the eight sensors fill the low byte of
        /// the register.
        /// </summary>
        private void btn2UnitSensor7Use_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 0x40;
            SettingParameterBitValue("흡입센서[AI7]", (ushort)420, address, (ushort)getMaskValue(address), Res2Str("used"), Res2Str("unused"));
        }
        /// <summary>
        /// AI8 takes 0x80, the highest bit of the low byte, in the same UNIT2 register 420.
        /// </summary>
        private void btn2UnitSensor8Use_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 0x80;
            SettingParameterBitValue("전류센서[AI8]", (ushort)420, address, (ushort)getMaskValue(address), Res2Str("used"), Res2Str("unused"));
        }
        #endregion

        #region UNIT3 설정 사용
        /// <summary>
        /// UNIT3 uses register 421 with the same bit order as UNIT2: AI1 = 0x01 up to AI8 = 0x80.
        /// Both state labels go through Res2Str so they show in the current language.
        /// </summary>
        private void btn3UnitSensor1Use_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 0x01;
            SettingParameterBitValue("저압센서[AI1]", (ushort)421, address, (ushort)getMaskValue(address), Res2Str("used"), Res2Str("unused"));
        }
        /// <summary>
        /// AI2 = 1 &lt;&lt; 1 = 0x02 in register 421.
        /// </summary>
        private void btn3UnitSensor2Use_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 0x02;
            SettingParameterBitValue("고압센서[AI2]", (ushort)421, address, (ushort)getMaskValue(address), Res2Str("used"), Res2Str("unused"));
        }
        private void btn3UnitSensor3Use_Click(object sender, RoutedEventArgs e)
        {
            // AI3 = 1 << 2 = 0x04.
            ushort address = 0x04;
            SettingParameterBitValue("유압센서[AI3]", (ushort)421, address, (ushort)getMaskValue(address), Res2Str("used"), Res2Str("unused"));
        }
        private void btn3UnitSensor4Use_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 0x08;
            SettingParameterBitValue("토출센서[AI4]", (ushort)421, address, (ushort)getMaskValue(address), Res2Str("used"), Res2Str("unused"));
        }
        /// <summary>
        /// AI5 = 1 &lt;&lt; 4 = 0x10, still in UNIT3's register 421.
        /// </summary>
        private void btn3UnitSensor5Use_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 0x10;
            SettingParameterBitValue("제어센서[AI5]", (ushort)421, address, (ushort)getMaskValue(address), Res2Str("used"), Res2Str("unused"));
        }
        private void btn3UnitSensor6Use_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 0x20;
            SettingParameterBitValue("오일센서[AI6]", (ushort)421, address, (ushort)getMaskValue(address), Res2Str("used"), Res2Str("unused"));
        }
        /// <summary>
        /// AI7 = 1 &lt;&lt; 6 = 0x40; the bit matches UNIT2's AI7 handler, and only the register
        /// differs (421 instead of 420).
        /// </summary>
        private void btn3UnitSensor7Use_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 0x40;
            SettingParameterBitValue("흡입센서[AI7]", (ushort)421, address, (ushort)getMaskValue(address), Res2Str("used"), Res2Str("unused"));
        }
        /// <summary>
        /// AI8 = 0x80 closes the UNIT3 byte.
        /// </summary>
        private void btn3UnitSensor8Use_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 0x80;
            SettingParameterBitValue("전류센서[AI8]", (ushort)421, address, (ushort)getMaskValue(address), Res2Str("used"), Res2Str("unused"));
        }
        #endregion

        #region UNIT4 설정 사용
        /// <summary>
        /// UNIT4 uses register 422, one above UNIT3's 421, with the same AI1..AI8 bit layout. Only
        /// the register number separates these handlers from the UNIT3 ones.
        /// </summary>
        private void btn4UnitSensor1Use_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 0x01;
            SettingParameterBitValue("저압센서[AI1]", (ushort)422, address, (ushort)getMaskValue(address), Res2Str("used"), Res2Str("unused"));
        }
        private void btn4UnitSensor2Use_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 0x02;
            SettingParameterBitValue("고압센서[AI2]", (ushort)422, address, (ushort)getMaskValue(address), Res2Str("used"), Res2Str("unused"));
        }
        private void btn4UnitSensor3Use_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 0x04;
            SettingParameterBitValue("유압센서[AI3]", (ushort)422, address, (ushort)getMaskValue(address), Res2Str("used"), Res2Str("unused"));
        }
        private void btn4UnitSensor4Use_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 0x08;
            SettingParameterBitValue("토출센서[AI4]", (ushort)422, address, (ushort)getMaskValue(address), Res2Str("used"), Res2Str("unused"));
        }
        /// <summary>
        /// AI5 = 0x10 in register 422.
        /// </summary>
        private void btn4UnitSensor5Use_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 0x10;
            SettingParameterBitValue("제어센서[AI5]", (ushort)422, address, (ushort)getMaskValue(address), Res2Str("used"), Res2Str("unused"));
        }
        private void btn4UnitSensor6Use_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 0x20;
            SettingParameterBitValue("오일센서[AI6]", (ushort)422, address, (ushort)getMaskValue(address), Res2Str("used"), Res2Str("unused"));
        }
        private void btn4UnitSensor7Use_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 0x40;
            SettingParameterBitValue("흡입센서[AI7]", (ushort)422, address, (ushort)getMaskValue(address), Res2Str("used"), Res2Str("unused"));
        }
        /// <summary>
        /// AI8 = 0x80, the last UNIT4 sensor bit.
        /// </summary>
        private void btn4UnitSensor8Use_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 0x80;
            SettingParameterBitValue("전류센서[AI8]", (ushort)422, address, (ushort)getMaskValue(address), Res2Str("used"), Res2Str("unused"));
        }
        #endregion

        #endregion

        #region UNIT1~4 설정 저압,고압,유압,흡입,토출,제어,오일 온도 전류보정값

        #region 1호기
        /// <summary>
        /// Calibration offsets take eight consecutive registers per unit starting at 423, so
        /// register = 423 + 8 × (unit − 1) + (sensor − 1), and unit 1 covers 423–430. Factor 1E+1
        /// goes with bounds given to one decimal place (±9.9 bar). The range label is built by
        /// Range2Str from the same limits and unit.
        /// </summary>
        private void btn1UnitA1Cal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue("1호기-저압보정", txt1UnitA1Cal.Text, "bar", (ushort)423, 1E+1, Range2Str("-9.9~9.9", "bar"), -9.9, 9.9);

        }
        private void btn1UnitA2Cal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue("1호기-고압보정", txt1UnitA2Cal.Text, "bar", (ushort)424, 1E+1, Range2Str("-9.9~9.9", "bar"), -9.9, 9.9);

        }
        /// <summary>
        /// A3 offset uses register 423 + 2 = 425, with the same ±9.9 bar bounds as A1 and A2.
        /// </summary>
        private void btn1UnitA3Cal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue("1호기-유압보정", txt1UnitA3Cal.Text, "bar", (ushort)425, 1E+1, Range2Str("-9.9~9.9", "bar"), -9.9, 9.9);
        }
        /// <summary>
        /// A4 and A5 call the overload that takes the clicked button (sender) instead of a label
        /// and a text box. Their offsets are in ℃ with the same ±9.9 bounds.
        /// </summary>
        private void btn1UnitA4Cal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", (ushort)426, 1E+1, Range2Str("-9.9~9.9", "℃"), -9.9, 9.9);
        }
        private void btn1UnitA5Cal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", (ushort)427, 1E+1, Range2Str("-9.9~9.9", "℃"), -9.9, 9.9);
        }
        /// <summary>
        /// A6 and A7 go back to the label-and-text-box form, in ℃, at registers 428 and 429.
        /// </summary>
        private void btn1UnitA6Cal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue("1호기-오일온도보정", txt1UnitA6Cal.Text, "℃", (ushort)428, 1E+1, Range2Str("-9.9~9.9", "℃"), -9.9, 9.9);
        }
        private void btn1UnitA7Cal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue("1호기-흡입온도보정", txt1UnitA7Cal.Text, "℃", (ushort)429, 1E+1, Range2Str("-9.9~9.9", "℃"), -9.9, 9.9);
        }
        /// <summary>
        /// A8 is a current offset in amps. It uses factor 1E+0 and whole-number bounds ±99, unlike
        /// the one-decimal ±9.9 entries before it.
        /// </summary>
        private void btn1UnitA8Cal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "A", (ushort)430, 1E+0, Range2Str("-99~99", "A"), -99, 99);
        }
        #endregion

        #region 2호기
        /// <summary>
        /// Unit 2 calibration starts at 431 = 423 + 8 and uses the txt2Unit text boxes.
        /// </summary>
        private void btn2UnitA1Cal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue("2호기-저압보정", txt2UnitA1Cal.Text, "bar", (ushort)431, 1E+1, Range2Str("-9.9~9.9", "bar"), -9.9, 9.9);

        }
        private void btn2UnitA2Cal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue("2호기-고압보정", txt2UnitA2Cal.Text, "bar", (ushort)432, 1E+1, Range2Str("-9.9~9.9", "bar"), -9.9, 9.9);

        }
        private void btn2UnitA3Cal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue("2호기-유압보정", txt2UnitA3Cal.Text, "bar", (ushort)433, 1E+1, Range2Str("-9.9~9.9", "bar"), -9.9, 9.9);
        }
        /// <summary>
        /// Register 434 = 431 + 3 for sensor A4; like unit 1 it passes sender.
        /// </summary>
        private void btn2UnitA4Cal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", (ushort)434, 1E+1, Range2Str("-9.9~9.9", "℃"), -9.9, 9.9);
        }
        private void btn2UnitA5Cal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", (ushort)435, 1E+1, Range2Str("-9.9~9.9", "℃"), -9.9, 9.9);
        }
        private void btn2UnitA6Cal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue("2호기-오일온도보정", txt2UnitA6Cal.Text, "℃", (ushort)436, 1E+1, Range2Str("-9.9~9.9", "℃"), -9.9, 9.9);
        }
        private void btn2UnitA7Cal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue("2호기-흡입온도보정", txt2UnitA7Cal.Text, "℃", (ushort)437, 1E+1, Range2Str("-9.9~9.9", "℃"), -9.9, 9.9);
        }
        /// <summary>
        /// Unit 2's A8 current offset is at 438 = 431 + 7, in whole amps.
        /// </summary>
        private void btn2UnitA8Cal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "A", (ushort)438, 1E+0, Range2Str("-99~99", "A"), -99, 99);
        }
        #endregion

        #region 3호기
        /// <summary>
        /// Unit 3 starts at 439 = 423 + 16. For example, A5 gives 439 + 4 = 443.
        /// </summary>
        private void btn3UnitA1Cal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue("3호기-저압보정", txt3UnitA1Cal.Text, "bar", (ushort)439, 1E+1, Range2Str("-9.9~9.9", "bar"), -9.9, 9.9);

        }
        private void btn3UnitA2Cal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue("3호기-고압보정", txt3UnitA2Cal.Text, "bar", (ushort)440, 1E+1, Range2Str("-9.9~9.9", "bar"), -9.9, 9.9);

        }
        private void btn3UnitA3Cal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue("3호기-유압보정", txt3UnitA3Cal.Text, "bar", (ushort)441, 1E+1, Range2Str("-9.9~9.9", "bar"), -9.9, 9.9);
        }
        private void btn3UnitA4Cal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", (ushort)442, 1E+1, Range2Str("-9.9~9.9", "℃"), -9.9, 9.9);
        }
        private void btn3UnitA5Cal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", (ushort)443, 1E+1, Range2Str("-9.9~9.9", "℃"), -9.9, 9.9);
        }
        private void btn3UnitA6Cal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue("3호기-오일온도보정", txt3UnitA6Cal.Text, "℃", (ushort)444, 1E+1, Range2Str("-9.9~9.9", "℃"), -9.9, 9.9);
        }
        private void btn3UnitA7Cal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue("3호기-흡입온도보정", txt3UnitA7Cal.Text, "℃", (ushort)445, 1E+1, Range2Str("-9.9~9.9", "℃"), -9.9, 9.9);
        }
        /// <summary>
        /// Unit 3's A8 is at 446, the last of its eight registers.
        /// </summary>
        private void btn3UnitA8Cal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "A", (ushort)446, 1E+0, Range2Str("-99~99", "A"), -99, 99);
        }
        #endregion

        #region 4호기
        /// <summary>
        /// Unit 4 takes 447–454 = 423 + 24 onward, with the same sensor order and bounds.
        /// </summary>
        private void btn4UnitA1Cal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue("4호기-저압보정", txt4UnitA1Cal.Text, "bar", (ushort)447, 1E+1, Range2Str("-9.9~9.9", "bar"), -9.9, 9.9);

        }
        private void btn4UnitA2Cal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue("4호기-고압보정", txt4UnitA2Cal.Text, "bar", (ushort)448, 1E+1, Range2Str("-9.9~9.9", "bar"), -9.9, 9.9);

        }
        private void btn4UnitA3Cal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue("4호기-유압보정", txt4UnitA3Cal.Text, "bar", (ushort)449, 1E+1, Range2Str("-9.9~9.9", "bar"), -9.9, 9.9);
        }
        private void btn4UnitA4Cal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", (ushort)450, 1E+1, Range2Str("-9.9~9.9", "℃"), -9.9, 9.9);
        }
        private void btn4UnitA5Cal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(sender, "℃", (ushort)451, 1E+1, Range2Str("-9.9~9.9", "℃"), -9.9, 9.9);
        }
        private void btn4UnitA6Cal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue("4호기-오일온도보정", txt4UnitA6Cal.Text, "℃", (ushort)452, 1E+1, Range2Str("-9.9~9.9", "℃"), -9.9, 9.9);
        }
        private void btn4UnitA7Cal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue("4호기-흡입온도보정", txt4UnitA7Cal.Text, "℃", (ushort)453, 1E+1, Range2Str("-9.9~9.9", "℃"), -9.9, 9.9);
        }
        private void btn4UnitA8Cal_Click(object sender, RoutedEventArgs e)
        {
            // 454 = 423 + 8 × 3 + 7, the last calibration register.
            ParameterSetupControllerValue(sender, "A", (ushort)454, 1E+0, Range2Str("-99~99", "A"), -99, 99);
        }
        #endregion

        #endregion

        #region 오일팬온도하한설정, 오일팬온도하한편차
        /// <summary>
        /// The sentinel form adds an "unused" choice whose raw value is -451. That is the -45.1
        /// lower bound with factor 10. The last argument is true when recent_data[257] (register
        /// 457 − 200) already holds -451.
        /// </summary>
        private void btnSetupOilFanTemp_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("oil_fan"), txtSetupOilFanTemp.Text, "℃", (ushort)457, 1E+1, Range2Str("-45.1~100.0", "℃"), -45.1, 100, true, -451, Res2Str("unused"), (controller.recent_data[257] == -451));
        }

        /// <summary>
        /// The deviation range is 0.1–9.9 ℃, strictly positive, and has no "unused" sentinel.
        /// </summary>
        private void btnSetupOilFanTempDev_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("oil_fan_dev"), txtSetupOilFanTempDev.Text, "℃", (ushort)458, 1E+1, Range2Str("0.1~9.9", "℃"), +0.1, 9.9);
        }

        #endregion

        #region OBCT가동설정, OBCT가동편차
        /// <summary>
        /// Same pattern as the oil fan setting: register 459 with sentinel -451, read back from
        /// recent_data[259].
        /// </summary>
        private void btnSetupOBCTTemp_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue("OBCT", txtSetupOBCTTemp.Text, "℃", (ushort)459, 1E+1, Range2Str("-45.1~100.0", "℃"), -45.1, 100, true, -451, Res2Str("unused"), (controller.recent_data[259] == -451));
        }
        /// <summary>
        /// Register 460 takes a positive deviation of 0.1–9.9 ℃ with no sentinel.
        /// </summary>
        private void btnSetupOBCTTempDev_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("obct_dev"), txtSetupOBCTTempDev.Text, "℃", (ushort)460, 1E+1, Range2Str("0.1~9.9", "℃"), +0.1, 9.9);
        }
        #endregion

        #region 1UNIT AOt설정
        #region 1UNIT AO1부가출력 설정 
        /// <summary>
        /// AO output source picker with choice 0 (localized control temperature), 1 LP and 2 HP.
        /// The current choice is read from recent_data[287] and written to register 487.
        /// </summary>
        private void btn1UnitAO1Out_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems items;
            items = new SetupWindows.ListValueItems();
            items.Add(0, Res2Str("control_temper"));
            items.Add(1, "LP");
            items.Add(2, "HP");

            SetupControllerListValue("1호기-AO1출력설정", controller.recent_data[287], (ushort)487, true, items);
        }
        /// <summary>
        /// AO2 of unit 1 uses register 488, read from recent_data[288]. Each unit takes two
        /// consecutive registers from 487, so unit n's AO1 is at 487 + 2 × (n − 1).
        /// </summary>
        private void btn1UnitAO2Out_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems items;
            items = new SetupWindows.ListValueItems();
            items.Add(0, Res2Str("control_temper"));
            items.Add(1, "LP");
            items.Add(2, "HP");

            SetupControllerListValue("1호기-AO2출력설정", controller.recent_data[288], (ushort)488, true, items);
        }
        #endregion

        #region 2UNIT AO1부가출력 설정 
        /// <summary>
        /// Unit 2's AO1 is at 487 + 2 = 489, read from recent_data[289].
        /// </summary>
        private void btn2UnitAO1Out_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems items;
            items = new SetupWindows.ListValueItems();
            items.Add(0, Res2Str("control_temper"));
            items.Add(1, "LP");
            items.Add(2, "HP");

            SetupControllerListValue("2호기-AO1출력설정", controller.recent_data[289], (ushort)489, true, items);
        }
        /// <summary>
        /// Unit 2's AO2 is at 490; the choice list is the same three entries.
        /// </summary>
        private void btn2UnitAO2Out_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems items;
            items = new SetupWindows.ListValueItems();
            items.Add(0, Res2Str("control_temper"));
            items.Add(1, "LP");
            items.Add(2, "HP");

            SetupControllerListValue("2호기-AO2출력설정", controller.recent_data[290], (ushort)490, true, items);
        }
        #endregion

        #region 3UNIT AO1부가출력 설정 
        /// <summary>
        /// Unit 3's AO1 is at 491 = 487 + 4.
        /// </summary>
        private void btn3UnitAO1Out_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems items;
            items = new SetupWindows.ListValueItems();
            items.Add(0, Res2Str("control_temper"));
            items.Add(1, "LP");
            items.Add(2, "HP");

            SetupControllerListValue("3호기-AO1출력설정", controller.recent_data[291], (ushort)491, true, items);
        }
        private void btn3UnitAO2Out_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems items;
            items = new SetupWindows.ListValueItems();
            items.Add(0, Res2Str("control_temper"));
            items.Add(1, "LP");
            items.Add(2, "HP");

            SetupControllerListValue("3호기-AO2출력설정", controller.recent_data[292], (ushort)492, true, items);
        }
        #endregion

        #region 4UNIT AO1부가출력 설정 
        /// <summary>
        /// Unit 4's AO pair is at 493/494, the last two of the range.
        /// </summary>
        private void btn4UnitAO1Out_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems items;
            items = new SetupWindows.ListValueItems();
            items.Add(0, Res2Str("control_temper"));
            items.Add(1, "LP");
            items.Add(2, "HP");

            SetupControllerListValue("4호기-AO1출력설정", controller.recent_data[293], (ushort)493, true, items);
        }
        private void btn4UnitAO2Out_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems items;
            items = new SetupWindows.ListValueItems();
            items.Add(0, Res2Str("control_temper"));
            items.Add(1, "LP");
            items.Add(2, "HP");

            SetupControllerListValue("4호기-AO2출력설정", controller.recent_data[294], (ushort)494, true, items);
        }
        #endregion
        #endregion

        #region 1~4unit AO1,AO2보정
        #region 1unit AO1,AO2보정
        /// <summary>
        /// AO offsets in percent take registers 495–502, two per unit in AO1/AO2 order. They use
        /// whole numbers from -10 to 10 with factor 1E+0.
        /// </summary>
        private void btn1unitAO1Cal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue("1호기-AO1보정", txtSetupAO1Cal.Text, "%", (ushort)495, 1E+0, Range2Str("-10~10", "%"), -10, 10);
        }

        private void btn1unitAO2Cal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue("1호기-AO2보정", txtSetupAO2Cal.Text, "%", (ushort)496, 1E+0, Range2Str("-10~10", "%"), -10, 10);

        }

        #endregion
        #region 2unit AO1,AO2보정
        /// <summary>
        /// Unit 2 reads the text boxes with suffix 2 and writes registers 497/498.
        /// </summary>
        private void btn2unitAO1Cal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue("2호기-AO1보정", txtSetupAO1Cal2.Text, "%", (ushort)497, 1E+0, Range2Str("-10~10", "%"), -10, 10);
        }

        private void btn2unitAO2Cal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue("2호기-AO2보정", txtSetupAO2Cal2.Text, "%", (ushort)498, 1E+0, Range2Str("-10~10", "%"), -10, 10);

        }

        #endregion
        #region 3unit AO1,AO2보정
        /// <summary>
        /// Unit 3 reads the boxes with suffix 3 and writes 499/500.
        /// </summary>
        private void btn3unitAO1Cal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue("3호기-AO1보정", txtSetupAO1Cal3.Text, "%", (ushort)499, 1E+0, Range2Str("-10~10", "%"), -10, 10);
        }

        private void btn3unitAO2Cal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue("3호기-AO2보정", txtSetupAO2Cal3.Text, "%", (ushort)500, 1E+0, Range2Str("-10~10", "%"), -10, 10);

        }

        #endregion
        #region 4unit AO1,AO2보정
        /// <summary>
        /// Unit 4 reads the boxes with suffix 4 and writes 501/502, the end of the AO offset block.
        /// </summary>
        private void btn4unitAO1Cal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue("4호기-AO1보정", txtSetupAO1Cal4.Text, "%", (ushort)501, 1E+0, Range2Str("-10~10", "%"), -10, 10);
        }

        private void btn4unitAO2Cal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue("4호기-AO2보정", txtSetupAO2Cal4.Text, "%", (ushort)502, 1E+0, Range2Str("-10~10", "%"), -10, 10);

        }

        #endregion
        #endregion

        #region DI16 설정
        /// <summary>
        /// DI16 role picker with two choices, 0 and 1. Like the A4/A5 calibration handlers it
        /// passes sender rather than a label. It reads recent_data[303] and writes register 503.
        /// </summary>
        private void btnDI16_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems items;
            items = new SetupWindows.ListValueItems();
            items.Add(0, "물흐름");
            items.Add(1, "과냉");

            SetupControllerListValue(sender, controller.recent_data[303], (ushort)503, true, items);

        }
        #endregion

        #region 기록온도상한설정, 기록온도하한설정, 기록압력하한설정, 기록압력상한설정
        /// <summary>
        /// Recorded temperature limits use registers 505/506, from -50 to 100 ℃ to one decimal
        /// place (factor 1E+1). Neither limit has an "unused" sentinel.
        /// </summary>
        private void btnSetupTempUpperLimit_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("record_temper_upper_limit"), txtSetupTempUpperLimit.Text, "℃", (ushort)505, 1E+1, Range2Str("-50.0~100.0", "℃"), -50, 100);
        }

        private void btnSetupTempLowerLimit_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("record_temper_lower_limit"), txtSetupTempLowerLimit.Text, "℃", (ushort)506, 1E+1, Range2Str("-50.0~100.0", "℃"), -50, 100);
        }
        /// <summary>
        /// Recorded pressure limits use registers 507/508, from -1.0 to 50.0 bar with factor 1E+1.
        /// </summary>
        private void btnSetupPressureLowerLimit_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("pressure_lower_limit"), txtSetupPressureLowerLimit.Text, "bar", (ushort)507, 1E+1, Range2Str("-1.0~50.0", "bar"), -1, 50);
        }

        private void btnSetupPressureUpperLimit_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("pressure_upper_limit"), txtSetupPressureUpperLimit.Text, "bar", (ushort)508, 1E+1, Range2Str("-1.0~50.0", "bar"), -1, 50);
        }
        #endregion

        #region 전류하한설정, 전류상한설정
        /// <summary>
        /// Registers 509/510 take the same -1 to 50 bounds and factor 1E+1 as the pressure limits
        /// above.
        /// </summary>
        private void btnSetupCurrentLowerLimit_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue("전류하한설정", txtSetupLowerCur.Text, "bar", (ushort)509, 1E+1, Range2Str("-1.0~50.0", "bar"), -1, 50);
        }

        private void btnSetupCurrentUpperLimit_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue("전류상한설정", txtSetupUpwerCur.Text, "bar", (ushort)510, 1E+1, Range2Str("-1.0~50.0", "bar"), -1, 50);
        }
        #endregion

        #region 고압경보설정
        /// <summary>
        /// The HP alarm sentinel is -11, one raw step below -1.0 × 10 = -10, the lowest value that
        /// can be entered. The current state is read from recent_data[311] for register 511.
        /// </summary>
        private void btnSetupWarnHP_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("hp_alarm"), txtSetupWarnHP.Text, "bar", (ushort)511, 1E+1, Range2Str("-1.0~50.0", "bar"), -1, 50, true, -11, Res2Str("unused"), controller.recent_data[311] == -11);
        }
        #endregion
        #region 차압경보설정, 차압경보시간
        /// <summary>
        /// The DP alarm uses register 415, read from recent_data[215]. Its sentinel 0 sits one raw
        /// step below the 0.1 × 10 = 1 minimum.
        /// </summary>
        private void btnSetupWarnDP_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("dp_alarm"), txtSetupWarnDP.Text, "bar", (ushort)415, 1E+1, Range2Str("0.1~10.0", "bar"), 0.1, 10, true, 0, Res2Str("unused"), controller.recent_data[215] == 0);
        }

        /// <summary>
        /// The DP alarm delay is whole seconds from 1 to 600, and the unit text goes through
        /// Res2Str("sec") in both the unit and the range label.
        /// </summary>
        private void btnSetupWarnDPDelay_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue(Res2Str("dp_alarm_time"), txtSetupWarnDPDelay.Text, Res2Str("sec"), (ushort)416, 1E+0, Range2Str("1~600", Res2Str("sec")), 1, 600);
        }
        #endregion

        #region 고온경보설정, 저온경보설정
        /// <summary>
        /// The high temperature alarm uses register 417 with sentinel -451, checked at
        /// recent_data[217]. The numeric bounds passed are -50 and 100.
        /// </summary>
        private void btnSetupWarnHighTemp_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_high_temper"), txtSetupWarnHighTemp.Text, "℃", (ushort)417, 1E+1, Range2Str("-45.0~100.0", "℃"), -50, 100, true, -451, Res2Str("unused"), controller.recent_data[217] == -451);
        }

        /// <summary>
        /// The low temperature alarm mirrors the high one at register 418 / recent_data[218] with
        /// the same sentinel and bounds.
        /// </summary>
        private void btnSetupWarnLowTemp_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("alarm_low_temper"), txtSetupWarnLowTemp.Text, "℃", (ushort)418, 1E+1, Range2Str("-45.0~100.0", "℃"), -50, 100, true, -451, Res2Str("unused"), controller.recent_data[218] == -451);
        }
        #endregion

        #region DI6 설정
        /// <summary>
        /// DI6 role picker with choices 0 OFS and 1 MPV. It reads recent_data[313] and writes
        /// register 513.
        /// </summary>
        private void btnSetupDI6_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems items;

            items = new SetupWindows.ListValueItems();
            items.Add(0, "OFS");
            items.Add(1, "MPV");

            SetupControllerListValue("DI6", controller.recent_data[313], (ushort)513, true, items);

        }
        #endregion

        #region 오일팬고온경보설정, 오일팬고온경보편차
        /// <summary>
        /// The "unused" choice writes 0, the raw value at index 314 that is shown as unused.
        /// </summary>
        private void btnSetupWarnOilHighTemper_Click(object sender, RoutedEventArgs e)
        {
            // The range label here is the literal "0~150.0℃" rather than a Range2Str result. The
            // sentinel 0 is equal to the lower bound 0.
            SetupControllerValue_SingleMatchedValue(sender, "℃", (ushort)514, 1E+1, "0~150.0℃", 0, 150, true, 0, Res2Str("unused"), controller.recent_data[314] == 0);
        }

        private void btnSetupWarnOilHighTemperDev_Click(object sender, RoutedEventArgs e)
        {
            // The oil fan high-temperature deviation uses register 515, bounds 0–20 ℃, and
            // sentinel 0, checked at recent_data[315].
            SetupControllerValue_SingleMatchedValue(sender, "℃", (ushort)515, 1E+1, "0~20.0℃", 0, 20, true, 0, Res2Str("unused"), controller.recent_data[315] == 0);
        }
        #endregion

        #region 저압경보설정, 저압경보시간, 저압경보편차
        /// <summary>
        /// The LP alarm sentinel -11 equals the -1.1 minimum times 10. The HP alarm's -11 lies
        /// below its minimum, but this one sits on the bound. The state is read from
        /// recent_data[317].
        /// </summary>
        private void btnSetupWarnLP_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue(Res2Str("lp_alarm"), txtSetupWarnLP.Text, "bar", (ushort)517, 1E+1, Range2Str("-1.1~10.0", "bar"), -1.1, 10, true, -11, Res2Str("unused"), controller.recent_data[317] == -11);
        }

        /// <summary>
        /// The LP alarm delay uses register 518 in whole seconds from 1 to 600 with no sentinel.
        /// </summary>
        private void btnSetupWarnLPtime_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue("저압경보시간", txtSetupWarnLPtime.Text, Res2Str("sec"), (ushort)518, 1E+0, Range2Str("1~600", Res2Str("sec")), 1, 600);
        }

        /// <summary>
        /// The LP alarm deviation uses register 519, bounds 0–5.0 bar, and sentinel 0, which equals
        /// the lower bound, checked at recent_data[319].
        /// </summary>
        private void btnSetupWarnLPDev_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue_SingleMatchedValue("저압경보편차", txtSetupWarnLPDev.Text, "bar", (ushort)519, 1E+1, Range2Str("0~5.0", "bar"), 0, 5, true, 0, Res2Str("unused"), controller.recent_data[319] == 0);
        }
        #endregion

        #region 1~4유닛used
        /// <summary>
        /// The UNIT2–UNIT4 enable flags share register 520 as bits 0x01, 0x02 and 0x04. Only the
        /// "used" label is localized, and the second label is passed as an empty string.
        /// </summary>
        private void btnUNIT2used_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 0x01;

            SettingParameterBitValue("UNIT2", (ushort)520, address, (ushort)getMaskValue(address), Res2Str("used"), "");

        }
        /// <summary>
        /// UNIT3 is bit 0x02 of register 520.
        /// </summary>
        private void btnUNIT3used_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 0x02;

            SettingParameterBitValue("UNIT3", (ushort)520, address, (ushort)getMaskValue(address), Res2Str("used"), "");
        }
        /// <summary>
        /// UNIT4 is bit 0x04 of register 520.
        /// </summary>
        private void btnUNIT4used_Click(object sender, RoutedEventArgs e)
        {
            ushort address = 0x04;

            SettingParameterBitValue("UNIT4", (ushort)520, address, (ushort)getMaskValue(address), Res2Str("used"), "");
        }
        #endregion

        #region UNIT교번설정, UNIT교번시간
        /// <summary>
        /// Unit rotation mode picker with choices 0 and 1. It reads recent_data[321] and writes
        /// register 521.
        /// </summary>
        private void btnSetupunitshift_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems items;

            items = new SetupWindows.ListValueItems();
            items.Add(0, "순차운전");
            items.Add(1, "적산교번");

            SetupControllerListValue("UNIT교번설정", controller.recent_data[321], (ushort)521, true, items);
        }

        /// <summary>
        /// This uses SetupControllerValue, not the Parameter form. The value is whole seconds from
        /// 1 to 250 at register 522. The unit argument is the literal "sec", while the range label
        /// uses Res2Str("sec").
        /// </summary>
        private void btnUNITdelay_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue("스텝기동지연", txtSetupUNITdelay.Text, "sec", (ushort)522, 1E+0, Range2Str("1~250", Res2Str("sec")), +1, 250);
        }
        #endregion

        #region 설정데이터모드, 통신에러카운트
        /// <summary>
        /// Setup data mode picker with choice 0 (basic) and 1 (engineer). It reads recent_data[323]
        /// and writes register 523.
        /// </summary>
        private void btnSetupdatamode_Click(object sender, RoutedEventArgs e)            
        {
            SetupWindows.ListValueItems items;

            items = new SetupWindows.ListValueItems();
            items.Add(0, "기본");
            items.Add(1, "엔지니어");

            SetupControllerListValue("설정데이터모드", controller.recent_data[323], (ushort)523, true, items);
        }

        /// <summary>
        /// The communication error count uses register 524 with whole-number bounds 10 to 20 and
        /// factor 1E+0, through the same SetupControllerValue form as the step delay.
        /// </summary>
        private void btnComunicationerror_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue("통신에러카운트", txtSetupErrorcount.Text, "sec", (ushort)524, 1E+0, Range2Str("10~20", Res2Str("sec")), +10, 20);
        }
        #endregion

        #region 센서표시설정
        /// <summary>
        /// Sensor display picker with choice 0 (individual) and 1 (UNIT1). It reads
        /// recent_data[325] and writes register 525.
        /// </summary>
        private void btnSensorDisplay_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems items;

            items = new SetupWindows.ListValueItems();
            items.Add(0, "개별표시");
            items.Add(1, "UNIT1");

            SetupControllerListValue("센서표시설정", controller.recent_data[325], (ushort)525, true, items);
        }
        #endregion

        #region 경보 감지
        /// <summary>
        /// Alarm detection picker with choice 0 (always) and 1 (while controlling). It reads
        /// recent_data[326] and writes register 526, the last register in this file.
        /// </summary>
        private void btnAlarmsensing_Click(object sender, RoutedEventArgs e)
        {
            SetupWindows.ListValueItems items;

            items = new SetupWindows.ListValueItems();
            items.Add(0, "상시");
            items.Add(1, "제어 시");

            SetupControllerListValue("경보 감지", controller.recent_data[326], (ushort)526, true, items);
        }
        #endregion
    }
}
