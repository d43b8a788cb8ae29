/*
 * Refreshes a floor-plan panel from a raw controller packet, with the inherited status, system and
 * output steps and an overridden trend step. Trend registers are decoded as signed 16-bit values
 * and scaled by their Multiply. Register 377 selects whether addresses 213 and 214 show their own
 * registers or registers 220 and 221. Addresses 230 to 235 are switched in pairs by registers 357,
 * 358 and 359.
 */
namespace XProtocol.FPPProcess
{
    using System;

    using Common;
    using FPContainer;
    using Util;

    class FPP_HVDDCLDIV100001 : BaseFPPProcess
    {
        protected static FPP_HVDDCLDIV100001 mInstance = null;

        /// <summary>
        /// Creates the one shared instance on first access and returns it afterwards. The protected
        /// constructor keeps other code from making more.
        /// </summary>
        public static FPP_HVDDCLDIV100001 Instance
        {
            get
            {
                if (mInstance == null)
                    mInstance = new FPP_HVDDCLDIV100001();

                return mInstance;
            }
        }

        protected FPP_HVDDCLDIV100001()
        {

        }

        /// <summary>
        /// Ends silently when any argument is null or the packet is empty. Otherwise the protocol
        /// table is looked up and the four steps run in this order.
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

                // Registers sit high byte first in the packet and are swapped so
                // BitConverter.ToInt16 reads them on a little-endian host. Bytes 0x00, 0x96 give
                // 150, which shows as "15.0" with a Multiply of 0.1.
                arrData[0] = packet[ConvertPos + 1];
                arrData[1] = packet[ConvertPos];

                int16 = BitConverter.ToInt16(arrData, 0);

                switch (item.Address)
                {
                    // 213 and 214 are updated in both branches, so they are never disabled. A zero
                    // low byte in register 377 keeps each on its own register.
                    case 213:
                    case 214:
                        ConvertPos = CalAddress.mGetConverterAddressPos(377);
                        if (packet[ConvertPos + 1] == 0)
                        {
                            panel.UpdateValue(item.Address, string.Format("{0:F1}", int16 * item.Multiply));
                        }
                        else
                        {
                            // A nonzero 377 makes 213 show register 220 and 214 show register 221,
                            // re-decoded here and scaled by the item's own Multiply. For example,
                            // bytes 0x01, 0x00 at register 221 give 256, shown as "25.6" under 214
                            // with a Multiply of 0.1.
                            if (item.Address == 213)
                            {
                                ConvertPos = CalAddress.mGetConverterAddressPos(220);
                                arrData[0] = packet[ConvertPos + 1];
                                arrData[1] = packet[ConvertPos];
                                int16 = BitConverter.ToInt16(arrData, 0);
                                panel.UpdateValue(item.Address, string.Format("{0:F1}", int16 * item.Multiply));
                            }
                            else if (item.Address == 214)
                            {
                                ConvertPos = CalAddress.mGetConverterAddressPos(221);
                                arrData[0] = packet[ConvertPos + 1];
                                arrData[1] = packet[ConvertPos];
                                int16 = BitConverter.ToInt16(arrData, 0);
                                panel.UpdateValue(item.Address, string.Format("{0:F1}", int16 * item.Multiply));
                            }

                        }
                        break;
                    // 230 and 231 share the switch register 357. When its low byte is zero, both
                    // are disabled and UpdateValue is skipped.
                    case 230:
                    case 231:
                        ConvertPos = CalAddress.mGetConverterAddressPos(357);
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
                    // 232 and 233 share register 358 in the same way.
                    case 232:
                    case 233:
                        ConvertPos = CalAddress.mGetConverterAddressPos(358);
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
                    // 234 and 235 share register 359.
                    case 234:
                    case 235: 
                        ConvertPos = CalAddress.mGetConverterAddressPos(359);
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
                    // Every other address is shown unconditionally.
                    default:
                        panel.UpdateValue(item.Address, string.Format("{0:F1}", int16 * item.Multiply));
                        break;
                }
            }
        }
    }
}
