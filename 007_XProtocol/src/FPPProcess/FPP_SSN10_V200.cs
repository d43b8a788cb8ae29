/*
 * Refreshes a detail panel from one packet for this SSN10 protocol, running its own trend step
 * between the inherited status step and the inherited system and output steps. The trend step
 * reads a status word at address 216 and a bitmask at address 221 once per packet, then applies
 * one of two display modes to every trend item. With bit 0x20 of the status word set, addresses
 * 201 to 204 are shown only when their bit in the mask is set, and all other items are disabled.
 * With that bit clear, only address 205 is shown and every other item is disabled.
 */
using System;

using Common;
using XProtocol;
using XProtocol.FPContainer;

namespace XProtocol.FPPProcess
{
    /// <summary>
    /// SSN10 설비의 시스템 제어 프로토콜 처리 구현 클래스 (SERIAL_SEND_BSP_51)
    /// </summary>
    class FPP_SSN10_V200 : BaseFPPProcess
    {
        /// <summary>
        /// Built on the first read; every later read returns the same object.
        /// </summary>
        public static FPP_SSN10_V200 Instance
        {
            get
            {
                if (mInstance == null)
                    mInstance = new FPP_SSN10_V200();

                return mInstance;
            }
        }
        protected static FPP_SSN10_V200 mInstance = null;

        protected FPP_SSN10_V200()
        { }

        public override void UpdateFPP(FloorPlanPanel panel, Controller controller, byte[] packet)
        {
            // A null argument or an empty packet ends the update and leaves the panel unchanged.
            if (panel == null)
                return;

            if (controller == null)
                return;

            if (packet == null)
                return;

            if (packet.Length <= 0)
                return;

            // Supplies the trend item list that UpdateFPP_Trend walks.
            ProtocolTSO _tso = XProtocolManager.Instance().FindProtocolTSO(controller.ProtocolKey);

            // Fixed order: status, trend, system, output, all on the same packet.
            UpdateFPP_Status(panel, controller, packet);
            UpdateFPP_Trend(panel, controller, packet, _tso);
            UpdateFPP_System(panel, controller, packet, _tso);
            UpdateFPP_Output(panel, controller, packet, _tso);
        }

        protected override void UpdateFPP_Trend(FloorPlanPanel panel, Controller controller, 
            byte[] packet, ProtocolTSO tso)
        {
            byte[] bytes = new byte[2];

            // iValue first holds the status word at address 216; inside the loop it is reused for
            // each item's value.
            short iValue = Util.CalAddress.mGetConverterAddrToInt16(packet, 216); 

            short onValue;
            // Mode flag, true when bit 0x20 is set. For example, a word of 0x0021 gives true and
            // 0x0001 gives false.
            bool isOnOff = (iValue & 0x20) > 0;

            // Bitmask read once per packet. Bits 0x01, 0x02, 0x04 and 0x08 gate addresses 201,
            // 202, 203 and 204.
            onValue = Util.CalAddress.mGetConverterAddrToInt16(packet, 221);

            foreach (ProtocolTrendItem item in tso.TrendList)
            {
                // The value is read before the mode check, so every item's address must map inside
                // the packet even when the item ends up disabled.
                iValue = Util.CalAddress.mGetConverterAddrToInt16(packet, item.Address);

                if (isOnOff)
                {
                    // Example: a mask of 0x05 shows 201 and 203 and disables 202 and 204.
                    switch (item.Address)
                    {
                        case 201:   // 냉수 온도(1차측)
                            if ((onValue & 0x01) > 0)
                            {
                                // The value is written before the field is enabled.
                                panel.UpdateValue(item.Address, String.Format("{0:F1}", iValue * item.Multiply));
                                panel.SetValueEnable(item.Address, true);
                            }
                            else
                            {
                                panel.SetValueEnable(item.Address, false);
                            }
                            break;
                        case 202:   // 냉수 온도(2차측)
                            if ((onValue & 0x02) > 0)
                            {
                                panel.UpdateValue(item.Address, String.Format("{0:F1}", iValue * item.Multiply));
                                panel.SetValueEnable(item.Address, true);
                            }
                            else
                            {
                                panel.SetValueEnable(item.Address, false);
                            }
                            break;
                        case 203:   // 1차측 공급온도
                            if ((onValue & 0x04) > 0)
                            {
                                panel.UpdateValue(item.Address, String.Format("{0:F1}", iValue * item.Multiply));
                                panel.SetValueEnable(item.Address, true);
                            }
                            else
                            {
                                panel.SetValueEnable(item.Address, false);
                            }
                            break;
                        case 204:   // 2차측 공급온도
                            if ((onValue & 0x08) > 0)
                            {
                                panel.UpdateValue(item.Address, String.Format("{0:F1}", iValue * item.Multiply));
                                panel.SetValueEnable(item.Address, true);
                            }
                            else
                            {
                                panel.SetValueEnable(item.Address, false);
                            }
                            break;
                        default:
                            // In this mode every other address is disabled, 205 included.
                            panel.SetValueEnable(item.Address, false);
                            break;
                    }
                }
                else
                {
                    // With the flag clear, 205 is the only item shown, and it does not depend on
                    // the mask.
                    if (item.Address == 205)   // 물온도차 (2차 환수-공급)
                    {
                        panel.UpdateValue(item.Address, String.Format("{0:F1}", iValue * item.Multiply));
                        panel.SetValueEnable(item.Address, true);
                    }
                    else
                    {
                        // Addresses 201 to 204 are disabled too in this mode, whatever the mask
                        // holds.
                        panel.SetValueEnable(item.Address, false);
                    }
                }
            }
        }
    }
}
