/*
 * Updates a floor-plan panel from one controller's packet. UpdateFPP checks its inputs, finds the
 * ProtocolTSO by ProtocolKey, and runs the status, trend, system and output steps in order. The
 * trend override reads a 16-bit word for each trend address and formats it with Multiply. Address
 * 228 takes its scale from word 246, and address 253 only has its enabled state set, from word
 * 248.
 */
namespace XProtocol.FPPProcess
{
    using Common;
    using XProtocol.FPContainer;

    class FPP_RK110CDUV361001 : BaseFPPProcess
    {
        /// <summary>
        /// Shared instance, built on the first get and reused afterwards.
        /// </summary>
        public static FPP_RK110CDUV361001 Instance
        {
            get
            {
                if (mInstance == null)
                    mInstance = new FPP_RK110CDUV361001();

                return mInstance;
            }
        }

        protected static FPP_RK110CDUV361001 mInstance = null;

        protected FPP_RK110CDUV361001() { }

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

                switch (trend.Address)
                {
                    // Both branches enable 228; only the scale differs. A zero second byte in word
                    // 246 means hundredths with two decimals (raw 512 gives "5.12"); otherwise the
                    // configured Multiply is applied with one decimal.
                    case 228:
                        tmpAddressPos = Util.CalAddress.mGetConverterAddressPos(246);
                        if (packet[tmpAddressPos + 1] == 0)
                        {
                            panel.SetValueEnable(trend.Address, true);
                            panel.UpdateValue(trend.Address, string.Format("{0:F2}", tmpValue * 0.01));
                        }
                        else
                        {
                            panel.SetValueEnable(trend.Address, true);
                            panel.UpdateValue(trend.Address, string.Format("{0:F1}", tmpValue * trend.Multiply));
                        }
                        break;

                    // 253 never gets a number. tmpValue is replaced by word 248, and the entry is
                    // enabled only while that whole word is zero.
                    case 253:
                        tmpValue = Util.CalAddress.mGetConverterAddrToInt16(packet, 248);
                        panel.SetValueEnable(trend.Address, tmpValue == 0);
                        break;
                    // All remaining addresses use the configured Multiply and one decimal.
                    default:
                        panel.UpdateValue(trend.Address, string.Format("{0:F1}", tmpValue * trend.Multiply));
                        break;
                }
            }
        }

    }
}
