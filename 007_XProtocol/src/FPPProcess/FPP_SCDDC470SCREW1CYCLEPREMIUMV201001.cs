/*
 * Shows a controller's trend values on a floor-plan panel, hiding seven of them whenever their
 * flag word in the same packet is zero. UpdateFPP rejects missing or empty input, finds the
 * protocol description by the controller's ProtocolKey, and then calls the status, trend, system
 * and output steps in that order. Only the trend step is specific to this class; the rest comes
 * from BaseFPPProcess. The flag pairs are not contiguous: 217 and 218 use 312 and 313, while 222
 * through 226 use 314 through 318.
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
    /// A single shared instance handles every panel of this controller type and keeps no per-call
    /// state of its own.
    /// </summary>
    internal class FPP_SCDDC470SCREW1CYCLEPREMIUMV201001 : BaseFPPProcess
    {
        //instance
        protected static FPP_SCDDC470SCREW1CYCLEPREMIUMV201001 mInstance = null;
        /// <summary>
        /// Lazily created on the first read and reused afterwards.
        /// </summary>
        public static FPP_SCDDC470SCREW1CYCLEPREMIUMV201001 Instance
        {
            get
            {
                if (mInstance == null)
                    mInstance = new FPP_SCDDC470SCREW1CYCLEPREMIUMV201001();
                return mInstance;
            }
        }

        //constructor
        protected FPP_SCDDC470SCREW1CYCLEPREMIUMV201001() : base()
        {
        }

        //method
        public override void UpdateFPP(FloorPlanPanel panel, Controller controller, byte[] packet)
        {
            // Returns without touching the panel when any argument is null or the packet holds no
            // bytes.
            if (panel == null)
                return;
            if (controller == null)
                return;
            if (packet == null)
                return;
            if (packet.Length <= 0)
                return;

            // The controller's ProtocolKey selects which trend and output lists apply to this
            // packet.
            ProtocolTSO tso = XProtocolManager.Instance().FindProtocolTSO(controller.ProtocolKey);

            UpdateFPP_Status(panel, controller, packet);
            // The trend step receives the description found above and walks its TrendList.
            UpdateFPP_Trend(panel, controller, packet, tso);
            UpdateFPP_System(panel, controller, packet, tso);
            UpdateFPP_Output(panel, controller, packet, tso);
        }

        protected override void UpdateFPP_Trend(FloorPlanPanel panel, Controller controller, byte[] packet, ProtocolTSO tso)
        {
            // buf holds one word with its bytes reordered for BitConverter.
            byte[] buf = new byte[2];
            Int16 value;
            int pos = 0;

            foreach (ProtocolTrendItem item in tso.TrendList)
            {
                // Each trend item's protocol address becomes a byte offset into the packet.
                pos = CalAddress.mGetConverterAddressPos((int)item.Address);
                // The high byte sits at pos and the low byte at pos + 1. Swapping them lets
                // BitConverter read a signed value on a little-endian machine; for example, 0xFF,
                // 0xF6 gives -10.
                buf[0] = packet[pos + 1];
                buf[1] = packet[pos + 0];
                value = BitConverter.ToInt16(buf, 0);

                // Only the listed addresses depend on a flag; the decoded value is ready before
                // the case is chosen.
                switch (item.Address)
                {
                    // Address 217 is shown only while the low byte of word 312 is non-zero.
                    case 217:
                        // pos now points at the flag word instead of the trend word, which was
                        // already decoded.
                        pos = CalAddress.mGetConverterAddressPos(312);
                        if (packet[pos + 1] == 0x0000)
                        {
                            // A zero flag disables the entry and keeps its previous text.
                            panel.SetValueEnable(item.Address, false);
                        }
                        else
                        {
                            panel.SetValueEnable(item.Address, true);
                            panel.UpdateValue(item.Address, string.Format("{0:F1}", value * item.Multiply));

                        }
                        break;
                    // Address 218 is paired with flag word 313.
                    case 218:
                        pos = CalAddress.mGetConverterAddressPos(313);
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
                    // Addresses 222 to 226 use flag words 314 to 318, one to one. Addresses 219 to
                    // 221 fall through to the default.
                    case 222:
                        pos = CalAddress.mGetConverterAddressPos(314);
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
                    case 223:
                        pos = CalAddress.mGetConverterAddressPos(315);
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
                    case 224:
                        pos = CalAddress.mGetConverterAddressPos(316);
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
                    case 225:
                        pos = CalAddress.mGetConverterAddressPos(317);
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
                    case 226:
                        pos = CalAddress.mGetConverterAddressPos(318);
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
                    // Ungated addresses are always written, formatted with one decimal under the
                    // current culture.
                    default:
                        panel.UpdateValue(item.Address, string.Format("{0:F1}", value * item.Multiply));
                        break;
                }
            }
        }
    }
}
