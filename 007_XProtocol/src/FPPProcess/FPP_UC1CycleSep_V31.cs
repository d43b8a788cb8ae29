/*
 * Refreshes a detail panel for this UC1 CycleSep protocol, with its own trend step between the
 * inherited status step and the inherited system and output steps. Each trend item's word is read
 * byte-swapped at its converted offset, scaled by its Multiply and shown with one decimal place.
 * Addresses 200 and 220 take their own branches, but each branch re-reads the item's own address.
 * As a result every item shows its own word, and no enabled state is changed.
 */
using System;

using Common;
using XProtocol;
using XProtocol.FPContainer;

namespace XProtocol.FPPProcess
{
    /// <summary>
    /// UC1/CycleSep 시스템 제어 프로토콜 처리 구현 클래스 (SERIAL_SEND_BSP_TYPE_82)
    /// </summary>
    class FPP_UC1CycleSep_V31 : BaseFPPProcess
    {
        #region -- [ Singleton Pattern Instance ] --

        /// <summary>
        /// Built lazily on the first read and shared afterwards.
        /// </summary>
        public static FPP_UC1CycleSep_V31 Instance
        {
            get
            {
                if (mInstance == null)
                    mInstance = new FPP_UC1CycleSep_V31();

                return mInstance;
            }
        }
        protected static FPP_UC1CycleSep_V31 mInstance = null;
        protected FPP_UC1CycleSep_V31()
        { }

        #endregion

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

            // Fetches the TSO whose trend list drives the trend step.
            ProtocolTSO _tso = XProtocolManager.Instance().FindProtocolTSO(controller.ProtocolKey);

            // Status, trend, system, output, in this order.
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
            ushort uiValue;

            foreach (ProtocolTrendItem item in tso.TrendList)
            {
                // Offset and offset + 1 must be valid indexes into packet.
                address = Util.CalAddress.mGetConverterAddressPos(item.Address);
                // High byte first in the packet: bytes 0x00, 0xC8 give 200, shown as 20.0 with a
                // Multiply of 0.1.
                bytes[0] = packet[address + 1];
                bytes[1] = packet[address];
                iValue = BitConverter.ToInt16(bytes, 0);

                switch (item.Address)
                {
                    case 200:
                        // #define AN_SUPPLY (uint16_t)div(400,BYTE).rem // 급기 온도
                        address = Util.CalAddress.mGetConverterAddressPos(200);
                        // Reads the same offset as before the switch, since item.Address is 200 in
                        // this branch.
                        bytes[0] = packet[address + 1];
                        bytes[1] = packet[address];
                        iValue = BitConverter.ToInt16(bytes, 0);
                        panel.UpdateValue(item.Address, String.Format("{0:F1}", iValue * item.Multiply));
                        break;
                    case 220:
                        // Address 220 is read again the same way, giving the same value as the
                        // read above the switch.
                        address = Util.CalAddress.mGetConverterAddressPos(220);
                        bytes[0] = packet[address + 1];
                        bytes[1] = packet[address];
                        iValue = BitConverter.ToInt16(bytes, 0);
                        panel.UpdateValue(item.Address, String.Format("{0:F1}", iValue * item.Multiply));
                        break;
                    default:
                        // Remaining items show the word read before the switch.
                        panel.UpdateValue(item.Address, String.Format("{0:F1}", iValue * item.Multiply));
                        break;
                }
            }
        }
    }
}
