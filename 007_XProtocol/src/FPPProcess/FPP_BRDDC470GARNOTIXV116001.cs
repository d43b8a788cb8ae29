/*
 * Refreshes a floor-plan panel from a raw controller packet. The inherited status, system and
 * output steps run unchanged, and only the trend step is replaced. That step decodes each
 * configured register as a signed 16-bit value scaled by its Multiply. For addresses 218 and 219
 * it can show a value read from a different register, depending on bit 0 of the packet byte at
 * offset 91.
 */
namespace XProtocol.FPPProcess
{
    using System;

    using Common;
    using FPContainer;
    using Util;

    class FPP_BRDDC470GARNOTIXV116001 : BaseFPPProcess
    {
        protected static FPP_BRDDC470GARNOTIXV116001 mInstance = null;

        /// <summary>
        /// Creates the one shared instance on first access and returns that same object afterwards.
        /// The protected constructor keeps other code from making more.
        /// </summary>
        public static FPP_BRDDC470GARNOTIXV116001 Instance
        {
            get
            {
                if (mInstance == null)
                    mInstance = new FPP_BRDDC470GARNOTIXV116001();

                return mInstance;
            }
        }

        protected FPP_BRDDC470GARNOTIXV116001()
        {

        }

        /// <summary>
        /// Any null argument or an empty packet ends the update silently, before the protocol table
        /// is looked up.
        /// </summary>
        public override void UpdateFPP(FloorPlanPanel panel, Controller controller, byte[] packet)
        {
            if (panel == null)
                return;
            if (controller == null)
                return;
            if (packet == null)
                return;
            if (packet.Length <= 0)
                return;

            // tso 추출
            ProtocolTSO tso = XProtocolManager.Instance().FindProtocolTSO(controller.ProtocolKey);

            // Status 업데이트
            UpdateFPP_Status(panel, controller, packet);

            UpdateFPP_Trend(panel, controller, packet, tso);

            UpdateFPP_System(panel, controller, packet, tso);

            // OutPut
            UpdateFPP_Output(panel, controller, packet, tso);
        }

        protected override void UpdateFPP_Trend(FloorPlanPanel panel, Controller controller, byte[] packet, ProtocolTSO tso)
        {
            byte[] arrData = new byte[2];
            short int16;
            int ConvertPos = 0;

            foreach (ProtocolTrendItem item in tso.TrendList)
            {
                ConvertPos = CalAddress.mGetConverterAddressPos(item.Address);

                // The packet holds each register high byte first. Swapping the two bytes lets
                // BitConverter.ToInt16 read them on a little-endian host. For example, bytes 0x01,
                // 0x2C give 300, which shows as "30.0" with a Multiply of 0.1.
                arrData[0] = packet[ConvertPos + 1];
                arrData[1] = packet[ConvertPos];

                int16 = BitConverter.ToInt16(arrData, 0);

                switch (item.Address)
                {
                    case 218:
                    case 219:   // 환수온도 B
                        // Byte 91 is indexed directly, not through mGetConverterAddressPos. While
                        // its bit 0 is clear, each of the two items shows its own register,
                        // already decoded above.
                        if ((packet[91] & 0x01) == 0)
                        {
                            panel.UpdateValue(item.Address, string.Format("{0:F1}", int16 * item.Multiply));
                        }
                        else
                        {
                            // With bit 0 set, 218 shows register 224 and 219 shows register 225.
                            // Each is decoded the same way and scaled by the item's own Multiply,
                            // so the label stays 218 or 219 while the number comes from elsewhere.
                            if (item.Address == 218)
                            {
                                ConvertPos = CalAddress.mGetConverterAddressPos(224);
                                arrData[0] = packet[ConvertPos + 1];
                                arrData[1] = packet[ConvertPos];
                                int16 = BitConverter.ToInt16(arrData, 0);
                                panel.UpdateValue(item.Address, string.Format("{0:F1}", int16 * item.Multiply));
                            }
                            else if (item.Address == 219)
                            {
                                ConvertPos = CalAddress.mGetConverterAddressPos(225);
                                arrData[0] = packet[ConvertPos + 1];
                                arrData[1] = packet[ConvertPos];
                                int16 = BitConverter.ToInt16(arrData, 0);
                                panel.UpdateValue(item.Address, string.Format("{0:F1}", int16 * item.Multiply));
                            }

                        }
                        break;
                    // Every other address is shown from its own register with one decimal place.
                    default:
                        panel.UpdateValue(item.Address, string.Format("{0:F1}", int16 * item.Multiply));
                        break;
                }
            }
        }
    }
}
