/*
 * Decodes a raw status frame from a brine chiller controller into the text blocks, warning and
 * output LEDs and animation of this detail view, and opens edit dialogs that write single settings
 * back. UpdateUI reads fixed byte offsets in the frame and turns each into scaled text. It also
 * stores the pressure-type byte in pressureType, which the LP click handlers use later to choose
 * their scale and range. The click handlers pass a label, the current text, a unit, a parameter
 * number, a scale factor and limits to base-class setup methods. Some of them also read the
 * current raw value from controller.recent_data. InitializeUI blanks the same controls, and a
 * cleared bit 0x01 of data[74] shows the remote-stop label.
 */
using Common;
using Facilities;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Util;
using XControls;
using XProtocol.SetupWindows;

namespace XProtocol.DetailView
{
    /// <summary>
    /// DV_SCBrineChillerStepV39.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class DV_SCBrineChillerStepV39 : BaseDetailView
    {
        /// <summary>
        /// Holds the last pressure-type byte (data[114]), and -1 until the first UpdateUI call.
        /// UpdateUI scales LP values by 0.01 when this is 0 and by 0.1 for any other value. The LP
        /// click handlers accept only 0 or 1 and otherwise show a message box instead of opening an
        /// editor.
        /// </summary>
        int pressureType = -1;

        /// <summary>
        /// Builds only the XAML tree and leaves controller unset. imgPower_MouseUp guards against
        /// that with a message box, while the other handlers read controller.recent_data directly
        /// and so expect a controller to be present.
        /// </summary>
        public DV_SCBrineChillerStepV39()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Stores the controller used by the click handlers and puts the given name into the header
        /// text block.
        /// </summary>
        public DV_SCBrineChillerStepV39(Controller ctrl, string controllerName)
        {
            InitializeComponent();

            controller = ctrl;
            UpdateTextBlock(this.txtDetailController, controllerName);
        }

        /// <summary>
        /// Expects a frame of at least 145 bytes, because the highest offset read is data[144]. A
        /// null or empty array returns at once and leaves every control showing its previous
        /// values. A shorter non-empty array throws IndexOutOfRangeException part way through,
        /// after some controls have already been updated.
        /// </summary>
        public override void UpdateUI(byte[] data)
        {
            if (data == null)
                return;
            if (data.Length == 0)
                return;

            // Reused buffer for every two-byte field. The byte at the higher offset goes into
            // element 0 and the lower offset into element 1. On a little-endian host BitConverter
            // then reads data[n-1] as the high byte, so the frame stores these fields big-endian.
            byte[] tmp_data = new byte[2];

            double tmpDoubleValue;
            string val;
            short tmpShortValue;
            ushort tmpUshortValue;

            // Must be read before the LP fields below, because their scaling depends on it, and it
            // is kept in the field for the click handlers.
            pressureType = data[114];

            // HP설정
            tmp_data[0] = data[6];
            tmp_data[1] = data[5];
            tmpUshortValue = BitConverter.ToUInt16(tmp_data, 0);
            // Unsigned with a 0.1 step, e.g. data[5]=0x01 and data[6]=0x2C give 0x012C = 300,
            // shown as "30Bar".
            tmpDoubleValue = tmpUshortValue * 0.1;
            val = tmpDoubleValue.ToString() + "Bar";
            UpdateTextBlock(txtSetupHP, val);

            // LP설정
            tmp_data[0] = data[8];
            tmp_data[1] = data[7];
            tmpShortValue = BitConverter.ToInt16(tmp_data, 0);
            // Signed so a vacuum setting can be shown. For example 0xFF9C = -100 shows -1 Bar at
            // the 0.01 scale when pressureType is 0, or -10 Bar at the 0.1 scale otherwise.
            tmpDoubleValue = pressureType == 0 ? tmpShortValue * 0.01 : tmpShortValue * 0.1;
            val = tmpDoubleValue.ToString() + "Bar";
            UpdateTextBlock(txtSetupLP, val);

            // HP경보설정
            tmp_data[0] = data[14];
            tmp_data[1] = data[13];
            tmpUshortValue = BitConverter.ToUInt16(tmp_data, 0);
            tmpDoubleValue = tmpUshortValue * 0.1;
            // A raw zero means the alarm is switched off and is shown as the "unused" resource
            // text instead of "0Bar". The LP alarm, discharge alarm and discharge control fields
            // below follow the same rule.
            if (tmpUshortValue == 0)
                val = Res2Str("unused");
            else
                val = tmpDoubleValue.ToString() + "Bar";
            UpdateTextBlock(txtSetupHPWarning, val);

            // LP경보설정
            tmp_data[0] = data[16];
            tmp_data[1] = data[15];
            tmpUshortValue = BitConverter.ToUInt16(tmp_data, 0);
            tmpDoubleValue = tmpUshortValue * 0.1;
            if (tmpUshortValue == 0)
                val = Res2Str("unused");
            else
                val = tmpDoubleValue.ToString() + "Bar";
            UpdateTextBlock(txtSetupLPWarning, val);

            // 운전 MODE 설정
            if (data[20] == 0)
                UpdateTextBlock(txtSetupDrive, "기본");
            else
                UpdateTextBlock(txtSetupDrive, Res2Str("auto"));

            // 운전 TYPE설정
            switch (data[22])
            {
                // Codes 0 to 5 match the list offered by btnSetupCompType_Click, so a saved value
                // shows under the same name. Any other byte is shown as "Unknown".
                case 0: 
                    val = "미쓰비시";
                    break;
                case 1: 
                    val = "히타치";
                    break;
                case 2: 
                    val = "REF";
                    break;
                case 3:
                    val = "롤텍";
                    break;
                case 4:
                    val = "푸쉥";
                    break;
                case 5:
                    val = "한벨";
                    break;
                default: 
                    val = "Unknown";
                    break;
            }
            UpdateTextBlock(txtSetupCompType, val);

            // 재기동
            val = data[26].ToString() + Res2Str("minute");
            // Single unsigned byte, so 0 to 255 minutes with no scaling, and the same for the
            // deadband seconds in data[28] below.
            UpdateTextBlock(txtSetupReDriveTime, val);

            // 데드밴드
            val = data[28].ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupDeltaDrive, val);

            // 스텝1시간
            tmp_data[0] = data[30];
            tmp_data[1] = data[29];
            tmpUshortValue = BitConverter.ToUInt16(tmp_data, 0);
            // Step times are plain unsigned seconds with no scale factor, 0 to 65535.
            val = tmpUshortValue.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupStep1Time, val);

            // 스텝2시간
            tmp_data[0] = data[32];
            tmp_data[1] = data[31];
            tmpUshortValue = BitConverter.ToUInt16(tmp_data, 0);
            val = tmpUshortValue.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupStep2Time, val);

            // 스텝3시간
            tmp_data[0] = data[34];
            tmp_data[1] = data[33];
            tmpUshortValue = BitConverter.ToUInt16(tmp_data, 0);
            val = tmpUshortValue.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupStep3Time, val);

            // LP보정
            sbyte tmp_sbyte = (sbyte)data[36];
            // The calibration offsets are one signed byte each in 0.1 steps, so 0xF6 = -10 gives
            // -1 Bar and the range is -12.8 to 12.7.
            tmpDoubleValue = tmp_sbyte * 0.1;
            val = tmpDoubleValue + "Bar";
            UpdateTextBlock(txtSetupLPCal, val);

            // HP보정
            tmp_sbyte = (sbyte)data[38];
            tmpDoubleValue = tmp_sbyte * 0.1;
            val = tmpDoubleValue + "Bar";
            UpdateTextBlock(txtSetupHPCal, val);

            // 토출온도보정
            tmp_sbyte = (sbyte)data[40];
            tmpDoubleValue = tmp_sbyte * 0.1;
            val = tmpDoubleValue + "℃";
            UpdateTextBlock(txtSetupDischargeGasCal, val);

            // 물유량통신에러
            tmp_data[0] = data[42];
            tmp_data[1] = data[41];
            tmpUshortValue = BitConverter.ToUInt16(tmp_data, 0);
            val = tmpUshortValue + Res2Str("sec");
            UpdateTextBlock(txtSetupAlarmTimeWaterFlow, val);

            // 오일경고레벨
            tmp_data[0] = data[44];
            tmp_data[1] = data[43];
            tmpUshortValue = BitConverter.ToUInt16(tmp_data, 0);
            val = tmpUshortValue.ToString() + Res2Str("sec");
            UpdateTextBlock(txtSetupOilWarningLevel, val);

            // LP경보횟수
            tmp_data[0] = data[46];
            tmp_data[1] = data[45];
            tmpUshortValue = BitConverter.ToUInt16(tmp_data, 0);
            // Zero means the count check is off. Otherwise the raw count is shown with the "번"
            // suffix, with no scaling.
            if (tmpUshortValue == 0)
                val = Res2Str("unused");
            else
                val = tmpUshortValue + "번";
            UpdateTextBlock(txtSetupLPWarningCount, val);

            // HP경보알람시간
            tmp_data[0] = data[48];
            tmp_data[1] = data[47];
            tmpUshortValue = BitConverter.ToUInt16(tmp_data, 0);
            val = tmpUshortValue + Res2Str("sec");
            UpdateTextBlock(txtSetupHPAlarm, val);

            // 차압경보알람
            tmp_data[0] = data[50];
            tmp_data[1] = data[49];
            tmpUshortValue = BitConverter.ToUInt16(tmp_data, 0);
            val = tmpUshortValue + Res2Str("sec");
            UpdateTextBlock(txtSetupAlarmTimePressure, val);

            // LP
            tmp_data[0] = data[76];
            tmp_data[1] = data[75];
            tmpShortValue = BitConverter.ToInt16(tmp_data, 0);
            // The live LP value uses the same pressure-type scale as the LP setting and is rounded
            // to two decimals. The same rounded number is passed to the animation as text under
            // the key "LP".
            tmpDoubleValue = pressureType == 0 ? Math.Round(tmpShortValue * 0.01, 2) : Math.Round(tmpShortValue * 0.1, 2);
            val = tmpDoubleValue + "";
            UpdateTextBlock(txtLP, val);
            UpdateAnimation(ani, "LP", tmpDoubleValue.ToString());

            // HP
            tmp_data[0] = data[78];
            tmp_data[1] = data[77];
            tmpShortValue = BitConverter.ToInt16(tmp_data, 0);
            // The live HP value is always in 0.1 steps, whatever pressureType is.
            tmpDoubleValue = Math.Round(tmpShortValue * 0.1, 2);
            val = tmpDoubleValue + "";
            UpdateTextBlock(txtHP, val);
            UpdateAnimation(ani, "HP", tmpDoubleValue.ToString());

            // 토출온도
            tmp_data[0] = data[80];
            tmp_data[1] = data[79];
            tmpShortValue = BitConverter.ToInt16(tmp_data, 0);
            // The discharge gas reading is neither rounded nor passed to the animation, unlike the
            // pressures and brine temperatures.
            tmpDoubleValue = tmpShortValue * 0.1;
            val = tmpDoubleValue + "";
            UpdateTextBlock(txtDischargeGas, val);

            // Step
            if (data[22] == 0) // Mitsubishi
            {
                // Only compressor type 0 takes this branch. Every other value of data[22],
                // including 2 to 5 and unknown codes, uses the else branch with the 75% third-step
                // labels. The third- and fourth-step labels are fixed text, not frame data.
                UpdateTextBlock(txtSetupLP3StepIn, "70%");
                UpdateTextBlock(txtSetupLP3StepOut, "70%");
                UpdateTextBlock(txtSetupLP4StepIn, "100%");
                UpdateTextBlock(txtSetupLP4StepOut, "100%");

                // Stage code in data[82]: 0 is waiting, 1 is starting, and 2 to 4 are the
                // 40/70/100% capacity steps. Any other code clears the text.
                switch (data[82])
                {
                    case 0:
                        UpdateTextBlock(txtStep, "대기중");
                        break;
                    case 1:
                        UpdateTextBlock(txtStep, "기동중");
                        break;
                    case 2:
                        UpdateTextBlock(txtStep, "40%");
                        break;
                    case 3:
                        UpdateTextBlock(txtStep, "70%");
                        break;
                    case 4:
                        UpdateTextBlock(txtStep, "100%");
                        break;
                    default:
                        UpdateTextBlock(txtStep, "");
                        break;
                }
            }
            else // Hitachi
            {
                UpdateTextBlock(txtSetupLP3StepIn, "75%");
                UpdateTextBlock(txtSetupLP3StepOut, "75%");
                UpdateTextBlock(txtSetupLP4StepIn, "100%");
                UpdateTextBlock(txtSetupLP4StepOut, "100%");

                // For non-zero compressor types, codes 1 to 4 map straight to 25/50/75/100% with
                // no separate starting stage, and 0 still means waiting.
                switch (data[82])
                {
                    case 0:
                        UpdateTextBlock(txtStep, "대기중");
                        break;
                    case 1:
                        UpdateTextBlock(txtStep, "25%");
                        break;
                    case 2:
                        UpdateTextBlock(txtStep, "50%");
                        break;
                    case 3:
                        UpdateTextBlock(txtStep, "75%");
                        break;
                    case 4:
                        UpdateTextBlock(txtStep, "100%");
                        break;
                    default:
                        UpdateTextBlock(txtStep, "");
                        break;
                }
            }

            // HP편차
            tmpDoubleValue = data[84] * 0.1;
            // One unsigned byte in 0.1 steps, so 0 to 25.5 Bar. The cold water deviation in
            // data[108] uses the same layout.
            val = tmpDoubleValue + "Bar";
            UpdateTextBlock(txtSetupHPDeviation, val);

            // LP 3스텝In 편차
            tmp_data[0] = data[86];
            tmp_data[1] = data[85];
            // The LP deviations are signed 16-bit values with the same pressure-type scale as the
            // LP setting. For example -999 shows -9.99 Bar when pressureType is 0, which matches
            // the -9.99 lower limit in the click handlers.
            tmpShortValue = BitConverter.ToInt16(tmp_data, 0);
            tmpDoubleValue = pressureType == 0 ? tmpShortValue * 0.01 : tmpShortValue * 0.1;
            val = tmpDoubleValue + "Bar";
            UpdateTextBlock(txtSetupLP3StepInDeviation, val);

            // LP 3스텝Out 편차
            tmp_data[0] = data[88];
            tmp_data[1] = data[87];
            tmpShortValue = BitConverter.ToInt16(tmp_data, 0);
            tmpDoubleValue = pressureType == 0 ? tmpShortValue * 0.01 : tmpShortValue * 0.1;
            val = tmpDoubleValue + "Bar";
            UpdateTextBlock(txtSetupLP3StepOutDeviation, val);

            // LP 4스텝In 편차
            tmp_data[0] = data[90];
            tmp_data[1] = data[89];
            tmpShortValue = BitConverter.ToInt16(tmp_data, 0);
            tmpDoubleValue = pressureType == 0 ? tmpShortValue * 0.01 : tmpShortValue * 0.1;
            val = tmpDoubleValue + "Bar";
            UpdateTextBlock(txtSetupLP4StepInDeviation, val);

            // LP 4스텝Out 편차
            tmp_data[0] = data[92];
            tmp_data[1] = data[91];
            tmpShortValue = BitConverter.ToInt16(tmp_data, 0);
            tmpDoubleValue = pressureType == 0 ? tmpShortValue * 0.01 : tmpShortValue * 0.1;
            val = tmpDoubleValue + "Bar";
            UpdateTextBlock(txtSetupLP4StepOutDeviation, val);

            // BrineIn보정
            tmp_sbyte = (sbyte)data[94];
            // Temperature calibrations use the same signed-byte, 0.1-step layout as the pressure
            // calibrations above.
            tmpDoubleValue = tmp_sbyte * 0.1;
            val = tmpDoubleValue + "℃";
            UpdateTextBlock(txtSetupBrineInCal, val);

            // BrineOut보정
            tmp_sbyte = (sbyte)data[96];
            tmpDoubleValue = tmp_sbyte * 0.1;
            val = tmpDoubleValue + "℃";
            UpdateTextBlock(txtSetupBrineOutCal, val);

            // 냉수OUT보정
            tmp_sbyte = (sbyte)data[98];
            tmpDoubleValue = tmp_sbyte * 0.1;
            val = tmpDoubleValue + "℃";
            UpdateTextBlock(txtSetupColdWaterOutTemperCal, val);

            // BrineIn
            tmp_data[0] = data[100];
            tmp_data[1] = data[99];
            tmpShortValue = BitConverter.ToInt16(tmp_data, 0);
            // Brine temperatures are signed 0.1-degree values, so a raw -155 gives -15.5. Each is
            // rounded to two decimals and passed to the animation under its own key.
            tmpDoubleValue = Math.Round(tmpShortValue * 0.1, 2);
            val = tmpDoubleValue + "";
            UpdateTextBlock(txtBrineIn, val);
            UpdateAnimation(ani, "BrineIn", tmpDoubleValue.ToString());

            // BrineOut
            tmp_data[0] = data[102];
            tmp_data[1] = data[101];
            tmpShortValue = BitConverter.ToInt16(tmp_data, 0);
            tmpDoubleValue = Math.Round(tmpShortValue * 0.1, 2);
            val = tmpDoubleValue + "";
            UpdateTextBlock(txtBrineOut, val);
            UpdateAnimation(ani, "BrineOut", tmpDoubleValue.ToString());

            // 냉수OUT온도
            tmp_data[0] = data[104];
            tmp_data[1] = data[103];
            tmpShortValue = BitConverter.ToInt16(tmp_data, 0);
            // Math.Round with no digit count rounds to a whole number, so unlike the other live
            // readings this one loses its tenths. For example a raw 123 shows "12", and 12.5
            // rounds to the even value 12.
            tmpDoubleValue = Math.Round(tmpShortValue * 0.1);
            val = tmpDoubleValue + "";
            UpdateTextBlock(txtColdWaterOutTemper, val);
            UpdateAnimation(ani, "ColdWaterOut", tmpDoubleValue.ToString());

            // 냉수OUT설정
            tmp_data[0] = data[106];
            tmp_data[1] = data[105];
            tmpShortValue = BitConverter.ToInt16(tmp_data, 0);
            tmpDoubleValue = tmpShortValue * 0.1;
            val = tmpDoubleValue + "℃";
            UpdateTextBlock(txtSetupColdWaterOutTemper, val);

            // 냉수OUT편차
            tmpDoubleValue = data[108] * 0.1;
            val = tmpDoubleValue + "℃";
            UpdateTextBlock(txtSetupColdWaterOutTemperDeviation, val);

            // 토출온도경보설정
            tmp_data[0] = data[110];
            tmp_data[1] = data[109];
            tmpUshortValue = BitConverter.ToUInt16(tmp_data, 0);
            tmpDoubleValue = tmpUshortValue * 0.1;
            if (tmpUshortValue == 0)
                val = Res2Str("unused");
            else
                val = tmpDoubleValue + "℃";
            UpdateTextBlock(txtSetupDischargeGasAlarmTemper, val);

            // 토출온도제어설정
            tmp_data[0] = data[112];
            tmp_data[1] = data[111];
            tmpUshortValue = BitConverter.ToUInt16(tmp_data, 0);
            // The raw discharge control value is kept because the injection display below depends
            // on it: a zero control temperature forces the injection line to "unused".
            var tmpUshortValue_TemperDischarge = tmpUshortValue;
            tmpDoubleValue = tmpUshortValue * 0.1;
            if (tmpUshortValue == 0)
                val = Res2Str("unused");
            else
                val = tmpDoubleValue + "℃";
            UpdateTextBlock(txtSetupDischargeGasControlTemper, val);

            // 순간 정전 복귀시간
            if (data[116] == 0)
                val = Res2Str("unused");
            else
                val = data[116] + Res2Str("sec");
            // One unsigned byte of seconds, where zero means off.
            UpdateTextBlock(txtSetupReturnPowerCut, val);

            // 인젝션 사용
            if (tmpUshortValue_TemperDischarge == 0)
                val = Res2Str("unused");
            else
            {
                // The injection flag in data[118] is only consulted when a discharge control
                // temperature is set.
                if (data[118] == 0)
                    val = Res2Str("unused");
                else
                    val = Res2Str("used");
            }
            UpdateTextBlock(txtSetupInjection, val);

            // 오일 누적
            if (data[124] == 0)
                val = Res2Str("unused");
            else
                val = Res2Str("used");
            UpdateTextBlock(txtSetupOilAccumUse, val);

            // 오일 누적시간
            tmp_data[0] = data[126];
            tmp_data[1] = data[125];
            tmpUshortValue = BitConverter.ToUInt16(tmp_data, 0);
            val = tmpUshortValue + Res2Str("sec");
            UpdateTextBlock(txtSetupOilAccumTime, val);

            // 마스터/슬레이브
            if (data[130] == 0)
                val = "마스터";
            else
                val = "슬레이브";
            // Zero selects master, and any non-zero byte shows slave.
            UpdateTextBlock(txtSetupMS, val);

            // 냉수입구온도
            if (data[132] == 0)
                val = Res2Str("unused");
            else
                val = Res2Str("used");
            UpdateTextBlock(txtSetupColdWaterInTemperUse, val);

            // 냉수Input
            tmp_data[0] = data[136];
            tmp_data[1] = data[135];
            tmpShortValue = BitConverter.ToInt16(tmp_data, 0);
            tmpDoubleValue = Math.Round(tmpShortValue * 0.1, 2);
            val = tmpDoubleValue + "";
            UpdateTextBlock(txtColdWaterInTemper, val);
            UpdateAnimation(ani, "ColdWaterIn", tmpDoubleValue.ToString());

            // Setup Brine Out with cooling sensing 
            tmp_data[0] = data[142];
            tmp_data[1] = data[141];
            tmpShortValue = BitConverter.ToInt16(tmp_data, 0);
            // A signed 0.1-degree setpoint, matching the -40 to 60 range that
            // btnSetupBrineOutOverCooling_Click allows. Its deviation in data[144] below is a
            // single unsigned byte.
            tmpDoubleValue = Math.Round(tmpShortValue * 0.1, 2);
            val = tmpDoubleValue + "℃";
            UpdateTextBlock(txtSetupBrineOutOverCooling, val);

            // Setup Brine Out Over cooling deviation 
            tmpDoubleValue = Math.Round(data[144] * 0.1, 2);
            val = tmpDoubleValue + "℃";
            UpdateTextBlock(txtSetupBrineOutOverCoolingDeviation, val);



            // RemoteStop 처리
            if ((data[74] & 0x01) == 0) // reverse logic
                ShowControl(txtRemoteStop, true);
            else
                ShowControl(txtRemoteStop, false);

            // 기타
            SetImagePowerButton(imgPower, data[64], 1);

            // 경보 LED 처리
            SetLEDForWarning(data[66], 0x01, imgWarnDischargeGas);
            // Each warning byte is a bit field tested with one mask per LED. data[66] uses 0x01 to
            // 0x20 and 0x80, data[65] only 0x01, data[68] all eight bits and data[67] 0x02 to
            // 0x80. For example data[66]=0x05 lights the discharge gas and oil accumulation LEDs.
            SetLEDForWarning(data[66], 0x02, imgWarnPump);
            SetLEDForWarning(data[66], 0x04, imgWarnOilAccum);
            SetLEDForWarning(data[66], 0x08, imgWarnBrineInSensor);
            SetLEDForWarning(data[66], 0x10, imgWarnBrineOutSensor);
            SetLEDForWarning(data[66], 0x20, imgWarnColdWaterOutSensor);
            SetLEDForWarning(data[66], 0x80, imgWarnColdWaterInSensor);

            // Only bit 0x01 of data[65] is read, for the brine-out overcooling warning.
            SetLEDForWarning(data[65], 0x01, imgWarnOverCoolingBrineOut);

            SetLEDForWarning(data[68], 0x01, imgWarnSetupHP);
            SetLEDForWarning(data[68], 0x02, imgWarnSetupLP);
            SetLEDForWarning(data[68], 0x04, imgWarnCondenser);
            SetLEDForWarning(data[68], 0x08, imgWarnWaterFlow);
            SetLEDForWarning(data[68], 0x10, imgWarnCompOverCurrent);
            SetLEDForWarning(data[68], 0x20, imgWarnDiffPressure);
            SetLEDForWarning(data[68], 0x40, imgWarnLPSensor);
            SetLEDForWarning(data[68], 0x80, imgWarnHPSensor);

            // Bit 0x01 of data[67] is not mapped to any LED here.
            SetLEDForWarning(data[67], 0x02, imgWarnControlSensor);
            SetLEDForWarning(data[67], 0x04, imgWarnDischargeGasSensor);
            SetLEDForWarning(data[67], 0x08, imgWarnRefrigerant);
            SetLEDForWarning(data[67], 0x10, imgWarnHPSwitch);
            SetLEDForWarning(data[67], 0x20, imgWarnOilLevel);
            SetLEDForWarning(data[67], 0x40, imgWarnReverse);
            SetLEDForWarning(data[67], 0x80, imgWarnDischargeHP);

            // 출력 LED 처리
            SetLEDForSystem(data[72], 0x01, imgOutputMCMain);
            // Output states share two bytes. data[72] holds the three contactors and SV1 to SV5 in
            // bits 0x01 to 0x80, and data[71] continues with SV6 in 0x01, the four condenser fans,
            // the pump and the liquid valve.
            SetLEDForSystem(data[72], 0x02, imgOutputMCY);
            SetLEDForSystem(data[72], 0x04, imgOutputMCC);

            SetLEDForSystem(data[72], 0x08, imgOutputSV1);
            SetLEDForSystem(data[72], 0x10, imgOutputSV2);
            SetLEDForSystem(data[72], 0x20, imgOutputSV3);
            SetLEDForSystem(data[72], 0x40, imgOutputSV4);
            SetLEDForSystem(data[72], 0x80, imgOutputSV5);
            SetLEDForSystem(data[71], 0x01, imgOutputSV6);

            SetLEDForSystem(data[71], 0x02, imgOutputCondenserFan1);
            SetLEDForSystem(data[71], 0x04, imgOutputCondenserFan2);
            SetLEDForSystem(data[71], 0x08, imgOutputCondenserFan3);
            SetLEDForSystem(data[71], 0x10, imgOutputCondenserFan4);

            SetLEDForSystem(data[71], 0x20, imgOutputPump);
            SetLEDForSystem(data[71], 0x40, imgOutputLiquidSV);

            // 애니메이션 처리
            if ((data[72] & 0x01) > 0)
            {
                // The compressor and both pipe animations follow bit 0x01 of data[72], the same
                // bit that drives the main contactor LED, so they start and stop together.
                UpdateAnimation(ani, "Compressor", true);
                UpdateAnimation(ani, "CondensingPipe", true);
                UpdateAnimation(ani, "BrinePipe", true);
            }
            else
            {
                UpdateAnimation(ani, "Compressor", false);
                UpdateAnimation(ani, "CondensingPipe", false);
                UpdateAnimation(ani, "BrinePipe", false);
            }

            // The solenoid valve animation runs when any of the SV1 to SV6 bits tested for the
            // LEDs above is set. This covers five bits of data[72] and bit 0x01 of data[71].
            if ((data[72] & 0x08) > 0
                || (data[72] & 0x10) > 0
                || (data[72] & 0x20) > 0
                || (data[72] & 0x40) > 0
                || (data[72] & 0x80) > 0
                || (data[71] & 0x01) > 0)
            {
                UpdateAnimation(ani, "SolenoidValve", true);
            }
            else
            {
                UpdateAnimation(ani, "SolenoidValve", false);
            }

        }

        private void btnSetupHP_Click(object sender, RoutedEventArgs e)
        {
            // The arguments are label, current text, unit, parameter number, scale factor, range
            // text and limits. The factor 10 is the inverse of the 0.1 multiplier UpdateUI applies
            // to this field, and the pattern holds for the other handlers, with 1 for unscaled
            // seconds and counts.
            SetupControllerValue("HP설정", txtSetupHP.Text, "Bar", 201, 10, "범위:0.0~30Bar", 0, 30);
        }

        private void btnSetupHPCal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue("HP보정", txtSetupHPCal.Text, "Bar", 217, 10, "범위:-9.9~9.9Bar", -9.9, 9.9);
        }

        private void btnSetupHPWarning_Click(object sender, RoutedEventArgs e)
        {
            // The extra arguments allow 0 as the single out-of-range value, labelled "unused", and
            // the flag reports whether the controller currently holds zero. Index 5 equals (14 −
            // 4) / 2, the same arithmetic that links every recent_data index in this class to the
            // byte UpdateUI reads for that setting.
            SetupControllerValue_SingleMatchedValue("HP경보설정", txtSetupHPWarning.Text, "Bar", 205, 10, "범위:0.1~30.0Bar", 0.1, 30.0, true, 0, Res2Str("unused"), controller.recent_data[5] == 0);
        }

        private void btnSetupHPAlarm_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue("HP알람", txtSetupHPAlarm.Text, Res2Str("sec"), 222, 1, "범위:0~360초", 0, 360);
        }

        private void btnSetupHPDeviation_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue("HP편차", txtSetupHPDeviation.Text, "Bar", 240, 10, "범위:0.1~10.0Bar", 0.1, 10.0);
        }

        private void btnSetupLP_Click(object sender, RoutedEventArgs e)
        {
            // The factor and limits follow the same pressure type that scaled the displayed value:
            // 100 for two decimals when pressureType is 0, and 10 when it is 1. Before any frame
            // arrives pressureType is -1, so only the message box is shown.
            if (pressureType == 0) // 하이델타
                SetupControllerValue("LP설정", txtSetupLP.Text, "Bar", 202, 100, "범위:-1.00~10.00Bar", -1, 10);
            else if (pressureType == 1) // 유니온
                SetupControllerValue("LP설정", txtSetupLP.Text, "Bar", 202, 10, "범위:-1.0~10.0Bar", -1, 10);
            else
                MessageBox.Show("압력설정 정보를 아직 획득하지 못했기 때문에 설정할 수 없습니다.", "알림", MessageBoxButton.OK, MessageBoxImage.Asterisk);
        }

        private void btnSetupLPWarning_Click(object sender, RoutedEventArgs e)
        {
            // Same single-zero handling as the HP alarm. recent_data[6] lines up with
            // data[15..16].
            SetupControllerValue_SingleMatchedValue(Res2Str("lp_alarm"), txtSetupLPWarning.Text, "Bar", 206, 10, "범위:0.1~30.0Bar", 0.1, 30.0, true, 0, Res2Str("unused"), controller.recent_data[6] == 0);
        }

        private void btnSetupLPCal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue("LP보정", txtSetupLPCal.Text, "Bar", 216, 10, "범위:-9.9~9.9Bar", -9.9, 9.9);
        }

        private void btnSetupLPWarningCount_Click(object sender, RoutedEventArgs e)
        {
            // Accepts 1 to 360 counts, or the single value 0 shown as "unused". recent_data[21]
            // lines up with data[45..46].
            SetupControllerValue_SingleMatchedValue("LP알람횟수", txtSetupLPWarningCount.Text, "번", 221, 1, "범위:1~360번", 1, 360, true, 0, Res2Str("unused"), controller.recent_data[21] == 0);
        }

        private void btnSetupLP3StepInDeviation_Click(object sender, RoutedEventArgs e)
        {
            // All four LP deviation handlers share this branch, differing only in label, text
            // block and parameter number 241 to 244.
            if (pressureType == 0) // 하이델타
                SetupControllerValue("LP 3스텝 In 편차", txtSetupLP3StepInDeviation.Text, "Bar", 241, 100, "범위:-9.99~10.00Bar", -9.99, 10);
            else if (pressureType == 1) // 유니온
                SetupControllerValue("LP 3스텝 In 편차", txtSetupLP3StepInDeviation.Text, "Bar", 241, 10, "범위:-9.9~10.0Bar", -9.9, 10);
            else
                MessageBox.Show("압력설정 정보를 아직 획득하지 못했기 때문에 설정할 수 없습니다.", "알림", MessageBoxButton.OK, MessageBoxImage.Asterisk);
        }

        private void btnSetupLP3StepOutDeviation_Click(object sender, RoutedEventArgs e)
        {
            if (pressureType == 0) // 하이델타
                SetupControllerValue("LP 3스텝 Out 편차", txtSetupLP3StepOutDeviation.Text, "Bar", 242, 100, "범위:-9.99~10.00Bar", -9.99, 10);
            else if (pressureType == 1) // 유니온
                SetupControllerValue("LP 3스텝 Out 편차", txtSetupLP3StepOutDeviation.Text, "Bar", 242, 10, "범위:-9.9~10.0Bar", -9.9, 10);
            else
                MessageBox.Show("압력설정 정보를 아직 획득하지 못했기 때문에 설정할 수 없습니다.", "알림", MessageBoxButton.OK, MessageBoxImage.Asterisk);
        }

        private void btnSetupLP4StepInDeviation_Click(object sender, RoutedEventArgs e)
        {
            if (pressureType == 0) // 하이델타
                SetupControllerValue("LP 4스텝 In 편차", txtSetupLP4StepInDeviation.Text, "Bar", 243, 100, "범위:-9.99~10.00Bar", -9.99, 10);
            else if (pressureType == 1) // 유니온
                SetupControllerValue("LP 4스텝 In 편차", txtSetupLP4StepInDeviation.Text, "Bar", 243, 10, "범위:-9.9~10.0Bar", -9.9, 10);
            else
                MessageBox.Show("압력설정 정보를 아직 획득하지 못했기 때문에 설정할 수 없습니다.", "알림", MessageBoxButton.OK, MessageBoxImage.Asterisk);
        }

        private void btnSetupLP4StepOutDeviation_Click(object sender, RoutedEventArgs e)
        {
            if (pressureType == 0) // 하이델타
                SetupControllerValue("LP 4스텝 Out 편차", txtSetupLP4StepOutDeviation.Text, "Bar", 244, 100, "범위:-9.99~10.00Bar", -9.99, 10);
            else if (pressureType == 1) // 유니온
                SetupControllerValue("LP 4스텝 Out 편차", txtSetupLP4StepOutDeviation.Text, "Bar", 244, 10, "범위:-9.9~10.0Bar", -9.9, 10);
            else
                MessageBox.Show("압력설정 정보를 아직 획득하지 못했기 때문에 설정할 수 없습니다.", "알림", MessageBoxButton.OK, MessageBoxImage.Asterisk);
        }

        private void btnSetupDischargeGasAlarmTemper_Click(object sender, RoutedEventArgs e)
        {
            // Range 0 to 150 with factor 10. UpdateUI shows a raw zero here as "unused", so that
            // text may be the current value passed in.
            ParameterSetupControllerValue("토출가스 경보온도", txtSetupDischargeGasAlarmTemper.Text, "℃", 253, 10, "범위:0.0~150℃", 0, 150);
        }

        private void btnSetupDischargeGasControlTemper_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue("토출가스 제어온도", txtSetupDischargeGasControlTemper.Text, "℃", 254, 10, "범위:0.0~150℃", 0, 150);
        }

        private void btnSetupDischargeGasCal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue("토출가스 온도보정", txtSetupDischargeGasCal.Text, "℃", 218, 10, "범위:-9.9~9.9℃", -9.9, 9.9);
        }

        private void btnSetupBrineInCal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue("Brine입구온도보정", txtSetupBrineInCal.Text, "℃", 245, 10, "범위:-9.9~9.9℃", -9.9, 9.9);
        }

        private void btnSetupBrineOutCal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue("Brine출구온도보정", txtSetupBrineOutCal.Text, "℃", 246, 10, "범위:-9.9~9.9℃", -9.9, 9.9);
        }

        private void btnSetupBrineOutOverCooling_Click(object sender, RoutedEventArgs e)
        {
            // Unlike the calibration handlers this one calls SetupControllerValue, and it allows
            // negative setpoints down to -40.
            SetupControllerValue("Brine출구과냉설정", txtSetupBrineOutOverCooling.Text, "℃", 269, 10, "범위:-40.0~60.0℃", -40, 60);
        }

        private void btnSetupBrineOutOverCoolingDeviation_Click(object sender, RoutedEventArgs e)
        {
            SetupControllerValue("Brine 출구 과냉편차", txtSetupBrineOutOverCoolingDeviation.Text, "℃", 270, 10, "범위:0.0~10.0℃", 0, 10);
        }

        private void btnSetupColdWaterOutTemper_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue("냉수 출구온도 설정", txtSetupColdWaterOutTemper.Text, "℃", 251, 10, "범위:-30.0~70.0℃", -30, 70);
        }

        private void btnSetupColdWaterOutTemperDeviation_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue("냉수 출구온도 편차", txtSetupColdWaterOutTemperDeviation.Text, "℃", 252, 10, "범위:0.1~10.0℃", 0.1, 10);
        }

        private void btnSetupColdWaterOutTemperCal_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue("냉수 출구온도 보정", txtSetupColdWaterOutTemperCal.Text, "℃", 247, 10, "범위:-9.9~9.9℃", -9.9, 9.9);
        }

        private void btnSetupColdWaterInTemperUse_Click(object sender, RoutedEventArgs e)
        {
            // Keys 0 and 1 match the zero / non-zero test UpdateUI uses for data[132].
            // recent_data[64] lines up with that byte.
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("used"));
            SetupControllerListValue("냉수입구온도", controller.recent_data[64], 264, true, items);
        }

        private void btnSetupOilAccumUse_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("used"));
            SetupControllerListValue("오일누적사용", controller.recent_data[60], 260, true, items);
        }

        private void btnSetupOilAccumTime_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue("오일누적시간", txtSetupOilAccumTime.Text, Res2Str("sec"), 261, 1, "범위:0~600초", 0, 600);
        }

        private void btnSetupOilWarningLevel_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue("오일경고레벨", txtSetupOilWarningLevel.Text, Res2Str("sec"), 220, 1, "범위:0~360초", 0, 360);
        }

        private void btnSetupAlarmTimeWaterFlow_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue("물흐름 알람시간", txtSetupAlarmTimeWaterFlow.Text, Res2Str("sec"), 219, 1, "범위:0~360초", 0, 360);
        }

        private void btnSetupAlarmTimePressure_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue("차압 알람시간", txtSetupAlarmTimePressure.Text, Res2Str("sec"), 223, 1, "범위:0~360초", 0, 360);
        }

        private void btnSetupDrive_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, "기본");
            items.Add(1, Res2Str("auto"));
            // Key 0 is the basic mode and 1 is automatic. The current value comes from
            // recent_data[8], which lines up with data[20].
            SetupControllerListValue(Res2Str("op_mode"), controller.recent_data[8], 208, true, items);
        }

        private void btnSetupCompType_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, "미쓰비시");
            items.Add(1, "히타치");
            items.Add(2, "REF");
            items.Add(3, "롤텍");
            items.Add(4, "푸쉥");
            items.Add(5, "한벨");

            // Same code list as the compressor-type switch in UpdateUI. The current value comes
            // from recent_data[9], which lines up with data[22].
            SetupControllerListValue("컴프종류", controller.recent_data[9], 209, true, items);
        }

        private void btnSetupReturnPowerCut_Click(object sender, RoutedEventArgs e)
        {
            // Accepts 1 to 250 seconds, or 0 shown as "unused". recent_data[56] lines up with the
            // single byte data[116].
            SetupControllerValue_SingleMatchedValue(Res2Str("outage_recovery"), txtSetupReturnPowerCut.Text, Res2Str("sec"), 256, 1, "범위:1~250초", 1, 250, true, 0, Res2Str("unused"), controller.recent_data[56] == 0);
        }

        private void btnSetupInjection_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, Res2Str("unused"));
            items.Add(1, Res2Str("used"));
            // recent_data[57] lines up with data[118]. The displayed value still reads "unused"
            // whenever the discharge control temperature is zero, whatever is chosen here.
            SetupControllerListValue("인젝션", controller.recent_data[57], 257, true, items);
        }

        private void btnSetupReDriveTime_Click(object sender, RoutedEventArgs e)
        {
            // Range 1 to 60 minutes with factor 1, matching the single unscaled byte decoded from
            // data[26].
            ParameterSetupControllerValue("재기동 시간", txtSetupReDriveTime.Text, Res2Str("minute"), 211, 1, "범위:1~60분", 1, 60);
        }

        private void btnSetupDeltaDrive_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue("델타운전", txtSetupDeltaDrive.Text, Res2Str("sec"), 212, 1, "범위:0~100초", 0, 100);
        }

        private void btnSetupStep1Time_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue("스텝1시간", txtSetupStep1Time.Text, Res2Str("sec"), 213, 1, "범위:0~300초", 0, 300);
        }

        private void btnSetupStep2Time_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue("스텝2시간", txtSetupStep2Time.Text, Res2Str("sec"), 214, 1, "범위:0~360초", 0, 360);
        }

        private void btnSetupStep3Time_Click(object sender, RoutedEventArgs e)
        {
            ParameterSetupControllerValue("스텝3시간", txtSetupStep3Time.Text, Res2Str("sec"), 215, 1, "범위:0~360초", 0, 360);
        }

        private void btnSetupMS_Click(object sender, RoutedEventArgs e)
        {
            ListValueItems items = new ListValueItems();
            items.Add(0, "마스터");
            items.Add(1, "슬레이브");
            // Key 0 is master and 1 is slave, read from recent_data[63], which lines up with
            // data[130].
            SetupControllerListValue("마스터/슬레이브", controller.recent_data[63], 263, true, items);
        }

        private void imgPower_MouseUp(object sender, MouseButtonEventArgs e)
        {
            // The only handler that checks for a missing controller before reading recent_data.
            if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), MessageBoxButton.OK, MessageBoxImage.Hand);
                return;
            }

            // The current power state comes from recent_data[30], which lines up with data[64],
            // the byte UpdateUI uses for the power image. Both calls use the same value 1 as their
            // last argument.
            SetupChangePowerValue(230, (ushort)controller.recent_data[30], 1);
        }

        /// <summary>
        /// Returns the view to a blank state without reading a frame. It stops the animation, turns
        /// off every LED, shows "-0.0" for live readings and clears setup texts. pressureType is
        /// left as it was.
        /// </summary>
        public override void InitializeUI()
        {
            RunAnimation(ani, false);

            // Mask 0 means no bit can match, so each warning LED is set to its off state.
            SetLEDForWarning(0, 0, imgWarnDischargeGas);
            SetLEDForWarning(0, 0, imgWarnPump);
            SetLEDForWarning(0, 0, imgWarnOilAccum);
            SetLEDForWarning(0, 0, imgWarnBrineInSensor);
            SetLEDForWarning(0, 0, imgWarnBrineOutSensor);
            SetLEDForWarning(0, 0, imgWarnColdWaterOutSensor);
            SetLEDForWarning(0, 0, imgWarnColdWaterInSensor);

            SetLEDForWarning(0, 0, imgWarnOverCoolingBrineOut);

            SetLEDForWarning(0, 0, imgWarnSetupHP);
            SetLEDForWarning(0, 0, imgWarnSetupLP);
            SetLEDForWarning(0, 0, imgWarnCondenser);
            SetLEDForWarning(0, 0, imgWarnWaterFlow);
            SetLEDForWarning(0, 0, imgWarnCompOverCurrent);
            SetLEDForWarning(0, 0, imgWarnDiffPressure);
            SetLEDForWarning(0, 0, imgWarnLPSensor);
            SetLEDForWarning(0, 0, imgWarnHPSensor);

            SetLEDForWarning(0, 0, imgWarnControlSensor);
            SetLEDForWarning(0, 0, imgWarnDischargeGasSensor);
            SetLEDForWarning(0, 0, imgWarnRefrigerant);
            SetLEDForWarning(0, 0, imgWarnHPSwitch);
            SetLEDForWarning(0, 0, imgWarnOilLevel);
            SetLEDForWarning(0, 0, imgWarnReverse);
            SetLEDForWarning(0, 0, imgWarnDischargeHP);

            // The output LEDs keep their real masks but get a value of 0, so every bit test fails
            // and each output shows off.
            SetLEDForSystem(0, 0x01, imgOutputMCMain);
            SetLEDForSystem(0, 0x02, imgOutputMCY);
            SetLEDForSystem(0, 0x04, imgOutputMCC);

            SetLEDForSystem(0, 0x08, imgOutputSV1);
            SetLEDForSystem(0, 0x10, imgOutputSV2);
            SetLEDForSystem(0, 0x20, imgOutputSV3);
            SetLEDForSystem(0, 0x40, imgOutputSV4);
            SetLEDForSystem(0, 0x80, imgOutputSV5);
            SetLEDForSystem(0, 0x01, imgOutputSV6);

            SetLEDForSystem(0, 0x02, imgOutputCondenserFan1);
            SetLEDForSystem(0, 0x04, imgOutputCondenserFan2);
            SetLEDForSystem(0, 0x08, imgOutputCondenserFan3);
            SetLEDForSystem(0, 0x10, imgOutputCondenserFan4);

            SetLEDForSystem(0, 0x20, imgOutputPump);
            SetLEDForSystem(0, 0x40, imgOutputLiquidSV);

            // Live readings get the "-0.0" placeholder, while setup values are emptied until the
            // next UpdateUI fills them.
            UpdateTextBlock(this.txtHP, "-0.0");
            UpdateTextBlock(this.txtSetupHP, "");
            UpdateTextBlock(this.txtSetupHPCal, "");
            UpdateTextBlock(this.txtSetupHPWarning, "");
            UpdateTextBlock(this.txtSetupHPAlarm, "");
            UpdateTextBlock(this.txtSetupHPDeviation, "");

            UpdateTextBlock(this.txtLP, "-0.0");
            UpdateTextBlock(this.txtSetupLP, "");
            UpdateTextBlock(this.txtSetupLPCal, "");
            UpdateTextBlock(this.txtSetupLPWarning, "");
            UpdateTextBlock(this.txtSetupLPWarningCount, "");

            UpdateTextBlock(this.txtSetupLP3StepIn, "");
            UpdateTextBlock(this.txtSetupLP3StepInDeviation, "");
            UpdateTextBlock(this.txtSetupLP3StepOut, "");
            UpdateTextBlock(this.txtSetupLP3StepOutDeviation, "");
            UpdateTextBlock(this.txtSetupLP4StepIn, "");
            UpdateTextBlock(this.txtSetupLP4StepInDeviation, "");
            UpdateTextBlock(this.txtSetupLP4StepOut, "");
            UpdateTextBlock(this.txtSetupLP4StepOutDeviation, "");

            UpdateTextBlock(this.txtDischargeGas, "-0.0");
            UpdateTextBlock(this.txtSetupDischargeGasAlarmTemper, "");
            UpdateTextBlock(this.txtSetupDischargeGasControlTemper, "");
            UpdateTextBlock(this.txtSetupDischargeGasCal, "");

            UpdateTextBlock(this.txtBrineIn, "-0.0");
            UpdateTextBlock(this.txtSetupBrineInCal, "");

            UpdateTextBlock(this.txtBrineOut, "-0.0");
            UpdateTextBlock(this.txtSetupBrineOutCal, "");

            UpdateTextBlock(this.txtSetupBrineOutOverCooling, "");
            UpdateTextBlock(this.txtSetupBrineOutOverCoolingDeviation, "");

            UpdateTextBlock(this.txtColdWaterOutTemper, "-0.0");
            UpdateTextBlock(this.txtSetupColdWaterOutTemper, "");
            UpdateTextBlock(this.txtSetupColdWaterOutTemperDeviation, "");
            UpdateTextBlock(this.txtSetupColdWaterOutTemperCal, "");

            UpdateTextBlock(this.txtColdWaterInTemper, "-0.0");
            UpdateTextBlock(this.txtSetupColdWaterInTemperUse, "");

            UpdateTextBlock(this.txtSetupOilAccumUse, "");
            UpdateTextBlock(this.txtSetupOilAccumTime, "");
            UpdateTextBlock(this.txtSetupOilWarningLevel, "");
            UpdateTextBlock(this.txtSetupAlarmTimeWaterFlow, "");
            UpdateTextBlock(this.txtSetupAlarmTimePressure, "");

            UpdateTextBlock(this.txtSetupDrive, "");
            UpdateTextBlock(this.txtSetupCompType, "");
            UpdateTextBlock(this.txtSetupReturnPowerCut, "");
            UpdateTextBlock(this.txtSetupInjection, "");
            UpdateTextBlock(this.txtSetupReDriveTime, "");
            UpdateTextBlock(this.txtSetupDeltaDrive, "");
            UpdateTextBlock(this.txtSetupStep1Time, "");
            UpdateTextBlock(this.txtSetupStep2Time, "");
            UpdateTextBlock(this.txtSetupStep3Time, "");
            UpdateTextBlock(this.txtSetupMS, "");
        }
    }
}
