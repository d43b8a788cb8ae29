/*
 * Refreshes a FloorPlanPanel from one raw controller packet. UpdateFPP skips null or empty input,
 * fetches the ProtocolTSO by the controller's ProtocolKey, and runs the status, trend, system and
 * output steps in that order. The trend override reads three gate words once per call and enables
 * or disables three pairs of values with them. Two of those pairs are shown as raw integers rather
 * than scaled values. The output override sets each configured output's state from one bit of its
 * word, and it labels output 14 from the controller's stored data.
 */
using System;
using System.Linq;
using Common;
using XControls;
using XProtocol.FPContainer;

namespace XProtocol.FPPProcess
{
    class FPP_HVAC_DDC478_Taltevia_ETech_DORTALIN_V140 : BaseFPPProcess
    {
        static protected FPP_HVAC_DDC478_Taltevia_ETech_DORTALIN_V140 mInstance = null;
        /// <summary>
        /// The instance is built lazily on the first get and reused afterwards. The protected
        /// constructor keeps creation inside the class hierarchy.
        /// </summary>
        static public FPP_HVAC_DDC478_Taltevia_ETech_DORTALIN_V140 Instance {
            get {
                if (mInstance == null)
                    mInstance = new FPP_HVAC_DDC478_Taltevia_ETech_DORTALIN_V140();
                return mInstance;
            }
        }

        protected FPP_HVAC_DDC478_Taltevia_ETech_DORTALIN_V140() { }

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

            // 압축기 출력상태에 따라 show hide
            bool comp1step = Util.CalAddress.mGetConverterAddrToInt16(packet, 357) > 0;
            bool comp2step = Util.CalAddress.mGetConverterAddrToInt16(packet, 358) > 0;
            // 유량조절 출력상태에 따라 show hide
            bool modulation = Util.CalAddress.mGetConverterAddrToInt16(packet, 330) > 0;

            foreach (ProtocolTrendItem t in tso.TrendList) {
                // Every trend address needs pos + 1 within the packet, or the byte indexing below
                // throws.
                pos = Util.CalAddress.mGetConverterAddressPos(t.Address);

                b[0] = packet[pos + 1];
                b[1] = packet[pos];
                number = BitConverter.ToInt16(b, 0);

                switch (t.Address) {
                    case 230:
                    case 231:
                        if (comp1step == true) {
                            panel.SetValueEnable(t.Address, true);
                            panel.UpdateValue(t.Address, string.Format("{0:F" + 1 + "}", (number * t.Multiply)));
                        }
                        else {
                            panel.SetValueEnable(t.Address, false);
                        }
                        break;

                    case 232:
                    case 233:
                        if (comp2step == true) {
                            panel.SetValueEnable(t.Address, true);
                            // Unlike 230/231, the pairs 232/233 and 224/243 show the raw word
                            // without Multiply and without decimals. For example, a raw 45 appears
                            // as "45".
                            panel.UpdateValue(t.Address, string.Format("{0}", number));
                        }
                        else {
                            panel.SetValueEnable(t.Address, false);
                        }
                        break;

                    case 224:
                    case 243:
                        if (modulation == true) {
                            panel.SetValueEnable(t.Address, true);
                            panel.UpdateValue(t.Address, string.Format("{0}", number));
                        }
                        else {
                            panel.SetValueEnable(t.Address, false);
                        }
                        break;

                    default:
                        panel.UpdateValue(t.Address, string.Format("{0:F" + 1 + "}", (number * t.Multiply)));
                        break;

                }
            }
        }

        protected override void UpdateFPP_Output(FloorPlanPanel panel, Controller controller, byte[] packet, ProtocolTSO tso) {
            int pos = 0;
            bool isOn = false;

            foreach (ProtocolOutputItem t in tso.OutputList) {
                pos = Util.CalAddress.mGetConverterAddressPos((int)t.Address);

                // A mask above 0x80 is shifted into byte range and tested against packet[pos]: for
                // example, 0x0100 becomes 0x01. Smaller masks are tested directly against
                // packet[pos + 1].
                if (t.Bit > 0x80)
                    isOn = (packet[pos] & (t.Bit >> 8)) > 0;
                else
                    isOn = (packet[pos + 1] & t.Bit) > 0;

                panel.SetOutputState(t.Index, isOn);
                // 061(141),additional 이름 지정 위해서 
                if (t.Index == 14) {
                    // The label is taken from controller.recent_data at index 141. It is not read
                    // from packet and does not go through mGetConverterAddressPos. Values 0, 1 and
                    // 2 select Res2Str resources, and any other value shows "unknown". The name is
                    // set after the state, every time an item with index 14 is met.
                    switch (controller.recent_data[141]) {
                        case 0:
                            panel.SetOutputName(t.Index, Res2Str("wl"));
                            break;
                        case 1:
                            panel.SetOutputName(t.Index, Res2Str("dehumi"));
                            break;
                        case 2:
                            panel.SetOutputName(t.Index, Res2Str("damper"));
                            break;
                        default:
                            panel.SetOutputName(t.Index, "unknown");
                            break;
                    }
                }
            }
        }
    }
}
