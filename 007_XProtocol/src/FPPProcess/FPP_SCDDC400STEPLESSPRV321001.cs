/*
 * Converts one controller packet into floor-plan panel values. It fetches the protocol description
 * for controller.ProtocolKey and runs the status, trend, system and output steps in order. The
 * trend override shows address 252 at one of two scales, chosen by the flag word at address 242,
 * and keeps it enabled either way.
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
    //  SCDDC400V32-STEPLESSPR  : From API.
    //  Multiple                : From CS.

    internal class FPP_SCDDC400STEPLESSPRV321001 : BaseFPPProcess
    {
        #region Singleton
        protected static FPP_SCDDC400STEPLESSPRV321001 mInstance = null;

        public static FPP_SCDDC400STEPLESSPRV321001 Instance
        {
            get
            {
                // Returns the same instance on every read, creating it on the first.
                if (mInstance == null) mInstance = new FPP_SCDDC400STEPLESSPRV321001();
                return mInstance;
            }
        }

        protected FPP_SCDDC400STEPLESSPRV321001() { }
        #endregion

        public override void UpdateFPP(FloorPlanPanel panel, Controller controller, byte[] packet)
        {
            // A null panel, controller or packet, or an empty packet, returns with no effect.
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

                // The packet holds each word high byte first; swapping suits a little-endian
                // BitConverter, so 0x04, 0xD2 give 1234.
                value[0] = packet[lPos + 1];
                value[1] = packet[lPos];

                lValue = BitConverter.ToInt16(value, 0);

                switch (item.Address)
                {
                    // Reset !!!!
                    case 252:
                        lPos = CalAddress.mGetConverterAddressPos(242);
                        // Zero in the second byte at 242 shows 252 at 0.01 with two decimals, so
                        // 1234 reads "12.34"; otherwise Multiply with one decimal applies. The
                        // value is enabled in both cases.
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
                        // Other items keep their enable state and show the word times Multiply.
                        panel.UpdateValue(item.Address, string.Format("{0:F1}", lValue * item.Multiply));
                        break;
                }
            }
        }
    }
}
