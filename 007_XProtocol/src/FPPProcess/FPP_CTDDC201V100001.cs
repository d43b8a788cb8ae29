/*
 * Refreshes a floor-plan panel from a raw controller packet, keeping the inherited status, system
 * and output steps and replacing only the trend step. Each trend register is decoded as a signed
 * 16-bit value scaled by its Multiply. Addresses 248 and 249 are each switched by a second
 * register: 220 and 221 respectively. Each of these two addresses is shown only while its switch
 * register has a nonzero low byte, and is disabled otherwise.
 */
namespace XProtocol.FPPProcess
{
    using System;

    using Common;
    using FPContainer;
    using Util;

    class FPP_CTDDC201V100001 : BaseFPPProcess
    {
        protected static FPP_CTDDC201V100001 mInstance = null;

        /// <summary>
        /// Creates the one shared instance on first access and returns it on every later call. The
        /// protected constructor keeps other code from making more.
        /// </summary>
        public static FPP_CTDDC201V100001 Instance
        {
            get
            {
                if (mInstance == null)
                    mInstance = new FPP_CTDDC201V100001();

                return mInstance;
            }
        }

        protected FPP_CTDDC201V100001()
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

                // Registers are stored high byte first, so the two bytes are swapped before
                // BitConverter.ToInt16 reads them on a little-endian host. Bytes 0x00, 0xC8 give
                // 200, which shows as "20.0" with a Multiply of 0.1.
                arrData[0] = packet[ConvertPos + 1];
                arrData[1] = packet[ConvertPos];

                int16 = BitConverter.ToInt16(arrData, 0);

                switch (item.Address)
                {
                    // Address 248 is enabled and updated only while the low byte of register 220
                    // is nonzero. Its own value was already decoded above, so register 220 decides
                    // visibility only and never changes the number shown.
                    case 248:
                        ConvertPos = CalAddress.mGetConverterAddressPos(220);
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
                    // Address 249 follows the same rule with register 221.
                    case 249:
                        ConvertPos = CalAddress.mGetConverterAddressPos(221);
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
                    // Any other address is shown without touching its enabled state.
                    default:
                        panel.UpdateValue(item.Address, string.Format("{0:F1}", int16 * item.Multiply));
                        break;
                }
            }
        }
    }
}
