/*
 * Updates a floor-plan panel for a four-room controller. UpdateFPP checks its inputs, finds the
 * protocol entry by the controller's protocol key, refreshes the layout, and then runs the status,
 * trend, system and output passes, of which status and system are inherited. The trend override
 * has a normal path and an exception path. Addresses 211 to 214 depend on per-room bits in
 * register 324, and 225 and 226 depend on register 358. Each register is read as two bytes, high
 * byte first, and printed to one decimal after scaling. Each output state is one bit taken from
 * the high or low byte of a register.
 */
using System;
using System.Linq;
using XProtocol.FPContainer;

using Common;
using Util;

namespace XProtocol.FPPProcess
{
    class FPP_UCDDC4704SV100001 : XProtocol.FPPProcess.BaseFPPProcess
    {
        # region Singleton
        public FPP_UCDDC4704SV100001() { }
        /// <summary>
        /// Lazily created on the first read of Instance and reused afterwards; there is no per-call
        /// state to reset.
        /// </summary>
        protected static FPP_UCDDC4704SV100001 mInstance = null;
        public static FPP_UCDDC4704SV100001 Instance
        {
            get
            {
                if (mInstance == null) mInstance = new FPP_UCDDC4704SV100001();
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

            ProtocolTSO tso = XProtocolManager.Instance().FindProtocolTSO(controller.ProtocolKey);

            panel.LayoutUpdate();

            UpdateFPP_Status(panel, controller, packet);
            UpdateFPP_Trend(panel, controller, packet, tso);
            UpdateFPP_System(panel, controller, packet, tso);
            UpdateFPP_Output(panel, controller, packet, tso);
        }

        protected override void UpdateFPP_Trend(FloorPlanPanel panel, Common.Controller controller, byte[] packet, ProtocolTSO tso)
        {
            byte[] bValue = new byte[2];
            short nAddrValue;
            int nPacketPos = 0;

            foreach (ProtocolTrendItem item in tso.TrendList)
            {
                #region --- Normal ---
                // Decoded up front for the normal path. The gated branches below read the same
                // address again.
                nPacketPos = CalAddress.mGetConverterAddressPos(item.Address);
                bValue[0] = packet[nPacketPos + 1];
                bValue[1] = packet[nPacketPos];
                nAddrValue = BitConverter.ToInt16(bValue, 0);

                // Every address outside 211–214 ends in a continue inside this block, so only the
                // four room temperatures reach the switch below.
                if (!(item.Address >= 211 && item.Address <= 214))
                {
                    // Addresses 225 and 226 are hidden together when the low byte of register 358
                    // is zero, and shown to one decimal otherwise.
                    if (item.Address == 225 || item.Address == 226)
                    {
                        nPacketPos = CalAddress.mGetConverterAddressPos(358);
                        if (packet[nPacketPos + 1] == 0x00)
                        {
                            panel.SetValueEnable(item.Address, false);
                            continue;
                        }
                        nPacketPos = CalAddress.mGetConverterAddressPos(item.Address);
                        bValue[0] = packet[nPacketPos + 1];
                        bValue[1] = packet[nPacketPos];
                        nAddrValue = BitConverter.ToInt16(bValue, 0);
                        panel.UpdateValue(item.Address, String.Format("{0:F1}", nAddrValue * item.Multiply));
                        panel.SetValueEnable(item.Address, true);
                        continue;
                    }

                    // Plain addresses get their value written, but their enable state is never
                    // changed here.
                    panel.UpdateValue(item.Address, String.Format("{0:F1}", nAddrValue * item.Multiply));
                    continue;
                }
                #endregion --- Normal ---

                #region --- Exception ---
                // Rooms 1 to 4 map to bits 0x01, 0x02, 0x04 and 0x08 of the low byte of register
                // 324. A clear bit disables that room's value and leaves its old text. Example: a
                // low byte of 0x05 shows rooms 1 and 3 and disables rooms 2 and 4.
                switch (item.Address)
                {
                    case 211://Room Temperature 1
                        nPacketPos = CalAddress.mGetConverterAddressPos(324);
                        if ((packet[nPacketPos + 1] & 0x01) == 0x00)
                        {
                            panel.SetValueEnable(item.Address, false);
                        }
                        else
                        {
                            // Re-decodes the room's own register, because nPacketPos was moved to
                            // register 324 for the flag test.
                            nPacketPos = CalAddress.mGetConverterAddressPos(item.Address);
                            bValue[0] = packet[nPacketPos + 1];
                            bValue[1] = packet[nPacketPos];
                            nAddrValue = BitConverter.ToInt16(bValue, 0);
                            panel.UpdateValue(item.Address, String.Format("{0:F1}", nAddrValue * item.Multiply));
                            panel.SetValueEnable(item.Address, true);
                        }
                        break;
                    case 212://Room Temperature 2
                        nPacketPos = CalAddress.mGetConverterAddressPos(324);
                        if ((packet[nPacketPos + 1] & 0x02) == 0x00)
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
                    case 213://Room Temperature 3
                        nPacketPos = CalAddress.mGetConverterAddressPos(324);
                        if ((packet[nPacketPos + 1] & 0x04) == 0x00)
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
                    case 214://Room Temperature 4
                        nPacketPos = CalAddress.mGetConverterAddressPos(324);
                        if ((packet[nPacketPos + 1] & 0x08) == 0x00)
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
                }

                #endregion --- Exception ---
            }
        }

        /// <summary>
        /// The four-room mapping of Bit to a byte matches the other output overrides in this
        /// namespace.
        /// </summary>
        protected override void UpdateFPP_Output(FloorPlanPanel panel, Common.Controller controller, byte[] packet, ProtocolTSO tso)
        {
            int nPacketPos = 0;
            bool bValue = false;

            ProtocolOutputItem outputItem;
            foreach (ProtocolOutputItem item in tso.OutputList)
            {
                outputItem = item;

                // A mask up to 0x80 is tested against the low byte at offset+1. A larger mask is
                // shifted right 8 bits and tested against the high byte. Example: Bit 0x0100 tests
                // 0x01 in packet[offset], and Bit 0x40 tests packet[offset+1].
                nPacketPos = CalAddress.mGetConverterAddressPos(item.Address);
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
