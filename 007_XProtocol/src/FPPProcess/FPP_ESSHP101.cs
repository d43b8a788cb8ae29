/*
 * Converts controller packets into floor-plan panel values for one controller type, using the
 * shared status, trend, system and output steps in that order. The trend step shows each item's
 * word, byte-swapped and scaled by the item's Multiply, with one decimal. Addresses 229 to 232
 * each depend on one bit of the second byte of the word at address 435, masks 1, 2, 4 and 8 in
 * turn. A set bit disables the value and skips its update; a clear bit enables it and shows the
 * reading.
 */
namespace XProtocol.FPPProcess
{
    using System;
    using FPContainer;
    using Common;
    internal class FPP_ESSHP101 : BaseFPPProcess
    {
        protected FPP_ESSHP101() { }

        /// <summary>
        /// Lazily creates the single instance on first access and returns that same object
        /// afterwards.
        /// </summary>
        public static FPP_ESSHP101 Instance
        {
            get
            {
                if (mInstance == null)
                {
                    mInstance = new FPP_ESSHP101();
                }
                return mInstance;
            }
        }

        public override void UpdateFPP(FloorPlanPanel panel, Controller controller, byte[] packet)
        {
            // Null arguments or an empty packet stop the update with the panel unchanged.
            if (panel == null) { return; }
            if (controller == null) { return; }
            if (packet == null) { return; }
            if (packet.Length <= 0) { return; }

            // The trend list comes from this description, looked up by the controller's
            // ProtocolKey.
            ProtocolTSO tso = XProtocolManager.Instance().FindProtocolTSO(controller.ProtocolKey);
            #region Update FPP
            UpdateFPP_Status(panel, controller, packet);
            UpdateFPP_Trend(panel, controller, packet, tso);
            UpdateFPP_System(panel, controller, packet, tso);
            UpdateFPP_Output(panel, controller, packet, tso);
            #endregion
        }

        protected override void UpdateFPP_Trend(FloorPlanPanel panel, Controller controller, Byte[] packet, ProtocolTSO tso)
        {
            byte[] bytePacket = new byte[2];
            Int16 value;
            int addrPos = 0, bitChk;
            foreach (ProtocolTrendItem item in tso.TrendList)
            {
                addrPos = Util.CalAddress.mGetConverterAddressPos(item.Address);
                // The swap makes packet[addrPos] the high byte on a little-endian host; bytes
                // 0x00, 0x64 read as 100.
                bytePacket[0] = packet[addrPos + 1];
                bytePacket[1] = packet[addrPos];
                value = BitConverter.ToInt16(bytePacket, 0);

                switch (item.Address)
                {
                    case 229: // Inverter run time COMP#1
                        addrPos = Util.CalAddress.mGetConverterAddressPos(435);
                        // If this byte is 0x09, bits 0 and 3 are set, so 229 and 232 are disabled
                        // while 230 and 231 are shown.
                        bitChk = packet[addrPos + 1] & 1;
                        if (bitChk > 0)
                        {
                            panel.SetValueEnable(item.Address, false);
                        }
                        else
                        {
                            // Enabling before updating means a value disabled by an earlier packet
                            // becomes visible again with the new reading.
                            panel.SetValueEnable(item.Address, true);
                            panel.UpdateValue(item.Address, string.Format("{0:F1}", (value) * item.Multiply));
                        }
                        break;
                    case 230: // Inverter run time COMP#2
                        addrPos = Util.CalAddress.mGetConverterAddressPos(435);
                        bitChk = packet[addrPos + 1] & 2;
                        if (bitChk > 0)
                        {
                            panel.SetValueEnable(item.Address, false);
                        }
                        else
                        {
                            panel.SetValueEnable(item.Address, true);
                            panel.UpdateValue(item.Address, string.Format("{0:F1}", (value) * item.Multiply));
                        }
                        break;
                    case 231: // Inverter run time COMP#3
                        addrPos = Util.CalAddress.mGetConverterAddressPos(435);
                        bitChk = packet[addrPos + 1] & 4;
                        if (bitChk > 0)
                        {
                            panel.SetValueEnable(item.Address, false);
                        }
                        else
                        {
                            panel.SetValueEnable(item.Address, true);
                            panel.UpdateValue(item.Address, string.Format("{0:F1}", (value) * item.Multiply));
                        }
                        break;
                    case 232: // Inverter run time COMP#4
                        addrPos = Util.CalAddress.mGetConverterAddressPos(435);
                        bitChk = packet[addrPos + 1] & 8;
                        if (bitChk > 0)
                        {
                            panel.SetValueEnable(item.Address, false);
                        }
                        else
                        {
                            panel.SetValueEnable(item.Address, true);
                            panel.UpdateValue(item.Address, string.Format("{0:F1}", (value) * item.Multiply));
                        }
                        break;
                    default:
                        // Addresses without a case are always shown scaled with one decimal, with
                        // no enable change.
                        panel.UpdateValue(item.Address, string.Format("{0:F1}", (value) * item.Multiply));
                        break;
                }
            }
        }

        /// <summary>
        /// Backing field for Instance; null until the first access.
        /// </summary>
        protected static FPP_ESSHP101 mInstance = null;
    }
}
