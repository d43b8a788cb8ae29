/*
 * Refreshes a FloorPlanPanel from one raw controller packet. UpdateFPP stops on a null panel,
 * controller or packet, or on an empty packet. Otherwise it fetches the ProtocolTSO for the
 * controller's ProtocolKey and runs the status, trend, system and output steps in order. The trend
 * override reads each item's word big-endian and shows it scaled with one decimal, with several
 * exceptions. Items 213 and 214 switch to the words at 220 and 221 when the word at 373 is
 * flagged. Item 222 and the pairs 230 to 235 are disabled while the low byte of their own flag
 * word is zero.
 */
using System;
using Common;
using XControls;
using XProtocol.FPContainer;

namespace XProtocol.FPPProcess
{
    class FPP_HVDDC470TALLAVIKV103001 : BaseFPPProcess
    {
        static protected FPP_HVDDC470TALLAVIKV103001 mInstance = null;
        /// <summary>
        /// The instance is created on the first get and returned on every later call. The
        /// constructor is protected, so this property is the way in.
        /// </summary>
        static public FPP_HVDDC470TALLAVIKV103001 Instance
        {
            get
            {
                if (mInstance == null)
                    mInstance = new FPP_HVDDC470TALLAVIKV103001();
                return mInstance;
            }
        }

        protected FPP_HVDDC470TALLAVIKV103001() { }

        public override void UpdateFPP(FloorPlanPanel panel, Controller controller, byte[] packet) {
            if (panel == null) return;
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
                // This position indexes packet. Every trend address, and every flag or replacement
                // address read below, must have pos + 1 within the packet.
                pos = Util.CalAddress.mGetConverterAddressPos(t.Address);

                // Swapping puts packet[pos] in the high byte under little-endian BitConverter. For
                // example, 0x01, 0x2C reads as 300.
                b[0] = packet[pos + 1];
                b[1] = packet[pos];
                number = BitConverter.ToInt16(b, 0);

                switch (t.Address) {
                    // 대기 설정 온도
                    // 냉방 설정 온도
                    case 213:
                    case 214:
                        // Only packet[pos + 1], the low byte of the word at 373, is checked. A
                        // zero keeps the item's own word. Any other value reads 220 for item 213
                        // or 221 for item 214.
                        pos = Util.CalAddress.mGetConverterAddressPos(373);
                        //대기 상태라면
                        if (packet[pos + 1] == 0) {
                            panel.UpdateValue(t.Address, string.Format("{0:F" + 1 + "}", (number * t.Multiply)));
                        }
                        else {
                            if (t.Address == 213) {
                                // The word from 220 is scaled by item 213's Multiply and shown
                                // under 213. For example, a raw 240 with a Multiply of 0.1 shows
                                // "24.0".
                                pos = Util.CalAddress.mGetConverterAddressPos(220);
                                b[0] = packet[pos + 1];
                                b[1] = packet[pos];
                                number = BitConverter.ToInt16(b, 0);
                                panel.UpdateValue(t.Address, string.Format("{0:F" + 1 + "}", (number * t.Multiply)));
                            }
                            else if (t.Address == 214) {
                                pos = Util.CalAddress.mGetConverterAddressPos(221);
                                b[0] = packet[pos + 1];
                                b[1] = packet[pos];
                                number = BitConverter.ToInt16(b, 0);
                                panel.UpdateValue(t.Address, string.Format("{0:F" + 1 + "}", (number * t.Multiply)));
                            }
                        }
                        break;

                    case 222:
                        // Address 222 is gated alone by the low byte of the word at 351. A zero
                        // disables it without rewriting its text, and any other value enables and
                        // updates it.
                        pos = Util.CalAddress.mGetConverterAddressPos(351);
                        if (packet[pos + 1] == 0) {
                            panel.SetValueEnable(t.Address, false);
                        }
                        else {
                            panel.SetValueEnable(t.Address, true);
                            panel.UpdateValue(t.Address, string.Format("{0:F" + 1 + "}", (number * t.Multiply)));
                        }
                        break;

                    case 230:
                    case 231:
                        // Each pair follows the same rule with its own flag word: 357 for 230/231,
                        // 358 for 232/233 and 359 for 234/235.
                        pos = Util.CalAddress.mGetConverterAddressPos(357);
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
                        pos = Util.CalAddress.mGetConverterAddressPos(358);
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
                        pos = Util.CalAddress.mGetConverterAddressPos(359);
                        if (packet[pos + 1] == 0) {
                            panel.SetValueEnable(t.Address, false);
                        }
                        else {
                            panel.SetValueEnable(t.Address, true);
                            panel.UpdateValue(t.Address, string.Format("{0:F" + 1 + "}", (number * t.Multiply)));
                        }
                        break;

                    default:
                        // Ungated addresses are shown as number * Multiply with one decimal place.
                        panel.UpdateValue(t.Address, string.Format("{0:F" + 1 + "}", (number * t.Multiply)));
                        break;

                }
            }
        }
    }
}
