/*
 * Shows an eight-channel observation controller's readings on a floor plan panel, through one
 * instance created on first use of Instance. UpdateFPP validates its inputs, refreshes the panel
 * layout, and runs the status, trend, system and output steps in order. The trend step labels
 * channels from the "MC8PT" name table in the controller's additional list. Items 222 to 229 stand
 * for channels one to eight. Each channel is enabled by one bit of its own flag word, suppressed
 * by the same bit in word 246, and given a ℃ or % unit from bit 0 of its flag byte. All other
 * items are always written.
 */
using System;
using System.Collections.Generic;

using Common;

using XProtocol.FPContainer;

using Util;

namespace XProtocol.FPPProcess
{
    class FPP_THObserveV100001 : BaseFPPProcess
    {
        // Protected
        //
        protected static FPP_THObserveV100001 mInstance = null;

        // Public Properties
        //
        public static FPP_THObserveV100001 Instance
        {
            get
            {
                // Made on first access and reused for every later call.
                if (mInstance == null)
                    mInstance = new FPP_THObserveV100001();

                return mInstance;
            }
        }

        // Constructor
        //
        protected FPP_THObserveV100001()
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
            // The layout is refreshed before the value steps write to the panel.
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
            // Holds the byte offset of word 246. The low byte of that word is a per-channel mask;
            // a set bit disables the channel.
            int et = 0;

            // The name table always comes from the "MC8PT" entry, whatever the protocol kind. The
            // Dictionary indexer throws KeyNotFoundException if a key "S1" to "S8" is missing.
            Dictionary<string, string> disName = (Dictionary<string, string>)(controller.additional_List)["MC8PT"];

            foreach (ProtocolTrendItem item in tso.TrendList)
            {
                adr = CalAddress.mGetConverterAddressPos(item.Address);
                // The swap makes packet[adr] the high byte of the signed word on a little-endian
                // host.
                buf[0] = packet[adr + 1];
                buf[1] = packet[adr];
                val = BitConverter.ToInt16(buf, 0);

                et = CalAddress.mGetConverterAddressPos(246);
                switch (item.Address)
                {
                    // Channel n (item 221 + n) tests bit n−1, i.e. mask 1 << (n−1), in the low
                    // byte of its flag word and in the low byte of word 246. The flag words run
                    // 272, 273, 274, 275, 276, 278, 279 and then 226 for channel 8.
                    case 222:
                        adr = CalAddress.mGetConverterAddressPos(272);
                        if ((packet[adr + 1] & 0x01) == 0 || (packet[et + 1] & 0x01) > 0)
                        {
                            panel.SetValueEnable(item.Address, false);
                        }
                        else
                        {
                            panel.SetValueEnable(item.Address, true);
                            // The value is passed together with the channel's display name.
                            panel.UpdateValue(item.Address, string.Format("{0:F1}", val * item.Multiply), disName["S1"]);

                            // The unit comes from bit 0 of the same flag byte that was tested for
                            // enabling. Example: for 223 a flag byte of 0x03 enables the channel
                            // (bit 1 set) and picks ℃; 0x02 also enables it but picks %.
                            if ((packet[adr + 1] & 0x01) == 1) panel.SetupValueUnit(item.Address, "℃");
                            else panel.SetupValueUnit(item.Address, "%");
                        }
                        break;

                    // Channel 2 checks bit 1 (0x02) of word 273.
                    case 223:
                        adr = CalAddress.mGetConverterAddressPos(273);
                        if ((packet[adr + 1] & 0x02) == 0 || (packet[et + 1] & 0x02) > 0)
                        {
                            panel.SetValueEnable(item.Address, false);
                        }
                        else
                        {
                            panel.SetValueEnable(item.Address, true);
                            panel.UpdateValue(item.Address, string.Format("{0:F1}", val * item.Multiply), disName["S2"]);

                            if ((packet[adr + 1] & 0x01) == 1) panel.SetupValueUnit(item.Address, "℃");
                            else panel.SetupValueUnit(item.Address, "%");
                        }
                        break;

                    // Channel 3 checks bit 2 (0x04) of word 274.
                    case 224:
                        adr = CalAddress.mGetConverterAddressPos(274);
                        if ((packet[adr + 1] & 0x04) == 0 || (packet[et + 1] & 0x04) > 0)
                        {
                            panel.SetValueEnable(item.Address, false);
                        }
                        else
                        {
                            panel.SetValueEnable(item.Address, true);
                            panel.UpdateValue(item.Address, string.Format("{0:F1}", val * item.Multiply), disName["S3"]);

                            if ((packet[adr + 1] & 0x01) == 1) panel.SetupValueUnit(item.Address, "℃");
                            else panel.SetupValueUnit(item.Address, "%");
                        }
                        break;

                    // Channel 4 checks bit 3 (0x08) of word 275.
                    case 225:
                        adr = CalAddress.mGetConverterAddressPos(275);
                        if ((packet[adr + 1] & 0x08) == 0 || (packet[et + 1] & 0x08) > 0)
                        {
                            panel.SetValueEnable(item.Address, false);
                        }
                        else
                        {
                            panel.SetValueEnable(item.Address, true);
                            panel.UpdateValue(item.Address, string.Format("{0:F1}", val * item.Multiply), disName["S4"]);

                            if ((packet[adr + 1] & 0x01) == 1) panel.SetupValueUnit(item.Address, "℃");
                            else panel.SetupValueUnit(item.Address, "%");
                        }
                        break;

                    // Channel 5 checks bit 4 (0x10) of word 276.
                    case 226:
                        adr = CalAddress.mGetConverterAddressPos(276);
                        if ((packet[adr + 1] & 0x10) == 0 || (packet[et + 1] & 0x10) > 0)
                        {
                            panel.SetValueEnable(item.Address, false);
                        }
                        else
                        {
                            panel.SetValueEnable(item.Address, true);
                            panel.UpdateValue(item.Address, string.Format("{0:F1}", val * item.Multiply), disName["S5"]);

                            if ((packet[adr + 1] & 0x01) == 1) panel.SetupValueUnit(item.Address, "℃");
                            else panel.SetupValueUnit(item.Address, "%");
                        }
                        break;

                    // Channel 6 checks bit 5 (0x20) of word 278.
                    case 227:
                        adr = CalAddress.mGetConverterAddressPos(278);
                        if ((packet[adr + 1] & 0x20) == 0 || (packet[et + 1] & 0x20) > 0)
                        {
                            panel.SetValueEnable(item.Address, false);
                        }
                        else
                        {
                            panel.SetValueEnable(item.Address, true);
                            panel.UpdateValue(item.Address, string.Format("{0:F1}", val * item.Multiply), disName["S6"]);

                            if ((packet[adr + 1] & 0x01) == 1) panel.SetupValueUnit(item.Address, "℃");
                            else panel.SetupValueUnit(item.Address, "%");
                        }
                        break;

                    // Channel 7 checks bit 6 (0x40) of word 279.
                    case 228:
                        adr = CalAddress.mGetConverterAddressPos(279);
                        if ((packet[adr + 1] & 0x40) == 0 || (packet[et + 1] & 0x40) > 0)
                        {
                            panel.SetValueEnable(item.Address, false);
                        }
                        else
                        {
                            panel.SetValueEnable(item.Address, true);
                            panel.UpdateValue(item.Address, string.Format("{0:F1}", val * item.Multiply), disName["S7"]);

                            if ((packet[adr + 1] & 0x01) == 1) panel.SetupValueUnit(item.Address, "℃");
                            else panel.SetupValueUnit(item.Address, "%");
                        }
                        break;

                    // Channel 8 checks bit 7 (0x80) of word 226.
                    case 229:
                        adr = CalAddress.mGetConverterAddressPos(226);
                        if ((packet[adr + 1] & 0x80) == 0 || (packet[et + 1] & 0x80) > 0)
                        {
                            panel.SetValueEnable(item.Address, false);
                        }
                        else
                        {
                            panel.SetValueEnable(item.Address, true);
                            panel.UpdateValue(item.Address, string.Format("{0:F1}", val * item.Multiply), disName["S8"]);

                            if ((packet[adr + 1] & 0x01) == 1) panel.SetupValueUnit(item.Address, "℃");
                            else panel.SetupValueUnit(item.Address, "%");
                        }
                        break;

                    // Other items are written with no label, no unit change and no enable check.
                    default:
                        panel.UpdateValue(item.Address, string.Format("{0:F1}", val * item.Multiply));
                        break;
                }
            }
        }       
    }
}
