/*
 * Refreshes a FloorPlanPanel from one raw controller packet. UpdateFPP returns if the panel,
 * controller or packet is null or the packet is empty. Otherwise it looks up the ProtocolTSO by
 * ProtocolKey and runs the status, trend, system and output steps in turn. The trend override
 * reads each item's word big-endian and shows it scaled with one decimal. The pairs 230/231,
 * 232/233 and 234/235 are enabled only while the low byte of their own flag word is nonzero.
 */
using System;
using Common;
using XControls;
using XProtocol.FPContainer;

namespace XProtocol.FPPProcess
{
    class FPP_HVAC_DORTALIN_StaticPressure_FanInverterControl_V100 : BaseFPPProcess
    {
        static protected FPP_HVAC_DORTALIN_StaticPressure_FanInverterControl_V100 mInstance = null;
        /// <summary>
        /// The instance is created on first access and then shared between callers.
        /// </summary>
        static public FPP_HVAC_DORTALIN_StaticPressure_FanInverterControl_V100 Instance {
            get { 
                if (mInstance == null) mInstance = new FPP_HVAC_DORTALIN_StaticPressure_FanInverterControl_V100(); 
                return mInstance; 
            }
        }

        protected FPP_HVAC_DORTALIN_StaticPressure_FanInverterControl_V100() { }

        public override void UpdateFPP(FloorPlanPanel panel, Controller controller, byte[] packet) {
            if (panel == null)    return;
            if (controller == null) return;
            if (packet == null) return;
            if (packet.Length <= 0) return;

            ProtocolTSO tso = XProtocolManager.Instance().FindProtocolTSO(controller.ProtocolKey);
            UpdateFPP_Status(panel, controller, packet);
            UpdateFPP_Trend(panel, controller, packet, tso);
            UpdateFPP_System(panel, controller, packet, tso);
            UpdateFPP_Output(panel, controller, packet, tso);
        }

        protected override void UpdateFPP_Trend(FloorPlanPanel panel, Controller controller, byte[] packet, ProtocolTSO tso) {
            byte[] b = new byte[2];
            Int16 number;
            int pos = 0;

            foreach (ProtocolTrendItem t in tso.TrendList) {
                // The position is used as a byte index. Every trend and flag address must have pos
                // + 1 inside packet, or an IndexOutOfRangeException is thrown.
                pos = Util.CalAddress.mGetConverterAddressPos(t.Address);

                // The bytes are reversed so that packet[pos] becomes the high byte under
                // little-endian BitConverter. For example, 0x00, 0xC8 reads as 200.
                b[0] = packet[pos + 1];
                b[1] = packet[pos];
                number = BitConverter.ToInt16(b, 0);

                switch (t.Address) {

                    case 230:
                    case 231:
                        // The low byte of the word at 353 gates 230/231, 354 gates 232/233, and
                        // 355 gates 234/235. A zero only disables the value and leaves its last
                        // text. A nonzero byte enables the value and writes the scaled number.
                        pos = Util.CalAddress.mGetConverterAddressPos(353);
                        if (packet[pos + 1] == 0) {
                            panel.SetValueEnable(t.Address, false);
                        }
                        else {
                            panel.SetValueEnable(t.Address, true);
                            panel.UpdateValue(t.Address, string.Format("{0:F" + 1 + "}", (number * t.Multiply)));
                        }
                        break;

                    case 232:
                    case 233:
                        pos = Util.CalAddress.mGetConverterAddressPos(354);
                        if (packet[pos + 1] == 0) {
                            panel.SetValueEnable(t.Address, false);
                        }
                        else {
                            panel.SetValueEnable(t.Address, true);
                            panel.UpdateValue(t.Address, string.Format("{0:F" + 1 + "}", (number * t.Multiply)));
                        }
                        break;

                    case 234:
                    case 235:
                        pos = Util.CalAddress.mGetConverterAddressPos(355);
                        if (packet[pos + 1] == 0) {
                            panel.SetValueEnable(t.Address, false);
                        }
                        else {
                            panel.SetValueEnable(t.Address, true);
                            panel.UpdateValue(t.Address, string.Format("{0:F" + 1 + "}", (number * t.Multiply)));
                        }
                        break;

                    default:
                        // Other addresses are written scaled with one decimal place.
                        panel.UpdateValue(t.Address, string.Format("{0:F" + 1 + "}", (number * t.Multiply)));
                        break;

                }
            }
        }

    }
}
