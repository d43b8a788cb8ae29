/*
 * Decodes a controller packet onto a floor-plan panel. It looks up the protocol description for
 * controller.ProtocolKey and runs the status, trend, system and output steps in turn on the same
 * bytes. The trend override gates 296 and 297 together on the flag at 216. It gates 298 on the
 * flag at 217, and a flag at 279 then sets both the scale and the unit label of 298.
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
    //  RPCDDC201V24-7 : From API.
    //  Multiple       : From CS.

    internal class FPP_RPCDDC201V247001 : BaseFPPProcess
    {
        #region Singleton
        protected static FPP_RPCDDC201V247001 mInstance = null;

        public static FPP_RPCDDC201V247001 Instance
        {
            get
            {
                // Lazily creates one shared instance.
                if (mInstance == null) mInstance = new FPP_RPCDDC201V247001();
                return mInstance;
            }
        }

        protected FPP_RPCDDC201V247001() { }
        #endregion

        public override void UpdateFPP(FloorPlanPanel panel, Controller controller, byte[] packet)
        {
            // Null inputs or an empty packet return immediately.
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

                // On a little-endian host, packet[lPos] becomes the high byte of the 16-bit word,
                // so 0xFF, 0x9C read as -100.
                value[0] = packet[lPos + 1];
                value[1] = packet[lPos];

                lValue = BitConverter.ToInt16(value, 0);

                switch (item.Address)
                {
                    case 296:       // L/H     Total Hr.     @Trend 21.
                    case 297:       // L/H     Hr Elapsed    @Trend 22.
                        // 296 and 297 share this flag, so they always change enable state
                        // together.
                        lPos = CalAddress.mGetConverterAddressPos(216);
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

                    case 298:       // Pa/mmAq Firmware Std/ Area Diff Pressure @Trend 23.
                        lPos = CalAddress.mGetConverterAddressPos(217);
                        if (packet[lPos + 1] == 0)
                        {
                            panel.SetValueEnable(item.Address, false);
                        }
                        else
                        {
                            panel.SetValueEnable(item.Address, true);

                            // The unit flag is read only once 298 is enabled. Zero shows the word
                            // at 0.01 with two decimals labelled "㎜Aq", so 1234 reads "12.34".
                            // Nonzero shows the raw integer "1234" labelled "Pa". Multiply is not
                            // used for 298 in either case.
                            lPos = CalAddress.mGetConverterAddressPos(279);
                            if (packet[lPos + 1] == 0)
                            {
                                panel.UpdateValue(item.Address, string.Format("{0:F2}", lValue*0.01));      // mmAq
                                panel.SetupValueUnit(298, "㎜Aq");
                            }
                            else
                            {
                                panel.UpdateValue(item.Address, string.Format("{0}", lValue));              // Pa
                                panel.SetupValueUnit(298, "Pa");
                            }
                        }
                        break;

                    default:
                        // Remaining items use Multiply with one decimal and keep their enable
                        // state.
                        panel.UpdateValue(item.Address, string.Format("{0:F1}", lValue * item.Multiply));
                        break;
                }
            }
        }
    }
}
