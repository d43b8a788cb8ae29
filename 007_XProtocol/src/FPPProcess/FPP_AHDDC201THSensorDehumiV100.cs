/*
 * Decodes packets like BaseFPPProcess, except that UpdateFPP skips panel.LayoutUpdate() and trend
 * values use their own formatting. Every value is shown with one decimal, and the value at address
 * 252 is shown only when register 225 is nonzero.
 */
using Common;
using System;
using Util;
using XProtocol.FPContainer;

namespace XProtocol.FPPProcess
{
    class FPP_AHDDC201THSensorDehumiV100 : BaseFPPProcess
    {
        #region SINGLETON
        /// <summary>
        /// Hides the base singleton field; this instance is created lazily without a lock.
        /// </summary>
        protected static FPP_AHDDC201THSensorDehumiV100 mInstance = null;

        public new static FPP_AHDDC201THSensorDehumiV100 Instance
        {
            get
            {
                if (mInstance == null)
                    mInstance = new FPP_AHDDC201THSensorDehumiV100();

                return mInstance;
            }
        }

        protected FPP_AHDDC201THSensorDehumiV100() : base()
        {
        }
        #endregion //SINGLETON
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

        protected override void UpdateFPP_Trend(FloorPlanPanel panel, Controller controller, byte[] packet, ProtocolTSO tso)
        {
            byte[] bys = new byte[2];
            Int16 val;
            foreach (ProtocolTrendItem ti in tso.TrendList)
            {
                val = CalAddress.mGetConverterAddrToInt16(packet, ti.Address);
                switch (ti.Address)
                {
                    // Address 252 depends on register 225: when that register is zero, the value
                    // is disabled and not updated, so the panel keeps its previous text.
                    case 252:   // 습도값 대입(습도 센서 옵션이 있나 보자.
                        bool en = CalAddress.mGetConverterAddrToInt16(packet, 225) != 0 ? true : false;
                        panel.SetValueEnable(ti.Address, en);
                        if(en)
                        {
                            panel.UpdateValue(ti.Address, string.Format("{0:F1}", val * ti.Multiply));
                        }
                        break;
                    default:
                        // Always one decimal regardless of the multiplier, e.g. raw 253 with
                        // Multiply 0.1 shows "25.3".
                        panel.UpdateValue(ti.Address, string.Format("{0:F1}", val * ti.Multiply));
                        break;
                }
            }
        }
        #endregion
    }
}
