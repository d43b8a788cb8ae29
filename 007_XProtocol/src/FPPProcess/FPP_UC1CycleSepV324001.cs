/*
 * Refreshes a detail panel for this UC1 CycleSep protocol, adding its own trend step to the
 * inherited status, system and output steps. Every trend item's byte-swapped 16-bit word is scaled
 * by its Multiply and shown with one decimal place. Address 256 is shown only while the unsigned
 * word at address 229 is non-zero, and is disabled when that word is zero.
 */
using System;

using Common;
using XProtocol;
using XProtocol.FPContainer;

namespace XProtocol.FPPProcess
{
    class FPP_UC1CycleSepV324001 : BaseFPPProcess
    {
        #region -- [ Singleton Pattern Instance ] --

        /// <summary>
        /// Built on the first read and returned unchanged afterwards.
        /// </summary>
        public static FPP_UC1CycleSepV324001 Instance
        {
            get
            {
                if (mInstance == null)
                    mInstance = new FPP_UC1CycleSepV324001();

                return mInstance;
            }
        }
        protected static FPP_UC1CycleSepV324001 mInstance = null;
        protected FPP_UC1CycleSepV324001()
        { }

        #endregion

        public override void UpdateFPP(FloorPlanPanel panel, Controller controller, byte[] packet)
        {
            // Any null argument or an empty packet ends the update with nothing changed.
            if (panel == null)
                return;

            if (controller == null)
                return;

            if (packet == null)
                return;

            if (packet.Length <= 0)
                return;

            // Looks up the protocol settings whose trend list the trend step iterates.
            ProtocolTSO _tso = XProtocolManager.Instance().FindProtocolTSO(controller.ProtocolKey);

            // Fixed order: status, trend, system, output, all reading this packet.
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
            ushort uiValue;   // #define AN_SUFCF_OV (uint16_t)div(507,BYTE).rem   // 써플라이 OVERRIDING

            foreach (ProtocolTrendItem item in tso.TrendList)
            {
                // The converted offset and offset + 1 must be valid packet indexes.
                address = Util.CalAddress.mGetConverterAddressPos(item.Address);
                // On a little-endian machine the swap makes the byte at the offset the high byte;
                // for example, 0x01, 0x00 reads as 256.
                bytes[0] = packet[address + 1];
                bytes[1] = packet[address];
                iValue = BitConverter.ToInt16(bytes, 0);

                switch (item.Address)
                {
                    case 256:
                        // Gate for address 256: a zero word disables the item, and any other bit
                        // pattern enables it.
                        uiValue = Util.CalAddress.mGetConverterAddrToUInt16(packet, 229);

                        if (uiValue == 0)
                        {
                            panel.SetValueEnable(item.Address, false);
                        }
                        else
                        {
                            // Re-reads 256 through the helper, and that reading is the one
                            // displayed.
                            iValue = Util.CalAddress.mGetConverterAddrToInt16(packet, 256);
                            panel.UpdateValue(item.Address, String.Format("{0:F1}", iValue * item.Multiply));
                            panel.SetValueEnable(item.Address, true);
                        }
                        break;
                    default:
                        // Ungated items are written on every update without touching their enabled
                        // state.
                        panel.UpdateValue(item.Address, String.Format("{0:F1}", iValue * item.Multiply));
                        break;
                }
            }
        }
    }
}
