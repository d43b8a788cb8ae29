/*
 * Turns one controller type's status packet into panel updates, through one instance created on
 * first use of Instance. UpdateFPP checks its inputs, finds the protocol definition by key, and
 * runs the status, trend, system and output steps in order. In the trend step only item 246 is
 * conditional: the low byte of word 218 decides whether it is disabled or enabled and written.
 * Every other trend item is written as it is read.
 */
using System;

using Common;

using XProtocol.FPContainer;

using Util;

namespace XProtocol.FPPProcess
{
    class FPP_RFV260001 : BaseFPPProcess
    {
        // Protected
        //
        protected static FPP_RFV260001 mInstance = null;

        // Public Properties
        //
        public static FPP_RFV260001 Instance
        {
            get
            {
                // The instance is built on the first read of Instance and shared afterwards.
                if (mInstance == null)
                    mInstance = new FPP_RFV260001();

                return mInstance;
            }
        }

        // Constructor
        //
        protected FPP_RFV260001()
        {
        }

        //------------------------------------------------------------------
        // Public Methods
        //------------------------------------------------------------------

        public override void UpdateFPP(FloorPlanPanel panel, Controller controller, byte[] packet)
        {
            // Stops with no panel change when any input is null or empty.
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
                // Gets the item's byte offset; after the swap into buf, packet[adr] is the high
                // byte of the signed word.
                adr = CalAddress.mGetConverterAddressPos(item.Address);
                buf[0] = packet[adr + 1];
                buf[1] = packet[adr];
                val = BitConverter.ToInt16(buf, 0);

                switch(item.Address)
                {
                    // A zero low byte in word 218 disables item 246. Any other value enables it
                    // and shows the scaled word, e.g. a word of 123 with Multiply 0.1 shows
                    // "12.3".
                    case 246:
                        adr = CalAddress.mGetConverterAddressPos(218);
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

                    // All other items are written with no enable check.
                    default:
                        panel.UpdateValue(item.Address, string.Format("{0:F1}", val * item.Multiply));
                        break;

                }
            }
        }       
    }
}
