/*
 * Turns one controller packet into floor-plan panel values. UpdateFPP looks up the protocol
 * description by the controller's ProtocolKey, then runs the status, trend, system and output
 * steps on the same packet in that order. Only the trend step is replaced here: address 228 gets a
 * scale chosen by the flag word at address 246.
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
    //  CDU      : From API.
    //  Multiple : From CS.

    internal class FPP_RK110CDUV120001 : BaseFPPProcess
    {
        #region Singleton
        protected static FPP_RK110CDUV120001 mInstance = null;

        public static FPP_RK110CDUV120001 Instance
        {
            get
            {
                // The instance is built on first read and reused afterwards; the protected
                // constructor leaves Instance as the way in from outside the class hierarchy.
                if (mInstance == null) mInstance = new FPP_RK110CDUV120001();
                return mInstance;
            }
        }

        protected FPP_RK110CDUV120001() { }
        #endregion

        public override void UpdateFPP(FloorPlanPanel panel, Controller controller, byte[] packet)
        {
            // A null argument or an empty packet returns before anything on the panel changes.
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

                // Swapping the two bytes makes packet[lPos] the high byte when BitConverter runs
                // little-endian, so 0x01, 0x2C read as 300 and, with Multiply 0.1, show as "30.0".
                value[0] = packet[lPos + 1];
                value[1] = packet[lPos];

                lValue = BitConverter.ToInt16(value, 0);

                switch (item.Address)
                {
                    // Reset !!!!
                    case 228:
                        lPos = CalAddress.mGetConverterAddressPos(246);
                        // A zero second byte in the flag word shows two decimals at 0.01, so 1234
                        // becomes "12.34"; otherwise Multiply and one decimal apply. Both branches
                        // enable the value.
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
                        // Addresses other than 228 never change the enable state here, only the
                        // shown text.
                        panel.UpdateValue(item.Address, string.Format("{0:F1}", lValue * item.Multiply));
                        break;
                }
            }
        }
    }
}
