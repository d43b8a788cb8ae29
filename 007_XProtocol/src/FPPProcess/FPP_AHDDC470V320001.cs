/*
 * Turns a raw controller packet into floor-plan panel values for one controller type. UpdateFPP
 * checks its inputs, looks up the protocol description for the controller's ProtocolKey, then runs
 * the status, trend, system and output updates in that order. Only the trend step is specialised
 * here. It reads each trend item as a two-byte word and scales it, and two temperature addresses
 * switch to another word when a flag in the packet is nonzero. One shared object is handed out
 * through Instance.
 */
namespace XProtocol.FPPProcess
{
    using System;
    using FPContainer;
    using Common;
    internal class FPP_AHDDC470V320001 : BaseFPPProcess
    {
        /// <summary>
        /// Protected, so outside code obtains the object through Instance rather than constructing
        /// it.
        /// </summary>
        protected FPP_AHDDC470V320001() { }

        public static FPP_AHDDC470V320001 Instance
        {
            get
            {
                // Created on the first access and returned unchanged on every later one.
                if (mInstance == null)
                {
                    mInstance = new FPP_AHDDC470V320001();
                }
                return mInstance;
            }
        }

        public override void UpdateFPP(FloorPlanPanel panel, Controller controller, byte[] packet)
        {
            // A null panel, controller or packet, or an empty packet, ends the update before any
            // panel value is touched.
            if (panel == null) { return; }
            if (controller == null) { return; }
            if (packet == null) { return; }
            if (packet.Length <= 0) { return; }

            // tso supplies the trend list and is passed to every step except the status step,
            // which works from the packet alone.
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
            int addrPos = 0;
            foreach (ProtocolTrendItem item in tso.TrendList)
            {
                addrPos = Util.CalAddress.mGetConverterAddressPos(item.Address);
                // Swapping the two bytes makes BitConverter, on a little-endian host, treat
                // packet[addrPos] as the high byte. For example, bytes 0x01 then 0x2C give 300,
                // and with a Multiply of 0.1 the panel shows "30.0".
                bytePacket[0] = packet[addrPos + 1];
                bytePacket[1] = packet[addrPos];
                value = BitConverter.ToInt16(bytePacket, 0);

                switch (item.Address)
                {
                    case 216: // INLET WATER TEMP
                        addrPos = Util.CalAddress.mGetConverterAddressPos(241);
                        // The second byte of the word at address 241 acts as a flag. When it is
                        // zero, address 216 shows its own value under the item's name. Otherwise
                        // the word at 220 is shown in its place, still under address 216 but
                        // labelled with the text Res2Str returns for "inlet_water_temper".
                        if (packet[addrPos + 1] == 0)
                        {
                            panel.UpdateValue(item.Address, string.Format("{0:F1}", (value) * item.Multiply), item.Name);
                        }
                        else
                        {
                            addrPos = Util.CalAddress.mGetConverterAddressPos(220);
                            bytePacket[0] = packet[addrPos + 1];
                            bytePacket[1] = packet[addrPos];
                            value = BitConverter.ToInt16(bytePacket, 0);
                            panel.UpdateValue(item.Address, string.Format("{0:F1}", (value) * item.Multiply), Res2Str("inlet_water_temper"));
                        }
                        break;
                    case 245: // Hot WATER TEMP
                        addrPos = Util.CalAddress.mGetConverterAddressPos(244);
                        // Same switch keyed on the flag at 244: a nonzero byte shows the word at
                        // 246 instead of 245's own word, and neither branch passes a label.
                        if (packet[addrPos + 1] == 0)
                        {
                            panel.UpdateValue(item.Address, string.Format("{0:F1}", (value) * item.Multiply));
                        }
                        else
                        {
                            addrPos = Util.CalAddress.mGetConverterAddressPos(246);
                            bytePacket[0] = packet[addrPos + 1];
                            bytePacket[1] = packet[addrPos];
                            value = BitConverter.ToInt16(bytePacket, 0);
                            panel.UpdateValue(item.Address, string.Format("{0:F1}", (value) * item.Multiply));
                        }
                        break;
                    default:
                        panel.UpdateValue(item.Address, string.Format("{0:F1}", (value) * item.Multiply));
                        break;
                }
            }
        }

        /// <summary>
        /// Backing field for Instance; stays null until the first access.
        /// </summary>
        protected static FPP_AHDDC470V320001 mInstance = null;
    }
}
