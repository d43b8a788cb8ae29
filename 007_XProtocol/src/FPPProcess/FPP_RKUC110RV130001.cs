/*
 * Writes a controller packet's values onto a floor-plan panel. It looks up the protocol
 * description for the controller and runs the status, trend, system and output steps in order. The
 * trend override gates two addresses: 254 is shown only when the flag word at 261 is nonzero, and
 * 255 only when the one at 262 is. Each is disabled otherwise, and every other trend item is shown
 * scaled by its Multiply.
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
    //  HumidifierRH_DDC101VV130001 : From API.
    //  Multiple                    : From CS.

    internal class FPP_RKUC110RV130001 : BaseFPPProcess
    {
        #region Singleton
        protected static FPP_RKUC110RV130001 mInstance = null;

        public static FPP_RKUC110RV130001 Instance
        {
            get
            {
                // Creates the shared instance the first time it is asked for.
                if (mInstance == null) mInstance = new FPP_RKUC110RV130001();
                return mInstance;
            }
        }

        protected FPP_RKUC110RV130001() { }
        #endregion

        public override void UpdateFPP(FloorPlanPanel panel, Controller controller, byte[] packet)
        {
            // Missing arguments or an empty packet leave the panel untouched.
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
            foreach (ProtocolTrendItem item in tso.TrendList)
            {
                lPos = CalAddress.mGetConverterAddressPos(item.Address);

                // The bytes are placed low byte first for a little-endian BitConverter, so the
                // packet is read high byte first: 0x00, 0xFA gives 250, shown as "25.0" at
                // Multiply 0.1.
                value[0] = packet[lPos + 1];
                value[1] = packet[lPos];

                lValue = BitConverter.ToInt16(value, 0);

                switch (item.Address)
                {
                    case 254:       //  RH
                        lPos = CalAddress.mGetConverterAddressPos(261);
                        // A zero second byte disables the value and skips UpdateValue, so no new
                        // text is written. A nonzero byte enables it and shows the word times
                        // Multiply with one decimal.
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
                    case 255:       //  Temp
                        lPos = CalAddress.mGetConverterAddressPos(262);
                        // The second byte at address 262 gates 255, independently of the flag that
                        // gates 254.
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

                    default:
                        // No enable call here, so these items keep whatever enable state they
                        // already have.
                        panel.UpdateValue(item.Address, string.Format("{0:F1}", lValue * item.Multiply));
                        break;
                }
            }
        }
    }
}
