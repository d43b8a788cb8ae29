/*
 * Refreshes one floor-plan panel from a raw controller packet. It looks up the protocol table by
 * the controller's key, then runs the inherited status, trend and system steps, and finally its
 * own output step. Outputs are read as single bits of two-byte registers, and output 14 is also
 * relabelled from the controller's recent data.
 */
namespace XProtocol.FPPProcess
{
    using System;
    using System.Linq;
    using Common;
    using FPContainer;
    using Util;

    class FPP_AirCon_DORTALIN_V307 : BaseFPPProcess
    {
        protected static FPP_AirCon_DORTALIN_V307 mInstance = null;

        /// <summary>
        /// Creates the one shared instance on first access and returns that same object on every
        /// later call. The protected constructor keeps other code from making more.
        /// </summary>
        public static FPP_AirCon_DORTALIN_V307 Instance
        {
            get
            {
                if (mInstance == null)
                    mInstance = new FPP_AirCon_DORTALIN_V307();

                return mInstance;
            }
        }

        protected FPP_AirCon_DORTALIN_V307()
        {
        }

        /// <summary>
        /// Returns without touching the panel when any argument is null or the packet is empty.
        /// Otherwise the four steps run in the order below.
        /// </summary>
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

            // tso 추출
            ProtocolTSO tso = XProtocolManager.Instance().FindProtocolTSO(controller.ProtocolKey);

            // Status 업데이트
            UpdateFPP_Status(panel, controller, packet);

            UpdateFPP_Trend(panel, controller, packet, tso);

            // 시스템
            UpdateFPP_System(panel, controller, packet, tso);

            // OutPut
            UpdateFPP_Output(panel, controller, packet, tso);
        }

        protected override void UpdateFPP_Output(FloorPlanPanel panel, Controller controller, byte[] packet, ProtocolTSO tso)
        {
            int ConvertPos = 0;
            bool bValue = false;

            // Output
            foreach (ProtocolOutputItem item in tso.OutputList)
            {
                ConvertPos = CalAddress.mGetConverterAddressPos((int)item.Address);

                // Masks above 0x80 address the high byte at ConvertPos and are shifted down to fit
                // it, so 0x0200 tests bit 1 of that byte. Masks up to 0x80 test the low byte at
                // ConvertPos + 1.
                if (item.Bit > 0x80)
                    bValue = (packet[ConvertPos] & (item.Bit >> 8)) > 0;
                else
                    bValue = (packet[ConvertPos + 1] & item.Bit) > 0;

                panel.SetOutputState(item.Index, bValue);

                // Output 14 gets the "drain" resource text when recent_data[15] equals 1, and the
                // "pump" text for any other value.
                if (item.Index == 14)
                    panel.SetOutputName(item.Index, (controller.recent_data[15] == 1) ? Res2Str("drain") : Res2Str("pump"));
            }
        }
    }
}
