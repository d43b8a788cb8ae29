/*
 * Refreshes a floor plan panel from a controller's raw packet through one lazily created shared
 * instance. UpdateFPP checks its inputs, looks up the protocol resource by ProtocolKey and runs
 * the status, trend, system and output steps in order. The overridden trend step reads each item
 * as a signed 16-bit register and scales it by the item's Multiply. Eleven addresses are gated by
 * flag bits in registers 334 and 435. A set bit greys the point out and leaves its last text
 * unchanged.
 */
using System.Windows;
using System.Windows.Controls;
using System.Xml.Serialization;

using Common;
using Util;

namespace XProtocol.FPPProcess
{
    class FPP_ESSHPDDC478V100 : BaseFPPProcess
    {
        /// <summary>
        /// Single shared instance, created on the first Instance read and returned on every later
        /// one.
        /// </summary>
        protected static FPP_ESSHPDDC478V100 mInstance = null;

        public static FPP_ESSHPDDC478V100 Instance
        {
            get
            {
                if (mInstance == null) mInstance = new FPP_ESSHPDDC478V100();
                return mInstance;
            }
        }

        protected FPP_ESSHPDDC478V100()
        {

        }
        // 하기 처럼 interface에서 제공하는 함수를 reference형 인자를 재정의하여 사용하고자 하는 의도에 한해 사용하여 주십시요.
        // 상태 표시
        // 상태 외 표시
        public override void UpdateFPP(FPContainer.FloorPlanPanel panel, Controller controller, byte[] packet)
        {
            // Any null argument or an empty packet makes the whole refresh a no-op.
            if (panel == null) return;
            if (controller == null) return;
            if (packet == null) return;
            if (packet.Length <= 0) return;

            // The resource's TrendList lists the addresses the trend step updates.
            ProtocolTSO resource = XProtocolManager.Instance().FindProtocolTSO(controller.ProtocolKey);

            UpdateFPP_Status(panel, controller, packet);
            UpdateFPP_Trend(panel, controller, packet, resource);
            UpdateFPP_System(panel, controller, packet, resource);
            UpdateFPP_Output(panel, controller, packet, resource);
        }

        // Trend 표시
        protected override void UpdateFPP_Trend(FPContainer.FloorPlanPanel panel, Controller controller, byte[] packet, ProtocolTSO tso)
        {
            byte[] temp = new byte[2];

            short value;
            int nPos = 0;

            foreach (ProtocolTrendItem item in tso.TrendList)
            {
                // Raw signed register value at the item's address, scaled by Multiply only if the
                // item reaches the update at the end of the loop.
                value = CalAddress.mGetConverterAddrToInt16(packet, item.Address);

                // 각 포인트의 유효성 확인
                nPos = CalAddress.mGetConverterAddressPos(334);
                bool bChk1 = (packet[nPos + 1] & 0x01) > 0;
                bool bChk2 = (packet[nPos + 1] & 0x02) > 0;
                bool bChk3 = (packet[nPos + 1] & 0x04) > 0;
                bool bChk4 = (packet[nPos + 1] & 0x08) > 0;
                bool bChk5 = (packet[nPos + 1] & 0x10) > 0;
                bool bChk6 = (packet[nPos + 1] & 0x20) > 0;
                bool bChk7 = (packet[nPos + 1] & 0x40) > 0;
                bool bChk8 = (packet[nPos + 1] & 0x80) > 0;

                // Register 435 supplies three more flags, bits 0x01 to 0x04, for addresses 229 to
                // 231.
                nPos = CalAddress.mGetConverterAddressPos(435);
                bool bChk9 = (packet[nPos + 1] & 0x01) > 0;
                bool bChk10 = (packet[nPos + 1] & 0x02) > 0;
                bool bChk11 = (packet[nPos + 1] & 0x04) > 0;

                // A set flag disables the point and jumps to the next item, so its old text stays
                // on the panel. A clear flag enables it and falls through to the update. For
                // example, a flag byte of 0x05 greys out 213 and 215 and shows 214.
                switch (item.Address)
                {
                    case 213:
                        panel.SetValueEnable(item.Address, !bChk1);
                        if (bChk1 == true) continue;
                        break;
                    case 214:
                        panel.SetValueEnable(item.Address, !bChk2);
                        if (bChk2 == true) continue;
                        break;
                    case 215:
                        panel.SetValueEnable(item.Address, !bChk3);
                        if (bChk3 == true) continue;
                        break;
                    case 216:
                        panel.SetValueEnable(item.Address, !bChk4);
                        if (bChk4 == true) continue;
                        break;
                    case 217:
                        panel.SetValueEnable(item.Address, !bChk5);
                        if (bChk5 == true) continue;
                        break;
                    case 218:
                        panel.SetValueEnable(item.Address, !bChk6);
                        if (bChk6 == true) continue;
                        break;
                    case 219:
                        panel.SetValueEnable(item.Address, !bChk7);
                        if (bChk7 == true) continue;
                        break;
                    case 220:
                        panel.SetValueEnable(item.Address, !bChk8);
                        if (bChk8 == true) continue;
                        break;
                    case 229:
                        panel.SetValueEnable(item.Address, !bChk9);
                        if (bChk9 == true) continue;
                        break;
                    case 230:
                        panel.SetValueEnable(item.Address, !bChk10);
                        if (bChk10 == true) continue;
                        break;
                    case 231:
                        panel.SetValueEnable(item.Address, !bChk11);
                        if (bChk11 == true) continue;
                        break;
                  
                }


                // Addresses without a case are updated here without any change to their enable
                // state. Raw 235 with Multiply 0.1 shows as "23.5".
                panel.UpdateValue(item.Address, string.Format("{0:F1}", value * item.Multiply));
            }
        }
    }
}
