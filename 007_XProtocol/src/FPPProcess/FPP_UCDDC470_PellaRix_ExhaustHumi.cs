/*
 * Updates a floor-plan panel for a controller with an optional exhaust humidity sensor. UpdateFPP
 * checks its input and runs the status, trend, system and output passes; only the trend pass is
 * overridden here. One read of register 335 decides whether the exhaust humidity value and its
 * alarm value are shown. Every other trend address is written directly, to one decimal after
 * scaling.
 */
using System;
using XProtocol.FPContainer;

using Common;
using Util;

namespace XProtocol.FPPProcess
{
    class FPP_UCDDC470_PellaRix_ExhaustHumi : XProtocol.FPPProcess.BaseFPPProcess
    {
        # region Singleton
        protected FPP_UCDDC470_PellaRix_ExhaustHumi() { }
        protected static FPP_UCDDC470_PellaRix_ExhaustHumi mInstance = null;
        /// <summary>
        /// Lazily built on the first Instance read and reused afterwards.
        /// </summary>
        public static FPP_UCDDC470_PellaRix_ExhaustHumi Instance
        {
            get
            {
                if (mInstance == null) mInstance = new FPP_UCDDC470_PellaRix_ExhaustHumi();
                return mInstance;
            }
        }
        # endregion Singleton

        #region --- Normal ---
        public override void UpdateFPP(FloorPlanPanel panel, Common.Controller controller, byte[] packet)
        {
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

        protected override void UpdateFPP_Trend(FloorPlanPanel panel, Common.Controller controller, byte[] packet, ProtocolTSO tso)
        {
            byte[] bValue = new byte[2];
            short nAddrValue;
            // Read once per packet before the loop. A positive signed value in register 335
            // enables the exhaust values; zero or a negative value disables them.
            bool bExhaustEnable = CalAddress.mGetConverterAddrToInt16(packet, 335) > 0;

            foreach (ProtocolTrendItem item in tso.TrendList)
            {
                nAddrValue = CalAddress.mGetConverterAddrToInt16(packet, item.Address);

                switch (item.Address)
                {
                    // Both exhaust addresses follow the same flag. When it is off they are
                    // disabled and not rewritten.
                    case 226://배출습도센서
                    case 227://배출습도센서 알람
                        if (bExhaustEnable)
                        {
                            panel.UpdateValue(item.Address, String.Format("{0:F1}", nAddrValue * item.Multiply));
                            panel.SetValueEnable(item.Address, true);
                        }
                        else
                        {
                            panel.SetValueEnable(item.Address, false);
                        }
                        break;
                    // Other addresses are written every pass without changing their enable state.
                    default:
                        panel.UpdateValue(item.Address, String.Format("{0:F1}", nAddrValue * item.Multiply));
                        break;

                }
            }
        }

        #endregion --- Normal ---
    }
}
