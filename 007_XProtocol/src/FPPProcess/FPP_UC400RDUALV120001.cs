/*
 * Feeds a dual-unit controller's status packet into panel values, through one instance created on
 * first use of Instance. UpdateFPP validates its inputs, finds the protocol definition and runs
 * the status, trend, system and output steps in order. In the trend step, the byte at packet index
 * 34 selects a mode. The mode sets the name of item 276, whether item 277 is shown (mode 4) and
 * whether item 295 is shown (mode 3). For items 276 and 277 a flag word picks between the item's
 * own word and a substitute word. All other items are always written.
 */
using System;
using System.Windows;

using Common;

using Facilities;

using XProtocol.FPContainer;

using Util;

namespace XProtocol.FPPProcess
{
    class FPP_UC400RDUALV120001 : BaseFPPProcess
    {
        // Protected
        //
        protected static FPP_UC400RDUALV120001 mInstance = null;

        // Public Properties
        //
        public static FPP_UC400RDUALV120001 Instance
        {
            get
            {
                // Built once on first access and shared afterwards.
                if (mInstance == null)
                    mInstance = new FPP_UC400RDUALV120001();

                return mInstance;
            }
        }

        // Constructor
        //
        protected FPP_UC400RDUALV120001()
        {
        }

        //------------------------------------------------------------------
        // Public Methods
        //------------------------------------------------------------------

        public override void UpdateFPP(FloorPlanPanel panel, Controller controller, byte[] packet)
        {
            // Null or empty input ends the update with no panel change.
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
                // Gets the item's byte offset; after the swap into buf, packet[adr] is the high
                // byte.
                adr = CalAddress.mGetConverterAddressPos(item.Address);
                buf[0] = packet[adr + 1];
                buf[1] = packet[adr];
                val = BitConverter.ToInt16(buf, 0);

                switch(item.Address)
                {
                    case 276:
                        // packet[34] is an absolute index, not a converted register address. The
                        // new name is set on the list's own item object, so it remains on that
                        // item after this call. When packet[34] is 3, the name is left as it is.
                        if (packet[34] == 4) item.Name = Res2Str("unit1_temper");
                        else if (packet[34] == 3) ; // PI
                        else item.Name = Res2Str("temper");

                        // Item 276 is never disabled here. A zero low byte in word 242 shows its
                        // own word, and any other value shows word 278 instead.
                        adr = CalAddress.mGetConverterAddressPos(242);
                        if (packet[adr + 1] == 0)
                        {
                            panel.UpdateValue(item.Address, string.Format("{0:F1}", val * item.Multiply));
                        }
                        else
                        {
                            adr = CalAddress.mGetConverterAddressPos(278);
                            buf[0] = packet[adr + 1];
                            buf[1] = packet[adr];
                            val = BitConverter.ToInt16(buf, 0);
                            panel.UpdateValue(item.Address, string.Format("{0:F1}", val * item.Multiply));
                        }
                        break;

                    case 277:
                        // 277 is enabled only when packet[34] is 4. Otherwise it is disabled, and
                        // the break leaves the switch before any value is written.
                        if (packet[34] == 4) panel.SetValueEnable(item.Address, true);
                        else
                        {
                            panel.SetValueEnable(item.Address, false);
                            break;
                        }

                        // Word 243 chooses between the item's own word (zero low byte) and word
                        // 279 (non-zero low byte).
                        adr = CalAddress.mGetConverterAddressPos(243);
                        if (packet[adr + 1] == 0)
                        {
                            panel.UpdateValue(item.Address, string.Format("{0:F1}", val * item.Multiply));
                        }
                        else
                        {
                            adr = CalAddress.mGetConverterAddressPos(279);
                            buf[0] = packet[adr + 1];
                            buf[1] = packet[adr];
                            val = BitConverter.ToInt16(buf, 0);
                            panel.UpdateValue(item.Address, string.Format("{0:F1}", val * item.Multiply));
                        }
                        break;

                    case 295:
                        // 295 is enabled only when packet[34] is 3. In any other mode it is
                        // disabled and left without a new value.
                        if (packet[34] == 3) panel.SetValueEnable(item.Address, true);
                        else
                        {
                            panel.SetValueEnable(item.Address, false);
                            break;
                        }

                        adr = CalAddress.mGetConverterAddressPos(295);
                        buf[0] = packet[adr + 1];
                        buf[1] = packet[adr];
                        val = BitConverter.ToInt16(buf, 0);
                        panel.UpdateValue(item.Address, string.Format("{0:F1}", val * item.Multiply));
                        break;

                    // Items not listed are written with no mode or enable check.
                    default:
                        panel.UpdateValue(item.Address, string.Format("{0:F1}", val * item.Multiply));
                        break;

                }
            }
        } 
    }
}
