/*
 * Shows a controller's scaled trend values on a floor-plan panel, hiding four of them while their
 * flag word reads zero. UpdateFPP checks for null or empty input, resolves the protocol
 * description from ProtocolKey, and calls the status, trend, system and output steps. The trend
 * step decodes every item's word before checking whether a flag applies. The flag pairs are
 * 213→337, 214→338, 215→296 and 217→339; address 216 has no flag.
 */
using System;
using Util;
using Common;
using XProtocol;
using XProtocol.FPContainer;
using XProtocol.FPPProcess;

namespace XProtocol.FPPProcess
{
    /// <summary>
    /// The only field is the shared instance, so nothing carries over between calls except through
    /// the panel and controller.
    /// </summary>
    internal class FPP_SCDDC470UC10001 : BaseFPPProcess
    {
        //instance
        protected static FPP_SCDDC470UC10001 mInstance = null;
        /// <summary>
        /// Constructed when first requested; the same object is returned afterwards.
        /// </summary>
        public static FPP_SCDDC470UC10001 Instance
        {
            get
            {
                if (mInstance == null)
                    mInstance = new FPP_SCDDC470UC10001();
                return mInstance;
            }
        }

        //constructor
        protected FPP_SCDDC470UC10001() : base()
        {
        }

        //method
        public override void UpdateFPP(FloorPlanPanel panel, Controller controller, byte[] packet)
        {
            // Missing input or an empty packet leaves the panel unchanged.
            if (panel == null)
                return;
            if (controller == null)
                return;
            if (packet == null)
                return;
            if (packet.Length <= 0)
                return;

            // The ProtocolKey determines which trend and output items are processed.
            ProtocolTSO tso = XProtocolManager.Instance().FindProtocolTSO(controller.ProtocolKey);

            UpdateFPP_Status(panel, controller, packet);
            UpdateFPP_Trend(panel, controller, packet, tso);
            UpdateFPP_System(panel, controller, packet, tso);
            UpdateFPP_Output(panel, controller, packet, tso);
        }

        protected override void UpdateFPP_Trend(FloorPlanPanel panel, Controller controller, byte[] packet, ProtocolTSO tso)
        {
            // Two-byte scratch buffer for reassembling each word.
            byte[] buf = new byte[2];
            Int16 value;
            int pos = 0;

            foreach (ProtocolTrendItem item in tso.TrendList)
            {
                // Converts the trend item's address to a byte offset in the packet.
                pos = CalAddress.mGetConverterAddressPos((int)item.Address);
                // The high byte at pos goes into buf[1] so BitConverter reads the word correctly.
                // Example: 0x00, 0x64 gives 100, or "10.0" with Multiply 0.1.
                buf[0] = packet[pos + 1];
                buf[1] = packet[pos + 0];
                value = BitConverter.ToInt16(buf, 0);

                // For a gated address, pos is reused to point at its flag word, and only the
                // flag's low byte decides visibility.
                switch (item.Address)
                {
                    case 213:
                        pos = CalAddress.mGetConverterAddressPos(337);
                        if (packet[pos + 1] == 0x0000)
                        {
                            panel.SetValueEnable(item.Address, false);
                        }
                        else
                        {
                            panel.SetValueEnable(item.Address, true);
                            panel.UpdateValue(item.Address, string.Format("{0:F1}", value * item.Multiply));

                        }
                        break;
                    case 214:
                        pos = CalAddress.mGetConverterAddressPos(338);
                        if (packet[pos + 1] == 0x0000)
                        {
                            panel.SetValueEnable(item.Address, false);
                        }
                        else
                        {
                            panel.SetValueEnable(item.Address, true);
                            panel.UpdateValue(item.Address, string.Format("{0:F1}", value * item.Multiply));

                        }
                        break;
                    // Address 215 is gated by word 296, which is below the other flag words in
                    // this switch.
                    case 215:
                        pos = CalAddress.mGetConverterAddressPos(296);
                        if (packet[pos + 1] == 0x0000)
                        {
                            panel.SetValueEnable(item.Address, false);
                        }
                        else
                        {
                            panel.SetValueEnable(item.Address, true);
                            panel.UpdateValue(item.Address, string.Format("{0:F1}", value * item.Multiply));

                        }
                        break;
                    // Address 217 uses flag word 339; 216 goes to the default and is always shown.
                    case 217:
                        pos = CalAddress.mGetConverterAddressPos(339);
                        if (packet[pos + 1] == 0x0000)
                        {
                            panel.SetValueEnable(item.Address, false);
                        }
                        else
                        {
                            panel.SetValueEnable(item.Address, true);
                            panel.UpdateValue(item.Address, string.Format("{0:F1}", value * item.Multiply));

                        }
                        break;
                    // Items without a flag are always written with one decimal.
                    default:
                        panel.UpdateValue(item.Address, string.Format("{0:F1}", value * item.Multiply));
                        break;
                }
            }
        }
    }
}
