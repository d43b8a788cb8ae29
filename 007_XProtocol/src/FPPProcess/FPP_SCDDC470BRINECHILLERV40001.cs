/*
 * Shows one controller packet on a floor-plan panel. It looks up the protocol description for
 * controller.ProtocolKey and runs the status, trend, system and output steps on the same packet in
 * sequence. The trend override always enables address 236 and picks its scale from the flag word
 * at 255. It shows address 266 only while the flag word at 264 is nonzero.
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
    /// <summary>
    /// The static instance and protected constructor below give this class its own single shared
    /// instance.
    /// </summary>
    internal class FPP_SCDDC470BRINECHILLERV40001 : BaseFPPProcess
    {
        #region Singleton
        protected static FPP_SCDDC470BRINECHILLERV40001 mInstance = null;

        public static FPP_SCDDC470BRINECHILLERV40001 Instance
        {
            get
            {
                // Creates the instance on first access and reuses it afterwards.
                if (mInstance == null) mInstance = new FPP_SCDDC470BRINECHILLERV40001();
                return mInstance;
            }
        }

        protected FPP_SCDDC470BRINECHILLERV40001() { }
        #endregion

        public override void UpdateFPP(FloorPlanPanel panel, Controller controller, byte[] packet)
        {
            // A null argument or an empty packet returns without touching the panel.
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

                // The swap makes a little-endian BitConverter read packet[lPos] as the high byte,
                // so 0xFF, 0x9C decode to -100.
                value[0] = packet[lPos + 1];
                value[1] = packet[lPos];

                lValue = BitConverter.ToInt16(value, 0);

                switch (item.Address)
                {
                    case 236:
                        lPos = CalAddress.mGetConverterAddressPos(255);
                        // Both branches enable 236. Zero in the second byte at 255 shows two
                        // decimals at 0.01, so 1234 reads "12.34"; otherwise Multiply with one
                        // decimal applies.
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

                    case 266:
                        // For 266, a zero second byte at 264 disables the value and writes no
                        // text; nonzero enables it and shows the word times Multiply.
                        lPos = CalAddress.mGetConverterAddressPos(264);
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
                        // The remaining items are scaled by Multiply, formatted with one decimal
                        // in the current culture, and left with their enable state unchanged.
                        panel.UpdateValue(item.Address, string.Format("{0:F1}", lValue * item.Multiply));
                        break;
                }
            }
        }
    }
}
