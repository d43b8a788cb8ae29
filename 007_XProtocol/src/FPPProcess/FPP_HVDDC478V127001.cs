/*
 * Maps another controller type's status packet onto panel values, through one instance created on
 * first use of Instance. UpdateFPP validates its inputs, looks up the protocol definition and runs
 * the status, trend, system and output steps in order. In the trend step, items 213 and 214 are
 * never disabled: a flag word decides whether they show their own word or a substitute word. Items
 * 230 to 235 are gated in pairs by the low bytes of words 357, 358 and 359. All other items are
 * always written.
 */
using System;

using Common;

using XProtocol.FPContainer;

using Util;

namespace XProtocol.FPPProcess
{
    class FPP_HVDDC478V127001 : BaseFPPProcess
    {
        // Protected
        //
        protected static FPP_HVDDC478V127001 mInstance = null;

        // Public Properties
        //
        public static FPP_HVDDC478V127001 Instance
        {
            get
            {
                // The instance is made once, on first access, and shared afterwards.
                if (mInstance == null)
                    mInstance = new FPP_HVDDC478V127001();

                return mInstance;
            }
        }

        // Constructor
        //
        protected FPP_HVDDC478V127001()
        {
        }

        //------------------------------------------------------------------
        // Public Methods
        //------------------------------------------------------------------

        public override void UpdateFPP(FloorPlanPanel panel, Controller controller, byte[] packet)
        {
            // Any null or empty input ends the update with no change to the panel.
            if (panel == null) return;
            if (controller == null) return;
            if (packet == null) return;
            if (packet.Length <= 0) return;

            // The definition found by protocol key supplies the trend items.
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
            byte[] buf = new byte[2];
            short val;
            int adr = 0;

            foreach (ProtocolTrendItem item in tso.TrendList)
            {
                // The byte at adr becomes the high half of the word and adr + 1 the low half.
                adr = CalAddress.mGetConverterAddressPos(item.Address);
                buf[0] = packet[adr + 1];
                buf[1] = packet[adr];
                val = BitConverter.ToInt16(buf, 0);

                switch(item.Address)
                {
                    // Both 213 and 214 test the low byte of word 377.
                    case 213:
                    case 214:
                        adr = CalAddress.mGetConverterAddressPos(377);
                        if (packet[adr + 1] == 0)
                        {
                            // A zero flag shows the item's own word, already read into val.
                            panel.UpdateValue(item.Address, string.Format("{0:F1}", val * item.Multiply));
                        }
                        else
                        {
                            // A non-zero flag replaces the value: 213 shows word 220 and 214 shows
                            // word 221, each still scaled by the item's own Multiply. Example:
                            // flag 1, word 220 = 250, Multiply 0.1 gives item 213 the text "25.0".
                            if (item.Address == 213)
                            {
                                adr = CalAddress.mGetConverterAddressPos(220);
                                // buf and val are overwritten with the substitute word; the next
                                // item reads its own word afresh, so nothing carries over.
                                buf[0] = packet[adr + 1];
                                buf[1] = packet[adr];
                                val = BitConverter.ToInt16(buf, 0);

                                panel.UpdateValue(item.Address, string.Format("{0:F1}", val * item.Multiply));
                            }
                            else if(item.Address == 214)
                            {
                                adr = CalAddress.mGetConverterAddressPos(221);
                                buf[0] = packet[adr + 1];
                                buf[1] = packet[adr];
                                val = BitConverter.ToInt16(buf, 0);

                                panel.UpdateValue(item.Address, string.Format("{0:F1}", val * item.Multiply));
                            }
                        }
                        break;

                    // The pair 230/231 is gated by word 357, 232/233 by 358 and 234/235 by 359. A
                    // zero low byte disables the pair; a non-zero one enables it and writes the
                    // values.
                    case 230:
                    case 231:
                        adr = CalAddress.mGetConverterAddressPos(357);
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

                    case 232:
                    case 233:
                        adr = CalAddress.mGetConverterAddressPos(358);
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

                    case 234:
                    case 235:
                        adr = CalAddress.mGetConverterAddressPos(359);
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

                    // Unlisted items are written with no enable check.
                    default:
                        panel.UpdateValue(item.Address, string.Format("{0:F1}", val * item.Multiply));
                        break;

                }
            }
        }
    }
}
