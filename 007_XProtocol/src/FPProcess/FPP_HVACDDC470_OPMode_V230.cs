/*
 * Refreshes a FloorPlanPanel from one raw controller packet. UpdateFPP stops on a null panel,
 * controller or packet, or on an empty packet. Otherwise it fetches the ProtocolTSO for the
 * controller's ProtocolKey and runs the status, trend, system and output steps in turn. The trend
 * override shows each item's word scaled with one decimal, but several addresses depend on a flag
 * word elsewhere in the packet. For 213 and 214, a flag can make them show the words at 220 and
 * 221 instead. The pairs 230 to 235 are disabled while the low byte of their flag word is zero.
 */
using System;
using Common;
using XControls;
using XProtocol.FPContainer;

namespace XProtocol.FPPProcess
{
    class FPP_HVACDDC470_OPMode_V230 : BaseFPPProcess
    {
        static protected FPP_HVACDDC470_OPMode_V230 mInstance = null;
        /// <summary>
        /// The instance is created lazily on the first get and reused for later calls. Outside code
        /// reaches it only through this property, because the constructor is protected.
        /// </summary>
        static public FPP_HVACDDC470_OPMode_V230 Instance
        {
            get
            {
                if (mInstance == null) mInstance = new FPP_HVACDDC470_OPMode_V230();
                return mInstance;
            }
        }

        protected FPP_HVACDDC470_OPMode_V230()
        { }

        public override void UpdateFPP(FloorPlanPanel panel, Controller controller, byte[] packet)
        {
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



        protected override void UpdateFPP_Trend(FloorPlanPanel panel, Controller controller, byte[] packet, ProtocolTSO tso)
        {
            byte[] b = new byte[2];
            Int16 number;
            int pos = 0;

            foreach (ProtocolTrendItem t in tso.TrendList)
            {
                // The returned position is used as a byte index into packet. The packet must reach
                // pos + 1 for every trend address and every flag address read below, or the
                // indexing throws IndexOutOfRangeException.
                pos = Util.CalAddress.mGetConverterAddressPos(t.Address);
                
                // The bytes are reversed into b, so on a little-endian machine packet[pos] is the
                // high byte. For example, 0x00 then 0xFA reads as 250.
                b[0] = packet[pos + 1];
                b[1] = packet[pos];
                number = BitConverter.ToInt16(b, 0);

                switch (t.Address)
                {
                    // 대기 설정 온도
                    // 냉방 설정 온도
                    case 213:
                    case 214:
                        // Only packet[pos + 1], the low byte of the word at 373, is tested. A zero
                        // keeps the item's own value in number. Any other value replaces it with
                        // the word at 220 or 221.
                        pos = Util.CalAddress.mGetConverterAddressPos(373);
                        //대기 상태라면
                        if (packet[pos + 1] == 0)
                        {
                            panel.UpdateValue(t.Address, string.Format("{0:F" + 1 + "}", (number * t.Multiply)));
                        }
                        else
                        {
                            if (t.Address == 213)
                            {
                                // The replacement word is still scaled by the Multiply of item 213
                                // (or 214 below) and written under 213 or 214. For example, a raw
                                // 250 with a Multiply of 0.1 shows "25.0".
                                pos = Util.CalAddress.mGetConverterAddressPos(220);
                                b[0] = packet[pos + 1];
                                b[1] = packet[pos];
                                number = BitConverter.ToInt16(b, 0);
                                panel.UpdateValue(t.Address, string.Format("{0:F" + 1 + "}", (number * t.Multiply)));
                            }
                            else if (t.Address == 214)
                            {
                                pos = Util.CalAddress.mGetConverterAddressPos(221);
                                b[0] = packet[pos + 1];
                                b[1] = packet[pos];
                                number = BitConverter.ToInt16(b, 0);
                                panel.UpdateValue(t.Address, string.Format("{0:F" + 1 + "}", (number * t.Multiply)));
                            }

                        }
                        break;

                    case 230:
                    case 231:
                        // Each pair is gated the same way by the low byte of its own flag word:
                        // 357 for 230/231, 358 for 232/233 and 359 for 234/235. A zero only
                        // disables the value and leaves its last text in place. Otherwise the
                        // value is enabled before the new text is written.
                        pos = Util.CalAddress.mGetConverterAddressPos(357);
                        if (packet[pos + 1] == 0)
                        {
                            panel.SetValueEnable(t.Address, false);
                        }
                        else
                        {
                            panel.SetValueEnable(t.Address, true);
                            panel.UpdateValue(t.Address, string.Format("{0:F" + 1 + "}", (number * t.Multiply)));
                        }
                        break;

                    case 232:
                    case 233:
                        pos = Util.CalAddress.mGetConverterAddressPos(358);
                        if (packet[pos + 1] == 0)
                        {
                            panel.SetValueEnable(t.Address, false);
                        }
                        else
                        {
                            panel.SetValueEnable(t.Address, true);
                            panel.UpdateValue(t.Address, string.Format("{0:F" + 1 + "}", (number * t.Multiply)));
                        }
                        break;

                    case 234:
                    case 235:
                        pos = Util.CalAddress.mGetConverterAddressPos(359);
                        if (packet[pos + 1] == 0)
                        {
                            panel.SetValueEnable(t.Address, false);
                        }
                        else
                        {
                            panel.SetValueEnable(t.Address, true);
                            panel.UpdateValue(t.Address, string.Format("{0:F" + 1 + "}", (number * t.Multiply)));
                        }
                        break;
                        

                    default:
                        // Addresses without a special case are shown as number * Multiply with the
                        // format {0:F1}, which rounds to one decimal place.
                        panel.UpdateValue(t.Address, string.Format("{0:F" + 1 + "}", (number * t.Multiply)));
                        break;

                }
            }
        }

    }
}
