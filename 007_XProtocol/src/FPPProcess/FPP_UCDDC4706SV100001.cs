/*
 * Feeds a floor-plan panel for a six-room controller model. Only the output pass is overridden;
 * the status, trend and system passes come from the base class. UpdateFPP validates its inputs,
 * looks up the protocol entry, refreshes the layout and runs the four passes in order. Each output
 * bit is read from a register's low byte for masks up to 0x80, and from its high byte otherwise.
 */
using System;
using System.Linq;
using XProtocol.FPContainer;

using Common;
using Util;

namespace XProtocol.FPPProcess
{
    class FPP_UCDDC4706SV100001 : XProtocol.FPPProcess.BaseFPPProcess
    {
        # region Singleton
        public FPP_UCDDC4706SV100001() { }
        /// <summary>
        /// Created the first time Instance is read and shared after that.
        /// </summary>
        protected static FPP_UCDDC4706SV100001 mInstance = null;
        public static FPP_UCDDC4706SV100001 Instance
        {
            get
            {
                if (mInstance == null) mInstance = new FPP_UCDDC4706SV100001();
                return mInstance;
            }
        }
        # endregion Singleton

        #region --- Normal ---
        public virtual void UpdateFPP(FloorPlanPanel panel, Common.Controller controller, byte[] packet)
        {
            if (panel == null) return;
            if (controller == null) return;
            if (packet == null) return;
            if (packet.Length <= 0) return;

            ProtocolTSO tso = XProtocolManager.Instance().FindProtocolTSO(controller.ProtocolKey);

            //--2015.11.18 panel의 Layout 상태를 갱신한다.
            panel.LayoutUpdate();

            UpdateFPP_Status(panel, controller, packet);
            UpdateFPP_Trend(panel, controller, packet, tso);
            UpdateFPP_System(panel, controller, packet, tso);
            UpdateFPP_Output(panel, controller, packet, tso);
        }

        protected override void UpdateFPP_Output(FloorPlanPanel panel, Common.Controller controller, byte[] packet, ProtocolTSO tso)
        {
            int nPacketPos = 0;
            bool bValue = false;

            ProtocolOutputItem outputItem;
            foreach (ProtocolOutputItem item in tso.OutputList)
            {
                outputItem = item;

                // Example: Bit 0x08 tests packet[offset+1] & 0x08, and Bit 0x0800 tests
                // packet[offset] & 0x08. Any nonzero result turns the output on.
                nPacketPos = CalAddress.mGetConverterAddressPos(item.Address);
                if (outputItem.Bit <= 0x80)
                {
                    bValue = (packet[nPacketPos + 1] & outputItem.Bit) > 0x00;
                }
                else
                {
                    bValue = (packet[nPacketPos] & (outputItem.Bit >> 0x08)) > 0x00;
                }
                panel.SetOutputState(outputItem.Index, bValue);
            }
        }
        #endregion --- Normal ---
    }
}
