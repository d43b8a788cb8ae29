/*
 * Builds panel updates for another controller type from its status packet, through one instance
 * that Instance creates on first use. UpdateFPP checks its inputs, finds the protocol definition
 * by key, and runs the status, trend, system and output steps in order. The trend override reads
 * each item's word and gates items 230 to 235 in pairs, each pair on the low byte of its own flag
 * word. A zero low byte disables both items of the pair; a non-zero one enables both and writes
 * their values. All other items are always written.
 */
using System;

using Common;

using XProtocol.FPContainer;

using Util;

namespace XProtocol.FPPProcess
{
    class FPP_HVDDC470V110001 : BaseFPPProcess
    {
        // Protected
        //
        protected static FPP_HVDDC470V110001 mInstance = null;

        // Public Properties
        //
        public static FPP_HVDDC470V110001 Instance
        {
            get
            {
                // Created on first access and then reused by every caller.
                if (mInstance == null)
                    mInstance = new FPP_HVDDC470V110001();

                return mInstance;
            }
        }

        // Constructor
        //
        protected FPP_HVDDC470V110001()
        {
        }

        //------------------------------------------------------------------
        // Public Methods
        //------------------------------------------------------------------

        public override void UpdateFPP(FloorPlanPanel panel, Controller controller, byte[] packet)
        {
            // Null or empty input leaves the panel untouched.
            if (panel == null) return;
            if (controller == null) return;
            if (packet == null) return;
            if (packet.Length <= 0) return;

            // The key lookup provides the definition whose TrendList the trend step walks.
            ProtocolTSO tso = XProtocolManager.Instance().FindProtocolTSO(controller.ProtocolKey);

            UpdateFPP_Status(panel, controller, packet);

            UpdateFPP_Trend(panel, controller, packet, tso);

            UpdateFPP_System(panel, controller, packet, tso);

            UpdateFPP_Output(panel, controller, packet, tso);
        }

        //------------------------------------------------------------------
        // Protected Methods
        //------------------------------------------------------------------

        //=====================
        // Trend
        //=====================
        protected override void UpdateFPP_Trend(FloorPlanPanel panel, Controller controller, byte[] packet, ProtocolTSO tso)
        {
            byte[] buf = new byte[2];
            short val;
            int adr = 0;

            // Prints a fixed trace line to the console on every trend update.
            Console.WriteLine("UpdateFPP_Trend");

            foreach (ProtocolTrendItem item in tso.TrendList)
            {
                // Gets the byte offset of the item's word; packet[adr] becomes the high byte after
                // the swap into buf.
                adr = CalAddress.mGetConverterAddressPos(item.Address);
                buf[0] = packet[adr + 1];
                buf[1] = packet[adr];
                // Example: bytes 0xFF,0x9C read as 0xFF9C = -100, and with a Multiply of 0.1 they
                // display "-10.0".
                val = BitConverter.ToInt16(buf, 0);

                switch (item.Address)
                {
                    // The pair 230/231 uses flag word 353, 232/233 uses 354 and 234/235 uses 355.
                    // Both items of a pair are enabled or disabled together.
                    case 230:
                    case 231:
                        adr = CalAddress.mGetConverterAddressPos(353);
                        // Only the low byte of the flag word is tested; its high byte has no
                        // effect.
                        if (packet[adr + 1] == 0)
                        {
                            panel.SetValueEnable(item.Address, false);
                        }
                        else
                        {
                            panel.SetValueEnable(item.Address, true);
                            panel.UpdateValue(item.Address, string.Format("{0:F1}", val * item.Multiply));
                        }
                        break;

                    case 232:
                    case 233:
                        adr = CalAddress.mGetConverterAddressPos(354);
                        if (packet[adr + 1] == 0)
                        {
                            panel.SetValueEnable(item.Address, false);
                        }
                        else
                        {
                            panel.SetValueEnable(item.Address, true);
                            panel.UpdateValue(item.Address, string.Format("{0:F1}", val * item.Multiply));
                        }
                        break;

                    case 234:
                    case 235:
                        adr = CalAddress.mGetConverterAddressPos(355);
                        if (packet[adr + 1] == 0)
                        {
                            panel.SetValueEnable(item.Address, false);
                        }
                        else
                        {
                            panel.SetValueEnable(item.Address, true);
                            panel.UpdateValue(item.Address, string.Format("{0:F1}", val * item.Multiply));
                        }
                        break;

                    // Items outside 230–235 are written with no enable check.
                    default:
                        panel.UpdateValue(item.Address, string.Format("{0:F1}", val * item.Multiply));
                        break;

                }
            }
        }
    }
}
