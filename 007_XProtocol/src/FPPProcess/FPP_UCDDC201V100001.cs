/*
 * Refreshes a detail panel for this DDC201 protocol, with its own trend step between the inherited
 * status step and the inherited system and output steps. Each trend item's byte-swapped word is
 * scaled by its Multiply and shown with one decimal place. Address 210 is gated by the word at
 * address 263: when that word is zero the item is disabled, and otherwise it is enabled and shown.
 */
using System;

using Common;
using XProtocol;
using XProtocol.FPContainer;

namespace XProtocol.FPPProcess
{
    /// <summary>
    /// DDC201 DryBlow 시스템 제어 프로토콜 처리 구현 클래스
    /// </summary>
    class FPP_UCDDC201V100001 : BaseFPPProcess
    {
        #region -- [ Singleton Pattern Instance ] --

        /// <summary>
        /// Created on the first read; later reads return the same object.
        /// </summary>
        public static FPP_UCDDC201V100001 Instance
        {
            get
            {
                if (mInstance == null)
                    mInstance = new FPP_UCDDC201V100001();

                return mInstance;
            }
        }
        protected static FPP_UCDDC201V100001 mInstance = null;
        protected FPP_UCDDC201V100001()
        { }

        #endregion

        public override void UpdateFPP(FloorPlanPanel panel, Controller controller, byte[] packet)
        {
            // A null argument or an empty packet ends the update before the panel changes.
            if (panel == null)
                return;

            if (controller == null)
                return;

            if (packet == null)
                return;

            if (packet.Length <= 0)
                return;

            // The TSO's trend list drives the trend step.
            ProtocolTSO _tso = XProtocolManager.Instance().FindProtocolTSO(controller.ProtocolKey);

            // Status, trend, system, output, all on the same packet.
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
                // The converted offset and the byte after it must both be valid packet indexes.
                address = Util.CalAddress.mGetConverterAddressPos(item.Address);
                // Swapped pair: 0x00, 0xFA reads as 250.
                bytes[0] = packet[address + 1];
                bytes[1] = packet[address];
                iValue = BitConverter.ToInt16(bytes, 0);

                switch (item.Address)
                {
                    // #define DRY_TEMP (uint16_t)div(263,BYTE).rem // 드라이 온도
                    case 210:
                        // Here address holds the helper's value read at address 263, not a byte
                        // offset; the item's own value was already read above the switch.
                        address = Util.CalAddress.mGetConverterAddrToInt16(packet, 263);

                        // Zero disables 210 and writes no value. Any other value, negative
                        // included, enables it and shows the word at 210; for example, 250 with
                        // Multiply 0.1 shows 25.0.
                        if (address == 0)
                        {
                            panel.SetValueEnable(item.Address, false);
                        }
                        else
                        {
                            panel.SetValueEnable(item.Address, true);
                            panel.UpdateValue(item.Address, String.Format("{0:F1}", iValue * item.Multiply));
                        }
                        break;
                    default:
                        // Every other item is written on every update, and its enabled state is
                        // left alone.
                        panel.UpdateValue(item.Address, String.Format("{0:F1}", iValue * item.Multiply));
                        break;
                }
            }
        }
    }
}
