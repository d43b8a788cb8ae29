/*
 * Loads one controller packet into a floor-plan panel. UpdateFPP looks up the protocol description
 * by controller.ProtocolKey and runs the status, trend, system and output steps in turn. In the
 * trend override, addresses 213 to 217 are each gated by a single bit, 0x1 through 0x10, of a flag
 * byte. 213 reads its flag at 257, 215 at 227, and 214, 216 and 217 at 228. Any other item is
 * shown scaled by its Multiply.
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
    //  SCDDC470BRINE3CYCLE_V11  : From API.
    //  Multiple                 : From CS.

    internal class FPP_SCDDC470BRINE3CYCLEV110001 : BaseFPPProcess
    {
        #region Singleton
        protected static FPP_SCDDC470BRINE3CYCLEV110001 mInstance = null;

        public static FPP_SCDDC470BRINE3CYCLEV110001 Instance
        {
            get
            {
                // Creates the shared instance the first time it is requested.
                if (mInstance == null) mInstance = new FPP_SCDDC470BRINE3CYCLEV110001();
                return mInstance;
            }
        }

        protected FPP_SCDDC470BRINE3CYCLEV110001() { }
        #endregion

        public override void UpdateFPP(FloorPlanPanel panel, Controller controller, byte[] packet)
        {
            // The method does nothing for null arguments or an empty packet.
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

                // With a little-endian BitConverter the swap reads packet[lPos] as the high byte;
                // 0x00, 0xC8 give 200, shown as "20.0" at Multiply 0.1.
                value[0] = packet[lPos + 1];
                value[1] = packet[lPos];

                lValue = BitConverter.ToInt16(value, 0);

                switch (item.Address)
                {
                    case 213:       // Trend 1 + key #1.
                        // 213 is shown only when bit 0x1 of the second byte at 257 is set; a clear
                        // bit disables it and writes no text.
                        lPos = CalAddress.mGetConverterAddressPos(257);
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

                    case 214:       // Trend 2 + key #2.
                        // 214 tests bit 0x2 of the byte at 228, the same byte 216 and 217 test
                        // with 0x8 and 0x10. A byte of 0x18 there enables 216 and 217 but leaves
                        // 214 disabled.
                        lPos = CalAddress.mGetConverterAddressPos(228);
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

                    case 215:       // Trend 3 + key #3.
                        // 215 tests bit 0x4, read from address 227 rather than 228.
                        lPos = CalAddress.mGetConverterAddressPos(227);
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

                    case 216:       // Trend 4 + key #4.
                        // 216 is gated by bit 0x8 of the byte at 228.
                        lPos = CalAddress.mGetConverterAddressPos(228);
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

                    case 217:       // Trend 5 + key #5.
                        // 217 is gated by bit 0x10 of the byte at 228.
                        lPos = CalAddress.mGetConverterAddressPos(228);
                        if ((packet[lPos + 1] & 0x10) == 0)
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
                        // Items outside 213 to 217 get scaled text and keep their enable state.
                        panel.UpdateValue(item.Address, string.Format("{0:F1}", lValue * item.Multiply));
                        break;
                }
            }
        }
    }
}
