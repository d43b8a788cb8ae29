/*
 * Refreshes a floor-plan panel from a raw controller packet. The inherited status, system and
 * output steps run as they are, and the trend step is overridden. That step decodes every trend
 * register as a signed 16-bit value scaled by its Multiply. For a fixed set of addresses, the
 * value is enabled and shown only while a companion switch register has a nonzero low byte;
 * otherwise the value is disabled and not updated. Some pairs of addresses share one switch
 * register, so they turn on and off together.
 */
namespace XProtocol.FPPProcess
{
    using System;

    using Common;
    using FPContainer;
    using Util;

    class FPP_DDDDC470V102001 : BaseFPPProcess
    {
        protected static FPP_DDDDC470V102001 mInstance = null;

        /// <summary>
        /// Creates the one shared instance on first access and returns it on every later call. The
        /// protected constructor keeps other code from making more.
        /// </summary>
        public static FPP_DDDDC470V102001 Instance
        {
            get
            {
                if (mInstance == null)
                    mInstance = new FPP_DDDDC470V102001();

                return mInstance;
            }
        }

        protected FPP_DDDDC470V102001()
        {

        }

        /// <summary>
        /// Returns silently when the panel, controller or packet is null, or when the packet is
        /// empty. Otherwise the table lookup and the four steps run in the order below.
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

                // Each register sits high byte first in the packet. Swapping the bytes lets
                // BitConverter.ToInt16 read them on a little-endian host. Bytes 0x01, 0x04 give
                // 260, which shows as "26.0" with a Multiply of 0.1.
                arrData[0] = packet[ConvertPos + 1];
                arrData[1] = packet[ConvertPos];

                int16 = BitConverter.ToInt16(arrData, 0);

                switch (item.Address)
                {
                    // Addresses 220 to 223 are switched one-to-one by registers 333 to 336. Only
                    // the low byte at ConvertPos + 1 is tested, so a register reading of 0x0100
                    // still counts as off and disables the item.
                    case 220:
                        ConvertPos = CalAddress.mGetConverterAddressPos(333);
                        if (packet[ConvertPos + 1] == 0)
                        {
                            // When disabled, UpdateValue is not called, so the value decoded for
                            // this address is not passed to the panel.
                            panel.SetValueEnable(item.Address, false);
                        }
                        else
                        {
                            panel.SetValueEnable(item.Address, true);
                            panel.UpdateValue(item.Address, string.Format("{0:F1}", int16 * item.Multiply));
                        }
                        break;
                    case 221:
                        ConvertPos = CalAddress.mGetConverterAddressPos(334);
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
                    case 222:
                        ConvertPos = CalAddress.mGetConverterAddressPos(335);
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
                    case 223:
                        ConvertPos = CalAddress.mGetConverterAddressPos(336);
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
                    // 230 and 231 share register 332 as their switch, so both are enabled or
                    // disabled together.
                    case 230:
                    case 231:
                        ConvertPos = CalAddress.mGetConverterAddressPos(332);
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
                    // 232 and 233 likewise share register 338.
                    case 232:
                    case 233:
                        ConvertPos = CalAddress.mGetConverterAddressPos(338);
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
                    // Any address not listed is shown unconditionally, and SetValueEnable is never
                    // called for it here.
                    default:
                        panel.UpdateValue(item.Address, string.Format("{0:F1}", int16 * item.Multiply));
                        break;
                }
            }
        }
    }
}
