/*
 * Fills a floor-plan panel from one controller packet. UpdateFPP resolves the protocol description
 * from controller.ProtocolKey and runs the status, trend, system and output steps on the same
 * packet. In the trend override, addresses 296 and 297 share one enable flag at 216. Address 298
 * is gated by the flag at 217, and a second flag at 279 chooses the unit label set on address 309.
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
    //  RPCDDC201KITECHGNU_V10  : From API.
    //  Multiple                : From CS.

    internal class FPP_RPCDDC201KITECHGNUV100001 : BaseFPPProcess
    {
        #region Singleton
        protected static FPP_RPCDDC201KITECHGNUV100001 mInstance = null;

        public static FPP_RPCDDC201KITECHGNUV100001 Instance
        {
            get
            {
                // Creates the instance on first access and returns the same one afterwards.
                if (mInstance == null) mInstance = new FPP_RPCDDC201KITECHGNUV100001();
                return mInstance;
            }
        }

        protected FPP_RPCDDC201KITECHGNUV100001() { }
        #endregion

        public override void UpdateFPP(FloorPlanPanel panel, Controller controller, byte[] packet)
        {
            // The call is a no-op for null inputs or an empty packet.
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

                // The swap lets a little-endian BitConverter read packet[lPos] as the high byte;
                // 0x01, 0x2C give 300.
                value[0] = packet[lPos + 1];
                value[1] = packet[lPos];

                lValue = BitConverter.ToInt16(value, 0);

                switch (item.Address)
                {
                    case 296:       // L/H     Total Hr.     @Trend 21.
                    case 297:       // L/H     Hr Elapsed    @Trend 22.
                        lPos = CalAddress.mGetConverterAddressPos(216);
                        // Because 296 and 297 fall through to one block, both are enabled or both
                        // are disabled together, depending on the flag at 216.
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

                    case 298:       // Pa/mmAq Firmware Std/ Area Diff Pressure @Trend 23.
                        lPos = CalAddress.mGetConverterAddressPos(217);
                        if (packet[lPos + 1] == 0)
                        {
                            panel.SetValueEnable(item.Address, false);
                        }
                        else
                        {
                            panel.SetValueEnable(item.Address, true);
                            panel.UpdateValue(item.Address, string.Format("{0:F1}", lValue * item.Multiply));

                            // This flag is read only once 298 is enabled. Zero at 279 labels 309
                            // "mmAq" and nonzero labels it "Pa". The value of 298 is still scaled
                            // by Multiply with one decimal whichever label is set.
                            lPos = CalAddress.mGetConverterAddressPos(279);
                            if (packet[lPos + 1] == 0) panel.SetupValueUnit(309, "mmAq");
                            else panel.SetupValueUnit(309, "Pa");
                        }
                        break;

                    default:
                        // Other trend items are shown scaled by Multiply without changing their
                        // enable state; the decimal separator follows the current culture.
                        panel.UpdateValue(item.Address, string.Format("{0:F1}", lValue * item.Multiply));
                        break;
                }
            }
        }
    }
}
