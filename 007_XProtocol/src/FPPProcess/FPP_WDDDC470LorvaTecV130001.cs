/*
 * Updates panel values from another controller type's status packet, through one instance created
 * on first use of Instance. UpdateFPP validates its inputs, looks up the protocol definition by
 * key, and runs the status, trend, system and output steps in order. In the trend step, items
 * 239/240 and 241/242 are gated in pairs by the low bytes of words 310 and 311. Item 228 is gated
 * on its own by word 392. A zero low byte disables the item or pair, and any other value enables
 * it and writes the scaled word.
 */
using System;
using System.Windows;

using Common;

using Facilities;

using XProtocol.FPContainer;

using Util;

namespace XProtocol.FPPProcess
{
    class FPP_WDDDC470LorvaTecV130001 : BaseFPPProcess
    {
        // Protected
        //
        protected static FPP_WDDDC470LorvaTecV130001 mInstance = null;

        // Public Properties
        //
        public static FPP_WDDDC470LorvaTecV130001 Instance
        {
            get
            {
                // Made on the first read of Instance and reused afterwards.
                if (mInstance == null)
                    mInstance = new FPP_WDDDC470LorvaTecV130001();

                return mInstance;
            }
        }

        // Constructor
        //
        protected FPP_WDDDC470LorvaTecV130001()
        {
        }

        //------------------------------------------------------------------
        // Public Methods
        //------------------------------------------------------------------

        public override void UpdateFPP(FloorPlanPanel panel, Controller controller, byte[] packet)
        {
            // Any null or empty input returns before the panel is touched.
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

            foreach (ProtocolTrendItem item in tso.TrendList)
            {
                // Gets the byte offset of the item's word; packet[adr] becomes its high byte after
                // the swap.
                adr = CalAddress.mGetConverterAddressPos(item.Address);
                buf[0] = packet[adr + 1];
                buf[1] = packet[adr];
                // Example: bytes 0x00,0xFA give 250, and with a Multiply of 0.1 the panel shows
                // "25.0".
                val = BitConverter.ToInt16(buf, 0);

                switch(item.Address)
                {
                    // 239 and 240 share flag word 310, so they are always enabled or disabled
                    // together.
                    case 239:
                    case 240:

                        adr = CalAddress.mGetConverterAddressPos(310);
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

                    // 241 and 242 share flag word 311.
                    case 241:
                    case 242:
                        adr = CalAddress.mGetConverterAddressPos(311);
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

                    // Only item 228 uses word 392.
                    case 228:
                        adr = CalAddress.mGetConverterAddressPos(392);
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

                    // Other items are written with no enable check.
                    default:
                        panel.UpdateValue(item.Address, string.Format("{0:F1}", val * item.Multiply));
                        break;

                }
            }
        }       
    }
}
