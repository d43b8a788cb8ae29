/*
 * Converts controller packets into floor-plan panel values for one controller type using the
 * shared status, trend, system and output steps. The trend step shows each item's reading scaled
 * by its Multiply with one decimal. Only addresses 225 and 226 are gated, together, by the second
 * byte of the word at address 395, which disables both when it is zero.
 */
namespace XProtocol.FPPProcess
{
    using System;
    using FPContainer;
    using Common;
    internal class FPP_LCDDC470V100 : BaseFPPProcess
    {
        protected FPP_LCDDC470V100() { }

        /// <summary>
        /// Lazily created shared instance.
        /// </summary>
        public static FPP_LCDDC470V100 Instance
        {
            get
            {
                if (mInstance == null)
                {
                    mInstance = new FPP_LCDDC470V100();
                }
                return mInstance;
            }
        }

        public override void UpdateFPP(FloorPlanPanel panel, Controller controller, byte[] packet)
        {
            // Null arguments or an empty packet stop the update.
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
                value = Util.CalAddress.mGetConverterAddrToInt16(packet, item.Address);

                switch (item.Address)
                {
                    case 225: // 제습팬2 PAU HUMI
                    case 226:
                        addrPos = Util.CalAddress.mGetConverterAddressPos(395);
                        // Both addresses test the same byte on separate iterations, so they switch
                        // together, each still showing its own scaled word when enabled.
                        if (packet[addrPos + 1] == 0)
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
                        panel.UpdateValue(item.Address, string.Format("{0:F1}", (value) * item.Multiply));
                        break;
                }
            }
        }

        /// <summary>
        /// Backing field for Instance; null until the first access.
        /// </summary>
        protected static FPP_LCDDC470V100 mInstance = null;
    }
}
