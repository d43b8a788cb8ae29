/*
 * Converts a controller packet into floor-plan panel values for one controller type, running the
 * shared status, trend, system and output steps in order. The trend step reads each item's word
 * with swapped bytes and shows it scaled by the item's Multiply with one decimal. Eleven
 * addresses, 213 to 216 and 229 to 235, each depend on a single bit of the word at address 334. A
 * set bit disables the value and skips its update, while a clear bit enables it and shows the
 * reading. Addresses 213 to 216 test the second byte of that word and 229 to 235 test the first.
 */
namespace XProtocol.FPPProcess
{
    using System;
    using FPContainer;
    using Common;
    internal class FPP_ESSHP10 : BaseFPPProcess
    {
        /// <summary>
        /// Protected, so callers go through Instance.
        /// </summary>
        protected FPP_ESSHP10() { }

        public static FPP_ESSHP10 Instance
        {
            get
            {
                // Created on the first access and reused on every later call.
                if (mInstance == null)
                {
                    mInstance = new FPP_ESSHP10();
                }
                return mInstance;
            }
        }

        public override void UpdateFPP(FloorPlanPanel panel, Controller controller, byte[] packet)
        {
            // A null argument or an empty packet ends the update before any panel change.
            if (panel == null) { return; }
            if (controller == null) { return; }
            if (packet == null) { return; }
            if (packet.Length <= 0) { return; }

            // The description found by ProtocolKey provides the trend list used by the trend step;
            // the status step runs without it.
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
                // packet[addrPos] is placed second so that, on a little-endian host, it becomes
                // the high byte; bytes 0x00, 0x96 read as 150, shown as "15.0" with a Multiply of
                // 0.1.
                bytePacket[0] = packet[addrPos + 1];
                bytePacket[1] = packet[addrPos];
                value = BitConverter.ToInt16(bytePacket, 0);

                switch (item.Address)
                {
                    case 213: // Inverter run time COMP#1
                        // Each of these cases looks up word 334 again, so the position used for
                        // the item's own reading is overwritten only after that reading is taken.
                        addrPos = Util.CalAddress.mGetConverterAddressPos(334);
                        // Mask 1 is bit 0 of the second byte; 214, 215 and 216 continue with masks
                        // 2, 4 and 8 of that same byte.
                        bitChk = packet[addrPos + 1] & 1;
                        // A set bit disables the value and leaves it without a new reading. A
                        // clear bit re-enables it first, so a value hidden by an earlier packet
                        // returns with fresh data.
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
                    case 214: // Inverter run time COMP#2
                        addrPos = Util.CalAddress.mGetConverterAddressPos(334);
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
                    case 215: // Inverter run time COMP#3
                        addrPos = Util.CalAddress.mGetConverterAddressPos(334);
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
                    case 216: // Inverter run time COMP#4
                        addrPos = Util.CalAddress.mGetConverterAddressPos(334);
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
                    case 229: // Inverter run time COMP#1
                        addrPos = Util.CalAddress.mGetConverterAddressPos(334);
                        // From 229 on, the first byte of word 334 is tested, with masks 1 through
                        // 64 covering bits 0 to 6 for addresses 229 to 235. For example, if that
                        // word arrives as bytes 0x05 then 0x03, addresses 213 and 214 are disabled
                        // (bits 0 and 1 of 0x03) and 215 and 216 are shown. Addresses 229 and 231
                        // are disabled (bits 0 and 2 of 0x05), while 230 and 232 to 235 are shown.
                        bitChk = packet[addrPos] & 1;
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
                    case 230: // Inverter run time COMP#2
                        addrPos = Util.CalAddress.mGetConverterAddressPos(334);
                        bitChk = packet[addrPos] & 2;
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
                        addrPos = Util.CalAddress.mGetConverterAddressPos(334);
                        bitChk = packet[addrPos] & 4;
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
                        addrPos = Util.CalAddress.mGetConverterAddressPos(334);
                        bitChk = packet[addrPos] & 8;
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
                    case 233: // Inverter run time COMP#5
                        addrPos = Util.CalAddress.mGetConverterAddressPos(334);
                        // Bit 4 of the first byte; 234 and 235 use bits 5 and 6, and no case here
                        // tests bit 7.
                        bitChk = packet[addrPos] & 16;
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
                    case 234: // Inverter run time COMP#6
                        addrPos = Util.CalAddress.mGetConverterAddressPos(334);
                        bitChk = packet[addrPos] & 32;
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
                    case 235: // Inverter run time COMP#7
                        addrPos = Util.CalAddress.mGetConverterAddressPos(334);
                        bitChk = packet[addrPos] & 64;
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
                        // Any address without its own case, including ones not listed above, shows
                        // its scaled value with no enable change.
                        panel.UpdateValue(item.Address, string.Format("{0:F1}", (value) * item.Multiply));
                        break;
                }
            }
        }

        /// <summary>
        /// Backing field for Instance; null until the first access.
        /// </summary>
        protected static FPP_ESSHP10 mInstance = null;
    }
}
