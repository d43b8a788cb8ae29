/*
 * Refreshes a floor-plan panel from one controller's packet. UpdateFPP checks its inputs, finds
 * the ProtocolTSO by ProtocolKey, and runs the status, trend, system and output steps in order.
 * The trend override swaps the two bytes of each trend word by hand, then scales the value by
 * Multiply. Addresses 256 and 257 are shown only while their own flag word in the same packet is
 * nonzero.
 */
namespace XProtocol.FPPProcess
{
    using System;
    using Common;
    using XProtocol.FPContainer;

    class FPP_RKUC110RV330001 : BaseFPPProcess
    {
        /// <summary>
        /// Shared instance, created on the first get and handed back on every later one.
        /// </summary>
        public static FPP_RKUC110RV330001 Instance
        {
            get
            {
                if (mInstance == null)
                    mInstance = new FPP_RKUC110RV330001();

                return mInstance;
            }
        }

        protected static FPP_RKUC110RV330001 mInstance = null;

        protected FPP_RKUC110RV330001() { }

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
                tmpAddressPos = Util.CalAddress.mGetConverterAddressPos(trend.Address);
                // packet[pos] ends up as the high byte of the Int16 on a little-endian host, so
                // the bytes 0x01 0x2C read as 300.
                converterBytes[0] = packet[tmpAddressPos + 1];
                converterBytes[1] = packet[tmpAddressPos];
                tmpValue = BitConverter.ToInt16(converterBytes, 0);

                switch (trend.Address)
                {
                    // 256 is gated by word 263 and 257 by word 264. Only the second byte of the
                    // flag word is tested, so when that byte is zero the value is disabled
                    // whatever the first byte holds.
                    case 256:
                        tmpAddressPos = Util.CalAddress.mGetConverterAddressPos(263);
                        if (packet[tmpAddressPos + 1] == 0)
                        {
                            // A disabled entry skips UpdateValue and keeps whatever text it last
                            // showed.
                            panel.SetValueEnable(trend.Address, false);
                        }
                        else
                        {
                            panel.SetValueEnable(trend.Address, true);
                            panel.UpdateValue(trend.Address, string.Format("{0:F1}", tmpValue * trend.Multiply));
                        }
                        break;

                    case 257:
                        tmpAddressPos = Util.CalAddress.mGetConverterAddressPos(264);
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

                    // Ungated addresses are scaled by Multiply; raw 300 with Multiply 0.1 shows
                    // "30.0".
                    default:
                        panel.UpdateValue(trend.Address, string.Format("{0:F1}", tmpValue * trend.Multiply));
                        break;
                }
            }
        }
    }
}
