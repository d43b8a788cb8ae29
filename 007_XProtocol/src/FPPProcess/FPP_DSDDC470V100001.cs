/*
 * Fills floor-plan panel values from a controller packet for one controller type, running the
 * shared status, trend, system and output steps in order with the protocol description found by
 * ProtocolKey. Its trend step reads each item's word with swapped bytes and shows it scaled by the
 * item's Multiply with one decimal, except for three addresses. Address 220 takes its scale from a
 * flag at 292. Addresses 221 and 222 are shown or disabled according to flags at 293 and 294.
 */
namespace XProtocol.FPPProcess
{
    using System;
    using FPContainer;
    using Common;
    internal class FPP_DSDDC470V100001 : BaseFPPProcess
    {
        protected FPP_DSDDC470V100001() { }

        public static FPP_DSDDC470V100001 Instance
        {
            get
            {
                if (mInstance == null)
                {
                    mInstance = new FPP_DSDDC470V100001();
                }
                return mInstance;
            }
        }

        public override void UpdateFPP(FloorPlanPanel panel, Controller controller, byte[] packet)
        {
            // Any null argument or an empty packet leaves the panel untouched.
            if (panel == null) { return; }
            if (controller == null) { return; }
            if (packet == null) { return; }
            if (packet.Length <= 0) { return; }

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
                // Same byte swap as elsewhere: packet[addrPos] becomes the high byte on a
                // little-endian host, so 0x09, 0x29 reads as 2345.
                bytePacket[0] = packet[addrPos + 1];
                bytePacket[1] = packet[addrPos];
                value = BitConverter.ToInt16(bytePacket, 0);

                switch (item.Address)
                {
                    case 220: // VAV 온도(118) | VAV 제습제어(119) | VAV 온도(125)
                        addrPos = Util.CalAddress.mGetConverterAddressPos(292);
                        // Only a flag byte of exactly 1 keeps the item's Multiply with one
                        // decimal. Any other value, including 2, uses a fixed 0.01 with two
                        // decimals, so 2345 shows as "23.45".
                        if (packet[addrPos + 1] == 1) // DI13으로 Chk
                            panel.UpdateValue(item.Address, string.Format("{0:F1}", (value) * item.Multiply));
                        else
                            panel.UpdateValue(item.Address, string.Format("{0:F2}", (value) * 0.01));
                        break;
                    case 221: // PAU HUMI(120)
                        addrPos = Util.CalAddress.mGetConverterAddressPos(293);
                        // A zero flag disables the value and writes no new reading. A nonzero flag
                        // re-enables it before updating, so the value reappears as soon as the
                        // flag changes.
                        if (packet[addrPos + 1] == 0) // DI14로 Chk
                        {
                            panel.SetValueEnable(item.Address, false);
                        }
                        else
                        {
                            panel.SetValueEnable(item.Address, true);
                            panel.UpdateValue(item.Address, string.Format("{0:F1}", (value) * item.Multiply));
                        }
                        break;
                    case 222: // VAV 제습제어(119)	
                        addrPos = Util.CalAddress.mGetConverterAddressPos(294);
                        // Same rule as 221, keyed on the flag at 294.
                        if (packet[addrPos + 1] == 0) // DI15로 Chk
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
                        // Every address without its own case is shown scaled with one decimal and
                        // its enable state is left alone.
                        panel.UpdateValue(item.Address, string.Format("{0:F1}", (value) * item.Multiply));
                        break;
                }
            }
        }

        /// <summary>
        /// Backing field for Instance; null until the first access.
        /// </summary>
        protected static FPP_DSDDC470V100001 mInstance = null;
    }

}
