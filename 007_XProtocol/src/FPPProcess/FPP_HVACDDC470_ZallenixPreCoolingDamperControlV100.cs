/*
 * Refreshes a floor plan panel from a controller's raw packet through one lazily created shared
 * instance. UpdateFPP checks its inputs, looks up the protocol resource by ProtocolKey and runs
 * the status, trend, system and output steps in order. The overridden trend step decodes each item
 * as a byte-swapped signed 16-bit value scaled by Multiply. Three pairs of addresses are each
 * shown only when their own gate register, 353, 354 or 355, is nonzero.
 */
using System;

using System.Windows;
using System.Windows.Controls;
using System.Xml.Serialization;

using Common;
using Util;

namespace XProtocol.FPPProcess
{
    class FPP_HVACDDC470_ZallenixPreCoolingDamperControlV100 : BaseFPPProcess
    {
        /// <summary>
        /// Single shared instance, created on the first Instance read and returned on every later
        /// one.
        /// </summary>
        protected static FPP_HVACDDC470_ZallenixPreCoolingDamperControlV100 mInstance = null;

        public static FPP_HVACDDC470_ZallenixPreCoolingDamperControlV100 Instance
        {
            get
            {
                if (mInstance == null) mInstance = new FPP_HVACDDC470_ZallenixPreCoolingDamperControlV100();
                return mInstance;
            }
        }

        protected FPP_HVACDDC470_ZallenixPreCoolingDamperControlV100()
        {

        }
        // 하기 처럼 interface에서 제공하는 함수를 reference형 인자를 재정의하여 사용하고자 하는 의도에 한해 사용하여 주십시요.
        // 상태 표시
        // 상태 외 표시
        public override void UpdateFPP(FPContainer.FloorPlanPanel panel, Controller controller, byte[] packet)
        {
            // A null panel, controller or packet, or an empty packet, makes the refresh a no-op,
            // so no step runs.
            if (panel == null) return;
            if (controller == null) return;
            if (packet == null) return;
            if (packet.Length <= 0) return;

            // The resource's TrendList supplies the addresses that the trend step reads.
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
                // Bytes at nPos and nPos + 1 are swapped into temp so that BitConverter.ToInt16
                // yields the register value. For example, 0x01 0x2C becomes 300, which shows as
                // "30.0" with Multiply 0.1.
                nPos = CalAddress.mGetConverterAddressPos(item.Address);
                temp[0] = packet[nPos + 1];
                temp[1] = packet[nPos];

                value = BitConverter.ToInt16(temp, 0);

                // Each pair shares one gate register: 230 and 231 use 353, 232 and 233 use 354,
                // and 234 and 235 use 355. Only the byte at nPos + 1 of the gate is tested.
                switch (item.Address)
                {
                    case 230:
                    case 231:
                        {
                            nPos = CalAddress.mGetConverterAddressPos(353);

                            // A zero gate byte disables the pair and continues to the next item,
                            // so the stale text stays. A nonzero byte enables the pair and writes
                            // the scaled value. If 353 is nonzero and 354 is zero, 230 and 231 are
                            // shown and 232 and 233 are greyed out.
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
                    case 232:
                    case 233:
                        {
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
                    case 234:
                    case 235:
                        {
                            nPos = CalAddress.mGetConverterAddressPos(355);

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
                        // Addresses outside the gated pairs are written without changing their
                        // enable state.
                        panel.UpdateValue(item.Address, string.Format("{0:F1}", value * item.Multiply));
                        break;
                }
            }

        }
    }
}
