/*
 * Refreshes a floor-plan panel's trend values from a controller packet. Eight consecutive trend
 * addresses are tied to eight consecutive flag words: 218 to 225 map to 320 to 327. UpdateFPP
 * validates its inputs and finds the protocol description from the controller's ProtocolKey. It
 * then runs status, trend, system and output in that order, with only the trend step overridden
 * here. For each trend item, the word is decoded high byte first and scaled by Multiply. A gated
 * item is shown only while its flag's low byte is non-zero.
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
    /// Holds no state of its own apart from the shared instance, so repeated calls with different
    /// panels do not interfere through this class.
    /// </summary>
    internal class FPP_SCDDC470STEPLESS2STEPV100001 : BaseFPPProcess
    {
        //instance
        protected static FPP_SCDDC470STEPLESS2STEPV100001 mInstance = null;
        /// <summary>
        /// First access constructs the instance; later accesses return it unchanged.
        /// </summary>
        public static FPP_SCDDC470STEPLESS2STEPV100001 Instance
        {
            get
            {
                if (mInstance == null)
                    mInstance = new FPP_SCDDC470STEPLESS2STEPV100001();
                return mInstance;
            }
        }

        //constructor
        protected FPP_SCDDC470STEPLESS2STEPV100001() : base()
        {
        }

        //method
        public override void UpdateFPP(FloorPlanPanel panel, Controller controller, byte[] packet)
        {
            // Null panel, controller or packet, or an empty packet, means nothing is updated.
            if (panel == null)
                return;
            if (controller == null)
                return;
            if (packet == null)
                return;
            if (packet.Length <= 0)
                return;

            // The protocol description is chosen by the controller's ProtocolKey and passed to
            // every later step except status.
            ProtocolTSO tso = XProtocolManager.Instance().FindProtocolTSO(controller.ProtocolKey);

            // Status first, then trend, system and output, each reading the same packet.
            UpdateFPP_Status(panel, controller, packet);
            UpdateFPP_Trend(panel, controller, packet, tso);
            UpdateFPP_System(panel, controller, packet, tso);
            UpdateFPP_Output(panel, controller, packet, tso);
        }

        protected override void UpdateFPP_Trend(FloorPlanPanel panel, Controller controller, byte[] packet, ProtocolTSO tso)
        {
            // One reusable two-byte buffer for the byte-swapped word.
            byte[] buf = new byte[2];
            Int16 value;
            int pos = 0;

            foreach (ProtocolTrendItem item in tso.TrendList)
            {
                // The trend item's address is converted to its byte offset in the packet.
                pos = CalAddress.mGetConverterAddressPos((int)item.Address);
                // The word is stored high byte first; reversing it into buf lets BitConverter
                // build the signed value. Example: 0x01, 0x00 gives 256, shown as "25.6" if
                // Multiply is 0.1.
                buf[0] = packet[pos + 1];
                buf[1] = packet[pos + 0];
                value = BitConverter.ToInt16(buf, 0);
                // Cases 218 to 225 each look up flag word 320 + (address - 218). For example, 221
                // maps to 323.
                switch (item.Address)
                {
                    case 218:
                        pos = CalAddress.mGetConverterAddressPos(320);
                        // Only the low byte of the flag is compared with zero; its high byte is
                        // ignored.
                        if (packet[pos + 1] == 0x0000)
                        {
                            // With the flag clear, the value is greyed out and keeps whatever text
                            // it last had.
                            panel.SetValueEnable(item.Address, false);
                        }
                        else
                        {
                            // Enabling comes before the text update, so the new value appears in
                            // an active field.
                            panel.SetValueEnable(item.Address, true);
                            panel.UpdateValue(item.Address, string.Format("{0:F1}", value * item.Multiply));

                        }
                        break;
                    case 219:
                        pos = CalAddress.mGetConverterAddressPos(321);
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
                    case 220:
                        pos = CalAddress.mGetConverterAddressPos(322);
                        if (packet[pos +1] == 0x0000)
                        {
                            panel.SetValueEnable(item.Address, false);
                        }
                        else
                        {
                            panel.SetValueEnable(item.Address, true);
                            panel.UpdateValue(item.Address, string.Format("{0:F1}", value * item.Multiply));

                        }
                        break;
                    case 221:
                        pos = CalAddress.mGetConverterAddressPos(323);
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
                        pos = CalAddress.mGetConverterAddressPos(324);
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
                        pos = CalAddress.mGetConverterAddressPos(325);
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
                    // Addresses 224 and 225 continue the sequence with flag words 326 and 327.
                    case 224:
                        pos = CalAddress.mGetConverterAddressPos(326);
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
                        pos = CalAddress.mGetConverterAddressPos(327);
                        if (packet[pos +1] == 0x0000)
                        {
                            panel.SetValueEnable(item.Address, false);
                        }
                        else
                        {
                            panel.SetValueEnable(item.Address, true);
                            panel.UpdateValue(item.Address, string.Format("{0:F1}", value * item.Multiply));

                        }
                        break;
                    // Addresses outside 218 to 225 are always displayed, formatted "F1" in the
                    // current culture.
                    default:
                        panel.UpdateValue(item.Address, string.Format("{0:F1}", value * item.Multiply));
                        break;
                }
            }
        }
    }
}
