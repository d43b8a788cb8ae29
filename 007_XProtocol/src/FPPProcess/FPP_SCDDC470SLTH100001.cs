/*
 * Writes a controller's scaled trend values onto a floor-plan panel, enabling or disabling seven
 * of them according to flag words elsewhere in the same packet. UpdateFPP returns early on missing
 * input, looks up the protocol description by ProtocolKey, and runs the status, trend, system and
 * output steps in turn. The trend override decodes each item's big-endian word and then consults
 * its flag. Two flag words each gate a pair of addresses: 353 gates 230 and 231, and 354 gates 232
 * and 233.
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
    /// No fields besides the shared instance, so each call works only from its arguments.
    /// </summary>
    internal class FPP_SCDDC470SLTH100001 : BaseFPPProcess
    {
        //instance
        protected static FPP_SCDDC470SLTH100001 mInstance = null;
        /// <summary>
        /// Built on the first request and handed back unchanged on every later one.
        /// </summary>
        public static FPP_SCDDC470SLTH100001 Instance
        {
            get
            {
                if (mInstance == null)
                    mInstance = new FPP_SCDDC470SLTH100001();
                return mInstance;
            }
        }

        //constructor
        protected FPP_SCDDC470SLTH100001() : base()
        {
        }

        //method
        public override void UpdateFPP(FloorPlanPanel panel, Controller controller, byte[] packet)
        {
            // Null arguments or a zero-length packet stop the update with no exception.
            if (panel == null)
                return;
            if (controller == null)
                return;
            if (packet == null)
                return;
            if (packet.Length <= 0)
                return;

            // Trend, system and output all read from this one protocol description.
            ProtocolTSO tso = XProtocolManager.Instance().FindProtocolTSO(controller.ProtocolKey);

            UpdateFPP_Status(panel, controller, packet);
            UpdateFPP_Trend(panel, controller, packet, tso);
            UpdateFPP_System(panel, controller, packet, tso);
            UpdateFPP_Output(panel, controller, packet, tso);
        }

        protected override void UpdateFPP_Trend(FloorPlanPanel panel, Controller controller, byte[] packet, ProtocolTSO tso)
        {
            // Scratch buffer reused across iterations to assemble each 16-bit word.
            byte[] buf = new byte[2];
            Int16 value;
            int pos = 0;

            foreach (ProtocolTrendItem item in tso.TrendList)
            {
                // pos is the byte offset of the item's own word.
                pos = CalAddress.mGetConverterAddressPos((int)item.Address);
                // The packet's word is high byte first and BitConverter expects the low byte first
                // here. Example: 0x00, 0xFA gives 250, or "25.0" with a Multiply of 0.1.
                buf[0]= packet[pos + 1];
                buf[1] = packet[pos + 0];
                value = BitConverter.ToInt16(buf, 0);

                // Gated cases test only the flag's low byte; a zero there hides the value.
                switch (item.Address)
                {
                    // Address 220 is gated by word 349 and address 222 by 351. Address 221 has no
                    // case and is always updated.
                    case 220:
                        pos = CalAddress.mGetConverterAddressPos(349);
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
                    case 222:
                        pos = CalAddress.mGetConverterAddressPos(351);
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
                    // Address 223 is gated by word 352.
                    case 223:
                        pos = CalAddress.mGetConverterAddressPos(352);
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
                    // Address 230 and the next case share flag word 353, so both are shown or
                    // hidden together.
                    case 230:
                        pos = CalAddress.mGetConverterAddressPos(353);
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
                    case 231:
                        pos = CalAddress.mGetConverterAddressPos(353);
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
                    // Addresses 232 and 233 share flag word 354 in the same way.
                    case 232:
                        pos = CalAddress.mGetConverterAddressPos(354);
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
                    case 233:
                        pos = CalAddress.mGetConverterAddressPos(354);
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
                    // Any address without a case is updated every time, with one decimal place.
                    default:
                        panel.UpdateValue(item.Address, string.Format("{0:F1}", value * item.Multiply));
                        break;
                }
            }
        }
    }
}
