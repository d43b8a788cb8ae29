/*
 * Drives panel values for an eight-channel controller from its status packet, through one instance
 * created on first use of Instance. UpdateFPP validates its inputs, finds the protocol definition,
 * and refreshes the panel layout before running the status, trend, system and output steps. The
 * trend step picks a channel-name table from the controller's additional list, chosen by protocol
 * kind. Items 240 to 247 stand for channels one to eight. Each channel is shown with its table
 * label only when its bit is set in one bit field and clear in another. All other items are always
 * written.
 */
using System;
using System.Collections.Generic;

using Common;

using XProtocol.FPContainer;

using Util;

namespace XProtocol.FPPProcess
{
    class FPP_MC8PTV301001 : BaseFPPProcess
    {
        // Protected
        //
        protected static FPP_MC8PTV301001 mInstance = null;

        // Public Properties
        //
        public static FPP_MC8PTV301001 Instance
        {
            get
            {
                // Created once on first access and reused afterwards.
                if (mInstance == null)
                    mInstance = new FPP_MC8PTV301001();

                return mInstance;
            }
        }

        // Constructor
        //
        protected FPP_MC8PTV301001()
        {
        }

        //------------------------------------------------------------------
        // Public Methods
        //------------------------------------------------------------------

        public override void UpdateFPP(FloorPlanPanel panel, Controller controller, byte[] packet)
        {
            // A null or empty input returns before the layout is refreshed.
            if (panel == null) return;
            if (controller == null) return;
            if (packet == null) return;
            if (packet.Length <= 0) return;

            ProtocolTSO tso = XProtocolManager.Instance().FindProtocolTSO(controller.ProtocolKey);
            // The layout is refreshed before any value is written, so the steps below act on the
            // updated layout.
            panel.LayoutUpdate();

            UpdateFPP_Status(panel, controller, packet);

            UpdateFPP_Trend(panel, controller, packet, tso);

            UpdateFPP_System(panel, controller, packet, tso);

            UpdateFPP_Output(panel, controller, packet, tso);
        }

        //------------------------------------------------------------------
        // Protected Methods
        //------------------------------------------------------------------
        //=====================
        // Trend
        //=====================
        protected override void UpdateFPP_Trend(FloorPlanPanel panel, Controller controller, byte[] packet, ProtocolTSO tso)
        {
            byte[] buf = new byte[2];
            short val;
            int adr = 0;
            // Holds the byte offset of word 239. The low byte of that word is a per-channel bit
            // mask that suppresses channels.
            int et = 0;

            Dictionary<string, string> disName;
            // The MC8NT protocol takes its names from the "MC8NT" entry, and every other protocol
            // from "MC8PT". The entry is cast to a string-to-string dictionary whose keys "S1" to
            // "S8" label the channels. A missing key makes the Dictionary indexer throw
            // KeyNotFoundException.
            if (Protocol.IsMC8NT(controller.ProtocolKey)) disName = (Dictionary<string, string>)(controller.additional_List)["MC8NT"];
            else disName = (Dictionary<string, string>)(controller.additional_List)["MC8PT"];
            
            foreach (ProtocolTrendItem item in tso.TrendList)
            {
                adr = CalAddress.mGetConverterAddressPos(item.Address);
                // The swap into buf makes packet[adr] the high byte on a little-endian host.
                buf[0] = packet[adr + 1];
                buf[1] = packet[adr];
                val = BitConverter.ToInt16(buf, 0);

                // The same offset is computed on every pass, because word 239 does not depend on
                // the item.
                et = CalAddress.mGetConverterAddressPos(239);
                switch (item.Address)
                {
                    // Channel n (item 239 + n) uses bit n−1 of both low bytes: word 226 must have
                    // the bit set, and word 239 must have it clear. Example: if the low byte of
                    // 226 is 0x05 and that of 239 is 0x04, then 240 is shown, 241 is disabled (bit
                    // 1 clear in 226) and 242 is disabled (bit 2 set in 239).
                    case 240:
                        adr = CalAddress.mGetConverterAddressPos(226);
                        if ((packet[adr + 1] & 0x01) == 0 || (packet[et + 1] & 0x01) > 0)
                        {
                            panel.SetValueEnable(item.Address, false);
                        }
                        else
                        {
                            panel.SetValueEnable(item.Address, true);
                            // The third argument passes the channel's display name from disName
                            // along with the value.
                            panel.UpdateValue(item.Address, string.Format("{0:F1}", val * item.Multiply), disName["S1"]);
                        }
                        break;

                    // Channel 2 uses mask 0x02.
                    case 241:
                        adr = CalAddress.mGetConverterAddressPos(226);
                        if ((packet[adr + 1] & 0x02) == 0 || (packet[et + 1] & 0x02) > 0)
                        {
                            panel.SetValueEnable(item.Address, false);
                        }
                        else
                        {
                            panel.SetValueEnable(item.Address, true);
                            panel.UpdateValue(item.Address, string.Format("{0:F1}", val * item.Multiply), disName["S2"]);
                        }
                        break;

                    // Channel 3 uses mask 0x04.
                    case 242:
                        adr = CalAddress.mGetConverterAddressPos(226);
                        if ((packet[adr + 1] & 0x04) == 0 || (packet[et + 1] & 0x04) > 0)
                        {
                            panel.SetValueEnable(item.Address, false);
                        }
                        else
                        {
                            panel.SetValueEnable(item.Address, true);
                            panel.UpdateValue(item.Address, string.Format("{0:F1}", val * item.Multiply), disName["S3"]);
                        }
                        break;

                    // Channel 4 uses mask 0x08.
                    case 243:
                        adr = CalAddress.mGetConverterAddressPos(226);
                        if ((packet[adr + 1] & 0x08) == 0 || (packet[et + 1] & 0x08) > 0)
                        {
                            panel.SetValueEnable(item.Address, false);
                        }
                        else
                        {
                            panel.SetValueEnable(item.Address, true);
                            panel.UpdateValue(item.Address, string.Format("{0:F1}", val * item.Multiply), disName["S4"]);
                        }
                        break;

                    // Channel 5 uses mask 0x10.
                    case 244:
                        adr = CalAddress.mGetConverterAddressPos(226);
                        if ((packet[adr + 1] & 0x10) == 0 || (packet[et + 1] & 0x10) > 0)
                        {
                            panel.SetValueEnable(item.Address, false);
                        }
                        else
                        {
                            panel.SetValueEnable(item.Address, true);
                            panel.UpdateValue(item.Address, string.Format("{0:F1}", val * item.Multiply), disName["S5"]);
                        }
                        break;

                    // Channel 6 uses mask 0x20.
                    case 245:
                        adr = CalAddress.mGetConverterAddressPos(226);
                        if ((packet[adr + 1] & 0x20) == 0 || (packet[et + 1] & 0x20) > 0)
                        {
                            panel.SetValueEnable(item.Address, false);
                        }
                        else
                        {
                            panel.SetValueEnable(item.Address, true);
                            panel.UpdateValue(item.Address, string.Format("{0:F1}", val * item.Multiply), disName["S6"]);
                        }
                        break;

                    // Channel 7 uses mask 0x40.
                    case 246:
                        adr = CalAddress.mGetConverterAddressPos(226);
                        if ((packet[adr + 1] & 0x40) == 0 || (packet[et + 1] & 0x40) > 0)
                        {
                            panel.SetValueEnable(item.Address, false);
                        }
                        else
                        {
                            panel.SetValueEnable(item.Address, true);
                            panel.UpdateValue(item.Address, string.Format("{0:F1}", val * item.Multiply), disName["S7"]);
                        }
                        break;

                    // Channel 8 uses mask 0x80, the top bit of both low bytes.
                    case 247:
                        adr = CalAddress.mGetConverterAddressPos(226);
                        if ((packet[adr + 1] & 0x80) == 0 || (packet[et + 1] & 0x80) > 0)
                        {
                            panel.SetValueEnable(item.Address, false);
                        }
                        else
                        {
                            panel.SetValueEnable(item.Address, true);
                            panel.UpdateValue(item.Address, string.Format("{0:F1}", val * item.Multiply), disName["S8"]);
                        }
                        break;

                    // Items outside 240–247 get a value with no name and no enable check.
                    default:
                        panel.UpdateValue(item.Address, string.Format("{0:F1}", val * item.Multiply));
                        break;
                }
            }
        }       
    }
}
