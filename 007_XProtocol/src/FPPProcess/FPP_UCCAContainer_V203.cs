/*
 * Refreshes a detail panel for this container protocol, adding its own trend step to the inherited
 * status, system and output steps. Every trend value is read with the address-to-Int16 helper and
 * scaled by the item's Multiply. Addresses 218, 219 and 220 are each gated by the word 78
 * addresses higher, at 296, 297 and 298. A gate value above zero enables and shows the item, while
 * zero or a negative value disables it. Address 220 is shown with two decimal places, and all
 * others with one.
 */
using System;

using Common;
using XProtocol;
using XProtocol.FPContainer;

namespace XProtocol.FPPProcess
{
    /// <summary>
    /// UCCAContainer 설비의 콘트롤 프로토콜 처리 구현 클래스 (SERIAL_SEND_BSP_TYPE_110)
    /// </summary>
    class FPP_UCCAContainer_V203 : BaseFPPProcess
    {
        /// <summary>
        /// Created on the first read; every later read returns the same object.
        /// </summary>
        public static FPP_UCCAContainer_V203 Instance
        {
            get
            {
                if (mInstance == null)
                    mInstance = new FPP_UCCAContainer_V203();

                return mInstance;
            }
        }
        protected static FPP_UCCAContainer_V203 mInstance = null;
        protected FPP_UCCAContainer_V203()
        { }

        /// <summary>
        /// 상세 콘트롤에서 장비의 데이터 갱신시 호출되는 함수
        /// </summary>
        /// <param name="panel">상세 콘트롤</param>
        /// <param name="controller">컨트롤러 장비 정보</param>
        /// <param name="packet">수신 패킷</param>
        public override void UpdateFPP(FloorPlanPanel panel, Controller controller, byte[] packet)
        {
            // A null argument or an empty packet returns with the panel unchanged.
            if (panel == null)
                return;

            if (controller == null)
                return;

            if (packet == null)
                return;

            if (packet.Length <= 0)
                return;

            // The TSO's trend list drives the trend step below.
            ProtocolTSO _tso = XProtocolManager.Instance().FindProtocolTSO(controller.ProtocolKey);

            // Fixed order: status, trend, system, output.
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
            short iValue = 0;

            foreach (ProtocolTrendItem item in tso.TrendList)
            {
                // The gate word is read into iValue first, and iValue is then overwritten with the
                // item's own value when the gate passes.
                if (item.Address == 218)    // 응축온도
                {
                    iValue = Util.CalAddress.mGetConverterAddrToInt16(packet, 296);
                    // Signed test: a gate word of 1 enables the item, while 0 or any negative
                    // value such as -1 disables it and writes no value.
                    if (iValue > 0)
                    {
                        iValue = Util.CalAddress.mGetConverterAddrToInt16(packet, item.Address);
                        panel.UpdateValue(item.Address, String.Format("{0:F1}", iValue * item.Multiply));
                        // The value is written before the field is enabled.
                        panel.SetValueEnable(item.Address, true);
                    }
                    else
                    {
                        panel.SetValueEnable(item.Address, false);
                    }
                }
                else if (item.Address == 219)   // 응축압력
                {
                    // The gate for 219 is the word at address 297.
                    iValue = Util.CalAddress.mGetConverterAddrToInt16(packet, 297);
                    if (iValue > 0)
                    {
                        iValue = Util.CalAddress.mGetConverterAddrToInt16(packet, item.Address);
                        panel.UpdateValue(item.Address, String.Format("{0:F1}", iValue * item.Multiply));
                        panel.SetValueEnable(item.Address, true);
                    }
                    else
                    {
                        panel.SetValueEnable(item.Address, false);
                    }
                }
                else if (item.Address == 220)   // 이젝터 압력
                {
                    // The gate for 220 is the word at address 298.
                    iValue = Util.CalAddress.mGetConverterAddrToInt16(packet, 298);
                    if (iValue > 0)
                    {
                        iValue = Util.CalAddress.mGetConverterAddrToInt16(packet, item.Address);
                        // Two decimal places here: a raw 125 with a Multiply of 0.01 shows 1.25.
                        panel.UpdateValue(item.Address, String.Format("{0:F2}", iValue * item.Multiply));
                        panel.SetValueEnable(item.Address, true);
                    }
                    else
                    {
                        panel.SetValueEnable(item.Address, false);
                    }
                }
                else
                {
                    // Ungated items are written on every update, and their enabled state is left
                    // untouched.
                    iValue = Util.CalAddress.mGetConverterAddrToInt16(packet, item.Address);
                    panel.UpdateValue(item.Address, String.Format("{0:F1}", iValue * item.Multiply));
                }
            }
        }
    }
}
