/*
 * Refreshes a detail panel for this dual controller, using the inherited status, trend and system
 * steps and its own output step. The output step renames output items 1 and 2 to the heating or
 * cooling resource string. The choice comes from the controller's stored recent_data, not from the
 * packet passed in.
 */
using System;
using System.Linq;

using Common;
using XProtocol;
using XProtocol.FPContainer;

namespace XProtocol.FPPProcess
{
    class FPP_TIC2M_Dual_V11 : BaseFPPProcess
    {
        /// <summary>
        /// Created on the first read and reused on every later read.
        /// </summary>
        public static FPP_TIC2M_Dual_V11 Instance
        {
            get
            {
                if (mInstance == null)
                    mInstance = new FPP_TIC2M_Dual_V11();

                return mInstance;
            }
        }
        protected static FPP_TIC2M_Dual_V11 mInstance = null;

        protected FPP_TIC2M_Dual_V11()
        { }

        /// <summary>
        /// 상세 콘트롤에서 장비의 데이터 갱신시 호출되는 함수
        /// </summary>
        /// <param name="panel">상세 콘트롤</param>
        /// <param name="controller">컨트롤러 장비 정보</param>
        /// <param name="packet">수신 패킷</param>
        public override void UpdateFPP(FloorPlanPanel panel, Controller controller, byte[] packet)
        {
            // Nothing is updated if any argument is null or the packet is empty.
            if (panel == null)
                return;

            if (controller == null)
                return;

            if (packet == null)
                return;

            if (packet.Length <= 0)
                return;

            // The output list in this TSO drives the renaming below.
            ProtocolTSO _tso = XProtocolManager.Instance().FindProtocolTSO(controller.ProtocolKey);

            // Status, trend, system and output run in this order; only output is overridden here.
            UpdateFPP_Status(panel, controller, packet);
            UpdateFPP_Trend(panel, controller, packet, _tso);
            UpdateFPP_System(panel, controller, packet, _tso);
            UpdateFPP_Output(panel, controller, packet, _tso);
        }


        /// <summary>
        /// 상세 콘트롤 출력 정보 갱신 함수
        /// </summary>
        /// <param name="panel">상세 콘트롤</param>
        /// <param name="controller">컨트롤러 장비 정보</param>
        /// <param name="packet">수신 패킷</param>
        /// <param name="tso">TSO 설정 상세 정보</param>
        protected override void UpdateFPP_Output(FloorPlanPanel panel, Controller controller,
            byte[] packet, ProtocolTSO tso)
        {
            // Only indexes 1 and 2 are handled; every other output item keeps its current name.
            foreach (ProtocolOutputItem item in tso.OutputList)
            {
                if (item.Index == 1)
                {
                    // A recent_data[43] value above zero selects heating, and zero or below
                    // selects cooling. For example, 1 gives heating and 0 gives cooling.
                    panel.SetOutputName(item.Index, controller.recent_data[43] > 0 ? Res2Str("heating") : Res2Str("cooling"));
                }
                else if (item.Index == 2)
                {
                    // Output 2 follows recent_data[44] in the same way.
                    panel.SetOutputName(item.Index, controller.recent_data[44] > 0 ? Res2Str("heating") : Res2Str("cooling"));
                }
            }
        }
    }
}
