namespace XProtocol.FPPProcess
{
    using System;
    using FPContainer;
    using Common;
    using XProtocol.Utility;

    /// <summary>
    /// Floor-plan handler for the DPC3HL pressure controller.
    /// Its handler takes the pressure unit and scale from Util_MPC4HLO_20170412, so the trend
    /// values are shown the same way as on the MPC4HLO panel.
    /// </summary>
    internal class FPP_DPC3HL_20160317 : BaseFPPProcess
    {
        #region Member variable
        protected static FPP_DPC3HL_20160317 mInstance = null;
        #endregion

        #region Constructor
        protected FPP_DPC3HL_20160317() { }
        #endregion

        #region properties
        /// <summary>
        /// Creates a single instance on first use. The protected constructor keeps callers on this
        /// property.
        /// </summary>
        public static FPP_DPC3HL_20160317 Instance
        {
            get
            {
                if (mInstance == null)
                {
                    mInstance = new FPP_DPC3HL_20160317();
                }
                return mInstance;
            }
        }
        #endregion

        #region Public method
        /// <summary>
        /// Null or empty input returns without touching the panel. Otherwise status, trend, system
        /// and output are refreshed in that order.
        /// </summary>
        public override void UpdateFPP(FloorPlanPanel panel, Controller controller, byte[] packet)
        {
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
        #endregion

        #region override method
        /// <summary>
        /// tso.TrendList 만큼 Forloop를 수행하면서 Trend.Address의 값을 Update 시킨다.
        /// </summary>
        protected override void UpdateFPP_Trend(FloorPlanPanel panel, Controller controller, Byte[] packet, ProtocolTSO tso)
        {
            Int16 value16Bit = 0;
            // The initial 1.0 is always replaced, because GetPressureUnit must assign its out
            // argument.
            double multiPoint = 1.0;
            // Read once per packet, so every trend item shares the same unit and scale factor.
            string valueUnit = Util_MPC4HLO_20170412.GetPressureUnit(packet, out multiPoint);    // 출력 단위(0.0000 MPa, 0.0000 kgf/㎠, .0000 Bar, 00.0 psi)

            foreach (ProtocolTrendItem item in tso.TrendList)
            {
                // With a factor of 0.0001, raw 12345 becomes 1.2345. The digits shown follow the
                // format string returned for the unit.
                value16Bit = Util.CalAddress.mGetConverterAddrToInt16(packet, item.Address);
                
                // 각 Address의 Multiiply를 이용해서 계산하지 않는것은 valueUnit에 의해 소수점의 표현방식이 변경되서 이다.(valueUnit에 따라 소수점 4자리 or 3자리)
                panel.UpdateValue(item.Address,  string.Format(Util_MPC4HLO_20170412.DoubleStringFormat(0, multiPoint, valueUnit), (value16Bit) * multiPoint));
            }
        }
        #endregion
    }

}
