/*
 * Refreshes a floor plan panel from a controller's raw packet through one lazily created shared
 * instance. UpdateFPP checks its inputs and looks up the protocol resource by the controller's
 * ProtocolKey. It then runs the status, trend, system and output steps in that order on the same
 * packet. Only the trend step is overridden here: it reads float values from a register block that
 * starts at 3000. The setpoint item 3016 is shown in ℃ or bar, depending on register 3008.
 */
using Common;
using Util;

namespace XProtocol.FPPProcess
{
    class FPP_Danfoss_AK_PC351 : BaseFPPProcess
    {
        /// <summary>
        /// Holds the single shared instance, which the Instance getter creates on first read and
        /// returns on every later read.
        /// </summary>
        protected static FPP_Danfoss_AK_PC351 mInstance = null;

        public static FPP_Danfoss_AK_PC351 Instance
        {
            get
            {
                if (mInstance == null) mInstance = new FPP_Danfoss_AK_PC351();
                return mInstance;
            }
        }

        protected FPP_Danfoss_AK_PC351()
        {

        }
        // 하기 처럼 interface에서 제공하는 함수를 reference형 인자를 재정의하여 사용하고자 하는 의도에 한해 사용하여 주십시요.
        // 상태 표시
        // 상태 외 표시
        public override void UpdateFPP(FPContainer.FloorPlanPanel panel, Controller controller, byte[] packet)
        {
            // A null panel, controller or packet, or an empty packet, turns the whole refresh into
            // a no-op, so none of the four steps runs on missing input.
            if (panel == null) return;
            if (controller == null) return;
            if (packet == null) return;
            if (packet.Length <= 0) return;

            // The resource's TrendList decides which panel addresses the trend step touches.
            ProtocolTSO resource = XProtocolManager.Instance().FindProtocolTSO(controller.ProtocolKey);

            // All four steps get the same packet, and the trend, system and output steps also get
            // the looked-up resource.
            UpdateFPP_Status(panel, controller, packet);
            UpdateFPP_Trend(panel, controller, packet, resource);
            UpdateFPP_System(panel, controller, packet, resource);
            UpdateFPP_Output(panel, controller, packet, resource);
        }

        /// <summary>
        /// Converts the register at address into a double through CalAddress, with start_addr
        /// giving the first address of the register block held in data.
        /// </summary>
        private double FloatValue(byte[] data, int address, int start_addr)
        {
            return CalAddress.mGetConverterAddrToFloatABCD(data, start_addr, address);
        }

        // Trend 표시
        protected override void UpdateFPP_Trend(FPContainer.FloorPlanPanel panel, Controller controller, byte[] packet, ProtocolTSO tso)
        {
            byte[] temp = new byte[2];
            double value;

            XProtocol.DetailView.Models.DV_Danfoss_AK_PC351Model.UNIT_OF_SETPOINTS covervalue = XProtocol.DetailView.Models.DV_Danfoss_AK_PC351Model.UNIT_OF_SETPOINTS.UNKNOWN;
            // Register 3008 picks the unit of the setpoint reading. Type 0 gives SAT_TEMP, type 1
            // gives PRESSURE, and any other value leaves UNKNOWN.
            int type = CalAddress.mGetConverterAddrToInt16(packet, (ushort)3008, (ushort)3000);

            if (type == 0)
                covervalue = XProtocol.DetailView.Models.DV_Danfoss_AK_PC351Model.UNIT_OF_SETPOINTS.SAT_TEMP;
            else if (type == 1)
                covervalue = XProtocol.DetailView.Models.DV_Danfoss_AK_PC351Model.UNIT_OF_SETPOINTS.PRESSURE;

            bool overwrite_value_show_hide = CalAddress.mGetConverterAddrToInt16(packet, 319) > 0;

            // Every trend item is read as a float from the block starting at 3000 and is written
            // with one decimal, so 12.36 shows as "12.4".
            foreach (ProtocolTrendItem item in tso.TrendList)
            {
                switch(item.Address)
                {
                    // For the setpoint item 3016, SAT_TEMP takes its value from register 3018 and
                    // shows ℃, while PRESSURE reads 3016 itself and shows bar. UNKNOWN greys the
                    // item out without changing its text.
                    case 3016:
                      {
                         if(covervalue == XProtocol.DetailView.Models.DV_Danfoss_AK_PC351Model.UNIT_OF_SETPOINTS.SAT_TEMP)
                         {
                            value = FloatValue(packet, 3018, 3000);
                            panel.UpdateValue(item.Address, string.Format("{0:F1}", value));
                            panel.SetupValueUnit(item.Address, "℃");
                            panel.SetValueEnable(item.Address, true);
                         }
                         else if(covervalue == XProtocol.DetailView.Models.DV_Danfoss_AK_PC351Model.UNIT_OF_SETPOINTS.PRESSURE)
                         {
                            value = FloatValue(packet, 3016, 3000);
                            panel.UpdateValue(item.Address, string.Format("{0:F1}", value));
                            panel.SetupValueUnit(item.Address, "bar");
                            panel.SetValueEnable(item.Address, true);
                         }
                         else
                            panel.SetValueEnable(item.Address, false);
                        // Moves straight to the next trend item, so the setpoint never reaches the
                        // generic float update below.
                        continue;
                    }
                    default:
                      {
                         // Other items read their own address and keep whatever unit and enable
                         // state they already have.
                         value = FloatValue(packet, item.Address, 3000);
                         panel.UpdateValue(item.Address, string.Format("{0:F1}", value));
                     }
                     break;
                }
            }
        }
    }
}
