/*
 * Connects the setup buttons of a three-unit cooler detail view to shared setup helpers elsewhere
 * in the class. Each click passes the helper a caption, the current value, a unit, a controller
 * register address, a scale factor and the allowed range. The current value comes either from a
 * text box or from controller.recent_data, whose index for these registers is always 200 below the
 * address written: address 440 reads recent_data[240] and address 370 reads recent_data[170].
 * Numeric registers use factor 10 where the range has one decimal place and 1 where it is whole,
 * list registers take a key-to-caption table, and two unit flags share one register as separate
 * bits. No handler keeps state of its own, so they can run in any order.
 */
using System.Windows;
using System.Windows.Controls;
using XProtocol.SetupWindows;

namespace XProtocol.DetailView
{
    public partial class DV_SCCoolerBitzer34cyclesMultiCyvitixV103 : BaseDetailView
    {
        // 각 유닛 보정 설정
        private void btn1UnitA2Cal_Click(object sender, System.Windows.RoutedEventArgs e) { ParameterSetupControllerValue("1호기-고압보정", txt1UnitA2Cal.Text, "bar", 379, 10, Range2Str("-9.9~9.9", "bar"), -9.9, 9.9); }
        /// <summary>
        /// Calibration offsets run in blocks of eight per unit, so unit n, slot Ak sits at 378 +
        /// 8(n−1) + (k−1): unit 1 A3 gives 378 + 0 + 2 = 380, and unit 3 A8 gives 378 + 16 + 7 =
        /// 401. Every offset shares the tenfold factor and the −9.9 to 9.9 window, so the raw
        /// register spans −99 to 99.
        /// </summary>
        private void btn1UnitA3Cal_Click(object sender, System.Windows.RoutedEventArgs e) { ParameterSetupControllerValue("1호기-유압보정", txt1UnitA3Cal.Text, "bar", 380, 10, Range2Str("-9.9~9.9", "bar"), -9.9, 9.9); }
        /// <summary>
        /// A4 and A5 pass the clicked button instead of a caption and a text box, so the caption
        /// and current text come from whatever that overload takes from the sender, not from this
        /// file.
        /// </summary>
        private void btn1UnitA4Cal_Click(object sender, System.Windows.RoutedEventArgs e) { ParameterSetupControllerValue(sender, "℃", 381, 10, Range2Str("-9.9~9.9", "℃"), -9.9, 9.9); }
        private void btn1UnitA5Cal_Click(object sender, System.Windows.RoutedEventArgs e) { ParameterSetupControllerValue(sender, "℃", 382, 10, Range2Str("-9.9~9.9", "℃"), -9.9, 9.9); }
        private void btn1UnitA6Cal_Click(object sender, System.Windows.RoutedEventArgs e) { ParameterSetupControllerValue("1호기-오일온도보정", txt1UnitA6Cal.Text, "℃", 383, 10, Range2Str("-9.9~9.9", "℃"), -9.9, 9.9); }
        private void btn1UnitA7Cal_Click(object sender, System.Windows.RoutedEventArgs e) { ParameterSetupControllerValue("1호기-흡입온도보정", txt1UnitA7Cal.Text, "bar", 384, 10, Range2Str("-9.9~9.9", "bar"), -9.9, 9.9); }
        /// <summary>
        /// The A8 offset is in amperes but keeps the same tenfold factor and window, and it also
        /// uses the sender overload.
        /// </summary>
        private void btn1UnitA8Cal_Click(object sender, System.Windows.RoutedEventArgs e) { ParameterSetupControllerValue(sender, "A", 385, 10, Range2Str("-9.9~9.9", "A"), -9.9, 9.9); }
        /// <summary>
        /// Unit 2 starts its block at 386, which is 378 + 8, and keeps the same slot order as unit
        /// 1.
        /// </summary>
        private void btn2UnitA1Cal_Click(object sender, System.Windows.RoutedEventArgs e) { ParameterSetupControllerValue("2호기-저압보정", txt2UnitA1Cal.Text, "bar", 386, 10, Range2Str("-9.9~9.9", "bar"), -9.9, 9.9); }
        private void btn2UnitA2Cal_Click(object sender, System.Windows.RoutedEventArgs e) { ParameterSetupControllerValue("2호기-고압보정", txt2UnitA2Cal.Text, "bar", 387, 10, Range2Str("-9.9~9.9", "bar"), -9.9, 9.9); }
        private void btn2UnitA3Cal_Click(object sender, System.Windows.RoutedEventArgs e) { ParameterSetupControllerValue("2호기-유압보정", txt2UnitA3Cal.Text, "bar", 388, 10, Range2Str("-9.9~9.9", "bar"), -9.9, 9.9); }
        private void btn2UnitA4Cal_Click(object sender, System.Windows.RoutedEventArgs e) { ParameterSetupControllerValue(sender, "℃", 389, 10, Range2Str("-9.9~9.9", "℃"), -9.9, 9.9); }
        private void btn2UnitA5Cal_Click(object sender, System.Windows.RoutedEventArgs e) { ParameterSetupControllerValue(sender, "℃", 390, 10, Range2Str("-9.9~9.9", "℃"), -9.9, 9.9); }
        private void btn2UnitA6Cal_Click(object sender, System.Windows.RoutedEventArgs e) { ParameterSetupControllerValue("2호기-오일온도보정", txt2UnitA6Cal.Text, "℃", 391, 10, Range2Str("-9.9~9.9", "℃"), -9.9, 9.9); }
        private void btn2UnitA7Cal_Click(object sender, System.Windows.RoutedEventArgs e) { ParameterSetupControllerValue("2호기-흡입온도보정", txt2UnitA7Cal.Text, "bar", 392, 10, Range2Str("-9.9~9.9", "bar"), -9.9, 9.9); }
        private void btn2UnitA8Cal_Click(object sender, System.Windows.RoutedEventArgs e) { ParameterSetupControllerValue(sender, "A", 393, 10, Range2Str("-9.9~9.9", "A"), -9.9, 9.9); }
        /// <summary>
        /// Unit 3 starts at 394, which is 378 + 16, so its A8 slot ends the calibration block at
        /// 401.
        /// </summary>
        private void btn3UnitA1Cal_Click(object sender, System.Windows.RoutedEventArgs e) { ParameterSetupControllerValue("3호기-저압보정", txt3UnitA1Cal.Text, "bar", 394, 10, Range2Str("-9.9~9.9", "bar"), -9.9, 9.9); }
        private void btn3UnitA2Cal_Click(object sender, System.Windows.RoutedEventArgs e) { ParameterSetupControllerValue("3호기-고압보정", txt3UnitA2Cal.Text, "bar", 395, 10, Range2Str("-9.9~9.9", "bar"), -9.9, 9.9); }
        private void btn3UnitA3Cal_Click(object sender, System.Windows.RoutedEventArgs e) { ParameterSetupControllerValue("3호기-유압보정", txt3UnitA3Cal.Text, "bar", 396, 10, Range2Str("-9.9~9.9", "bar"), -9.9, 9.9); }
        private void btn3UnitA4Cal_Click(object sender, System.Windows.RoutedEventArgs e) { ParameterSetupControllerValue(sender, "℃", 397, 10, Range2Str("-9.9~9.9", "℃"), -9.9, 9.9); }
        private void btn3UnitA5Cal_Click(object sender, System.Windows.RoutedEventArgs e) { ParameterSetupControllerValue(sender, "℃", 398, 10, Range2Str("-9.9~9.9", "℃"), -9.9, 9.9); }
        private void btn3UnitA6Cal_Click(object sender, System.Windows.RoutedEventArgs e) { ParameterSetupControllerValue("3호기-오일온도보정", txt3UnitA6Cal.Text, "℃", 399, 10, Range2Str("-9.9~9.9", "℃"), -9.9, 9.9); }
        private void btn3UnitA7Cal_Click(object sender, System.Windows.RoutedEventArgs e) { ParameterSetupControllerValue("3호기-흡입온도보정", txt3UnitA7Cal.Text, "bar", 400, 10, Range2Str("-9.9~9.9", "bar"), -9.9, 9.9); }
        private void btn3UnitA8Cal_Click(object sender, System.Windows.RoutedEventArgs e) { ParameterSetupControllerValue(sender, "A", 401, 10, Range2Str("-9.9~9.9", "A"), -9.9, 9.9); }

        /// <summary>
        /// Operating set points use SetupControllerValue rather than the parameter variant used for
        /// offsets, with the same argument order: caption, current text, unit, address, factor,
        /// range text, minimum and maximum. The basic low-pressure point accepts up to 35.0, while
        /// the stage-2 points that follow stop at 15.0.
        /// </summary>
        private void btnLPSbasics_Click(object sender, System.Windows.RoutedEventArgs e)
        { SetupControllerValue("기본-저압설정", txtLPSbasics.Text, "bar", 402, 10 /*10배*/, Range2Str("-1.0~35.0", "℃"), -1.0, 35.0); }
        private void btnLPDP_Click(object sender, System.Windows.RoutedEventArgs e)
        { SetupControllerValue("저압편차", txtLPDP.Text, "bar", 403, 10 /*10배*/, Range2Str("-1.0~15.0", "bar"), -1.0, 15.0); }
        /// <summary>
        /// Stage-2 points take consecutive addresses 404 to 409 in the order set, 50% run, 75%
        /// stop, 75% run, 100% stop, 100% run.
        /// </summary>
        private void btnLPS2_Click(object sender, System.Windows.RoutedEventArgs e)
        { SetupControllerValue("저압설정2", txtLPS2.Text, "bar", 404, 10 /*10배*/, Range2Str("-1.0~15.0", "bar"), -1.0, 15.0); }
        private void btn50RUN2_Click(object sender, System.Windows.RoutedEventArgs e)
        { SetupControllerValue("50%운전2", txt50RUN2.Text, "bar", 405, 10 /*10배*/, Range2Str("-1.0~15.0", "bar"), -1.0, 15.0); }
        private void btn75STOP2_Click(object sender, System.Windows.RoutedEventArgs e)
        { SetupControllerValue("75%정지2", txt75STOP2.Text, "bar", 406, 10 /*10배*/, Range2Str("-1.0~15.0", "bar"), -1.0, 15.0); }
        private void btn75RUN2_Click(object sender, System.Windows.RoutedEventArgs e)
        { SetupControllerValue("75%운전2", txt75RUN2.Text, "bar", 407, 10 /*10배*/, Range2Str("-1.0~15.0", "bar"), -1.0, 15.0); }
        private void btn100STOP2_Click(object sender, System.Windows.RoutedEventArgs e)
        { SetupControllerValue("100%정지2", txt100STOP2.Text, "bar", 408, 10 /*10배*/, Range2Str("-1.0~15.0", "bar"), -1.0, 15.0); }
        private void btn100RUN2_Click(object sender, System.Windows.RoutedEventArgs e)
        { SetupControllerValue("100%운전2", txt100RUN2.Text, "bar", 409, 10 /*10배*/, Range2Str("-1.0~15.0", "bar"), -1.0, 15.0); }

        /// <summary>
        /// The oil fan caption comes from the resource lookup Res2Str, not from a literal. Its
        /// deviation at 411 has a minimum of 0.1, so a deviation of zero is rejected.
        /// </summary>
        private void btnSetupOilFanTemp_Click(object sender, System.Windows.RoutedEventArgs e)
        { ParameterSetupControllerValue(Res2Str("oil_fan"), txtSetupOilFanTemp.Text, "℃", 410, 10 /*10배*/, Range2Str("-45.0~100.0", "℃"), -45.0, 100.0); }
        private void btnSetupOilFanTempDev_Click(object sender, System.Windows.RoutedEventArgs e)
        { ParameterSetupControllerValue(Res2Str("oil_fan_dev"), txtSetupOilFanTempDev.Text, "℃", 411, 10 /*10배*/, Range2Str("0.1~9.9", "℃"), 0.1, 9.9); }
        /// <summary>
        /// This caption is a literal, while its deviation at 413 takes its caption from resources.
        /// </summary>
        private void btnSetupOBCTTemp_Click(object sender, System.Windows.RoutedEventArgs e)
        { ParameterSetupControllerValue("OBCT", txtSetupOBCTTemp.Text, "℃", 412, 10 /*10배*/, Range2Str("-45.0~100.0", "℃"), -45.0, 100.0); }

        private void btnSetupOBCTTempDev_Click(object sender, System.Windows.RoutedEventArgs e)
        { ParameterSetupControllerValue(Res2Str("obct_dev"), txtSetupOBCTTempDev.Text, "℃", 413, 10 /*10배*/, Range2Str("0.1~9.9", "℃"), 0.1, 9.9); }

        /// <summary>
        /// Stage-3 points repeat the stage-2 order 30 addresses higher: 50% run moves from 405 to
        /// 435, and 100% run from 409 to 439.
        /// </summary>
        private void btnLPS3_Click(object sender, System.Windows.RoutedEventArgs e)
        { SetupControllerValue("저압설정3", txtLPS3.Text, "bar", 434, 10 /*10배*/, Range2Str("-1.0~15.0", "bar"), -1.0, 15.0); }
        private void btn50RUN3_Click(object sender, System.Windows.RoutedEventArgs e)
        { SetupControllerValue("50%운전3", txt50RUN3.Text, "bar", 435, 10 /*10배*/, Range2Str("-1.0~15.0", "bar"), -1.0, 15.0); }
        private void btn75STOP3_Click(object sender, System.Windows.RoutedEventArgs e)
        { SetupControllerValue("75%정지3", txt75STOP3.Text, "bar", 436, 10 /*10배*/, Range2Str("-1.0~15.0", "bar"), -1.0, 15.0); }
        private void btn75RUN3_Click(object sender, System.Windows.RoutedEventArgs e)
        { SetupControllerValue("75%운전3", txt75RUN3.Text, "bar", 437, 10 /*10배*/, Range2Str("-1.0~15.0", "bar"), -1.0, 15.0); }
        private void btn100STOP3_Click(object sender, System.Windows.RoutedEventArgs e)
        { SetupControllerValue("100%정지3", txt100STOP3.Text, "bar", 438, 10 /*10배*/, Range2Str("-1.0~15.0", "bar"), -1.0, 15.0); }
        private void btn100RUN3_Click(object sender, System.Windows.RoutedEventArgs e)
        { SetupControllerValue("100%운전3", txt100RUN3.Text, "bar", 439, 10 /*10배*/, Range2Str("-1.0~15.0", "bar"), -1.0, 15.0); }
        /// <summary>
        /// The list is rebuilt on every click, and its keys are the raw values exchanged with the
        /// controller, so picking "HP" means 2. The preselection comes from recent_data[240], the
        /// cached copy of register 440.
        /// </summary>
        private void btn1UnitAO1Out_Click(object sender, System.Windows.RoutedEventArgs e)
        { ListValueItems items = new ListValueItems(); items.Add(0, Res2Str("control_temper")); items.Add(1, "LP"); items.Add(2, "HP"); SetupControllerListValue("1호기-AO1출력설정", controller.recent_data[240], 440, true, items); }
        private void btn1UnitAO2Out_Click(object sender, System.Windows.RoutedEventArgs e)
        { ListValueItems items = new ListValueItems(); items.Add(0, Res2Str("control_temper")); items.Add(1, "LP"); items.Add(2, "HP"); SetupControllerListValue("1호기-AO2출력설정", controller.recent_data[241], 441, true, items); }
        /// <summary>
        /// Unit 2's analog outputs use 442 and 443, read back from recent_data[242] and [243].
        /// </summary>
        private void btn2UnitAO1Out_Click(object sender, System.Windows.RoutedEventArgs e)
        { ListValueItems items = new ListValueItems(); items.Add(0, Res2Str("control_temper")); items.Add(1, "LP"); items.Add(2, "HP"); SetupControllerListValue("2호기-AO1출력설정", controller.recent_data[242], 442, true, items); }
        private void btn2UnitAO2Out_Click(object sender, System.Windows.RoutedEventArgs e)
        { ListValueItems items = new ListValueItems(); items.Add(0, Res2Str("control_temper")); items.Add(1, "LP"); items.Add(2, "HP"); SetupControllerListValue("2호기-AO2출력설정", controller.recent_data[243], 443, true, items); }
        /// <summary>
        /// Unit 3's analog outputs use 444 and 445, read back from recent_data[244] and [245].
        /// </summary>
        private void btn3UnitAO1Out_Click(object sender, System.Windows.RoutedEventArgs e)
        { ListValueItems items = new ListValueItems(); items.Add(0, Res2Str("control_temper")); items.Add(1, "LP"); items.Add(2, "HP"); SetupControllerListValue("3호기-AO1출력설정", controller.recent_data[244], 444, true, items); }
        private void btn3UnitAO2Out_Click(object sender, System.Windows.RoutedEventArgs e)
        { ListValueItems items = new ListValueItems(); items.Add(0, Res2Str("control_temper")); items.Add(1, "LP"); items.Add(2, "HP"); SetupControllerListValue("3호기-AO2출력설정", controller.recent_data[245], 445, true, items); }

        /// <summary>
        /// Analog output calibration uses factor 1 and a whole-percent range of −10 to 10. Unit 1's
        /// text boxes have no suffix, while units 2 and 3 end in 2 and 3.
        /// </summary>
        private void btn1unitAO1Cal_Click(object sender, System.Windows.RoutedEventArgs e)
        { ParameterSetupControllerValue("1호기-AO1보정", txtSetupAO1Cal.Text, "%", 448, 1, Range2Str("-10~10", "%"), -10, 10); }
        private void btn1unitAO2Cal_Click(object sender, System.Windows.RoutedEventArgs e)
        { ParameterSetupControllerValue("1호기-AO2보정", txtSetupAO2Cal.Text, "%", 449, 1, Range2Str("-10~10", "%"), -10, 10); }
        private void btn2unitAO1Cal_Click(object sender, System.Windows.RoutedEventArgs e)
        { ParameterSetupControllerValue("2호기-AO1보정", txtSetupAO1Cal2.Text, "%", 450, 1, Range2Str("-10~10", "%"), -10, 10); }
        private void btn2unitAO2Cal_Click(object sender, System.Windows.RoutedEventArgs e)
        { ParameterSetupControllerValue("2호기-AO2보정", txtSetupAO2Cal2.Text, "%", 451, 1, Range2Str("-10~10", "%"), -10, 10); }
        private void btn3unitAO1Cal_Click(object sender, System.Windows.RoutedEventArgs e)
        { ParameterSetupControllerValue("3호기-AO1보정", txtSetupAO1Cal3.Text, "%", 452, 1, Range2Str("-10~10", "%"), -10, 10); }
        private void btn3unitAO2Cal_Click(object sender, System.Windows.RoutedEventArgs e)
        { ParameterSetupControllerValue("3호기-AO2보정", txtSetupAO2Cal3.Text, "%", 453, 1, Range2Str("-10~10", "%"), -10, 10); }
        /// <summary>
        /// Two-entry selection at 454, with keys 0 and 1 as the raw codes, preselected from
        /// recent_data[254].
        /// </summary>
        private void btnDI16_Click(object sender, RoutedEventArgs e)
        { ListValueItems lines = new ListValueItems(); lines.Add(0, "물흐름"); lines.Add(1, "과냉"); SetupControllerListValue(sender, controller.recent_data[254], 454, true, lines); }
        /// <summary>
        /// Keys 0 to 3 are the codes stored at 455, so inserting a refrigerant in the middle would
        /// renumber the entries after it and change what existing stored codes mean.
        /// </summary>
        private void btnRefrigerantSet_Click(object sender, RoutedEventArgs e)
        { ListValueItems lines = new ListValueItems(); lines.Add(0, "R-22"); lines.Add(1, "R-404A"); lines.Add(2, "R-448A"); lines.Add(3, "R-507C"); SetupControllerListValue(sender, controller.recent_data[255], 455, true, lines); }
        /// <summary>
        /// The record upper and lower limits, 456 and 457, share the −50.0 to 100.0 window. The
        /// integer −50 passed as minimum widens to −50.0.
        /// </summary>
        private void btnSetupTempUpperLimit_Click(object sender, RoutedEventArgs e)
        { ParameterSetupControllerValue(Res2Str("record_temper_upper_limit"), txtSetupTempUpperLimit.Text, "℃", 456, 10, Range2Str("-50.0~100.0", "℃"), -50, 100.0); }
        private void btnSetupTempLowerLimit_Click(object sender, RoutedEventArgs e)
        { ParameterSetupControllerValue(Res2Str("record_temper_lower_limit"), txtSetupTempLowerLimit.Text, "℃", 457, 10, Range2Str("-50.0~100.0", "℃"), -50, 100.0); }
        /// <summary>
        /// The pressure lower limit is 458 and the upper limit 459. Nothing in these handlers
        /// checks one against the other, so a lower limit above the upper limit is not caught here.
        /// </summary>
        private void btnSetupPressureLowerLimit_Click(object sender, RoutedEventArgs e)
        { ParameterSetupControllerValue(Res2Str("pressure_lower_limit"), txtSetupPressureLowerLimit.Text, "bar", 458, 10, Range2Str("-1.0~50.0", "bar"), -1, 50.0); }
        private void btnSetupPressureUpperLimit_Click(object sender, RoutedEventArgs e)
        { ParameterSetupControllerValue(Res2Str("pressure_upper_limit"), txtSetupPressureUpperLimit.Text, "bar", 459, 10, Range2Str("-1.0~50.0", "bar"), -1, 50.0); }
        /// <summary>
        /// The current lower and upper limits take 460 and 461, with the tenfold factor and a −1.0
        /// to 50.0 window.
        /// </summary>
        private void btnSetupCurrentLowerLimit_Click(object sender, RoutedEventArgs e)
        { ParameterSetupControllerValue("전류하한설정", txtSetupLowerCur.Text, "bar", 460, 10, Range2Str("-1.0~50.0", "bar"), -1, 50.0); }
        private void btnSetupCurrentUpperLimit_Click(object sender, RoutedEventArgs e)
        { ParameterSetupControllerValue("전류상한설정", txtSetupUpwerCur.Text, "bar", 461, 10, Range2Str("-1.0~50.0", "bar"), -1, 50.0); }
        /// <summary>
        /// The single-matched helper adds four arguments: a flag, a raw value with its own caption
        /// ("unused"), and whether the cached register already holds that raw value. Here raw 0 at
        /// 463 is the matched value, and the check reads recent_data[263].
        /// </summary>
        private void btnSetupStartAfterStop_Click(object sender, RoutedEventArgs e)
        { SetupControllerValue_SingleMatchedValue(Res2Str("stop_n_start_output"), txtSetupStopAfterStart.Text, Res2Str("sec"), 463, 1, Range2Str("0~360", Res2Str("sec")), 0, 360, true, 0, Res2Str("unused"), controller.recent_data[263] == 0); }
        /// <summary>
        /// With the tenfold factor, the matched raw −11 reads as −1.1, one step below this range's
        /// −1.0 minimum. The address, 462, is one below the stop-and-start handler's 463 even
        /// though that handler comes first.
        /// </summary>
        private void btnSetupWarnHP_Click(object sender, RoutedEventArgs e)
        { SetupControllerValue_SingleMatchedValue(Res2Str("hp_alarm"), txtSetupWarnHP.Text, "bar", 462, 10, Range2Str("-1.0~50.0", "bar"), -1, 50.0, true, -11, Res2Str("unused"), controller.recent_data[262] == -11); }
        /// <summary>
        /// Register 370 is read back from recent_data[170]. The range starts at 0.1, so the matched
        /// raw 0 lies below every value that can be entered.
        /// </summary>
        private void btnSetupWarnDP_Click(object sender, RoutedEventArgs e)
        { SetupControllerValue_SingleMatchedValue(Res2Str("dp_alarm"), txtSetupWarnDP.Text, "bar", 370, 10, Range2Str("0.1~10.0", "bar"), 0.1, 10, true, 0, Res2Str("unused"), controller.recent_data[170] == 0); }
        /// <summary>
        /// The alarm delay at 371 is in whole seconds, 1 to 600, and has no matched "unused" value.
        /// </summary>
        private void btnSetupWarnDPDelay_Click(object sender, RoutedEventArgs e)
        { ParameterSetupControllerValue(Res2Str("dp_alarm_time"), txtSetupWarnDPDelay.Text, Res2Str("sec"), 371, 1, Range2Str("1~600", Res2Str("sec")), 1, 600); }
        /// <summary>
        /// The matched raw −451 reads as −45.1 at factor 10, one step below the −45.0 minimum. The
        /// low-temperature alarm at 373 uses the same marker.
        /// </summary>
        private void btnSetupWarnHighTemp_Click(object sender, RoutedEventArgs e)
        { SetupControllerValue_SingleMatchedValue(Res2Str("alarm_high_temper"), txtSetupWarnHighTemp.Text, "℃", 372, 10, Range2Str("-45.0~100.0", "℃"), -45.0, 100.0, true, -451, Res2Str("unused"), controller.recent_data[172] == -451); }
        private void btnSetupWarnLowTemp_Click(object sender, RoutedEventArgs e)
        { SetupControllerValue_SingleMatchedValue(Res2Str("alarm_low_temper"), txtSetupWarnLowTemp.Text, "℃", 373, 10, Range2Str("-45.0~100.0", "℃"), -45.0, 100.0, true, -451, Res2Str("unused"), controller.recent_data[173] == -451); }
        /// <summary>
        /// DI6 is a two-entry list at 464, with keys 0 and 1, preselected from recent_data[264].
        /// </summary>
        private void btnSetupDI6_Click(object sender, RoutedEventArgs e)
        { ListValueItems lines = new ListValueItems(); lines.Add(0, "OFS"); lines.Add(1, "MPV"); SetupControllerListValue("DI6", controller.recent_data[264], 464, true, lines); }
        /// <summary>
        /// Raw 0 is written for "unused", the value the display and the handler read as unused.
        /// </summary>
        private void btnSetupWarnOilHighTemper_Click(object sender, RoutedEventArgs e)
        { SetupControllerValue_SingleMatchedValue(sender, "℃", 465, 10/*10배*/, "0~150.0℃", 0, 150.0, true, 0, Res2Str("unused"), controller.recent_data[265] == 0); }
        /// <summary>
        /// Like the oil high-temperature handler above, this one uses the sender overload and
        /// passes the range text as a literal with the unit already attached, instead of building
        /// it with Range2Str.
        /// </summary>
        private void btnSetupWarnOilHighTemperDev_Click(object sender, RoutedEventArgs e)
        { SetupControllerValue_SingleMatchedValue(sender, "℃", 466, 10/*10배*/, "0~20.0℃", 0, 20.0, true, 0, Res2Str("unused"), controller.recent_data[266] == 0); }

        /// <summary>
        /// Stop type at 467 has three codes: 0 for time, 1 for pressure and 2 for the combined
        /// option.
        /// </summary>
        private void btnSetupStopType_Click(object sender, RoutedEventArgs e)
        { ListValueItems lines = new ListValueItems(); lines.Add(0, Res2Str("time")); lines.Add(1, Res2Str("pressure")); lines.Add(2, Res2Str("time_press")); SetupControllerListValue(Res2Str("stop_type"), controller.recent_data[267], 467, true, lines); }
        /// <summary>
        /// The unused state is tested by comparing recent_data[268] with −11, the same matched raw
        /// value the high-pressure alarm uses.
        /// </summary>
        private void btnSetupWarnLP_Click(object sender, RoutedEventArgs e)
        { SetupControllerValue_SingleMatchedValue(Res2Str("lp_alarm"), txtSetupWarnLP.Text, "bar", 468, 10/*10배*/, Range2Str("-1.1~10.0", "bar"), -1.1, 10.0, true, -11, Res2Str("unused"), controller.recent_data[268] == -11); }
        /// <summary>
        /// The low-pressure alarm time at 469 uses factor 1 and whole seconds, 1 to 600, with no
        /// unused option.
        /// </summary>
        private void btnSetupWarnLPtime_Click(object sender, RoutedEventArgs e)
        { ParameterSetupControllerValue("저압경보시간", txtSetupWarnLPtime.Text, Res2Str("sec"), 469, 1, Range2Str("1~600", Res2Str("sec")), 1, 600); }
        /// <summary>
        /// The low-pressure alarm deviation at 470 treats raw 0 as unused and reads its current
        /// state from recent_data[270].
        /// </summary>
        private void btnSetupWarnLPDev_Click(object sender, RoutedEventArgs e)
        { SetupControllerValue_SingleMatchedValue("저압경보편차", txtSetupWarnLPDev.Text, "bar", 470, 10, Range2Str("0~5.0", "bar"), 0, 5.0, true, 0, Res2Str("unused"), controller.recent_data[270] == 0); }
        /// <summary>
        /// Both unit flags live in register 471 as separate bits, 0x1 for UNIT2 and 0x2 for UNIT3.
        /// Each handler passes only its own bit plus the mask getMaskValue derives from it, with
        /// captions for the set and cleared states.
        /// </summary>
        private void btnUNIT2used_Click(object sender, RoutedEventArgs e)
        { ushort val = 0x1; SettingParameterBitValue("UNIT2", 471, val, (ushort)getMaskValue(val), Res2Str("used"), Res2Str("unused")); }
        /// <summary>
        /// The same register as the UNIT2 flag, but with bit 0x2, so the two flags are told apart
        /// only by their bit.
        /// </summary>
        private void btnUNIT3used_Click(object sender, RoutedEventArgs e)
        { ushort val = 0x2; SettingParameterBitValue("UNIT3", 471, val, (ushort)getMaskValue(val), Res2Str("used"), Res2Str("unused")); }
        /// <summary>
        /// Alternation mode at 472: 0 is sequential operation and 1 is integral shift.
        /// </summary>
        private void btnUNITalter_Click(object sender, RoutedEventArgs e)
        { ListValueItems lines = new ListValueItems(); lines.Add(0, Res2Str("sequential_operation")); lines.Add(1, Res2Str("integral_shift")); SetupControllerListValue(Res2Str("UNITSetalternating"), controller.recent_data[272], 472, true, lines); }
        /// <summary>
        /// The unit delay at 473 is whole seconds, 1 to 250. The unit argument is the literal
        /// "sec", while the range text uses the resource string.
        /// </summary>
        private void btnUNITdelay_Click(object sender, RoutedEventArgs e)
        { SetupControllerValue("UNIT지연시간", txtSetupUNITdelay.Text, "sec", 473, 1, Range2Str("1~250", Res2Str("sec")), 1, 250); }
        /// <summary>
        /// Data mode at 474: key 0 is basic and key 1 is engineer, preselected from
        /// recent_data[274].
        /// </summary>
        private void btnSetupdatamode_Click(object sender, RoutedEventArgs e)
        { ListValueItems lines = new ListValueItems(); lines.Add(0, "기본"); lines.Add(1, "엔지니어"); SetupControllerListValue("설정데이터모드", controller.recent_data[274], 474, true, lines); }
        /// <summary>
        /// The communication error count at 475 uses factor 1 and accepts only 10 to 20.
        /// </summary>
        private void btnComunicationerror_Click(object sender, RoutedEventArgs e)
        { SetupControllerValue("통신에러카운트", txtSetupErrorcount.Text, "sec", 475, 1, Range2Str("10~20", Res2Str("sec")), 10, 20); }
    }
}
