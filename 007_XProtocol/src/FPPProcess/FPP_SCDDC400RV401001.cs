/*
 * Puts one controller packet's values on a floor-plan panel. It looks up the protocol description
 * for controller.ProtocolKey and runs the status, trend, system and output steps on the same
 * packet. In the trend override, addresses 267 to 270 are each gated by one bit of the same flag
 * byte, the second byte at address 241, so several values can be shown or hidden independently
 * from one word. Each item outside that group is shown scaled by its Multiply.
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
    //  SCDDC400R-V40  : From API.
    //  Multiple       : From CS.

    internal class FPP_SCDDC400RV401001 : BaseFPPProcess
    {
        #region Singleton
        protected static FPP_SCDDC400RV401001 mInstance = null;

        public static FPP_SCDDC400RV401001 Instance
        {
            get
            {
                // Creates the single instance lazily.
                if (mInstance == null) mInstance = new FPP_SCDDC400RV401001();
                return mInstance;
            }
        }

        protected FPP_SCDDC400RV401001() { }
        #endregion

        public override void UpdateFPP(FloorPlanPanel panel, Controller controller, byte[] packet)
        {
            // Null inputs or an empty packet return before any decoding.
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

                // On a little-endian host the swap reads packet[lPos] as the high byte; 0x01, 0x2C
                // give 300.
                value[0] = packet[lPos + 1];
                value[1] = packet[lPos];

                lValue = BitConverter.ToInt16(value, 0);

                switch (item.Address)
                {
                    case 267:
                        lPos = CalAddress.mGetConverterAddressPos(241);
                        // 267 to 270 test bits 0x1, 0x2, 0x4 and 0x8 of the same byte at 241, so a
                        // byte of 0x05 enables 267 and 269 and disables 268 and 270.
                        if ((packet[lPos + 1] & 0x1) == 0)
                        {
                            panel.SetValueEnable(item.Address, false);
                        }
                        else
                        {
                            panel.SetValueEnable(item.Address, true);
                            panel.UpdateValue(item.Address, string.Format("{0:F1}", lValue * item.Multiply));
                        }
                        break;

                    case 268:
                        lPos = CalAddress.mGetConverterAddressPos(241);
                        // Only mask 0x2 decides 268; the other bits in the byte do not matter for
                        // it.
                        if ((packet[lPos + 1] & 0x2) == 0)
                        {
                            panel.SetValueEnable(item.Address, false);
                        }
                        else
                        {
                            panel.SetValueEnable(item.Address, true);
                            panel.UpdateValue(item.Address, string.Format("{0:F1}", lValue * item.Multiply));
                        }
                        break;

                    case 269:
                        lPos = CalAddress.mGetConverterAddressPos(241);
                        // Bit 0x4 of the same byte gates 269.
                        if ((packet[lPos + 1] & 0x4) == 0)
                        {
                            panel.SetValueEnable(item.Address, false);
                        }
                        else
                        {
                            panel.SetValueEnable(item.Address, true);
                            panel.UpdateValue(item.Address, string.Format("{0:F1}", lValue * item.Multiply));
                        }
                        break;

                    case 270:
                        lPos = CalAddress.mGetConverterAddressPos(241);
                        // Bit 0x8 gates 270; a cleared bit disables the value without writing new
                        // text.
                        if ((packet[lPos + 1] & 0x8) == 0)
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
                        // Default items get scaled text with one decimal and no enable change.
                        panel.UpdateValue(item.Address, string.Format("{0:F1}", lValue * item.Multiply));
                        break;
                }
            }
        }
    }
}
