/*
 * Updates a floor-plan panel from a controller packet. Only the output step is overridden: each
 * output's on/off state is read from a bit in its packet word. Outputs 3 and 4 are also renamed
 * from values held in the controller's recent data. UpdateFPP checks its inputs, looks up the
 * protocol description by ProtocolKey, and runs the status, trend, system and output steps in
 * order.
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
    /// Keeps no state besides the shared instance.
    /// </summary>
    internal class FPP_TIC4M_V10 : BaseFPPProcess
    {
        //instance
        protected static FPP_TIC4M_V10 mInstance = null;
        public static FPP_TIC4M_V10 Instance
        {
            get
            {
                if (mInstance == null)
                    mInstance = new FPP_TIC4M_V10();
                return mInstance;
            }
        }

        //constructor
        protected FPP_TIC4M_V10() : base()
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

            ProtocolTSO tso = XProtocolManager.Instance().FindProtocolTSO(controller.ProtocolKey);

            UpdateFPP_Status(panel, controller, packet);
            UpdateFPP_Trend(panel, controller, packet, tso);
            UpdateFPP_System(panel, controller, packet, tso);
            UpdateFPP_Output(panel, controller, packet, tso);
        }

        /// <summary>
        /// Reads each output's bit and sets its state; only outputs 3 and 4 also get a new name.
        /// </summary>
        protected override void UpdateFPP_Output(FloorPlanPanel panel, Controller controller, byte[] packet, ProtocolTSO tso)
        {
            int pos = 0;
            bool isOn = false;

            foreach (ProtocolOutputItem item in tso.OutputList)
            {
                pos = CalAddress.mGetConverterAddressPos((int)item.Address);

                // Masks up to 128 test the low byte at pos + 1. Larger masks, shifted right by 8,
                // test the high byte; for example, Bit 0x0100 tests 0x01 of packet[pos].
                if (item.Bit <= 128)
                    isOn = (packet[pos + 1] & item.Bit) > 0 ? true : false;
                else
                    isOn = (packet[pos + 0] & (item.Bit >> 8)) > 0 ? true : false;

                panel.SetOutputState(item.Index , isOn);

                // Output 3 is labelled "heating" when recent_data[46] is positive and "defrost"
                // otherwise. Output 4 is labelled "defrost" when recent_data[47] is positive and
                // "alarm" otherwise. Both labels go through Res2Str.
                if (item.Index == 3)
                    panel.SetOutputName(item.Index , (controller.recent_data[46] > 0 ? Res2Str("heating") : Res2Str("defrost")));
                else if (item.Index == 4)
                    panel.SetOutputName(item.Index , (controller.recent_data[47] > 0 ? Res2Str("defrost") : Res2Str("alarm")));

            }
        }


    }
}
