/*
 * Fills floor-plan panel values from controller packets for one controller type. UpdateFPP runs
 * the shared status, trend, system and output steps. The trend step here does not use the trend
 * list; it shows exactly one of addresses 211 and 212, chosen by the word at address 238.
 */
namespace XProtocol.FPPProcess
{
    using System;
    using FPContainer;
    using Common;
    internal class FPP_NitroPressurePellaRixNS_V100 : BaseFPPProcess
    {
        protected FPP_NitroPressurePellaRixNS_V100() { }

        public static FPP_NitroPressurePellaRixNS_V100 Instance
        {
            get
            {
                if (mInstance == null)
                {
                    mInstance = new FPP_NitroPressurePellaRixNS_V100();
                }
                return mInstance;
            }
        }

        public override void UpdateFPP(FloorPlanPanel panel, Controller controller, byte[] packet)
        {
            // A null argument or an empty packet returns before any panel change.
            if (panel == null) { return; }
            if (controller == null) { return; }
            if (packet == null) { return; }
            if (packet.Length <= 0) { return; }

            ProtocolTSO tso = XProtocolManager.Instance().FindProtocolTSO(controller.ProtocolKey);
            #region Update FPP
            UpdateFPP_Status(panel, controller, packet);
            UpdateFPP_Trend(panel, controller, packet, tso);
            UpdateFPP_System(panel, controller, packet, tso);
            UpdateFPP_Output(panel, controller, packet, tso);
            #endregion
        }

        protected override void UpdateFPP_Trend(FloorPlanPanel panel, Controller controller, Byte[] packet, ProtocolTSO tso)
        {
            Int16 value = Util.CalAddress.mGetConverterAddrToInt16(packet, 238);            //DI 12번, Pa/㎥단위   

            // A zero selector shows 211 scaled by a fixed 0.1 with one decimal, so 253 becomes
            // "25.3". Any nonzero selector shows 212 as a whole number instead. In both branches
            // the chosen value is enabled before it is updated, and the other one is then
            // disabled.
            if (value == 0)
            {
                value = Util.CalAddress.mGetConverterAddrToInt16(packet, 211);
                panel.SetValueEnable(211, true);
                panel.UpdateValue( 211, string.Format("{0:F1}", (value) * 0.1));
                panel.SetValueEnable( 212, false);
            }
            else
            {
                value = Util.CalAddress.mGetConverterAddrToInt16(packet, 212);
                panel.SetValueEnable(212, true);
                panel.UpdateValue(212, string.Format("{0}", (value)));
                panel.SetValueEnable(211, false);
            }
        }

        /// <summary>
        /// Backing field for Instance; null until the first access.
        /// </summary>
        protected static FPP_NitroPressurePellaRixNS_V100 mInstance = null;
    }
}
