/*
 * Refreshes a floor plan panel from a controller's raw packet through one lazily created shared
 * instance. UpdateFPP checks its inputs, looks up the protocol resource by ProtocolKey and runs
 * the status, trend, system and output steps in order. The overridden trend step decodes each item
 * as a byte-swapped signed 16-bit value scaled by Multiply. Two pairs of addresses are shown only
 * when a gate register is nonzero.
 */
using System;

using System.Windows;
using System.Windows.Controls;
using System.Xml.Serialization;

using Common;
using Util;

namespace XProtocol.FPPProcess
{
    class FPP_HVACCyvaDexV100 : BaseFPPProcess
    {
        /// <summary>
        /// Single shared instance, created on the first Instance read and returned afterwards.
        /// </summary>
        protected static FPP_HVACCyvaDexV100 mInstance = null;

        public static FPP_HVACCyvaDexV100 Instance
        {
            get
            {
                if (mInstance == null) mInstance = new FPP_HVACCyvaDexV100();
                return mInstance;
            }
        }

        protected FPP_HVACCyvaDexV100()
        {

        }
        // 하기 처럼 interface에서 제공하는 함수를 reference형 인자를 재정의하여 사용하고자 하는 의도에 한해 사용하여 주십시요.
        // 상태 표시
        // 상태 외 표시
        public override void UpdateFPP(FPContainer.FloorPlanPanel panel, Controller controller, byte[] packet)
        {
            // Any null argument or an empty packet skips the whole refresh.
            if (panel == null) return;
            if (controller == null) return;
            if (packet == null) return;
            if (packet.Length <= 0) return;

            // Its TrendList determines which addresses the trend step updates.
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

            Console.WriteLine("UpdateFPP_Trend");

            foreach (ProtocolTrendItem item in tso.TrendList)
            {
                // The register's two bytes are swapped into temp before BitConverter.ToInt16 reads
                // them. On a little-endian machine, bytes 0x00 0xEB give 235 and bytes 0xFF 0x9C
                // give -100.
                nPos = CalAddress.mGetConverterAddressPos(item.Address);
                temp[0] = packet[nPos + 1];
                temp[1] = packet[nPos];

                value = BitConverter.ToInt16(temp, 0);

                // Addresses 213 and 214 share the gate at register 353, and addresses 230 and 231
                // share the gate at register 354. Each gate tests only the byte at nPos + 1.
                switch (item.Address)
                {
                    //급기팬 상자에 온도(TM1), 급기팬 상 온도(TM2),
                    case 213:
                    case 214:
                        {
                            // A zero byte disables both items and continues to the next one,
                            // leaving the old text. Any nonzero byte enables them and writes the
                            // scaled value.
                            nPos = CalAddress.mGetConverterAddressPos(353);

                            if (packet[nPos + 1] == 0)
                            {
                                panel.SetValueEnable(item.Address, false);
                                continue;
                            }
                            else
                            {
                                panel.SetValueEnable(item.Address, true);
                                panel.UpdateValue(item.Address, string.Format("{0:F1}", value * item.Multiply));
                            }
                        }
                        break;

                    case 230: //실내온도(Tr),
                    case 231:    //실내습도(HR)
                        {
                            // Same gate rule as for 213 and 214, here read from register 354.
                            nPos = CalAddress.mGetConverterAddressPos(354);

                            if (packet[nPos + 1] == 0)
                            {
                                panel.SetValueEnable(item.Address, false);
                                continue;
                            }
                            else
                            {
                                panel.SetValueEnable(item.Address, true);
                                panel.UpdateValue(item.Address, string.Format("{0:F1}", value * item.Multiply));
                            }
                        }
                        break;

                    default:
                        // Ungated items are written without touching their enable state.
                        panel.UpdateValue(item.Address, string.Format("{0:F1}", value * item.Multiply));
                        break;
                }
            }

        }




    }
}
