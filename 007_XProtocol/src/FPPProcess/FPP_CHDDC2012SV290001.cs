/*
 * Refreshes a floor-plan panel from a raw controller packet, using the inherited status, system
 * and output steps and overriding only the trend step. Every trend register is decoded as a signed
 * 16-bit value scaled by its Multiply. The exception is address 234, which is enabled and shown
 * only while the low byte of register 224 is nonzero.
 */
namespace XProtocol.FPPProcess
{
    using System;

    using Common;
    using FPContainer;
    using Util;

    class FPP_CHDDC2012SV290001 : BaseFPPProcess
    {
        protected static FPP_CHDDC2012SV290001 mInstance = null;

        /// <summary>
        /// Creates the one shared instance on first access and reuses it on every later call. The
        /// protected constructor keeps other code from making more.
        /// </summary>
        public static FPP_CHDDC2012SV290001 Instance
        {
            get
            {
                if (mInstance == null)
                    mInstance = new FPP_CHDDC2012SV290001();

                return mInstance;
            }
        }

        protected FPP_CHDDC2012SV290001()
        {

        }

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

                // Registers arrive high byte first and are swapped for BitConverter on a
                // little-endian host. The result is signed, so bytes 0xFF, 0x9C read as -100 and
                // show as "-10.0" with a Multiply of 0.1.
                arrData[0] = packet[ConvertPos + 1];
                arrData[1] = packet[ConvertPos];

                int16 = BitConverter.ToInt16(arrData, 0);

                switch (item.Address)
                {
                    case 234:
                        ConvertPos = CalAddress.mGetConverterAddressPos(224);
                        // Only the low byte of register 224 is tested, so a register value of
                        // 0x0100 still disables 234. When 234 is disabled, UpdateValue is skipped,
                        // and the value already decoded for it is not passed to the panel.
                        if (packet[ConvertPos + 1] == 0)
                        {
                            panel.SetValueEnable(item.Address, false);
                        }
                        else
                        {
                            panel.SetValueEnable(item.Address, true);
                            panel.UpdateValue(item.Address, string.Format("{0:F1}", int16 * item.Multiply));
                        }
                    break;

                    // All other addresses are shown unconditionally, without any SetValueEnable
                    // call.
                    default:
                        panel.UpdateValue(item.Address, string.Format("{0:F1}", int16 * item.Multiply));
                        break;
                }
            }
        }
    }
}
