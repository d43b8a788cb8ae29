/*
 * Refreshes a detail panel for this UC1 averaging-control protocol, adding its own trend step to
 * the inherited status, system and output steps. Each trend item's byte-swapped word is scaled by
 * its Multiply and shown with one decimal place. Addresses 236, 237 and 238 share one condition
 * byte at address 279. They are enabled and shown only while that byte is zero, and are disabled
 * otherwise.
 */
using System;

using Common;
using XProtocol;
using XProtocol.FPContainer;

namespace XProtocol.FPPProcess
{
    class FPP_UC1SycleAverageControl : BaseFPPProcess
    {
        /// <summary>
        /// Created on the first read and reused on every later read.
        /// </summary>
        public static FPP_UC1SycleAverageControl Instance
        {
            get
            {
                if (mInstance == null)
                    mInstance = new FPP_UC1SycleAverageControl();

                return mInstance;
            }
        }
        protected static FPP_UC1SycleAverageControl mInstance = null;
        protected FPP_UC1SycleAverageControl()
        { }

        public override void UpdateFPP(FloorPlanPanel panel, Controller controller, byte[] packet)
        {
            // Any null argument or an empty packet ends the update before the panel changes.
            if (panel == null)
                return;

            if (controller == null)
                return;

            if (packet == null)
                return;

            if (packet.Length <= 0)
                return;

            // The TSO supplies the trend list iterated by the trend step.
            ProtocolTSO _tso = XProtocolManager.Instance().FindProtocolTSO(controller.ProtocolKey);

            // Status, trend, system, output, in that order.
            UpdateFPP_Status(panel, controller, packet);
            UpdateFPP_Trend(panel, controller, packet, _tso);
            UpdateFPP_System(panel, controller, packet, _tso);
            UpdateFPP_Output(panel, controller, packet, _tso);
        }

        protected override void UpdateFPP_Trend(FloorPlanPanel panel, Controller controller, byte[] packet, ProtocolTSO tso)
        {
            byte[] bytes = new byte[2];
            int address = 0;
            short iValue = 0;

            foreach (ProtocolTrendItem item in tso.TrendList)
            {
                // The converted offset and the byte after it must lie inside the packet.
                address = Util.CalAddress.mGetConverterAddressPos(item.Address);
                // Swapped pair, high byte at the offset: 0x01, 0x04 reads as 260.
                bytes[0] = packet[address + 1];
                bytes[1] = packet[address];
                iValue = BitConverter.ToInt16(bytes, 0);

                switch (item.Address)
                {
                    // All three addresses are gated by the same condition byte.
                    case 236:
                    case 237:
                    case 238:
                        address = Util.CalAddress.mGetConverterAddressPos(279);
                        // Zero here enables and shows the item. Any non-zero value disables it and
                        // writes no value; for example, a condition byte of 1 disables all three.
                        if (packet[address + 1] == 0)
                        {
                            panel.SetValueEnable(item.Address, true);
                            panel.UpdateValue(item.Address, String.Format("{0:F1}", iValue * item.Multiply));
                        }
                        else
                        {
                            panel.SetValueEnable(item.Address, false);
                        }
                        break;
                    default:
                        // All other items are written on every update, and their enabled state is
                        // left alone.
                        panel.UpdateValue(item.Address, String.Format("{0:F1}", iValue * item.Multiply));
                        break;
                }
            }
        }
    }
}
