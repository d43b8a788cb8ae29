/*
 * Refreshes a floor-plan detail panel from one received controller packet for this cooler's
 * protocol. UpdateFPP checks its inputs, looks up the protocol's TSO settings by the controller's
 * key, then runs the status, trend, system and output steps on the same packet; only the trend
 * step is defined in this class. The trend step turns each trend item's address into a packet
 * offset, reads a byte-swapped 16-bit value, scales it by the item's Multiply and writes it with
 * one decimal place. The items at addresses 220 to 226 are shown only when a matching condition
 * byte is non-zero, and are disabled otherwise.
 */
using System;

using Common;
using XProtocol;
using XProtocol.FPContainer;

namespace XProtocol.FPPProcess
{
    /// <summary>
    /// 칠러(Bitzer) 공조기(W280, V100) 제어 프로토콜 처리 구현 클래스
    /// </summary>
    class FPP_SCCoolerBitzerSteplessFENTEMEXV100 : BaseFPPProcess
    {
        /// <summary>
        /// Shared instance: the first read builds it, and every later read returns that same
        /// object.
        /// </summary>
        public static FPP_SCCoolerBitzerSteplessFENTEMEXV100 Instance
        {
            get
            {
                if (mInstance == null)
                    mInstance = new FPP_SCCoolerBitzerSteplessFENTEMEXV100();

                return mInstance;
            }
        }
        /// <summary>
        /// Stays null until Instance is first read.
        /// </summary>
        protected static FPP_SCCoolerBitzerSteplessFENTEMEXV100 mInstance = null;

        /// <summary>
        /// Protected, so outside code gets the object only through Instance.
        /// </summary>
        protected FPP_SCCoolerBitzerSteplessFENTEMEXV100()
        { }

        /// <summary>
        /// 상세 콘트롤에서 장비의 데이터 갱신시 호출되는 함수
        /// </summary>
        /// <param name="panel">상세 콘트롤</param>
        /// <param name="controller">컨트롤러 장비 정보</param>
        /// <param name="packet">수신 패킷</param>
        public override void UpdateFPP(FloorPlanPanel panel, Controller controller, byte[] packet)
        {
            // A null argument or an empty packet ends the update before anything on the panel is
            // touched.
            if (panel == null)
                return;

            if (controller == null)
                return;

            if (packet == null)
                return;

            if (packet.Length <= 0)
                return;

            // The TSO holds the trend, system and output item lists that the steps below walk
            // through.
            ProtocolTSO _tso = XProtocolManager.Instance().FindProtocolTSO(controller.ProtocolKey);

            // Status runs first and takes no TSO; trend, system and output follow in this order on
            // the same packet. Status, system and output are inherited from BaseFPPProcess.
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
            // Two-byte scratch buffer, refilled for each trend item.
            byte[] bytes = new byte[2];
            int address = 0;
            short iValue = 0;


            foreach (ProtocolTrendItem item in tso.TrendList)
            {
                // Maps the item's protocol address to a byte offset in packet. That offset and the
                // byte after it must lie inside the packet, or the indexing below throws
                // IndexOutOfRangeException.
                address = Util.CalAddress.mGetConverterAddressPos(item.Address);
                // The two bytes are swapped before conversion, so on a little-endian machine the
                // byte at the offset becomes the high byte. For example, packet bytes 0x01, 0x2C
                // read as 0x012C = 300, and with a Multiply of 0.1 the panel shows 30.0.
                bytes[0] = packet[address + 1];
                bytes[1] = packet[address];
                iValue = BitConverter.ToInt16(bytes, 0);

                // Each address from 220 to 226 is paired with a condition address 103 higher, from
                // 220 with 323 up to 226 with 329. Every other address is shown without a
                // condition.
                switch (item.Address)
                {
                    case 220:
                        address = Util.CalAddress.mGetConverterAddressPos(323);  // #define NTP1_DO1_MND ADDR('1',103,2)   // 조건 데이타
                        // Only the byte after the condition offset is tested, which after the swap
                        // above is the low byte of that word. Zero disables the field and writes
                        // no new value.
                        if (packet[address + 1] == 0)
                        {
                            panel.SetValueEnable(item.Address, false);
                        }
                        else
                        {
                            // The field is enabled first, then the scaled value is written with
                            // one decimal place.
                            panel.SetValueEnable(item.Address, true);
                            panel.UpdateValue(item.Address, String.Format("{0:F1}", iValue * item.Multiply));
                        }
                        break;
                    case 221:
                        // Same test for 221, against condition address 324.
                        address = Util.CalAddress.mGetConverterAddressPos(324); // #define NTP1_DO2_MND ADDR('1',105,2)  // 조건 데이타 
                        if (packet[address + 1] == 0)
                        {
                            panel.SetValueEnable(item.Address, false);
                        }
                        else
                        {
                            panel.SetValueEnable(item.Address, true);
                            panel.UpdateValue(item.Address, String.Format("{0:F1}", iValue * item.Multiply));
                        }
                        break;
                    case 222:
                        address = Util.CalAddress.mGetConverterAddressPos(325); // #define NTP1_DO3_MND ADDR('1',107,2)  // 조건 데이타
                        if (packet[address + 1] == 0)
                        {
                            panel.SetValueEnable(item.Address, false);
                        }
                        else
                        {
                            panel.SetValueEnable(item.Address, true);
                            panel.UpdateValue(item.Address, String.Format("{0:F1}", iValue * item.Multiply));
                        }
                        break;
                    case 223:
                        address = Util.CalAddress.mGetConverterAddressPos(326); // #define NTP1_DO4_MND ADDR('1',109,2)   // 조건 데이타.
                        if (packet[address + 1] == 0)
                        {
                            panel.SetValueEnable(item.Address, false);
                        }
                        else
                        {
                            panel.SetValueEnable(item.Address, true);
                            panel.UpdateValue(item.Address, String.Format("{0:F1}", iValue * item.Multiply));
                        }
                        break;
                    case 224:
                        // Same test for 224, against condition address 327.
                        address = Util.CalAddress.mGetConverterAddressPos(327); // #define NTP2_DO1_MND ADDR('1',111,2)// NTP6 3 차압#1   // 조건 데이타
                        if (packet[address + 1] == 0)
                        {
                            panel.SetValueEnable(item.Address, false);
                        }
                        else
                        {
                            panel.SetValueEnable(item.Address, true);
                            panel.UpdateValue(item.Address, String.Format("{0:F1}", iValue * item.Multiply));
                        }
                        break;
                    case 225:
                        address = Util.CalAddress.mGetConverterAddressPos(328); // #define NTP2_DO2_MND ADDR('1',113,2) // NTP6 3 차압#2   // 조건 데이타.
                        if (packet[address + 1] == 0)
                        {
                            panel.SetValueEnable(item.Address, false);
                        }
                        else
                        {
                            panel.SetValueEnable(item.Address, true);
                            panel.UpdateValue(item.Address, String.Format("{0:F1}", iValue * item.Multiply));
                        }
                        break;
                    case 226:
                        // Same test for 226, against condition address 329, the last gated item.
                        address = Util.CalAddress.mGetConverterAddressPos(329); // #define NTP2_DO3_MND ADDR('1',115,2)  // NTP6 3 차압#3   // 조건 데이타.
                        if (packet[address + 1] == 0)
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
                        // Items outside 220 to 226 are written on every update, and their enabled
                        // state is not changed here.
                        panel.UpdateValue(item.Address, String.Format("{0:F1}", iValue * item.Multiply));
                        break;
                }
            }
        }
    }
}
