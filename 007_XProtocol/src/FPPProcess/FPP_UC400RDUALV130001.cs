/*
 * Refreshes a detail panel for this dual controller, with its own trend step between the inherited
 * status step and the inherited system and output steps. The trend step reads each item's
 * byte-swapped word and shows it scaled with one decimal place, but three addresses depend on the
 * raw byte at packet index 34. Address 276 is renamed from that byte and shows either its own word
 * or the word at 278, chosen by a condition byte at 242. Address 277 is enabled only when the byte
 * is 0x04 and shows its own word or the word at 279, chosen by a condition byte at 243. Address
 * 295 is enabled only when the byte is 0x03.
 */
using System;

using Common;
using XProtocol;
using XProtocol.FPContainer;

namespace XProtocol.FPPProcess
{
    class FPP_UC400RDUALV130001 : BaseFPPProcess
    {
        #region -- [ Singleton Pattern Instance ] --

        /// <summary>
        /// Built on the first read; later reads return the same object.
        /// </summary>
        public static FPP_UC400RDUALV130001 Instance
        {
            get
            {
                if (mInstance == null)
                    mInstance = new FPP_UC400RDUALV130001();

                return mInstance;
            }
        }
        protected static FPP_UC400RDUALV130001 mInstance = null;
        protected FPP_UC400RDUALV130001()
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
            // A null argument or an empty packet stops the update before anything is drawn.
            if (panel == null)
                return;

            if (controller == null)
                return;

            if (packet == null)
                return;

            if (packet.Length <= 0)
                return;

            // The TSO's trend list is the one walked in the trend step.
            ProtocolTSO _tso = XProtocolManager.Instance().FindProtocolTSO(controller.ProtocolKey);

            // Status, trend, system, output, all reading this packet.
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
        protected override void UpdateFPP_Trend(FloorPlanPanel panel, 
            Controller controller, byte[] packet, ProtocolTSO tso)
        {
            byte[] bytes = new byte[2];
            int address = 0;
            short iValue = 0;

            foreach (ProtocolTrendItem item in tso.TrendList)
            {
                // The offset and offset + 1 must both be inside the packet.
                address = Util.CalAddress.mGetConverterAddressPos(item.Address);
                // Swapped pair: 0x00, 0xFA at the offset gives 250, shown as 25.0 with a Multiply
                // of 0.1.
                bytes[0] = packet[address + 1];
                bytes[1] = packet[address];
                iValue = BitConverter.ToInt16(bytes, 0);

                switch (item.Address)
                {
                    case 276:   // 드라이어 온도
                        // packet[34] is read at a fixed index, not through the address converter.
                        // 0x04 sets the name to the unit1_temper string, any value other than 0x03
                        // sets the temper string, and 0x03 leaves the name as it was. The name is
                        // stored on the trend item itself, so it carries into later updates.
                        if (packet[34] == 0x04)      // 열교환기 운전 시 출력 변경
                            item.Name = Res2Str("unit1_temper");
                        else if (packet[34] != 0x03)      // 열교환기 대기 스텝일 경우가 아닐 시
                            item.Name = Res2Str("temper");

                        // Condition for 276 is the byte after the converted offset of address 242.
                        address = Util.CalAddress.mGetConverterAddressPos(242);

                        if (packet[address + 1] == 0)   //. #define TON_STATUS ADDR('2', 114, 2)      온도 설정치
                        {
                            // Zero condition: 276 shows its own word, and its enabled state is
                            // never changed in this branch or the other.
                            panel.UpdateValue(item.Address, String.Format("{0:F1}", iValue * item.Multiply));
                        }
                        else
                        {
                            // Non-zero condition: the value shown under 276 comes from address 278
                            // instead. For example, a raw 300 there with Multiply 0.1 shows 30.0.
                            address = Util.CalAddress.mGetConverterAddressPos(278);
                            bytes[0] = packet[address + 1];
                            bytes[1] = packet[address];
                            iValue = BitConverter.ToInt16(bytes, 0);
                            panel.UpdateValue(item.Address, String.Format("{0:F1}", iValue * item.Multiply));
                        }
                        break;
                    case 277:   // 드라이어 온도(열교환기 운전 시)

                        // Example: a packet[34] of 0x04 enables 277 and disables 295, 0x03 does
                        // the reverse, and any other value disables both.
                        if (packet[34] == 0x04)  // .열교환기 운전 희망
                        {
                            panel.SetValueEnable(item.Address, true);
                        }
                        else
                        {
                            // Leaves the switch at once, so no value is written while the item is
                            // disabled.
                            panel.SetValueEnable(item.Address, false);
                            break;
                        }

                        // Condition for 277 is the byte after the converted offset of address 243.
                        // Zero keeps 277's own word, and non-zero switches to the word at 279.
                        address = Util.CalAddress.mGetConverterAddressPos(243);

                        if (packet[address + 1] == 0)   // . #define NOP_STATUS ADDR('2', 118, 2)      온도 설정치
                        {
                            panel.UpdateValue(item.Address, String.Format("{0:F1}", iValue * item.Multiply));
                        }
                        else
                        {
                            address = Util.CalAddress.mGetConverterAddressPos(279);
                            bytes[0] = packet[address + 1];
                            bytes[1] = packet[address];
                            iValue = BitConverter.ToInt16(bytes, 0);
                            panel.UpdateValue(item.Address, String.Format("{0:F1}", iValue * item.Multiply));
                        }
                        break;
                    case 295:   // 드라이어 온도(열교환기 운전 시 목표 온도)

                        if (packet[34] == 0x03) // .열교환기 대기 스텝 운전 중
                        {
                            panel.SetValueEnable(item.Address, true);
                        }
                        else
                        {
                            panel.SetValueEnable(item.Address, false);
                            break;
                        }

                        // Reads the word at 295, the same address as the item, after the field has
                        // been enabled.
                        address = Util.CalAddress.mGetConverterAddressPos(295); //295= 143+152 
                        bytes[0] = packet[address + 1];
                        bytes[1] = packet[address];
                        iValue = BitConverter.ToInt16(bytes, 0);
                        panel.UpdateValue(item.Address, String.Format("{0:F1}", iValue * item.Multiply));
                        break;
                    default:
                        // Every other item shows its own word, with its enabled state left
                        // unchanged.
                        panel.UpdateValue(item.Address, String.Format("{0:F1}", iValue * item.Multiply));
                        break;
                }
            }
        }
    }
}
