/*
 * Decodes one controller packet onto a floor-plan panel through the status, trend, system and
 * output steps, using the protocol description looked up by controller.ProtocolKey. The trend
 * override gates 265 and 266 together on the flag at 270, 267 on the flag at 247, and 300 on the
 * flag at 297. For 267 and 300, a further flag at 295 picks both the unit label and the scale,
 * replacing the item's Multiply.
 */
using System;

using System.Windows;
using System.Windows.Controls;


using Common;
using Util;

using XControls;
using XProtocol.FPContainer;

namespace XProtocol.FPPProcess
{
    //  RPCDDC201V25-1 : From API.
    //  Multiple       : From CS.

    internal class FPP_RPCDDC201V251001 : BaseFPPProcess
    {
        #region Singleton
        protected static FPP_RPCDDC201V251001 mInstance = null;

        public static FPP_RPCDDC201V251001 Instance
        {
            get
            {
                // Creates the single instance when it is first requested.
                if (mInstance == null) mInstance = new FPP_RPCDDC201V251001();
                return mInstance;
            }
        }

        protected FPP_RPCDDC201V251001() { }
        #endregion

        public override void UpdateFPP(FloorPlanPanel panel, Controller controller, byte[] packet)
        {
            // The method returns without changes for null inputs or an empty packet.
            if (panel == null) return;
            if (controller == null) return;
            if (packet == null) return;
            if (packet.Length <= 0) return;

            ProtocolTSO tso = XProtocolManager.Instance().FindProtocolTSO(controller.ProtocolKey);

            UpdateFPP_Status(panel, controller, packet);
            UpdateFPP_Trend(panel, controller, packet, tso);
            UpdateFPP_System(panel, controller, packet, tso);
            UpdateFPP_Output(panel, controller, packet, tso);
        }

        protected override void UpdateFPP_Trend(FloorPlanPanel panel, Controller controller, byte[] packet, ProtocolTSO tso)
        {
            byte[] value = new byte[2];
            short lValue = 0;

            int lPos = 0;
            // These two locals hold the unit label and scale picked for 267 and 300. Both are
            // reset before each use, so one item's choice never carries over to the next.
            string lStringValue = string.Empty;
            double lMemoryValue = 1;
            foreach (ProtocolTrendItem item in tso.TrendList)
            {
                lPos = CalAddress.mGetConverterAddressPos(item.Address);

                // The swap makes a little-endian BitConverter read packet[lPos] as the high byte;
                // 0x04, 0xD2 give 1234.
                value[0] = packet[lPos + 1];
                value[1] = packet[lPos];

                lValue = BitConverter.ToInt16(value, 0);

                switch (item.Address)
                {
                    case 265:       // Report Lo  HmWarn
                    case 266:       // Report Hi  HmWarn
                        // 265 and 266 fall through to this block and so share one enable flag, at
                        // 270.
                        lPos = CalAddress.mGetConverterAddressPos(270);
                        if (packet[lPos + 1] == 0)
                        {
                            panel.SetValueEnable(item.Address, false);
                        }
                        else
                        {
                            panel.SetValueEnable(item.Address, true);
                            panel.UpdateValue(item.Address, string.Format("{0:F1}", lValue * item.Multiply));
                        }
                        break;

                    case 267:
                        lPos = CalAddress.mGetConverterAddressPos(247);
                        if (packet[lPos + 1] == 0)
                        {
                            panel.SetValueEnable(item.Address, false);
                        }
                        else
                        {
                            lStringValue = string.Empty;
                            lMemoryValue = 1;
                            // Zero at 295 picks "mmAq" with a 0.1 scale; nonzero keeps "Pa" at 1.
                            // One decimal is shown either way, so 1234 reads "123.4" in mmAq or
                            // "1234.0" in Pa.
                            lPos = CalAddress.mGetConverterAddressPos(295);
                            if (packet[lPos + 1] == 0)
                            {
                                lStringValue = "mmAq";
                                lMemoryValue = 0.1;
                            }
                            else lStringValue = "Pa";

                            panel.SetValueEnable(item.Address, true);
                            panel.UpdateValue(item.Address, string.Format("{0:F1}", lValue * lMemoryValue));
                            panel.SetupValueUnit(item.Address, lStringValue);
                        }
                        break;

                    case 300:
                        lPos = CalAddress.mGetConverterAddressPos(297);
                        if (packet[lPos + 1] == 0)
                        {
                            panel.SetValueEnable(item.Address, false);
                        }
                        else
                        {
                            lStringValue = string.Empty;
                            lMemoryValue = 1;
                            // This reads the same flag at 295 as 267 does, so within one packet
                            // both values carry the same unit.
                            lPos = CalAddress.mGetConverterAddressPos(295);
                            if (packet[lPos + 1] == 0)
                            {
                                lStringValue = "mmAq";
                                lMemoryValue = 0.1;
                            }
                            else lStringValue = "Pa";

                            panel.SetValueEnable(item.Address, true);
                            panel.UpdateValue(item.Address, string.Format("{0:F1}", lValue * lMemoryValue));
                            panel.SetupValueUnit(item.Address, lStringValue);
                        }
                        break;

                    default:
                        // Items without special handling are scaled by Multiply and keep their
                        // enable state.
                        panel.UpdateValue(item.Address, string.Format("{0:F1}", lValue * item.Multiply));
                        break;
                }
            }
        }
    }
}
