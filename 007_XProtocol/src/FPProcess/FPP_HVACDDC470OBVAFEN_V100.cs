/*
 * Refreshes a FloorPlanPanel from one raw controller packet. UpdateFPP returns without doing
 * anything if the panel, controller or packet is null or the packet is empty. Otherwise it looks
 * up the ProtocolTSO for the controller's ProtocolKey and runs the status, trend, system and
 * output steps in that order on the same packet. Only the trend step is overridden here. Each
 * trend item's word is scaled by its Multiply and shown with one decimal, except that an item at
 * 222 or 223 refreshes both of those addresses together.
 */
using System;
using Common;
using XControls;
using XProtocol.FPContainer;

namespace XProtocol.FPPProcess
{
    class FPP_HVACDDC470OBVAFEN_V100 : BaseFPPProcess
    {
        static protected FPP_HVACDDC470OBVAFEN_V100 mInstance = null;
        /// <summary>
        /// The instance is created on the first read and the same one is returned afterwards. The
        /// protected constructor leaves this property as the way to obtain it.
        /// </summary>
        static public FPP_HVACDDC470OBVAFEN_V100 Instance
        {
            get {
                if (mInstance == null) 
                    mInstance = new FPP_HVACDDC470OBVAFEN_V100();
                return mInstance;
            }
        }
    
        protected FPP_HVACDDC470OBVAFEN_V100() { }

        public override void UpdateFPP(FloorPlanPanel panel, Controller controller, byte[] packet) {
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

        protected override void UpdateFPP_Trend(FloorPlanPanel panel, Controller controller, byte[] packet, ProtocolTSO tso) {
            byte[] b = new byte[2];
            Int16 number;
            int pos = 0;

            foreach (ProtocolTrendItem t in tso.TrendList) {
                pos = Util.CalAddress.mGetConverterAddressPos(t.Address);

                // The two bytes are swapped into b so that, on a little-endian machine,
                // packet[pos] is the high byte. For example, 0x01 at pos and 0x2C at pos + 1 give
                // 0x012C, which is 300.
                b[0] = packet[pos + 1];
                b[1] = packet[pos];
                number = BitConverter.ToInt16(b, 0);

                switch (t.Address) {
                    // Whichever of 222 or 223 comes up, both words are reread and both values are
                    // written with the current item's Multiply. When both items are in the list,
                    // each is written twice and the later item's Multiply is the one left on
                    // screen.
                    case 222:
                    case 223:
                        pos = Util.CalAddress.mGetConverterAddressPos(222);
                        b[0] = packet[pos + 1];
                        b[1] = packet[pos];
                        number = BitConverter.ToInt16(b, 0);
                        panel.UpdateValue(222, string.Format("{0:F" + 1 + "}", (number * t.Multiply)));

                        pos = Util.CalAddress.mGetConverterAddressPos(223);
                        b[0] = packet[pos + 1];
                        b[1] = packet[pos];
                        number = BitConverter.ToInt16(b, 0);
                        panel.UpdateValue(223, string.Format("{0:F" + 1 + "}", (number * t.Multiply)));
                        break;

                    default:
                        panel.UpdateValue(t.Address, string.Format("{0:F" + 1 + "}", (number * t.Multiply)));
                        break;

                }
            }
        }
    }
}
