/*
 * Drives a state-controller panel from a packet. A packet-type word decides whether the trend
 * values 211 and 212 are usable. For each output, a state bit can override the output's own bit,
 * and its name comes from stored configuration or from the packet. UpdateFPP calls LayoutUpdate on
 * the panel before the status, trend, system and output steps. The trend and output steps are
 * overridden here. The output step requires the panel to be a StateControllerPanel.
 */
using System;
using System.Collections.Generic;
using Util;
using Common;
using XProtocol;
using XProtocol.FPContainer;
using XProtocol.FPContainer.Panels;
using XProtocol.FPPProcess;
using XProtocol.Utility;

namespace XProtocol.FPPProcess
{
    /// <summary>
    /// Adds no fields besides the shared instance.
    /// </summary>
    internal class FPP_StateController_V100 : BaseFPPProcess
    {
        //instance
        protected static FPP_StateController_V100 mInstance = null;
        /// <summary>
        /// Created lazily the first time it is read.
        /// </summary>
        public static FPP_StateController_V100 Instance
        {
            get
            {
                if (mInstance == null)
                    mInstance = new FPP_StateController_V100();
                return mInstance;
            }
        }

        //constructor
        protected FPP_StateController_V100() : base()
        {
        }

        //method
        public override void UpdateFPP(FloorPlanPanel panel, Controller controller, byte[] packet)
        {
            // Returns without changes on null arguments or an empty packet.
            if (panel == null)
                return;
            if (controller == null)
                return;
            if (packet == null)
                return;
            if (packet.Length <= 0)
                return;

            ProtocolTSO tso = XProtocolManager.Instance().FindProtocolTSO(controller.ProtocolKey);

            // The layout is refreshed before any values are written.
            panel.LayoutUpdate();
            UpdateFPP_Status(panel, controller, packet);
            UpdateFPP_Trend(panel, controller, packet, tso);
            UpdateFPP_System(panel, controller, packet, tso);
            UpdateFPP_Output(panel, controller, packet, tso);
        }

        protected override void UpdateFPP_Trend(FloorPlanPanel panel, Controller controller, byte[] packet, ProtocolTSO tso)
        {
            byte[] buf = new byte[2];
            Int16 value;
            int pos = 0;

            // A packet-type word of zero disables trend fields 211 and 212 and skips every trend
            // item.
            UInt16 packettype = CalAddress.mGetConverterAddrToUInt16(packet, 226);
            if (packettype == 0)
            {
                panel.SetValueEnable(211, false);
                panel.SetValueEnable(212, false);
            }
            else
            {
                panel.SetValueEnable(211, true);
                panel.SetValueEnable(212, true);
                // When the type is non-zero, both fields are re-enabled and every trend item is
                // written, with no per-item flag.
                foreach (ProtocolTrendItem item in tso.TrendList)
                {
                    pos = CalAddress.mGetConverterAddressPos((int)item.Address);
                    // The high byte comes first in the packet; after the swap, for example, 0x00,
                    // 0x0A gives 10.
                    buf[0] = packet[pos + 1];
                    buf[1] = packet[pos + 0];
                    value = BitConverter.ToInt16(buf, 0);

                    panel.UpdateValue(item.Address, string.Format("{0:F1}", value * item.Multiply));
                }
            }
        }

        /// <summary>
        /// Sets each output's state and name. The state is 2 when the output's bit in word 220 is
        /// set; otherwise it is 0 or 1 from the output's own word.
        /// </summary>
        protected override void UpdateFPP_Output(FloorPlanPanel panel, Controller controller, byte[] packet, ProtocolTSO tso)
        {
            // This cast throws InvalidCastException if the panel is some other FloorPlanPanel
            // type.
            StateControllerPanel statePanel = (StateControllerPanel)panel;

            int pos = 0;
            int bitvalue = 0;
            bool isOn = false;

            
            // Word 220 holds one state bit per output index and is shared by every item in the
            // loop.
            int statePos = CalAddress.mGetConverterAddressPos(220);

            foreach (ProtocolOutputItem item in tso.OutputList)
            {
                // pos points at the item's own word, which is read only when the state bit is
                // clear. Subtraction binds tighter than >>, so the shift is Index - 1 or Index -
                // 9. Index 9 and above test the high byte at statePos + 0; for example, Index 10
                // uses mask 0x02.
                pos = CalAddress.mGetConverterAddressPos((int)item.Address);

                // For indexes up to 8, Index 1 tests bit 0 of the low byte of the state word at
                // 220. For example, Index 3 uses mask 0x04.
                if (item.Index <= 8)
                    isOn = ((packet[statePos + 1] >> item.Index - 1) & 0x0001) > 0 ? true : false;
                else
                    isOn = ((packet[statePos + 0] >> item.Index - 9) & 0x0001) > 0 ? true : false;

                // A set state bit wins over the item's own bit.
                if (isOn)
                    statePanel.SetOutputState2(item.Index, 2);
                else
                {
                    // Masks up to 128 test the low byte at pos + 1. Larger masks are shifted down
                    // by 8 to test the high byte; for example, Bit 0x0200 tests 0x02 of
                    // packet[pos].
                    if (item.Bit <= 128)
                        bitvalue = (packet[pos + 1] & item.Bit) > 0 ? 1 : 0;
                    else
                        bitvalue = (packet[pos + 0] & (item.Bit >> 8)) > 0 ? 1 : 0;

                    statePanel.SetOutputState2(item.Index, bitvalue);
                }

                // When a "STATE" dictionary is stored, names come from keys "D1", "D2" and so on.
                // Only indexes below 11 are renamed from it, and a missing key throws
                // KeyNotFoundException.
                if (controller.additional_List.ContainsKey("STATE"))
                {
                    if (item.Index < 11)
                    {
                        Dictionary<string, string> dicData = (Dictionary<string, string>)controller.additional_List["STATE"];
                        statePanel.SetOutputName(item.Index , dicData["D" + item.Index]);
                    }
                }
                else
                {
                    // Without the dictionary, GetDIName reads the name from the packet using a
                    // zero-based index.
                    statePanel.SetOutputName(item.Index, Util_StateController_V100.GetDIName(packet, item.Index - 1));
                }
            }
        }
    }
}
