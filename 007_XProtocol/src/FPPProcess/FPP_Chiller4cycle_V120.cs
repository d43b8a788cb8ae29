using System;

using Common;
using XProtocol;
using XProtocol.FPContainer;

namespace XProtocol.FPPProcess
{
    /// <summary>
    /// Floor-plan handler for the 4-cycle chillers (V120 and
    /// the handlers that share its panel). Every trend item is a signed register in tenths of a
    /// degree and is written on each packet with one decimal.
    /// </summary>
    class FPP_Chiller4cycle_V120 : BaseFPPProcess
    {
        public static FPP_Chiller4cycle_V120 Instance
        {
            get
            {
                if (mInstance == null)
                    mInstance = new FPP_Chiller4cycle_V120();

                return mInstance;
            }
        }
        protected static FPP_Chiller4cycle_V120 mInstance = null;
        protected FPP_Chiller4cycle_V120()
        { }

        /// <summary>
        /// 상세 콘트롤에서 장비의 데이터 갱신시 호출되는 함수
        /// </summary>
        /// <param name="panel">상세 콘트롤</param>
        /// <param name="controller">컨트롤러 장비 정보</param>
        /// <param name="packet">수신 패킷</param>
        public override void UpdateFPP(FloorPlanPanel panel, Controller controller, byte[] packet)
        {
            // A null argument or an empty packet leaves the panel as it was.
            if (panel == null)
                return;

            if (controller == null)
                return;

            if (packet == null)
                return;

            if (packet.Length <= 0)
                return;

            ProtocolTSO _tso = XProtocolManager.Instance().FindProtocolTSO(controller.ProtocolKey);

            UpdateFPP_Status(panel, controller, packet);
            UpdateFPP_Trend(panel, controller, packet, _tso);
            UpdateFPP_System(panel, controller, packet, _tso);
            UpdateFPP_Output(panel, controller, packet, _tso);
        }


        /// <summary>
        /// 상세 콘트롤 트렌드 정보 갱신 함수
        /// </summary>
        /// <param name="panel">상세 콘트롤</param>
        /// <param name="controller">컨트롤러 장비 정보</param>
        /// <param name="packet">수신 패킷</param>
        /// <param name="tso">TSO 설정 상세 정보</param>
        protected override void UpdateFPP_Trend(FloorPlanPanel panel, Controller controller, byte[] packet, ProtocolTSO tso)
        {
            byte[] bytes = new byte[2];
            int address = 0;
            short iValue = 0;

            foreach (ProtocolTrendItem item in tso.TrendList)
            {
                // Swapped because the packet is high byte first. Example: 0xFF, 0x38 give -200,
                // shown as "-20.0" with a Multiply of 0.1.
                address = Util.CalAddress.mGetConverterAddressPos(item.Address);
                bytes[0] = packet[address + 1];
                bytes[1] = packet[address];
                iValue = BitConverter.ToInt16(bytes, 0);

                panel.UpdateValue(item.Address, String.Format("{0:F1}", iValue * item.Multiply));
            }
        } 
    }
}
