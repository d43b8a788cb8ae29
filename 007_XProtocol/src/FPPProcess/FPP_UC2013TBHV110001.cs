/*
 * Fills a floor-plan panel's trend values from a controller packet. Two of them, 257 and 258, are
 * shown only when flag words 240 and 241 have a non-zero low byte. UpdateFPP returns early on null
 * or empty input, finds the protocol description by ProtocolKey, and runs the status, trend,
 * system and output steps. Only the trend step is overridden. Every trend word is decoded high
 * byte first and scaled by the item's Multiply.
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
    /// No fields besides the shared instance, so every call depends only on its arguments.
    /// </summary>
    internal class FPP_UC2013TBHV110001 : BaseFPPProcess
    {
        //instance
        protected static FPP_UC2013TBHV110001 mInstance = null;
        public static FPP_UC2013TBHV110001 Instance
        {
            get
            {
                if (mInstance == null)
                    mInstance = new FPP_UC2013TBHV110001();
                return mInstance;
            }
        }

        //constructor
        protected FPP_UC2013TBHV110001() : base()
        {
        }

        //method
        public override void UpdateFPP(FloorPlanPanel panel, Controller controller, byte[] packet)
        {
            if (panel == null)
                return;
            if (controller == null)
                return;
            if (packet == null)
                return;
            if (packet.Length <= 0)
                return;

            // The ProtocolKey picks the trend list walked below.
            ProtocolTSO tso = XProtocolManager.Instance().FindProtocolTSO(controller.ProtocolKey);

            UpdateFPP_Status(panel, controller, packet);
            UpdateFPP_Trend(panel, controller, packet, tso);
            UpdateFPP_System(panel, controller, packet, tso);
            UpdateFPP_Output(panel, controller, packet, tso);
        }

        protected override void UpdateFPP_Trend(FloorPlanPanel panel, Controller controller, byte[] packet, ProtocolTSO tso)
        {
            byte[] buf = new byte[2];
            Int16 value;
            int pos = 0;

            foreach (ProtocolTrendItem item in tso.TrendList)
            {
                // Gives the byte offset of the trend item's word.
                pos = CalAddress.mGetConverterAddressPos((int)item.Address);
                // The bytes are reversed because the packet is high byte first. Example: 0xFF,
                // 0xFE gives -2, shown as "-0.2" with Multiply 0.1.
                buf[0] = packet[pos + 1];
                buf[1] = packet[pos + 0];
                value = BitConverter.ToInt16(buf, 0);
                switch (item.Address)
                {
                    // Address 257 depends on flag word 240. pos is reused for the flag, and only
                    // its low byte is tested.
                    case 257:
                        pos = CalAddress.mGetConverterAddressPos(240);
                        if (packet[pos + 1] == 0x0000)
                        {
                            // A zero flag disables the value without refreshing its text.
                            panel.SetValueEnable(item.Address, false);
                        }
                        else
                        {
                            panel.SetValueEnable(item.Address, true);
                            panel.UpdateValue(item.Address, string.Format("{0:F1}", value * item.Multiply));

                        }
                        break;
                    // Address 258 depends on flag word 241 in the same way.
                    case 258:
                        pos = CalAddress.mGetConverterAddressPos(241);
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
                    // All other addresses are always written, with one decimal place.
                    default:
                        panel.UpdateValue(item.Address, string.Format("{0:F1}", value * item.Multiply));
                        break;
                }
            }
        }
    }
}
