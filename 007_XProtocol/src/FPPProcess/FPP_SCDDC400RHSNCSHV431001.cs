/*
 * Renders one controller packet on a floor-plan panel. UpdateFPP looks up the protocol description
 * by controller.ProtocolKey and runs the status, trend, system and output steps on the packet in
 * that order. The trend override gates two addresses on separate flag words: 259 on the one at
 * 225, and 260 on the one at 238. Every other item is shown scaled by its Multiply.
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
    //  SCDDC400RHSNCSH_V43  : From API.
    //  Multiple             : From CS.

    internal class FPP_SCDDC400RHSNCSHV431001 : BaseFPPProcess
    {
        #region Singleton
        protected static FPP_SCDDC400RHSNCSHV431001 mInstance = null;

        public static FPP_SCDDC400RHSNCSHV431001 Instance
        {
            get
            {
                // Creates the instance once, on first use.
                if (mInstance == null) mInstance = new FPP_SCDDC400RHSNCSHV431001();
                return mInstance;
            }
        }

        protected FPP_SCDDC400RHSNCSHV431001() { }
        #endregion

        public override void UpdateFPP(FloorPlanPanel panel, Controller controller, byte[] packet)
        {
            // Any null argument or an empty packet ends the call with nothing updated.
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
                lPos = CalAddress.mGetConverterAddressPos(item.Address);

                // The swap makes packet[lPos] the high byte for a little-endian BitConverter, so
                // values above 0x7FFF come out negative, for example 0xFF, 0x9C as -100.
                value[0] = packet[lPos + 1];
                value[1] = packet[lPos];

                lValue = BitConverter.ToInt16(value, 0);

                switch (item.Address)
                {
                    case 259:       // Warn Hi Hrs      @Trend 21.
                        // A zero second byte at 225 disables 259 and writes no text; nonzero
                        // enables it and shows the word times Multiply.
                        lPos = CalAddress.mGetConverterAddressPos(225);
                        if (packet[lPos + 1] == 0)
                        {
                            panel.SetValueEnable(item.Address, false);
                        }
                        else
                        {
                            panel.SetValueEnable(item.Address, true);
                            panel.UpdateValue(item.Address, string.Format("{0:F1}", lValue * item.Multiply));
                        }
                        break;

                    case 260:       // L/H              @Trend 22.
                        // 260 follows the same rule with its own flag at 238, so the two values
                        // are enabled independently of each other.
                        lPos = CalAddress.mGetConverterAddressPos(238);
                        if (packet[lPos + 1] == 0)
                        {
                            panel.SetValueEnable(item.Address, false);
                        }
                        else
                        {
                            panel.SetValueEnable(item.Address, true);
                            panel.UpdateValue(item.Address, string.Format("{0:F1}", lValue * item.Multiply));
                        }
                        break;

                    default:
                        // No enable call here; these items only get their text refreshed.
                        panel.UpdateValue(item.Address, string.Format("{0:F1}", lValue * item.Multiply));
                        break;
                }
            }
        }
    }
}
