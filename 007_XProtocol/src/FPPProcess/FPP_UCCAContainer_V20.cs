/*
 * Writes a controller's trend values onto a floor-plan panel. Addresses 218, 219 and 220 are shown
 * only while gate words 279, 280 and 281 read positive. UpdateFPP rejects null or empty input,
 * finds the protocol description by ProtocolKey, and runs the status, trend, system and output
 * steps. Here each word is read through CalAddress.mGetConverterAddrToInt16 rather than by
 * swapping bytes by hand. A gated value is read only after its gate passes.
 */
using System;
using Util;
using Common;
using XProtocol;
using XProtocol.FPContainer;
using XProtocol.FPPProcess;
using XProtocol.FPContainer.Panels;

namespace XProtocol.FPPProcess
{
    /// <summary>
    /// Holds only the shared instance, so it has no other state.
    /// </summary>
    internal class FPP_UCCAContainer_V20 : BaseFPPProcess
    {
        //instance
        protected static FPP_UCCAContainer_V20 mInstance = null;
        public static FPP_UCCAContainer_V20 Instance
        {
            get
            {
                if (mInstance == null)
                    mInstance = new FPP_UCCAContainer_V20();
                return mInstance;
            }
        }

        //constructor
        protected FPP_UCCAContainer_V20() : base()
        {
        }

        //method
        public override void UpdateFPP(FloorPlanPanel panel, Controller controller, byte[] packet)
        {
            if (panel == null)
                return;
            if (controller == null)
                return;
            if (packet == null)
                return;
            if (packet.Length <= 0)
                return;

            // The description's TrendList drives the loop in the trend step.
            ProtocolTSO tso = XProtocolManager.Instance().FindProtocolTSO(controller.ProtocolKey);

            UpdateFPP_Status(panel, controller, packet);
            UpdateFPP_Trend(panel, controller, packet, tso);
            UpdateFPP_System(panel, controller, packet, tso);
            UpdateFPP_Output(panel, controller, packet, tso);
        }

        protected override void UpdateFPP_Trend(FloorPlanPanel panel, Controller controller, byte[] packet, ProtocolTSO tso)
        {
            byte[] buf = new byte[2];
            Int16 value;

            foreach (ProtocolTrendItem item in tso.TrendList)
            {
                // Each gated address checks its whole gate word as a signed value, so zero or a
                // negative reading disables the field.
                if (item.Address == 218)
                {
                    // value first holds the gate word, then is overwritten by the trend word if
                    // the gate passes.
                    value = CalAddress.mGetConverterAddrToInt16(packet, 279);
                    if (value > 0)
                    {
                        value = CalAddress.mGetConverterAddrToInt16(packet, (int)item.Address);
                        // Here the text is set before the field is enabled.
                        panel.UpdateValue(item.Address, string.Format("{0:F1}", value * item.Multiply));
                        panel.SetValueEnable(item.Address, true);
                    }
                    else
                    {
                        panel.SetValueEnable(item.Address, false);
                    }
                }
                else if (item.Address == 219)
                {
                    // Address 219 is gated by word 280.
                    value = CalAddress.mGetConverterAddrToInt16(packet, 280);
                    if (value > 0)
                    {
                        value = CalAddress.mGetConverterAddrToInt16(packet, (int)item.Address);
                        panel.UpdateValue(item.Address, string.Format("{0:F1}", value * item.Multiply));
                        panel.SetValueEnable(item.Address, true);
                    }
                    else
                    {
                        panel.SetValueEnable(item.Address, false);
                    }
                }
                else if (item.Address == 220)
                {
                    // Address 220 is gated by word 281.
                    value = CalAddress.mGetConverterAddrToInt16(packet, 281);
                    if (value > 0)
                    {
                        value = CalAddress.mGetConverterAddrToInt16(packet, (int)item.Address);
                        // This value uses two decimals; for example, 1234 with Multiply 0.01 gives
                        // "12.34".
                        panel.UpdateValue(item.Address, string.Format("{0:F2}", value * item.Multiply));
                        panel.SetValueEnable(item.Address, true);
                    }
                    else
                    {
                        panel.SetValueEnable(item.Address, false);
                    }
                }
                else
                {
                    // Addresses without a gate are always read and shown with one decimal.
                    value = CalAddress.mGetConverterAddrToInt16(packet, (int)item.Address);
                    panel.UpdateValue(item.Address, string.Format("{0:F1}", value * item.Multiply));
                }
            }
        }
    }
}
