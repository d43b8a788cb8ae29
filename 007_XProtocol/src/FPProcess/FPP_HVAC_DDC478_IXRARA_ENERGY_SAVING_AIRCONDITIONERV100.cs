/*
 * Refreshes a FloorPlanPanel from one raw controller packet. UpdateFPP does nothing for a null
 * panel, controller or packet, or for an empty packet. Otherwise it finds the ProtocolTSO by
 * ProtocolKey and runs the status, trend, system and output steps in order. In the trend override,
 * the word at 379 is read as a set of bits. Each bit enables or disables one pair of values, and
 * all other items are shown scaled with one decimal.
 */
using System;
using Common;
using XControls;
using XProtocol.FPContainer;

namespace XProtocol.FPPProcess
{
    class FPP_HVAC_DDC478_IXRARA_ENERGY_SAVING_AIRCONDITIONERV100 : BaseFPPProcess
    {
         static protected FPP_HVAC_DDC478_IXRARA_ENERGY_SAVING_AIRCONDITIONERV100 mInstance = null;
        /// <summary>
        /// The instance is created on first access and the same one is handed out afterwards.
        /// </summary>
        static public FPP_HVAC_DDC478_IXRARA_ENERGY_SAVING_AIRCONDITIONERV100 Instance {
            get {
                if (mInstance == null) 
                    mInstance = new FPP_HVAC_DDC478_IXRARA_ENERGY_SAVING_AIRCONDITIONERV100(); 
                return mInstance; 
            }
        }
    
        protected FPP_HVAC_DDC478_IXRARA_ENERGY_SAVING_AIRCONDITIONERV100() { }
        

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

            // The word at 379 is read as unsigned, and each of its lowest three bits gates one
            // pair: 0x01 gates 232/233, 0x02 gates 234/235 and 0x04 gates 236/237. For example, a
            // reading of 0x0005 enables the first and third pairs and disables 234/235.
            bool comp1step = (Util.CalAddress.mGetConverterAddrToUInt16(packet, 379) & 0x01) > 0;
            bool comp2step = (Util.CalAddress.mGetConverterAddrToUInt16(packet, 379) & 0x02) > 0;
            bool comp3step = (Util.CalAddress.mGetConverterAddrToUInt16(packet, 379) & 0x04) > 0;


            foreach (ProtocolTrendItem t in tso.TrendList) {
                // This position indexes packet directly, so every trend address must have pos + 1
                // inside the packet.
                pos = Util.CalAddress.mGetConverterAddressPos(t.Address);

                // Swapping the bytes makes packet[pos] the high byte under little-endian
                // BitConverter. For example, 0x01, 0x2C reads as 300.
                b[0] = packet[pos + 1];
                b[1] = packet[pos];
                number = BitConverter.ToInt16(b, 0);

                switch (t.Address) {
                    case 232:
                    case 233:
                        if (comp1step == true) {
                            panel.SetValueEnable(t.Address, true);
                            panel.UpdateValue(t.Address, string.Format("{0:F" + 1 + "}", (number * t.Multiply)));
                        }
                        else {
                            // A disabled value keeps its last text, because no UpdateValue call is
                            // made here.
                            panel.SetValueEnable(t.Address, false);
                        }
                        break;

                    case 234:
                    case 235:
                        if (comp2step == true) {
                            panel.SetValueEnable(t.Address, true);
                            panel.UpdateValue(t.Address, string.Format("{0:F" + 1 + "}", (number * t.Multiply)));
                        }
                        else {
                            panel.SetValueEnable(t.Address, false);
                        }
                        break;

                    case 236:
                    case 237:
                        if (comp3step == true) {
                            panel.SetValueEnable(t.Address, true);
                            panel.UpdateValue(t.Address, string.Format("{0:F" + 1 + "}", (number * t.Multiply)));
                        }
                        else {
                            panel.SetValueEnable(t.Address, false);
                        }
                        break;

                    default:
                        // Ungated addresses are shown as number * Multiply rounded to one decimal
                        // place.
                        panel.UpdateValue(t.Address, string.Format("{0:F" + 1 + "}", (number * t.Multiply)));
                        break;

                }
            }
        }
    }
}
