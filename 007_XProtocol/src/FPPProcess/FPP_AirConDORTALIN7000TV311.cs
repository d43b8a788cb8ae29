/*
 * Decodes packets like BaseFPPProcess but without the panel.LayoutUpdate() call. It replaces the
 * output step so that output 14 is also relabelled on each packet. That label depends on the
 * humidifier setting held in controller.recent_data, not on the packet being decoded.
 */
using Common;
using System;
using System.Linq;
using Util;
using XLanguage;
using XProtocol.FPContainer;

namespace XProtocol.FPPProcess
{
    class FPP_AirConDORTALIN7000TV311 : BaseFPPProcess
    {
        #region SINGTON
        /// <summary>
        /// Separate from the base and sibling singletons; created lazily without a lock.
        /// </summary>
        protected static FPP_AirConDORTALIN7000TV311 mInstance = null;
        
        public new static FPP_AirConDORTALIN7000TV311 Instance
        {
            get
            {
                if (mInstance == null)
                    mInstance = new FPP_AirConDORTALIN7000TV311();

                return mInstance;
            }
        }

        protected FPP_AirConDORTALIN7000TV311(): base()
        {
        }
        #endregion //SINGLETON

        /// <summary>
        /// Indexes into controller.recent_data. F1.OUT8 is the humidifier type setting (register
        /// 215), the value the sibling FPP_AirCon_DORTALIN_V307 relabels output 14 by.
        /// </summary>
        private static class StatusDefines
        {
            public enum F1 { OUT8 = 15 }
        }

        #region UPDATE_FPP_METHODS
        public override void UpdateFPP(FloorPlanPanel panel, Controller controller, byte[] packet)
        {
            if (panel == null || controller == null || packet == null || packet.Length <= 0)
                return;

            ProtocolTSO tso = XProtocolManager.Instance().FindProtocolTSO(controller.ProtocolKey);
            UpdateFPP_Status(panel, controller, packet);
            UpdateFPP_Trend(panel, controller, packet, tso);
            UpdateFPP_System(panel, controller, packet, tso);
            UpdateFPP_Output(panel, controller, packet, tso);
        }
        #endregion
        #region OVERRIDE_METHODS

        protected override void UpdateFPP_Output(FloorPlanPanel panel, Controller controller, byte[] packet, ProtocolTSO tso)
        {
            int pos = 0;
            bool val = false;
            foreach (ProtocolOutputItem so in tso.OutputList)
            {
                pos = CalAddress.mGetConverterAddressPos(so.Address);
                // Masks up to 0x80 test the low byte at pos + 1; larger masks test the high byte
                // at pos after shifting right 8.
                if (so.Bit <= 0x80)
                    val = (packet[pos + 1] & so.Bit) > 0 ? true : false;
                else
                    val = (packet[pos] & (so.Bit >> 8)) > 0 ? true : false;

                // After its state is set, output 14 is named "pump" when the setting equals 2 and
                // "drain" for any other value. The name is reset on every packet, so a changed
                // setting shows on the next update.
                panel.SetOutputState(so.Index, val);

                // 제습가능 운전일경우 제습/배수로 표시한다.
                if (so.Index == 14)
                    panel.SetOutputName(so.Index, (controller.recent_data[(int)StatusDefines.F1.OUT8] == 2 ? Res2Str("pump") : Res2Str("drain")));
            }
        }
        #endregion
    }
}
