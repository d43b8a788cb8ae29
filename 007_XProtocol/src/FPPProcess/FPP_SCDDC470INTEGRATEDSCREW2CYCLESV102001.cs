/*
 * Decodes trend values from a controller packet into a floor-plan panel, showing six of them only
 * when a matching flag word is set. UpdateFPP checks its arguments and looks up the protocol
 * description for the controller's ProtocolKey. It then runs the status, trend, system and output
 * steps in that order. Only the trend step is overridden here; the other three come from
 * BaseFPPProcess. Each trend item's word is decoded first, and then the switch chooses between a
 * plain update and a flag-gated one.
 */
using System;
using Util;
using Common;
using XProtocol;
using XProtocol.FPContainer;
using XProtocol.FPPProcess;

namespace XProtocol.FPPProcess
{
    /// <summary>
    /// Adds no fields besides mInstance, so the one shared instance gets all of its data through
    /// the arguments of each call.
    /// </summary>
    internal class FPP_SCDDC470INTEGRATEDSCREW2CYCLESV102001 : BaseFPPProcess
    {
        //instance
        protected static FPP_SCDDC470INTEGRATEDSCREW2CYCLESV102001 mInstance = null;
        /// <summary>
        /// The instance is created on first access and the same object is returned on every later
        /// access.
        /// </summary>
        public static FPP_SCDDC470INTEGRATEDSCREW2CYCLESV102001 Instance
        {
            get
            {
                if (mInstance == null)
                    mInstance = new FPP_SCDDC470INTEGRATEDSCREW2CYCLESV102001();
                return mInstance;
            }
        }

        //constructor
        protected FPP_SCDDC470INTEGRATEDSCREW2CYCLESV102001() : base()
        {
        }

        //method
        public override void UpdateFPP(FloorPlanPanel panel, Controller controller, byte[] packet)
        {
            // A missing argument or an empty packet ends the update quietly, leaving the panel as
            // it was.
            if (panel == null)
                return;
            if (controller == null)
                return;
            if (packet == null)
                return;
            if (packet.Length <= 0)
                return;

            // The description found here supplies the TrendList and OutputList that drive the
            // trend, system and output steps.
            ProtocolTSO tso = XProtocolManager.Instance().FindProtocolTSO(controller.ProtocolKey);

            // Status is the only step that runs without the protocol description.
            UpdateFPP_Status(panel, controller, packet);
            UpdateFPP_Trend(panel, controller, packet, tso);
            UpdateFPP_System(panel, controller, packet, tso);
            UpdateFPP_Output(panel, controller, packet, tso);
        }

        protected override void UpdateFPP_Trend(FloorPlanPanel panel, Controller controller, byte[] packet, ProtocolTSO tso)
        {
            // The same two-byte buffer is refilled for every trend item.
            byte[] buf = new byte[2];
            Int16 value;
            int pos = 0;

            foreach (ProtocolTrendItem item in tso.TrendList)
            {
                // The converter turns a protocol address into a byte offset in the packet.
                pos = CalAddress.mGetConverterAddressPos((int)item.Address);
                // The packet stores each word high byte first, so the bytes are swapped for
                // BitConverter on a little-endian machine. Example: bytes 0x01, 0x2C at pos give
                // 0x012C = 300, shown as "30.0" if Multiply is 0.1.
                buf[0] = packet[pos + 1];
                buf[1] = packet[pos + 0];
                value = BitConverter.ToInt16(buf, 0);

                // The value is decoded before the switch, even for items that end up disabled.
                switch (item.Address)
                {
                    // Addresses 218 to 223 are gated in order by flag words 320 to 325. The flag's
                    // position overwrites pos, which the next iteration recomputes before use.
                    case 218:
                        pos = CalAddress.mGetConverterAddressPos(320);
                        // Only the flag's low byte at pos + 1 is tested, so a flag set only in its
                        // high byte counts as off.
                        if (packet[pos + 1] == 0x0000)
                        {
                            // When the flag is clear, the value is disabled and its text is not
                            // refreshed.
                            panel.SetValueEnable(item.Address, false);
                        }
                        else
                        {
                            // The item is enabled before its text is set, with one decimal place.
                            panel.SetValueEnable(item.Address, true);
                            panel.UpdateValue(item.Address, string.Format("{0:F1}", value * item.Multiply));

                        }
                        break;
                    case 219:
                        pos = CalAddress.mGetConverterAddressPos(321);
                        if (packet[pos + 1] == 0x0000)
                        {
                            panel.SetValueEnable(item.Address, false);
                        }
                        else
                        {
                            panel.SetValueEnable(item.Address, true);
                            panel.UpdateValue(item.Address, string.Format("{0:F1}", value * item.Multiply));

                        }
                        break;
                    case 220:
                        pos = CalAddress.mGetConverterAddressPos(322);
                        if (packet[pos + 1] == 0x0000)
                        {
                            panel.SetValueEnable(item.Address, false);
                        }
                        else
                        {
                            panel.SetValueEnable(item.Address, true);
                            panel.UpdateValue(item.Address, string.Format("{0:F1}", value * item.Multiply));

                        }
                        break;
                    case 221:
                        pos = CalAddress.mGetConverterAddressPos(323);
                        if (packet[pos + 1] == 0x0000)
                        {
                            panel.SetValueEnable(item.Address, false);
                        }
                        else
                        {
                            panel.SetValueEnable(item.Address, true);
                            panel.UpdateValue(item.Address, string.Format("{0:F1}", value * item.Multiply));

                        }
                        break;
                    case 222:
                        pos = CalAddress.mGetConverterAddressPos(324);
                        if (packet[pos + 1] == 0x0000)
                        {
                            panel.SetValueEnable(item.Address, false);
                        }
                        else
                        {
                            panel.SetValueEnable(item.Address, true);
                            panel.UpdateValue(item.Address, string.Format("{0:F1}", value * item.Multiply));

                        }
                        break;
                    case 223:
                        pos = CalAddress.mGetConverterAddressPos(325);
                        if (packet[pos + 1] == 0x0000)
                        {
                            panel.SetValueEnable(item.Address, false);
                        }
                        else
                        {
                            panel.SetValueEnable(item.Address, true);
                            panel.UpdateValue(item.Address, string.Format("{0:F1}", value * item.Multiply));

                        }
                        break;
                    // Every other trend address is always updated, with no flag check.
                    default:
                        panel.UpdateValue(item.Address, string.Format("{0:F1}", value * item.Multiply));
                        break;
                }
            }
        }
    }
}
