/*
 * Maps one controller packet onto a floor-plan panel. After its guards, UpdateFPP fetches the
 * protocol description for controller.ProtocolKey and hands the packet and the description to the
 * status, trend, system and output steps in sequence. The overridden trend step scales address 227
 * by 0.01 or by its own Multiply, depending on the flag word at address 246.
 */
using System;

using System.Windows;
using System.Windows.Controls;


using Common;
using Util;

using XControls;
using XProtocol.FPContainer;

namespace XProtocol.FPPProcess
{
    //  DDC      : From API.
    //  Multiple : From CS.

    internal class FPP_RKDDC100V190001 : BaseFPPProcess
    {
        #region Singleton
        protected static FPP_RKDDC100V190001 mInstance = null;

        public static FPP_RKDDC100V190001 Instance
        {
            get
            {
                // Lazily creates the single shared instance on first access.
                if (mInstance == null) mInstance = new FPP_RKDDC100V190001();
                return mInstance;
            }
        }

        protected FPP_RKDDC100V190001() { }
        #endregion

        public override void UpdateFPP(FloorPlanPanel panel, Controller controller, byte[] packet)
        {
            // A null panel, controller or packet, or a zero-length packet, ends the call silently.
            if (panel == null) return;
            if (controller == null) return;
            if (packet == null) return;
            if (packet.Length <= 0) return;

            ProtocolTSO tso = XProtocolManager.Instance().FindProtocolTSO(controller.ProtocolKey);

            UpdateFPP_Status(panel, controller, packet);
            UpdateFPP_Trend(panel, controller, packet, tso);
            UpdateFPP_System(panel, controller, packet, tso);
            UpdateFPP_Output(panel, controller, packet, tso);
        }

        protected override void UpdateFPP_Trend(FloorPlanPanel panel, Controller controller, byte[] packet, ProtocolTSO tso)
        {
            byte[] value = new byte[2];
            short lValue = 0;

            int lPos = 0;
            foreach (ProtocolTrendItem item in tso.TrendList)
            {
                // The packet must hold two bytes from the position returned for each trend
                // address, otherwise the indexing below throws.
                lPos = CalAddress.mGetConverterAddressPos(item.Address);

                // On a little-endian host the swap reads packet[lPos] as the high byte, so 0xFF,
                // 0x9C decode to -100 rather than a large positive number.
                value[0] = packet[lPos + 1];
                value[1] = packet[lPos];

                lValue = BitConverter.ToInt16(value, 0);

                switch (item.Address)
                {
                    // Reset !!!!
                    case 227:
                        lPos = CalAddress.mGetConverterAddressPos(246);
                        // Both branches enable the value. A zero second byte at address 246 picks
                        // 0.01 with two decimals, and anything else picks Multiply with one.
                        if (packet[lPos + 1] == 0)
                        {
                            panel.SetValueEnable(item.Address, true);
                            panel.UpdateValue(item.Address, string.Format("{0:F2}", lValue * 0.01));
                        }
                        else
                        {
                            panel.SetValueEnable(item.Address, true);
                            panel.UpdateValue(item.Address, string.Format("{0:F1}", lValue * item.Multiply));
                        }
                        break;

                    default:
                        // Other addresses only get new text; their enable state is left as it was.
                        panel.UpdateValue(item.Address, string.Format("{0:F1}", lValue * item.Multiply));
                        break;
                }
            }
        }
    }
}
