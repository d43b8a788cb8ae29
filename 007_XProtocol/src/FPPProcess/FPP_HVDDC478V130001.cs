/*
 * Refreshes a floor-plan panel from a raw controller packet, keeping the inherited status, system
 * and output steps and overriding the trend step. Each trend register is decoded as a signed
 * 16-bit value scaled by its Multiply. Addresses 213 and 214 are always shown, but register 377
 * decides whether they take their own registers or registers 220 and 221. Three pairs of addresses
 * are shown only while a switch register has a nonzero low byte.
 */
namespace XProtocol.FPPProcess
{
    using System;

    using Common;
    using FPContainer;
    using Util;

    class FPP_HVDDC478V130001 : BaseFPPProcess
    {
        protected static FPP_HVDDC478V130001 mInstance = null;

        /// <summary>
        /// Creates the one shared instance on first access and returns it on every later call. The
        /// protected constructor keeps other code from making more.
        /// </summary>
        public static FPP_HVDDC478V130001 Instance
        {
            get
            {
                if (mInstance == null)
                    mInstance = new FPP_HVDDC478V130001();

                return mInstance;
            }
        }

        protected FPP_HVDDC478V130001()
        {

        }

        /// <summary>
        /// Returns silently on a null panel, controller or packet, or on an empty packet. Otherwise
        /// the four steps run in the order below.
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

                // The packet stores each register high byte first, so the bytes are swapped for
                // BitConverter on a little-endian host. Bytes 0x01, 0x2C give 300, which shows as
                // "30.0" with a Multiply of 0.1.
                arrData[0] = packet[ConvertPos + 1];
                arrData[1] = packet[ConvertPos];

                int16 = BitConverter.ToInt16(arrData, 0);

                switch (item.Address)
                {
                    // Only the low byte of register 377 is tested. While that byte is zero, 213
                    // and 214 show their own registers, decoded above.
                    case 213:
                    case 214:
                        ConvertPos = CalAddress.mGetConverterAddressPos(377);
                        if (packet[ConvertPos + 1] == 0)
                        {
                            panel.UpdateValue(item.Address, string.Format("{0:F1}", int16 * item.Multiply));
                        }
                        else
                        {
                            // When 377 is nonzero, 213 shows register 220 and 214 shows register
                            // 221, each re-decoded from the packet and scaled by the item's own
                            // Multiply. For example, bytes 0x00, 0xFA at register 220 with a
                            // Multiply of 0.1 display "25.0" under 213.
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
                    // 230 and 231 are enabled together while the low byte of register 357 is
                    // nonzero. When it is zero, both are disabled and not updated.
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
                    // All other addresses are shown directly from their own register.
                    default:
                        panel.UpdateValue(item.Address, string.Format("{0:F1}", int16 * item.Multiply));
                        break;
                }
            }
        }
    }
}
