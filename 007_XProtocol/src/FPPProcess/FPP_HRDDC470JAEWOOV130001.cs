/*
 * Converts one controller type's binary status packet into updates on a floor plan panel, through
 * one instance that Instance creates on first use. UpdateFPP checks its inputs and looks up the
 * protocol definition by the controller's protocol key. It then runs the status, trend, system and
 * output steps in that order, all on the same packet. The trend step is the one redefined here:
 * each trend item's 16-bit word is read and scaled, and items 218 to 221 are shown or disabled
 * according to a flag word paired with each.
 */
using System;

using Common;

using XProtocol.FPContainer;

using Util;

namespace XProtocol.FPPProcess
{
    class FPP_HRDDC470JAEWOOV130001 : BaseFPPProcess
    {
        // Protected
        //
        protected static FPP_HRDDC470JAEWOOV130001 mInstance = null;

        // Public Properties
        //
        public static FPP_HRDDC470JAEWOOV130001 Instance
        {
            get
            {
                // Built on the first read and returned as is afterwards, so every caller works
                // with the same object.
                if (mInstance == null)
                    mInstance = new FPP_HRDDC470JAEWOOV130001();

                return mInstance;
            }
        }

        // Constructor
        //
        protected FPP_HRDDC470JAEWOOV130001()
        {
        }

        //------------------------------------------------------------------
        // Public Methods
        //------------------------------------------------------------------

        public override void UpdateFPP(FloorPlanPanel panel, Controller controller, byte[] packet)
        {
            // A null or empty input ends the update before any panel value changes.
            if (panel == null) return;
            if (controller == null) return;
            if (packet == null) return;
            if (packet.Length <= 0) return;

            // The definition found here supplies the TrendList that drives the trend step; the
            // status step is called without it.
            ProtocolTSO tso = XProtocolManager.Instance().FindProtocolTSO(controller.ProtocolKey);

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
            // One two-byte buffer is reused to assemble each item's word.
            byte[] buf = new byte[2];
            short val;
            int adr = 0;

            foreach (ProtocolTrendItem item in tso.TrendList)
            {
                // Turns the item's register address into a byte offset within the packet.
                adr = CalAddress.mGetConverterAddressPos(item.Address);
                // The two bytes are swapped into buf. On a little-endian host ToInt16 reads buf[0]
                // as the low byte, so packet[adr] is the high byte. Example: packet[adr]=0x01 and
                // packet[adr+1]=0x2C give 0x012C = 300; with a Multiply of 0.1 the panel shows
                // "30.0".
                buf[0] = packet[adr + 1];
                buf[1] = packet[adr];
                // The result is signed, so words of 0x8000 and above come out negative.
                val = BitConverter.ToInt16(buf, 0);

                // Items 218, 219, 220 and 221 depend on flag words 313, 314, 315 and 316 in that
                // order. Every other address falls to default and is always written.
                switch(item.Address)
                {
                    case 218:
                        // A zero low byte of word 313 disables 218. A non-zero low byte enables 218
                        // and writes the value.
                        adr = CalAddress.mGetConverterAddressPos(313);
                        if (packet[adr + 1] == 0)
                        {
                            panel.SetValueEnable(item.Address, false);
                        }
                        else
                        {
                            panel.SetValueEnable(item.Address, true);
                            // {0:F1} shows the scaled value with exactly one decimal place.
                            panel.UpdateValue(item.Address, string.Format("{0:F1}", val * item.Multiply));
                        }
                        break;

                    // Uses the same rule as 218, with the flag in word 314.
                    case 219:
                        adr = CalAddress.mGetConverterAddressPos(314);
                        if (packet[adr + 1] == 0)
                        {
                            panel.SetValueEnable(item.Address, false);
                        }
                        else
                        {
                            panel.SetValueEnable(item.Address, true);
                            panel.UpdateValue(item.Address, string.Format("{0:F1}", val * item.Multiply));
                        }
                        break;

                    // Flag word 315 gates item 220.
                    case 220:
                        adr = CalAddress.mGetConverterAddressPos(315);
                        if (packet[adr + 1] == 0)
                        {
                            panel.SetValueEnable(item.Address, false);
                        }
                        else
                        {
                            panel.SetValueEnable(item.Address, true);
                            panel.UpdateValue(item.Address, string.Format("{0:F1}", val * item.Multiply));
                        }
                        break;

                    // Flag word 316 gates item 221.
                    case 221:
                        adr = CalAddress.mGetConverterAddressPos(316);
                        if (packet[adr + 1] == 0)
                        {
                            panel.SetValueEnable(item.Address, false);
                        }
                        else
                        {
                            panel.SetValueEnable(item.Address, true);
                            panel.UpdateValue(item.Address, string.Format("{0:F1}", val * item.Multiply));
                        }
                        break;

                    // Items with no flag are never disabled here, so they keep whatever enable
                    // state the panel already has.
                    default:
                        panel.UpdateValue(item.Address, string.Format("{0:F1}", val * item.Multiply));
                        break;

                }
            }
        }
    }
}
