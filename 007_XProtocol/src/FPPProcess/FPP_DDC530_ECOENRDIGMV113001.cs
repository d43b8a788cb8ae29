/*
 * Decodes one controller model's register packet onto a floor-plan panel. UpdateFPP rejects null
 * or empty input, looks up the protocol entry by the controller's protocol key and refreshes the
 * panel layout. It then runs the status, trend, system and output passes in that order; status and
 * system come from the base class, and trend and output are overridden here. Each trend register
 * is read high byte first and either scaled by the item's multiplier or shown raw. Some items are
 * greyed out by a flag register. The single instance is created lazily through Instance.
 */
using System;
using System.Linq;
using XProtocol.FPContainer;

using Common;
using Util;

namespace XProtocol.FPPProcess
{
    class FPP_DDC530_ECOENRDIGMV113001 : XProtocol.FPPProcess.BaseFPPProcess
    {
        # region Singleton
        public FPP_DDC530_ECOENRDIGMV113001() { }
        /// <summary>
        /// Created on the first read of Instance and then reused. The class keeps no per-call
        /// state, so this one object serves every panel.
        /// </summary>
        protected static FPP_DDC530_ECOENRDIGMV113001 mInstance = null;
        public static FPP_DDC530_ECOENRDIGMV113001 Instance
        {
            get
            {
                if (mInstance == null) mInstance = new FPP_DDC530_ECOENRDIGMV113001();
                return mInstance;
            }
        }
        # endregion Singleton

        public virtual void UpdateFPP(FloorPlanPanel panel, Common.Controller controller, byte[] packet)
        {
            if (panel == null) return;
            if (controller == null) return;
            if (packet == null) return;
            if (packet.Length <= 0) return;

            // This entry supplies the TrendList and OutputList that the overrides below walk
            // through.
            ProtocolTSO tso = XProtocolManager.Instance().FindProtocolTSO(controller.ProtocolKey);

            //--2015.11.18 panel의 Layout 상태를 갱신한다.
            panel.LayoutUpdate();

            UpdateFPP_Status(panel, controller, packet);
            UpdateFPP_Trend(panel, controller, packet, tso);
            UpdateFPP_System(panel, controller, packet, tso);
            UpdateFPP_Output(panel, controller, packet, tso);
        }



        protected override void UpdateFPP_Trend(FloorPlanPanel panel, Common.Controller controller, byte[] packet, ProtocolTSO tso)
        {
            byte[] bValue = new byte[2];
            Int32 nAddrValue;
            int nPacketPos = 0;

            #region --- DDC530S-Eco ---
            byte[] bValue32bit = new byte[4];
            Int32 nAddrValue32bit;
            #endregion --- DDC530S-Eco ---

            foreach (ProtocolTrendItem item in tso.TrendList)
            {
                // The packet stores each register high byte first. Swapping the two bytes before
                // BitConverter.ToInt16, which on the usual little-endian runtime reads byte 0 as
                // the low byte, gives the signed value. Example: bytes 0x01, 0x2C at the offset
                // give 0x012C = 300, which shows as "30.0" with a multiplier of 0.1.
                nPacketPos = CalAddress.mGetConverterAddressPos(item.Address);
                bValue[0] = packet[nPacketPos + 1];
                bValue[1] = packet[nPacketPos];
                nAddrValue = BitConverter.ToInt16(bValue, 0);

                switch (item.Address)
                {
                    // Address 209 is shown only when bit 0 of the low byte of register 273 is set.
                    // Otherwise it is disabled and its previous text is left in place.
                    case 209:
                        // --- DDC530S-Eco ---
                        nPacketPos = CalAddress.mGetConverterAddressPos(273);
                        if ((packet[nPacketPos + 1] & 0x01) == 0x00)
                		{
                            panel.SetValueEnable(item.Address, false);
                        }
                        else
                        {
                            nPacketPos = CalAddress.mGetConverterAddressPos(item.Address);
                            bValue[0] = packet[nPacketPos + 1];
                            bValue[1] = packet[nPacketPos];
                            nAddrValue = BitConverter.ToInt16(bValue, 0);
                            panel.UpdateValue(item.Address, String.Format("{0:F1}", nAddrValue * item.Multiply));
                            panel.SetValueEnable(item.Address, true);
                        }
                        break;
                    // These counters print as whole numbers, with no multiplier applied.
                    case 220://Input1
                    case 222://LOAD HOURS-KW
                    case 223://LOAD HOURS-HVAC
                    case 224://LOAD HOURS-PUMP
                    case 225://LOAD HOURS-HEAT
                    case 226://LOAD HOURS-COOL
                        nPacketPos = CalAddress.mGetConverterAddressPos(item.Address);
                        bValue[0] = packet[nPacketPos + 1];
                        bValue[1] = packet[nPacketPos];
                        nAddrValue = BitConverter.ToInt16(bValue, 0);
                        panel.UpdateValue(item.Address, String.Format("{0}", nAddrValue));
                        panel.SetValueEnable(item.Address, true);
                        break;
                    // The total spans two registers, each stored high byte first: the first
                    // register gives the low 16 bits and the next gives the high 16 bits. Example:
                    // bytes 00 10 00 01 become {0x10,0x00,0x01,0x00}, which is 0x00010010 = 65552.
                    case 228://LOAD HOURS-TOTAL
                        nPacketPos = CalAddress.mGetConverterAddressPos(item.Address);
                        bValue32bit[0] = packet[nPacketPos + 1];
                        bValue32bit[1] = packet[nPacketPos];
                        bValue32bit[2] = packet[nPacketPos + 3];
                        bValue32bit[3] = packet[nPacketPos + 2];
                        nAddrValue32bit = BitConverter.ToInt32(bValue32bit, 0);
                        panel.UpdateValue(item.Address, String.Format("{0}", nAddrValue32bit));
                        panel.SetValueEnable(item.Address, true);
                        break;
                    // Any other address uses the value decoded at the top of the loop and leaves
                    // its enable state unchanged.
                    default:
                        panel.UpdateValue(item.Address, String.Format("{0:F1}", nAddrValue * item.Multiply));
                        break;
                }
            }
        }

        protected override void UpdateFPP_Output(FloorPlanPanel panel, Controller controller, byte[] packet, ProtocolTSO tso)
        {
            int nPacketPos = 0;
            bool bValue = false;

            ProtocolOutputItem outputItem;
            foreach (ProtocolOutputItem item in tso.OutputList)
            {
                outputItem = item;

                nPacketPos = CalAddress.mGetConverterAddressPos(item.Address);
                // A mask up to 0x80 is tested against the low byte at offset+1. A larger mask is
                // shifted down 8 bits and tested against the high byte at the offset. Example: Bit
                // 0x0200 tests 0x02 in packet[offset].
                if (outputItem.Bit <= 0x80)
                {
                    bValue = (packet[nPacketPos + 1] & outputItem.Bit) > 0x00;
                }
                else
                {
                    bValue = (packet[nPacketPos] & (outputItem.Bit >> 0x08)) > 0x00;
                }
                panel.SetOutputState(outputItem.Index, bValue);
            }
        }

    }
}
