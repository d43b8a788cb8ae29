/*
 * Code-behind for a detail view of one HVAC controller. It shows the controller's data through a
 * model taken from the XAML resources, and it turns each setup button into a dialog that writes
 * one register on the controller. Init looks up the model and gives it one handler per command
 * slot, grouped by setting category, and every slot shares the CanExecutedCommand check. Incoming
 * data arrives through UpdateUI and goes straight to the model. Most handlers read the current
 * value from controller.recent_data and pass it to setup helpers inherited from BaseDetailView,
 * along with a register address, a unit, a scale and the allowed range. The schedule handler fills
 * a separate window from the model and writes 22 registers once the window is confirmed, and the
 * animation event handlers reuse the fan and damper setups with the matching button as sender.
 */
using Common;
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using XProtocol.DetailView.Models;

namespace XProtocol.DetailView
{
    /// <summary>
    /// DV_HVAC_DDC478_Taltevia_ETech_DORTALIN_V140.xaml에 대한 상호 작용 논리
    /// </summary>
    public partial class DV_HVAC_DDC478_Taltevia_ETech_DORTALIN_V140 : BaseDetailView
    {
        /// <summary>
        /// Set once in Init from the resource named "model". UpdateUI, InitializeUI, the schedule
        /// handler and the OA opening handler all go through it, so Init must have run before any
        /// of them.
        /// </summary>
        DV_HVAC_DDC478_Taltevia_ETech_DORTALIN_V140Model model;

        /// <summary>
        /// Leaves controller unset, so Init skips copying the controller name, and Run shows the
        /// invalid-controller error instead of writing.
        /// </summary>
        public DV_HVAC_DDC478_Taltevia_ETech_DORTALIN_V140()
        {
            InitializeComponent();
            Init();
        }

        /// <summary>
        /// Builds the view for a specific controller, whose recent_data supplies the current values
        /// shown in the setup dialogs.
        /// </summary>
        public DV_HVAC_DDC478_Taltevia_ETech_DORTALIN_V140(Common.Controller ctrl)
        {
            InitializeComponent();
            // Must be assigned before Init, because Init reads controller to copy its name into
            // the model.
            controller = ctrl;
            Init();
        }

        private void Init()
        {
            // The model is declared as a XAML resource, so this lookup only works after
            // InitializeComponent has loaded the resources.
            model = Resources["model"] as DV_HVAC_DDC478_Taltevia_ETech_DORTALIN_V140Model;
            if (controller != null) model.ControllerName = controller.Name;

            // The Run command stands alone; every command below uses the same CanExecutedCommand
            // predicate.
            model.SetCmd_Run(Run, CanExecutedCommand);

            // Setpoint and deviation commands take slots 0 to 5; the first argument picks the slot
            // within the group, so it must stay in step with whatever the model binds to each
            // slot.
            model.SetCmdSetting(0, CmdSetting_Temp, CanExecutedCommand);
            model.SetCmdSetting(1, CmdSetting_Humi, CanExecutedCommand);
            model.SetCmdSetting(2, CmdSetting_CoolingDev, CanExecutedCommand);
            model.SetCmdSetting(3, CmdSetting_HeatingDev, CanExecutedCommand);
            model.SetCmdSetting(4, CmdSetting_HumiDev, CanExecutedCommand);
            model.SetCmdSetting(5, CmdSetting_DehumiDev, CanExecutedCommand);

            // Damper and fan commands take slots 0 to 6. Slot 4 is SA_A and slot 5 is SA_B, which
            // write registers 352 and 351 in that order.
            model.SetCmdDamperSetting(0, CmdDamperSetting_SF, CanExecutedCommand);
            model.SetCmdDamperSetting(1, CmdDamperSetting_RF, CanExecutedCommand);
            model.SetCmdDamperSetting(2, CmdDamperSetting_OA_HeatExchage, CanExecutedCommand);
            model.SetCmdDamperSetting(3, CmdDamperSetting_OA_Normal, CanExecutedCommand);
            model.SetCmdDamperSetting(4, CmdDamperSetting_SA_A, CanExecutedCommand);
            model.SetCmdDamperSetting(5, CmdDamperSetting_SA_B, CanExecutedCommand);
            model.SetCmdDamperSetting(6, CmdDamperSetting_RA, CanExecutedCommand);

            // Parameter commands take slots 0 to 8. Slot 8 opens the schedule window instead of a
            // single-value dialog.
            model.SetCmdParam(0, CmdParam_OutageRecovery, CanExecutedCommand);
            model.SetCmdParam(1, CmdParam_StopDelay, CanExecutedCommand);
            model.SetCmdParam(2, CmdParam_CoolingDelay, CanExecutedCommand);
            model.SetCmdParam(3, CmdParam_HeatingDelay, CanExecutedCommand);
            model.SetCmdParam(4, CmdParam_HumiDelay, CanExecutedCommand);
            model.SetCmdParam(5, CmdParam_PumpDown, CanExecutedCommand);
            model.SetCmdParam(6, CmdParam_DehumiStopTemp, CanExecutedCommand);
            model.SetCmdParam(7, CmdParam_DamperDelay, CanExecutedCommand);
            model.SetCmdParam(8, CmdParam_Schedule, CanExecutedCommand);

            // Operating-option commands take slots 0 to 10. Slots 4 to 6 all go through
            // SettingSwitching, with different data indices and addresses.
            model.SetCmdOS(0, CmdOS_CoolingStep, CanExecutedCommand);
            model.SetCmdOS(1, CmdOS_HeatingStep, CanExecutedCommand);
            model.SetCmdOS(2, CmdOS_HumiStep, CanExecutedCommand);
            model.SetCmdOS(3, CmdOS_FanRun, CanExecutedCommand);
            model.SetCmdOS(4, CmdOS_CoolingSwitching, CanExecutedCommand);
            model.SetCmdOS(5, CmdOS_HeatingSwitching, CanExecutedCommand);
            model.SetCmdOS(6, CmdOS_HumiSwitching, CanExecutedCommand);
            model.SetCmdOS(7, CmdOS_DehumiType, CanExecutedCommand);
            model.SetCmdOS(8, CmdOS_HumiOnCooling, CanExecutedCommand);
            model.SetCmdOS(9, CmdOS_Mode, CanExecutedCommand);
            model.SetCmdOS(10, CmdOS_ControlSensor, CanExecutedCommand);

            // Alarm commands take slots 0 to 12. Slots 0 to 8 are delays in seconds with 0 meaning
            // unused, and slots 9 to 12 are temperature or humidity limits with their own unused
            // markers.
            model.SetCmdAlarmSetting(0, CmdAlarmSetting_SF, CanExecutedCommand);
            model.SetCmdAlarmSetting(1, CmdAlarmSetting_RF, CanExecutedCommand);
            model.SetCmdAlarmSetting(2, CmdAlarmSetting_Comp, CanExecutedCommand);
            model.SetCmdAlarmSetting(3, CmdAlarmSetting_Heating, CanExecutedCommand);
            model.SetCmdAlarmSetting(4, CmdAlarmSetting_Humi, CanExecutedCommand);
            model.SetCmdAlarmSetting(5, CmdAlarmSetting_DP, CanExecutedCommand);
            model.SetCmdAlarmSetting(6, CmdAlarmSetting_HeatExchanger, CanExecutedCommand);
            model.SetCmdAlarmSetting(7, CmdAlarmSetting_Halon, CanExecutedCommand);
            model.SetCmdAlarmSetting(8, CmdAlarmSetting_Remote, CanExecutedCommand);
            model.SetCmdAlarmSetting(9, CmdAlarmSetting_LowTemp, CanExecutedCommand);
            model.SetCmdAlarmSetting(10, CmdAlarmSetting_HighTemp, CanExecutedCommand);
            model.SetCmdAlarmSetting(11, CmdAlarmSetting_LowHumi, CanExecutedCommand);
            model.SetCmdAlarmSetting(12, CmdAlarmSetting_HighHumi, CanExecutedCommand);

            // Recording limits take slots 0 to 7: control temperature and humidity first, then
            // surveillance temperature and humidity.
            model.SetCmdRecord(0, CmdRecord_ControlTempUpperLimit, CanExecutedCommand);
            model.SetCmdRecord(1, CmdRecord_ControlTempLowerLimit, CanExecutedCommand);
            model.SetCmdRecord(2, CmdRecord_ControlHumiUpperLimit, CanExecutedCommand);
            model.SetCmdRecord(3, CmdRecord_ControlHumiLowerLimit, CanExecutedCommand);
            model.SetCmdRecord(4, CmdRecord_SurveillanceTempUpperLimit, CanExecutedCommand);
            model.SetCmdRecord(5, CmdRecord_SurveillanceTempLowerLimit, CanExecutedCommand);
            model.SetCmdRecord(6, CmdRecord_SurveillanceHumiUpperLimit, CanExecutedCommand);
            model.SetCmdRecord(7, CmdRecord_SurveillanceHumiLowerLimit, CanExecutedCommand);

            // Sensor-use toggles take slots 0 to 5, and each is backed by SensorUse.
            model.SetCmdSensorUse(0, CmdSensorUse_OA, CanExecutedCommand);
            model.SetCmdSensorUse(1, CmdSensorUse_EA, CanExecutedCommand);
            model.SetCmdSensorUse(2, CmdSensorUse_Mix, CanExecutedCommand);
            model.SetCmdSensorUse(3, CmdSensorUse_SA, CanExecutedCommand);
            model.SetCmdSensorUse(4, CmdSensorUse_SurveillanceTemp, CanExecutedCommand);
            model.SetCmdSensorUse(5, CmdSensorUse_SurveillanceHumi, CanExecutedCommand);

            // Sensor calibration offsets take slots 0 to 11.
            model.SetCmdSensorCal(0, CmdSensorCal_Temp, CanExecutedCommand);
            model.SetCmdSensorCal(1, CmdSensorCal_Humi, CanExecutedCommand);
            model.SetCmdSensorCal(2, CmdSensorCal_OATemp, CanExecutedCommand);
            model.SetCmdSensorCal(3, CmdSensorCal_OAHumi, CanExecutedCommand);
            model.SetCmdSensorCal(4, CmdSensorCal_EATemp, CanExecutedCommand);
            model.SetCmdSensorCal(5, CmdSensorCal_EAHumi, CanExecutedCommand);
            model.SetCmdSensorCal(6, CmdSensorCal_MixTemp, CanExecutedCommand);
            model.SetCmdSensorCal(7, CmdSensorCal_MixHumi, CanExecutedCommand);
            model.SetCmdSensorCal(8, CmdSensorCal_SurveillanceTemp, CanExecutedCommand);
            model.SetCmdSensorCal(9, CmdSensorCal_SurveillanceHumi, CanExecutedCommand);
            model.SetCmdSensorCal(10, CmdSensorCal_SATemp, CanExecutedCommand);
            model.SetCmdSensorCal(11, CmdSensorCal_SAHumi, CanExecutedCommand);

            // Analog-output commands take slots 0 to 14. Slot 8 is a list choice, and the others
            // are numeric calibrations or limits.
            model.SetCmdAOSetting(0, CmdAOSetting_1Cal, CanExecutedCommand);
            model.SetCmdAOSetting(1, CmdAOSetting_2Cal, CanExecutedCommand);
            model.SetCmdAOSetting(2, CmdAOSetting_3Cal, CanExecutedCommand);
            model.SetCmdAOSetting(3, CmdAOSetting_4Cal, CanExecutedCommand);
            model.SetCmdAOSetting(4, CmdAOSetting_5Cal, CanExecutedCommand);
            model.SetCmdAOSetting(5, CmdAOSetting_6Cal, CanExecutedCommand);
            model.SetCmdAOSetting(6, CmdAOSetting_7Cal, CanExecutedCommand);
            model.SetCmdAOSetting(7, CmdAOSetting_8Cal, CanExecutedCommand);
            model.SetCmdAOSetting(8, CmdAOSetting_8, CanExecutedCommand);
            model.SetCmdAOSetting(9, CmdAOSetting_CoolingUpperLimit, CanExecutedCommand);
            model.SetCmdAOSetting(10, CmdAOSetting_HeatingUpperLimit, CanExecutedCommand);
            model.SetCmdAOSetting(11, CmdAOSetting_HumiUpperLimit, CanExecutedCommand);
            model.SetCmdAOSetting(12, CmdAOSetting_CoolingLowerLimit, CanExecutedCommand);
            model.SetCmdAOSetting(13, CmdAOSetting_HeatingLowerLimit, CanExecutedCommand);
            model.SetCmdAOSetting(14, CmdAOSetting_HumiLowerLimit, CanExecutedCommand);
        }

        /// <summary>
        /// Receives a raw data frame and hands it to the model, which derives the displayed values.
        /// </summary>
        public override void UpdateUI(byte[] data)
        {
            // A null or empty frame is ignored, so the model keeps showing the last values it
            // received.
            if (data == null) return;
            if (data.Length == 0) return;

            model.Update(data);
        }
        /// <summary>
        /// Resets the displayed state by delegating to the model's Init.
        /// </summary>
        public override void InitializeUI() { model.Init(); }

        private void Run(object sender)
        {
            // Without a controller there is no recent_data to read, so the user gets a localized
            // error and nothing is written.
            if (controller == null)
            {
                MessageBox.Show(Res2Str("control_invalid_controller"), Res2Str("error"), System.Windows.MessageBoxButton.OK, MessageBoxImage.Error);
                return;
            }

            // Writes register 248, passing the current value from recent_data[48] and a third
            // argument of 1.
            SetupChangePowerValue(248, (ushort)controller.recent_data[48], 1);
        }

        private void CmdSetting_Temp(object sender)
        {
			// Temperature setpoint at register 263, from -20.0 to 80.0 ℃. In this view the scale
			// 10.0 goes with one-decimal ranges and 1.0 with whole-number ranges.
			SetupControllerValue(sender, "℃", 263, 10.0, Range2Str("-20.0~80.0", "℃"), -20.0, 80.0);
		}

        private void CmdSetting_Humi(object sender)
        {
			// Humidity setpoint at register 264, from 0.0 to 100.0 %, at the same one-decimal
			// scale.
			SetupControllerValue(sender, "%", 264, 10.0, Range2Str("0.0~100.0", "%"), 0.0, 100.0);
		}

        private void CmdSetting_CoolingDev(object sender)
        {
			// The cooling, heating, humidifying and dehumidifying deviations share the range 0.1
			// to 9.9 and differ only in unit and register (265 to 268).
			SetupControllerValue(sender, "℃", 265, 10.0, Range2Str("0.1~9.9", "℃"), 0.1, 9.9);
		}

        private void CmdSetting_HeatingDev(object sender)
        {
			SetupControllerValue(sender, "℃", 266, 10.0, Range2Str("0.1~9.9", "℃"), 0.1, 9.9);
		}

        private void CmdSetting_HumiDev(object sender)
        {
			SetupControllerValue(sender, "%", 267, 10.0, Range2Str("0.1~9.9", "%"), 0.1, 9.9);
		}

        private void CmdSetting_DehumiDev(object sender)
        {
			SetupControllerValue(sender, "%", 268, 10.0, Range2Str("0.1~9.9", "%"), 0.1, 9.9);
		}

        private void CmdDamperSetting_SF(object sender)
        {
			// Supply fan setting at register 379, a whole percentage from 0 to 100.
			// HVAC_Animation3_OnSAAirBlower writes the same register.
			SetupControllerValue(sender, "%", 379, 1.0, Range2Str("0~100", "%"), 0.0, 100.0);
		}

        private void CmdDamperSetting_RF(object sender)
        {
			// Return fan setting at register 381, also reachable through
			// HVAC_Animation3_OnRAAirBlower.
			SetupControllerValue(sender, "%", 381, 1.0, Range2Str("0~100", "%"), 0.0, 100.0);
		}

        private void CmdDamperSetting_OA_HeatExchage(object sender)
        {
			// Outside-air damper for heat-exchange mode at register 349. The OA opening handler
			// picks this register or 350 from the current mode.
			SetupControllerValue(sender, "%", 349, 1.0, Range2Str("0~100", "%"), 0.0, 100.0);
		}

        private void CmdDamperSetting_OA_Normal(object sender)
        {
			// Outside-air damper for normal mode at register 350.
			SetupControllerValue(sender, "%", 350, 1.0, Range2Str("0~100", "%"), 0.0, 100.0);
		}

        private void CmdDamperSetting_SA_A(object sender)
        {
			// The SA_A command writes register 352 while SA_B writes 351, and the animation
			// handlers keep the same pairing.
			SetupControllerValue(sender, "%", 352, 1.0, Range2Str("0~100", "%"), 0.0, 100.0);
		}

        private void CmdDamperSetting_SA_B(object sender)
        {
			SetupControllerValue(sender, "%", 351, 1.0, Range2Str("0~100", "%"), 0.0, 100.0);
		}

        private void CmdDamperSetting_RA(object sender)
        {
			// Return-air damper at register 380, also reachable through
			// HVAC_Animation3_OnRAOpeningRate.
			SetupControllerValue(sender, "%", 380, 1.0, Range2Str("0~100", "%"), 0.0, 100.0);
		}

        private void CmdParam_OutageRecovery(object sender)
        {
            // Besides the 1 to 250 s range, this passes 0 as a special value labeled "unused",
            // plus whether the controller's current reading (recent_data[52]) already equals it.
            // The remaining delay parameters follow this pattern with their own register and
            // index.
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 252, 1, Range2Str("1~250", Res2Str("sec")), 1.0, 250.0, true, 0, Res2Str("unused"), controller.recent_data[52] == 0);
        }

        private void CmdParam_StopDelay(object sender)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 253, 1, Range2Str("1~250", Res2Str("sec")), 1.0, 250.0, true, 0, Res2Str("unused"), controller.recent_data[53] == 0);
        }

        private void CmdParam_CoolingDelay(object sender)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 254, 1, Range2Str("1~250", Res2Str("sec")), 1.0, 250.0, true, 0, Res2Str("unused"), controller.recent_data[54] == 0);
        }

        private void CmdParam_HeatingDelay(object sender)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 255, 1, Range2Str("1~250", Res2Str("sec")), 1.0, 250.0, true, 0, Res2Str("unused"), controller.recent_data[55] == 0);
        }

        private void CmdParam_HumiDelay(object sender)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 256, 1, Range2Str("1~250", Res2Str("sec")), 1.0, 250.0, true, 0, Res2Str("unused"), controller.recent_data[56] == 0);
        }

        private void CmdParam_PumpDown(object sender)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 257, 1, Range2Str("1~250", Res2Str("sec")), 1.0, 250.0, true, 0, Res2Str("unused"), controller.recent_data[57] == 0);
        }

        private void CmdParam_DehumiStopTemp(object sender)
        {
            // Dehumidify stop temperature is the one parameter at scale 10.0, with a range of 0.1
            // to 30.0 ℃ and 0 as its unused marker.
            SetupControllerValue_SingleMatchedValue(sender, "℃", 262, 10.0, Range2Str("0.1~30.0", "℃"), 0.1, 30.0, true, 0, Res2Str("unused"), controller.recent_data[62] == 0);
        }

        private void CmdParam_DamperDelay(object sender)
        {
            // Damper delay writes register 378 but checks recent_data[179] for the unused state.
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 378, 1, Range2Str("1~250", Res2Str("sec")), 1.0, 250.0, true, 0, Res2Str("unused"), controller.recent_data[179] == 0);
        }

        private void CmdOS_CoolingStep(object sender)
        {
			// Collects value/label pairs for a list dialog. The numbers added are the raw values
			// that get written.
			SetupWindows.ListValueItems wnd = new SetupWindows.ListValueItems();

            wnd.Add(0, Res2Str("unused"));
            wnd.Add(1, Res2Str("step1_3"));
            wnd.Add(2, Res2Str("step2_3"));
            
            // The current selection comes from recent_data[69] and the choice goes to register
            // 269; the true argument is passed to every list setup in this view.
            SetupControllerListValue(sender, controller.recent_data[69], 269, true, wnd);
		}

        private void CmdOS_HeatingStep(object sender)
        {
			SetupWindows.ListValueItems wnd = new SetupWindows.ListValueItems();
            /*
				0 : Unused
				1 : 1step / 5step
				2 : 2step / 5step
				3 : 3step / 5step
				4 : 4step / 5step
				5 : 5step / 5step
			 */

            wnd.Add(0, Res2Str("unused"));
            // Heating offers six choices (0 to 5) where cooling offers three, and labels come from
            // resource keys step1_3 to step5_3.
            wnd.Add(1, Res2Str("step1_3"));
            wnd.Add(2, Res2Str("step2_3"));
            wnd.Add(3, Res2Str("step3_3"));
            wnd.Add(4, Res2Str("step4_3"));
            wnd.Add(5, Res2Str("step5_3"));

            // The current heating step comes from recent_data[71] and the choice goes to register
            // 271.
            SetupControllerListValue(sender, controller.recent_data[71], 271, true, wnd);
		}

        private void CmdOS_HumiStep(object sender)
        {
			SetupWindows.ListValueItems wnd = new SetupWindows.ListValueItems();
            /*
				0 : 미사용
				1 : 가습1단계 사용
				2 : 가습2단계 사용
			 */

            wnd.Add(0, Res2Str("unused"));
            // Humidifier steps offer the same three choices as cooling.
            wnd.Add(1, Res2Str("step1_3"));
            wnd.Add(2, Res2Str("step2_3"));

            // The current humidifier step comes from recent_data[72] and the choice goes to
            // register 272.
            SetupControllerListValue(sender, controller.recent_data[72], 272, true, wnd);
		}

        private void CmdOS_FanRun(object sender)
        {
			SetupWindows.ListValueItems wnd = new SetupWindows.ListValueItems();
            /*
			 * 0 : 전체가동
			 * 1 : S/F 고장
			 * 2 : R/F 고장
			 */
            wnd.Add(0, Res2Str("using_all"));
            // The S/F and R/F labels are literal text, not resource strings, so they stay the same
            // in every language.
            wnd.Add(1, "S/F");
            wnd.Add(2, "R/F");

            // Fan mode reads recent_data[190] and writes register 390.
            SetupControllerListValue(sender, controller.recent_data[190], 390, true, wnd);
		}

        /// <summary>
        /// Shared two-choice dialog for the cooling, heating and humidifier switching modes; the
        /// caller supplies the recent_data index and the target register.
        /// </summary>
        void SettingSwitching(object sender, int index, ushort address)
        {
            SetupWindows.ListValueItems wnd = new SetupWindows.ListValueItems();
            /*
			 * 0 : 순차절체 (냉수->냉온수)
			 * 1 : 초기치복귀 (냉수->냉수/온수->온수) - 자동절절 1회제한
			 */
            wnd.Add(0, Res2Str("sequencial_switching"));
            // Value 0 selects sequential switching and value 1 selects the integral-shift mode,
            // shown with localized labels.
            wnd.Add(1, Res2Str("integral_shift"));

            SetupControllerListValue(sender, controller.recent_data[index], address, true, wnd);
        }

        private void CmdOS_CoolingSwitching(object sender)
        {
            // Cooling switching reads recent_data[143] and writes register 343; the heating and
            // humidifier versions use 144/344 and 145/345.
            SettingSwitching(sender, 143, 343);
		}

        private void CmdOS_HeatingSwitching(object sender)
        {
			SettingSwitching(sender, 144, 344);
		}

        private void CmdOS_HumiSwitching(object sender)
        {
			SettingSwitching(sender, 145, 345);
		}

        private void CmdOS_DehumiType(object sender)
        {
			SetupWindows.ListValueItems wnd = new SetupWindows.ListValueItems();
            /*
				0 : 미사용
				1 : 냉각-(환기)-제습
				2 : 온수-(환기)-제습
			 */

            wnd.Add(0, Res2Str("unused"));
            // Dehumidification modes are 0 (unused), 1 and 2.
            wnd.Add(1, Res2Str("cooling_defrost"));
            wnd.Add(2, Res2Str("heating_defrost"));

            // The current mode comes from recent_data[70] and the choice goes to register 270.
            SetupControllerListValue(sender, controller.recent_data[70], 270, true, wnd);
		}

        private void CmdOS_HumiOnCooling(object sender)
        {
			SetupWindows.ListValueItems wnd = new SetupWindows.ListValueItems();
            /*
				0 : 미사용
				1 : 사용
			 */

            wnd.Add(0, Res2Str("unused"));
            // Cooling-with-humidifier is a plain unused/used toggle.
            wnd.Add(1, Res2Str("used"));

            // The toggle reads recent_data[73] and writes register 273.
            SetupControllerListValue(sender, controller.recent_data[73], 273, true, wnd);
		}

        private void CmdOS_Mode(object sender)
        {
			SetupWindows.ListValueItems wnd = new SetupWindows.ListValueItems();
            /*
				0 : 일반
				1 : 열교환 On/Off
			 */

            wnd.Add(0, Res2Str("normal"));
            // HVAC_Animation3_OnOAOpeningRate compares model.OS_Mode with these same two resource
            // strings, so the labels decide which outside-air damper register that handler edits.
            wnd.Add(1, Res2Str("heat_exchange"));

            // Operating mode reads recent_data[141] and writes register 341.
            SetupControllerListValue(sender, controller.recent_data[141], 341, true, wnd);
		}

        private void CmdOS_ControlSensor(object sender)
        {
			SetupWindows.ListValueItems wnd = new SetupWindows.ListValueItems();
            /*
				0 : STH-CR5N
				1 : Analog
			 */

            wnd.Add(0, "STH-CR5N");
            // Both labels are literal: 0 selects the named sensor model and 1 the analog input.
            wnd.Add(1, "AI");

            // Control sensor type reads recent_data[177] and writes register 377.
            SetupControllerListValue(sender, controller.recent_data[177], 377, true, wnd);
		}

        private void CmdAlarmSetting_SF(object sender)
        {
            // Alarm delays use the same 1 to 250 s pattern as the parameters, with 0 as "unused".
            // Supply fan reads recent_data[98] and writes register 298.
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 298, 1, Range2Str("1~250", Res2Str("sec")), 1.0, 250.0, true, 0, Res2Str("unused"), controller.recent_data[98] == 0);
        }

        private void CmdAlarmSetting_RF(object sender)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 299, 1, Range2Str("1~250", Res2Str("sec")), 1.0, 250.0, true, 0, Res2Str("unused"), controller.recent_data[99] == 0);
        }

        private void CmdAlarmSetting_Comp(object sender)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 300, 1, Range2Str("1~250", Res2Str("sec")), 1.0, 250.0, true, 0, Res2Str("unused"), controller.recent_data[100] == 0);
        }

        private void CmdAlarmSetting_Heating(object sender)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 302, 1, Range2Str("1~250", Res2Str("sec")), 1.0, 250.0, true, 0, Res2Str("unused"), controller.recent_data[102] == 0);
        }

        private void CmdAlarmSetting_Humi(object sender)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 303, 1, Range2Str("1~250", Res2Str("sec")), 1.0, 250.0, true, 0, Res2Str("unused"), controller.recent_data[103] == 0);
        }

        private void CmdAlarmSetting_DP(object sender)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 304, 1, Range2Str("1~250", Res2Str("sec")), 1.0, 250.0, true, 0, Res2Str("unused"), controller.recent_data[104] == 0);
        }

        private void CmdAlarmSetting_HeatExchanger(object sender)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 305, 1, Range2Str("1~250", Res2Str("sec")), 1.0, 250.0, true, 0, Res2Str("unused"), controller.recent_data[105] == 0);
        }

        private void CmdAlarmSetting_Halon(object sender)
        {
            // Halon alarm delay at register 308, checked against recent_data[108].
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 308, 1, Range2Str("1~250", Res2Str("sec")), 1.0, 250.0, true, 0, Res2Str("unused"), controller.recent_data[108] == 0);
        }

        private void CmdAlarmSetting_Remote(object sender)
        {
            SetupControllerValue_SingleMatchedValue(sender, Res2Str("sec"), 309, 1, Range2Str("1~250", Res2Str("sec")), 1.0, 250.0, true, 0, Res2Str("unused"), controller.recent_data[109] == 0);
        }

        private void CmdAlarmSetting_LowTemp(object sender)
        {
            // The unused marker is -201. At scale 10 that reads as -20.1, one step below the -20.0
            // lower bound, so it cannot collide with a valid setting; the flag compares the raw
            // recent_data[59] with -201.
            SetupControllerValue_SingleMatchedValue(sender, "℃", 259, 10.0, Range2Str("-20.0~90.0", "℃"), -20.0, 90.0, true, -201, Res2Str("unused"), controller.recent_data[59] == -201);
        }

        private void CmdAlarmSetting_HighTemp(object sender)
        {
            // High temperature alarm uses the same -201 marker, with register 258 and
            // recent_data[58].
            SetupControllerValue_SingleMatchedValue(sender, "℃", 258, 10.0, Range2Str("-20.0~90.0", "℃"), -20.0, 90.0, true, -201, Res2Str("unused"), controller.recent_data[58] == -201);
        }

        private void CmdAlarmSetting_LowHumi(object sender)
        {
            // Humidity alarms use -1 as the marker. At scale 10 that is -0.1, just below 0.0.
            SetupControllerValue_SingleMatchedValue(sender, "%", 261, 10.0, Range2Str("0.0~100.0", "%"), 0.0, 100.0, true, -1, Res2Str("unused"), controller.recent_data[61] == -1);
        } 
		
        private void CmdAlarmSetting_HighHumi(object sender)
        {
            SetupControllerValue_SingleMatchedValue(sender, "%", 260, 10.0, Range2Str("0.0~100.0", "%"), 0.0, 100.0, true, -1, Res2Str("unused"), controller.recent_data[60] == -1);
        } 

        private void CmdRecord_ControlTempUpperLimit(object sender)
        {
            // Recording limits go through ParameterSetupControllerValue rather than
            // SetupControllerValue. The control temperature upper limit is at register 338, from
            // -50.0 to 100.0 ℃.
            ParameterSetupControllerValue(sender, "℃", 338, 10.0, Range2Str("-50.0~100.0", "℃"), -50.0, 100.0);
		}

        private void CmdRecord_ControlTempLowerLimit(object sender)
        {
            // Each lower limit sits one register below its upper limit: 337/338 and 339/340 for
            // control, and 369/370 and 371/372 for surveillance.
            ParameterSetupControllerValue(sender, "℃", 337, 10.0, Range2Str("-50.0~100.0", "℃"), -50.0, 100.0);
		}

        private void CmdRecord_ControlHumiUpperLimit(object sender)
        {
            ParameterSetupControllerValue(sender, "%", 340, 10.0, Range2Str("0.0~100.0", "%"), 0.0, 100.0);
		}

        private void CmdRecord_ControlHumiLowerLimit(object sender)
        {
            ParameterSetupControllerValue(sender, "%", 339, 10.0, Range2Str("0.0~100.0", "%"), 0.0, 100.0);
		}

        private void CmdRecord_SurveillanceTempUpperLimit(object sender)
        {
            ParameterSetupControllerValue(sender, "℃", 370, 10.0, Range2Str("-50.0~100.0", "℃"), -50.0, 100.0);
		}

        private void CmdRecord_SurveillanceTempLowerLimit(object sender)
        {
            ParameterSetupControllerValue(sender, "℃", 369, 10.0, Range2Str("-50.0~100.0", "℃"), -50.0, 100.0);
		}

        private void CmdRecord_SurveillanceHumiUpperLimit(object sender)
        {
            ParameterSetupControllerValue(sender, "%", 372, 10.0, Range2Str("0.0~100.0", "%"), 0.0, 100.0);
		}

        private void CmdRecord_SurveillanceHumiLowerLimit(object sender)
        {
            ParameterSetupControllerValue(sender, "%", 371, 10.0, Range2Str("0.0~100.0", "%"), 0.0, 100.0);
		}

        /// <summary>
        /// Shared unused/used toggle for the sensor-presence settings; the caller passes the
        /// recent_data index and the register.
        /// </summary>
        void SensorUse(object sender, int index, ushort address)
        {
            SetupWindows.ListValueItems wnd = new SetupWindows.ListValueItems();
            /*
				0 : Unused
				1 : Used
			 */

            wnd.Add(0, Res2Str("unused"));
            wnd.Add(1, Res2Str("used"));

            SetupControllerListValue(sender, controller.recent_data[index], address, true, wnd);
        }

        private void CmdSensorUse_OA(object sender)
        {
			// Outside-air sensor: recent_data[157], register 357. The exhaust, mix and
			// surveillance sensors follow in the 155 to 159 / 355 to 359 range.
			SensorUse(sender, 157, 357);
		}

        private void CmdSensorUse_EA(object sender)
        {
			SensorUse(sender, 158, 358);
		}

        private void CmdSensorUse_Mix(object sender)
        {
			SensorUse(sender, 159, 359);
		}

        private void CmdSensorUse_SA(object sender)
        {
			// The supply-air sensor lies outside that block, at recent_data[130] and register 330.
			SensorUse(sender, 130, 330);
		}

        private void CmdSensorUse_SurveillanceTemp(object sender)
        {
			SensorUse(sender, 155, 355);
		}

        private void CmdSensorUse_SurveillanceHumi(object sender)
        {
			SensorUse(sender, 156, 356);
		}

        private void CmdSensorCal_Temp(object sender)
        {
			// Calibration offsets allow -20.0 to 20.0 in the sensor's own unit, at one-decimal
			// scale; the main temperature offset is at register 316.
			ParameterSetupControllerValue(sender, "℃", 316, 10.0, Range2Str("-20.0~20.0", "℃"), -20.0, 20.0);
		}

        private void CmdSensorCal_Humi(object sender)
        {
			ParameterSetupControllerValue(sender, "%", 317, 10.0, Range2Str("-20.0~20.0", "%"), -20.0, 20.0);
		}

        private void CmdSensorCal_OATemp(object sender)
        {
			ParameterSetupControllerValue(sender, "℃", 360, 10.0, Range2Str("-20.0~20.0", "℃"), -20.0, 20.0);
		}

        private void CmdSensorCal_OAHumi(object sender)
        {
			ParameterSetupControllerValue(sender, "%", 361, 10.0, Range2Str("-20.0~20.0", "%"), -20.0, 20.0);
		}

        private void CmdSensorCal_EATemp(object sender)
        {
			ParameterSetupControllerValue(sender, "℃", 362, 10.0, Range2Str("-20.0~20.0", "℃"), -20.0, 20.0);
		}

        private void CmdSensorCal_EAHumi(object sender)
        {
			ParameterSetupControllerValue(sender, "%", 363, 10.0, Range2Str("-20.0~20.0", "%"), -20.0, 20.0);
		}

        private void CmdSensorCal_MixTemp(object sender)
        {
			ParameterSetupControllerValue(sender, "℃", 364, 10.0, Range2Str("-20.0~20.0", "℃"), -20.0, 20.0);
		}

        private void CmdSensorCal_MixHumi(object sender)
        {
			ParameterSetupControllerValue(sender, "%", 365, 10.0, Range2Str("-20.0~20.0", "%"), -20.0, 20.0);
		}

        private void CmdSensorCal_SurveillanceTemp(object sender)
        {
			ParameterSetupControllerValue(sender, "℃", 375, 10.0, Range2Str("-20.0~20.0", "℃"), -20.0, 20.0);
		}

        private void CmdSensorCal_SurveillanceHumi(object sender)
        {
			ParameterSetupControllerValue(sender, "%", 376, 10.0, Range2Str("-20.0~20.0", "%"), -20.0, 20.0);
		}

        private void CmdSensorCal_SATemp(object sender)
        {
			// Supply-air calibration is at registers 331 and 332, separate from the 360 to 365 and
			// 375/376 blocks used by the other sensors.
			ParameterSetupControllerValue(sender, "℃", 331, 10.0, Range2Str("-20.0~20.0", "℃"), -20.0, 20.0);
		}

        private void CmdSensorCal_SAHumi(object sender)
        {
			ParameterSetupControllerValue(sender, "%", 332, 10.0, Range2Str("-20.0~20.0", "%"), -20.0, 20.0);
		}

        private void CmdAOSetting_1Cal(object sender)
        {
			// Analog output calibrations are whole percentages from -20 to 20. Outputs 1 to 4 use
			// registers 333 to 336.
			ParameterSetupControllerValue(sender, "%", 333, 1.0, Range2Str("-20~20", "%"), -20.0, 20.0);
		}

        private void CmdAOSetting_2Cal(object sender)
        {
			ParameterSetupControllerValue(sender, "%", 334, 1.0, Range2Str("-20~20", "%"), -20.0, 20.0);
		}

        private void CmdAOSetting_3Cal(object sender)
        {
			ParameterSetupControllerValue(sender, "%", 335, 1.0, Range2Str("-20~20", "%"), -20.0, 20.0);
		}

        private void CmdAOSetting_4Cal(object sender)
        {
			ParameterSetupControllerValue(sender, "%", 336, 1.0, Range2Str("-20~20", "%"), -20.0, 20.0);
		}

        private void CmdAOSetting_5Cal(object sender)
        {
			// Outputs 5 to 8 continue at registers 384 to 387, not after 336.
			ParameterSetupControllerValue(sender, "%", 384, 1.0, Range2Str("-20~20", "%"), -20.0, 20.0);
		}

        private void CmdAOSetting_6Cal(object sender)
        {
			ParameterSetupControllerValue(sender, "%", 385, 1.0, Range2Str("-20~20", "%"), -20.0, 20.0);
		}

        private void CmdAOSetting_7Cal(object sender)
        {
			ParameterSetupControllerValue(sender, "%", 386, 1.0, Range2Str("-20~20", "%"), -20.0, 20.0);
		}

        private void CmdAOSetting_8Cal(object sender)
        {
			ParameterSetupControllerValue(sender, "%", 387, 1.0, Range2Str("-20~20", "%"), -20.0, 20.0);
		}

        private void CmdAOSetting_8(object sender)
        {
			// Output 8 can follow one of five proportional control sources, values 0 to 4.
			SetupWindows.ListValueItems wnd = new SetupWindows.ListValueItems();
            /*
				0 : 냉각밸브 비례제어
				1 : 온수밸브 비례제어
				2 : 가습밸브 비례제어
				3 : 온도 비례제어
				4 : 습도 비례제어
			 */

            wnd.Add(0, Res2Str("cooling_prop"));
            wnd.Add(1, Res2Str("heating_prop"));
            wnd.Add(2, Res2Str("humi_prop"));
            wnd.Add(3, Res2Str("temper_prop"));
            wnd.Add(4, Res2Str("humidity_prop"));

            // The current source comes from recent_data[183] and the choice goes to register 383.
            SetupControllerListValue(sender, controller.recent_data[183], 383, true, wnd);
		}

        private void CmdAOSetting_CoolingUpperLimit(object sender)
        {
			// Analog output upper limits sit at the odd registers 391, 393 and 395, and the
			// matching lower limits at 392, 394 and 396, all 0 to 100 %.
			ParameterSetupControllerValue(sender, "%", 391, 1.0, Range2Str("0~100", "%"), 0.0, 100.0);
		}

        private void CmdAOSetting_HeatingUpperLimit(object sender)
        {
			ParameterSetupControllerValue(sender, "%", 393, 1.0, Range2Str("0~100", "%"), 0.0, 100.0);
		}

        private void CmdAOSetting_HumiUpperLimit(object sender)
        {
			ParameterSetupControllerValue(sender, "%", 395, 1.0, Range2Str("0~100", "%"), 0.0, 100.0);
		}

        private void CmdAOSetting_CoolingLowerLimit(object sender)
        {
			ParameterSetupControllerValue(sender, "%", 392, 1.0, Range2Str("0~100", "%"), 0.0, 100.0);
		}

        private void CmdAOSetting_HeatingLowerLimit(object sender)
        {
			ParameterSetupControllerValue(sender, "%", 394, 1.0, Range2Str("0~100", "%"), 0.0, 100.0);
		}

        private void CmdAOSetting_HumiLowerLimit(object sender)
        {
			ParameterSetupControllerValue(sender, "%", 396, 1.0, Range2Str("0~100", "%"), 0.0, 100.0);
		}

        private void CmdParam_Schedule(object sender)
        {
            // The schedule window is filled from the model's decoded schedule rather than from
            // recent_data.
            var wnd = new SetupWindows.ScheduleWndForHVAC();

            // Checkboxes are only ever set to true here; a false flag leaves the window's default
            // state.
            if (model.Schedule_Use) wnd.chkUseSchedule.IsChecked = true;

            // Day arrays run 0 = Sunday to 6 = Saturday. The stored hour is used directly as the
            // combo SelectedIndex and the index is written back later, so the combo items must be
            // in value order.
            if (model.Schedule_DayUse[0]) wnd.chkSundayUse.IsChecked = true;
            wnd.cmbSundayStartTime.SelectedIndex = model.Schedule_StartHour[0];
            wnd.cmbSundayEndTime.SelectedIndex = model.Schedule_StopHour[0];

            if (model.Schedule_DayUse[1]) wnd.chkMondayUse.IsChecked = true;
            wnd.cmbMondayStartTime.SelectedIndex = model.Schedule_StartHour[1];
            wnd.cmbMondayEndTime.SelectedIndex = model.Schedule_StopHour[1];

            if (model.Schedule_DayUse[2]) wnd.chkTuesdayUse.IsChecked = true;
            wnd.cmbTuesdayStartTime.SelectedIndex = model.Schedule_StartHour[2];
            wnd.cmbTuesdayEndTime.SelectedIndex = model.Schedule_StopHour[2];

            if (model.Schedule_DayUse[3]) wnd.chkWednsdayUse.IsChecked = true;
            wnd.cmbWednsdayStartTime.SelectedIndex = model.Schedule_StartHour[3];
            wnd.cmbWednsdayEndTime.SelectedIndex = model.Schedule_StopHour[3];

            if (model.Schedule_DayUse[4]) wnd.chkThursdayUse.IsChecked = true;
            wnd.cmbThursdayStartTime.SelectedIndex = model.Schedule_StartHour[4];
            wnd.cmbThursdayEndTime.SelectedIndex = model.Schedule_StopHour[4];

            if (model.Schedule_DayUse[5]) wnd.chkFridayUse.IsChecked = true;
            wnd.cmbFridayStartTime.SelectedIndex = model.Schedule_StartHour[5];
            wnd.cmbFridayEndTime.SelectedIndex = model.Schedule_StopHour[5];

            if (model.Schedule_DayUse[6]) wnd.chkSaturdayUse.IsChecked = true;
            wnd.cmbSaturdayStartTime.SelectedIndex = model.Schedule_StartHour[6];
            wnd.cmbSaturdayEndTime.SelectedIndex = model.Schedule_StopHour[6];

            // Only a confirmed dialog writes anything; cancelling leaves the controller unchanged.
            if((bool)wnd.ShowDialog())
            {
                // The running check happens after the user edits, and if it fails, every edit in
                // the window is discarded.
                if(controller.IsRunning)
                {
                    MessageBox.Show(Res2Str("cant_change_on_running"));
                    return;
                }

                ushort value = 0;

                // Register 362 holds the overall schedule enable flag, 1 or 0.
                SetValueForController(362, wnd.chkUseSchedule.IsChecked.Value ? 1 : 0);

                // Start hours go to registers 271 to 277, Sunday to Saturday. For example, a
                // Sunday start at combo index 8 writes 8 to register 271.
                value = (ushort)wnd.cmbSundayStartTime.SelectedIndex;
                SetValueForController(271, value);
                value = (ushort)wnd.cmbMondayStartTime.SelectedIndex;
                SetValueForController(272, value);
                value = (ushort)wnd.cmbTuesdayStartTime.SelectedIndex;
                SetValueForController(273, value);
                value = (ushort)wnd.cmbWednsdayStartTime.SelectedIndex;
                SetValueForController(274, value);
                value = (ushort)wnd.cmbThursdayStartTime.SelectedIndex;
                SetValueForController(275, value);
                value = (ushort)wnd.cmbFridayStartTime.SelectedIndex;
                SetValueForController(276, value);
                value = (ushort)wnd.cmbSaturdayStartTime.SelectedIndex;
                SetValueForController(277, value);

                // End hours go to registers 278 to 284 in the same day order.
                value = (ushort)wnd.cmbSundayEndTime.SelectedIndex;
                SetValueForController(278, value);
                value = (ushort)wnd.cmbMondayEndTime.SelectedIndex;
                SetValueForController(279, value);
                value = (ushort)wnd.cmbTuesdayEndTime.SelectedIndex;
                SetValueForController(280, value);
                value = (ushort)wnd.cmbWednsdayEndTime.SelectedIndex;
                SetValueForController(281, value);
                value = (ushort)wnd.cmbThursdayEndTime.SelectedIndex;
                SetValueForController(282, value);
                value = (ushort)wnd.cmbFridayEndTime.SelectedIndex;
                SetValueForController(283, value);
                value = (ushort)wnd.cmbSaturdayEndTime.SelectedIndex;
                SetValueForController(284, value);

                // Per-day enable flags go to registers 285 to 291, each 1 or 0.
                value = (ushort)(wnd.chkSundayUse.IsChecked.Value ? 1 : 0);
                SetValueForController(285, value);
                value = (ushort)(wnd.chkMondayUse.IsChecked.Value ? 1 : 0);
                SetValueForController(286, value);
                value = (ushort)(wnd.chkTuesdayUse.IsChecked.Value ? 1 : 0);
                SetValueForController(287, value);
                value = (ushort)(wnd.chkWednsdayUse.IsChecked.Value ? 1 : 0);
                SetValueForController(288, value);
                value = (ushort)(wnd.chkThursdayUse.IsChecked.Value ? 1 : 0);
                SetValueForController(289, value);
                value = (ushort)(wnd.chkFridayUse.IsChecked.Value ? 1 : 0);
                SetValueForController(290, value);
                value = (ushort)(wnd.chkSaturdayUse.IsChecked.Value ? 1 : 0);
                // Only this last write passes the "changed_schedule" text, so that text comes once
                // after the whole set instead of with each of the 22 writes.
                SetValueForController(291, value, Res2Str("changed_schedule"));
            }
        }

        /// <summary>
        /// Clicking the outside-air opening in the animation edits whichever OA damper register
        /// matches the current mode, using the matching button as sender.
        /// </summary>
        private void HVAC_Animation3_OnOAOpeningRate(object sender, EventArgs e)
        {
            // The mode is matched against localized strings. If model.OS_Mode matches neither, the
            // click does nothing.
            if (model.OS_Mode.Equals(Res2Str("heat_exchange")))
                SetupControllerValue(btnDamperSetting_OA_HeatExchange, "%", 349, 1.0, Range2Str("0~100", "%"), 0.0, 100.0);
            else if (model.OS_Mode.Equals(Res2Str("normal")))
                SetupControllerValue(btnDamperSetting_OA_Normal, "%", 350, 1.0, Range2Str("0~100", "%"), 0.0, 100.0);
        }

        private void HVAC_Animation3_OnRAAirBlower(object sender, EventArgs e)
        {
            // The return-air fan click reuses the RF button's setup at register 381.
            SetupControllerValue(btnDamperSetting_RF, "%", 381, 1.0, Range2Str("0~100", "%"), 0.0, 100.0);
        }

        private void HVAC_Animation3_OnRAOpeningRate(object sender, EventArgs e)
        {
            // The return-air damper click reuses the RA button's setup at register 380.
            SetupControllerValue(btnDamperSetting_RA, "%", 380, 1.0, Range2Str("0~100", "%"), 0.0, 100.0);
        }

        private void HVAC_Animation3_OnSAAirBlower(object sender, EventArgs e)
        {
            // The supply-air fan click reuses the SF button's setup at register 379.
            SetupControllerValue(btnDamperSetting_SF, "%", 379, 1.0, Range2Str("0~100", "%"), 0.0, 100.0);
        }

        private void HVAC_Animation3_OnSAOpeningRate_A(object sender, EventArgs e)
        {
            // Supply-air damper A maps to register 352, matching CmdDamperSetting_SA_A.
            SetupControllerValue(btnDamperSetting_SA_A, "%", 352, 1.0, Range2Str("0~100", "%"), 0.0, 100.0);
        }

        private void HVAC_Animation3_OnSAOpeningRate_B(object sender, EventArgs e)
        {
            // Supply-air damper B maps to register 351, matching CmdDamperSetting_SA_B.
            SetupControllerValue(btnDamperSetting_SA_B, "%", 351, 1.0, Range2Str("0~100", "%"), 0.0, 100.0);
        }
    }
}
