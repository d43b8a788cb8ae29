/*
 * Drives a floor-plan panel for a four-room controller that adds room-temperature checks across
 * several units. UpdateFPP validates its inputs, fetches the protocol entry for the controller's
 * protocol key, refreshes the layout, and then calls status, trend, system and output in that
 * order. Trend decoding reads each register high byte first. It shows rooms 211 to 214 only when
 * their bit in register 324 is set, and addresses 225 and 226 only when register 358's low byte is
 * nonzero. Outputs are single bits read from either byte of a register and passed to the panel by
 * index.
 */
using System;
using System.Linq;
using XProtocol.FPContainer;

using Common;
using Util;

namespace XProtocol.FPPProcess
{
    /// <summary>
    /// --- V1.05 ---
    /// Multi-PAC Monitoring(Room Temp 동일온도체크)를 기능을 추가함.
    /// </summary>
    class FPP_UCDDC4704SV105001 : XProtocol.FPPProcess.BaseFPPProcess
    {
        # region Singleton
        public FPP_UCDDC4704SV105001() { }
        /// <summary>
        /// Filled on the first Instance access. Later calls return this same object.
        /// </summary>
        protected static FPP_UCDDC4704SV105001 mInstance = null;
        public static FPP_UCDDC4704SV105001 Instance
        {
            get
            {
                if (mInstance == null) mInstance = new FPP_UCDDC4704SV105001();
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

            // Both overrides below iterate the lists of this entry.
            ProtocolTSO tso = XProtocolManager.Instance().FindProtocolTSO(controller.ProtocolKey);

            panel.LayoutUpdate();

            UpdateFPP_Status(panel, controller, packet);
            UpdateFPP_Trend(panel, controller, packet, tso);
            UpdateFPP_System(panel, controller, packet, tso);
            UpdateFPP_Output(panel, controller, packet, tso);
        }

        /// <summary>
        /// FloorPlan에 해당되는 Panel에 Trend값들을 화면에 Update한다.
        /// </summary>
        protected override void UpdateFPP_Trend(FloorPlanPanel panel, Controller controller, byte[] packet, ProtocolTSO tso)
        {
            byte[] bValue = new byte[2];
            short nAddrValue;
            int nPacketPos = 0;

            foreach (ProtocolTrendItem item in tso.TrendList)
            {
                #region --- Normal ---
                // The packet byte at offset+1 is the low byte and the one at offset is the high
                // byte. Example: bytes 0xFF, 0x9C decode to 0xFF9C = -100, which shows as "-10.0"
                // with a multiplier of 0.1.
                nPacketPos = CalAddress.mGetConverterAddressPos(item.Address);
                bValue[0] = packet[nPacketPos + 1];
                bValue[1] = packet[nPacketPos];
                nAddrValue = BitConverter.ToInt16(bValue, 0);

                // Everything except 211–214 is settled in this block and skips the switch through
                // continue.
                if (!(item.Address >= 211 && item.Address <= 214))
                {
                    // The low byte of register 358 acts as one switch for both 225 and 226. When
                    // it is zero they are disabled and their values are not refreshed.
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

                    // Values on this path are always written, and their enable state is left as it
                    // was.
                    panel.UpdateValue(item.Address, String.Format("{0:F1}", nAddrValue * item.Multiply));
                    continue;
                }
                #endregion --- Normal ---

                #region --- Exception ---
                // Each room temperature has its own bit in the low byte of register 324: room 1 is
                // 0x01 up to room 4 at 0x08. Example: a low byte of 0x0A enables rooms 2 and 4
                // only.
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
                            // The position was moved to register 324 for the test, so it is
                            // recomputed before reading the room value.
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
        /// FloorPlan에 해당되는 Panel에 Output값들을 화면에 Update한다.
        /// </summary>
        protected override void UpdateFPP_Output(FloorPlanPanel panel, Common.Controller controller, byte[] packet, ProtocolTSO tso)
        {
            int nPacketPos = 0;
            bool bValue = false;

            ProtocolOutputItem outputItem;
            // Each output item names a register and a bit mask, and the resulting flag goes to the
            // panel slot given by Index.
            foreach (ProtocolOutputItem item in tso.OutputList)
            {
                outputItem = item;

                nPacketPos = CalAddress.mGetConverterAddressPos(outputItem.Address);
                // A mask of 0x80 or less selects the low byte at offset+1. A larger mask is moved
                // down by 8 bits and checked against the high byte. Example: Bit 0x0400 checks
                // 0x04 in packet[offset].
                if ((int)outputItem.Bit <= 0x80)
                {
                    bValue = (packet[(nPacketPos + 1)] & (int)outputItem.Bit) > 0x00;
                }
                else
                {
                    bValue = (packet[(nPacketPos)] & (int)(outputItem.Bit >> 0x08)) > 0x00;
                }
                panel.SetOutputState(outputItem.Index, bValue);
            }
        }

    }
}
