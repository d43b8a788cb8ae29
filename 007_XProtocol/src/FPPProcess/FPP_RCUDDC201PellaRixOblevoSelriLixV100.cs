/*
 * Decodes a packet from one remote-control unit and writes its readings onto a floor-plan panel.
 * UpdateFPP rejects null or empty input, finds the ProtocolTSO for the controller's ProtocolKey,
 * and runs the status, trend, system and output steps in that order, with no LayoutUpdate call
 * first. The trend override reads one 16-bit word per trend address from the packet. For addresses
 * 280 to 284, a separate flag word in the same packet decides whether the value is shown at all,
 * and address 282 also switches its unit by a third word.
 */
namespace XProtocol.FPPProcess
{
    using Common;
    using XProtocol.FPContainer;

    /// <summary>
    /// 리모콘(DDC201) 60612-20160909-FPC-V1.0.0
    /// </summary>
    class FPP_RCUDDC201PellaRixOblevoSelriLixV100 : BaseFPPProcess
    {
        /// <summary>
        /// Lazily created shared instance; the first get builds it and every later get returns the
        /// same object.
        /// </summary>
        public static FPP_RCUDDC201PellaRixOblevoSelriLixV100 Instance
        {
            get
            {
                if (mInstance == null)
                    mInstance = new FPP_RCUDDC201PellaRixOblevoSelriLixV100();

                return mInstance;
            }
        }

        /// <summary>
        /// Backing field for Instance; it stays null until the first get.
        /// </summary>
        protected static FPP_RCUDDC201PellaRixOblevoSelriLixV100 mInstance = null;

        protected FPP_RCUDDC201PellaRixOblevoSelriLixV100() { }


        public override void UpdateFPP(FloorPlanPanel panel, Controller controller, byte[] packet)
        {
            if (panel == null) return;
            if (controller == null) return;
            if (packet == null) return;
            if (packet.Length <= 0) return;

            var tso = XProtocolManager.Instance().FindProtocolTSO(controller.ProtocolKey);

            UpdateFPP_Status(panel, controller, packet);
            UpdateFPP_Trend(panel, controller, packet, tso);
            UpdateFPP_System(panel, controller, packet, tso);
            UpdateFPP_Output(panel, controller, packet, tso);
        }
        protected override void UpdateFPP_Trend(FloorPlanPanel panel, Controller controller, byte[] packet, ProtocolTSO tso)
        {
            var converterBytes = new byte[2];
            short tmpValue;
            int tmpAddressPos = 0;

            foreach (ProtocolTrendItem trend in tso.TrendList)
            {
                // Little Endian -> Big Endian 변환
                tmpValue = Util.CalAddress.mGetConverterAddrToInt16(packet, (int)trend.Address);

                // tmpValue is read before the switch, so every case, including the default, works
                // from the same reading; the cases only add flag-word checks.
                switch (trend.Address)
                {
                    // 280 and 281 share one enable word, 214. A zero second byte there greys both
                    // entries out and skips UpdateValue, so they keep their last text.
                    case 280:
                    case 281:
                        tmpAddressPos = Util.CalAddress.mGetConverterAddressPos(214);
                        if (packet[tmpAddressPos + 1] == 0)
                        {
                            panel.SetValueEnable(trend.Address, false);
                        }
                        else
                        {
                            panel.SetValueEnable(trend.Address, true);
                            panel.UpdateValue(trend.Address, string.Format("{0:F1}", tmpValue * trend.Multiply));
                        }
                        break;
                    // 282 is gated by word 215. When shown, word 259 picks the scale: zero means
                    // hundredths with two decimals in ㎜Aq (raw 1234 gives "12.34"), anything else
                    // means the raw count in Pa ("1234"). trend.Multiply is ignored for this
                    // address.
                    case 282:
                        tmpAddressPos = Util.CalAddress.mGetConverterAddressPos(215);
                        if (packet[tmpAddressPos + 1] == 0)
                        {
                            panel.SetValueEnable(trend.Address, false);
                        }
                        else
                        {
                            panel.SetValueEnable(trend.Address, true);

                            tmpAddressPos = Util.CalAddress.mGetConverterAddressPos(259);
                            if (packet[tmpAddressPos + 1] == 0)
                            {
                                panel.UpdateValue(trend.Address, string.Format("{0:F2}", tmpValue * 0.01));
                                // The unit is set again on every update, so the label follows word
                                // 259 whenever it changes between packets.
                                panel.SetupValueUnit(282, "㎜Aq");
                            }
                            else
                            {
                                panel.UpdateValue(trend.Address, string.Format("{0}", tmpValue));
                                panel.SetupValueUnit(282, "Pa");
                            }
                        }
                        break;
                    // 283 follows the same pattern as 280, gated by its own enable word, 216, and
                    // scaled by trend.Multiply.
                    case 283:
                        tmpAddressPos = Util.CalAddress.mGetConverterAddressPos(216);
                        if (packet[tmpAddressPos + 1] == 0)
                        {
                            panel.SetValueEnable(trend.Address, false);
                        }
                        else
                        {
                            panel.SetValueEnable(trend.Address, true);
                            panel.UpdateValue(trend.Address, string.Format("{0:F1}", tmpValue * trend.Multiply));
                        }
                        break;
                    // 284 is gated by word 217 and otherwise behaves like 283.
                    case 284:
                        tmpAddressPos = Util.CalAddress.mGetConverterAddressPos(217);
                        if (packet[tmpAddressPos + 1] == 0)
                        {
                            panel.SetValueEnable(trend.Address, false);
                        }
                        else
                        {
                            panel.SetValueEnable(trend.Address, true);
                            panel.UpdateValue(trend.Address, string.Format("{0:F1}", tmpValue * trend.Multiply));
                        }
                        break;
                    // Ungated addresses are scaled by the configured Multiply and shown with one
                    // decimal; raw 253 with Multiply 0.1 gives "25.3".
                    default:
                        panel.UpdateValue(trend.Address, string.Format("{0:F1}", tmpValue * trend.Multiply));
                        break;
                }
            }

            return;
        }
    }
}
