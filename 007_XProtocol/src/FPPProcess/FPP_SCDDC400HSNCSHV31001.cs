/*
 * Shows one controller packet on a floor-plan panel. It finds the protocol description for
 * controller.ProtocolKey and runs the status, trend, system and output steps in sequence. The
 * trend override treats only address 259 specially, showing it only while the flag word at 206 is
 * nonzero.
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
    //  SCDDC400HSNCSH_V3  : From API.
    //  Multiple           : From CS.

    internal class FPP_SCDDC400HSNCSHV31001 : BaseFPPProcess
    {
        #region Singleton
        protected static FPP_SCDDC400HSNCSHV31001 mInstance = null;

        public static FPP_SCDDC400HSNCSHV31001 Instance
        {
            get
            {
                // Builds the shared instance on first access.
                if (mInstance == null) mInstance = new FPP_SCDDC400HSNCSHV31001();
                return mInstance;
            }
        }

        protected FPP_SCDDC400HSNCSHV31001() { }
        #endregion

        public override void UpdateFPP(FloorPlanPanel panel, Controller controller, byte[] packet)
        {
            // Null arguments or an empty packet leave the panel unchanged.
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

                // Bytes are swapped so a little-endian BitConverter reads packet[lPos] as the high
                // byte; 0x00, 0x64 give 100, shown as "10.0" at Multiply 0.1.
                value[0] = packet[lPos + 1];
                value[1] = packet[lPos];

                lValue = BitConverter.ToInt16(value, 0);

                switch (item.Address)
                {
                    case 259:       // Warn Hi Hrs      @Trend 21.
                        lPos = CalAddress.mGetConverterAddressPos(206);
                        // The second byte at 206 decides: zero disables 259 without writing text,
                        // and nonzero enables it and shows the word times Multiply with one
                        // decimal.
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
                        // Every other address gets its scaled text and no enable change.
                        panel.UpdateValue(item.Address, string.Format("{0:F1}", lValue * item.Multiply));
                        break;
                }
            }
        }
    }
}
