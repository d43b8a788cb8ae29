/*
 * Refreshes a detail panel for this UC1 CycleSep sample protocol, adding its own trend step to the
 * inherited status, system and output steps. For every trend item, the step reads a byte-swapped
 * 16-bit word at the item's converted offset, multiplies it by the item's Multiply and writes it
 * with one decimal place. Addresses 200 and 255 have their own branches, but each re-reads the
 * same address the item already names, so every item ends up showing its own word. No item is
 * enabled or disabled here.
 */
using System;

using Common;
using XProtocol;
using XProtocol.FPContainer;

namespace XProtocol.FPPProcess
{
    /// <summary>
    /// UC1/CycleSep 시스템 제어 프로토콜 처리 구현 클래스 (SERIAL_SEND_BSP_TYPE_82)
    /// BSQ2000W Q200W, UC1,CShelf,CycleSep SAMPLEV330
    /// </summary>
    class FPP_UC1CycleSep_SAMPLEV330 : BaseFPPProcess
    {
        #region -- [ Singleton Pattern Instance ] --

        /// <summary>
        /// Created on the first read; every later read returns that object.
        /// </summary>
        public static FPP_UC1CycleSep_SAMPLEV330 Instance
        {
            get
            {
                if (mInstance == null)
                    mInstance = new FPP_UC1CycleSep_SAMPLEV330();

                return mInstance;
            }
        }
        protected static FPP_UC1CycleSep_SAMPLEV330 mInstance = null;
        protected FPP_UC1CycleSep_SAMPLEV330()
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
            // A null argument or an empty packet returns before the panel is touched.
            if (panel == null)
                return;

            if (controller == null)
                return;

            if (packet == null)
                return;

            if (packet.Length <= 0)
                return;

            // The TSO provides the trend list iterated below.
            ProtocolTSO _tso = XProtocolManager.Instance().FindProtocolTSO(controller.ProtocolKey);

            // Status first, then trend, system and output on the same packet.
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
                // Maps the item's protocol address to a byte offset; that byte and the next must
                // lie inside the packet.
                address = Util.CalAddress.mGetConverterAddressPos(item.Address);
                // Swapped pair: packet bytes 0x00, 0x64 read as 100, shown as 10.0 when Multiply
                // is 0.1.
                bytes[0] = packet[address + 1];
                bytes[1] = packet[address];
                iValue = BitConverter.ToInt16(bytes, 0);

                switch (item.Address)
                {
                    case 200:
                        // #define AN_SUPPLY   (uint16_t)div(400,BYTE).rem // 급기 온도
                        address = Util.CalAddress.mGetConverterAddressPos(200);
                        // Reads the same two bytes the loop read before the switch, with the same
                        // swap, so iValue comes out unchanged.
                        bytes[0] = packet[address + 1];
                        bytes[1] = packet[address];
                        iValue = BitConverter.ToInt16(bytes, 0);
                        panel.UpdateValue(item.Address, String.Format("{0:F1}", iValue * item.Multiply));
                        break;
                    case 255:
                        // Address 255 follows the same steps as 200.
                        address = Util.CalAddress.mGetConverterAddressPos(255);
                        bytes[0] = packet[address + 1];
                        bytes[1] = packet[address];
                        iValue = BitConverter.ToInt16(bytes, 0);
                        panel.UpdateValue(item.Address, String.Format("{0:F1}", iValue * item.Multiply));
                        break;
                    default:
                        // Every other item shows the word read above the switch.
                        panel.UpdateValue(item.Address, String.Format("{0:F1}", iValue * item.Multiply));
                        break;
                }
            }
        }

    }
}
