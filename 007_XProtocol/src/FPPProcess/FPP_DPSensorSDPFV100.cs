namespace XProtocol.FPPProcess
{
    using System;
    using Common;
    using XProtocol.FPContainer;

    /// <summary>
    ///  차압센서(SDPF) 60372-20180705-FPC-V1.0.0.pdf
    /// </summary>
    class FPP_DPSensorSDPFV100 : BaseFPPProcess
    {
        public static FPP_DPSensorSDPFV100 Instance
        {
            get
            {
                if (mInstance == null)
                    mInstance = new FPP_DPSensorSDPFV100();

                return mInstance;
            }
        }

        protected static FPP_DPSensorSDPFV100 mInstance = null;

        protected FPP_DPSensorSDPFV100() { }

        public override void UpdateFPP(FloorPlanPanel panel, Controller controller, byte[] packet)
        {
            if (panel == null) return;
            if (controller == null) return;
            if (packet == null) return;
            if (packet.Length <= 0) return;

            var tso = XProtocolManager.Instance().FindProtocolTSO(controller.ProtocolKey);

            panel.LayoutUpdate();
            UpdateFPP_Status(panel, controller, packet);
            UpdateFPP_Trend(panel, controller, packet, tso);
        }
        protected override void UpdateFPP_Trend(FloorPlanPanel panel, Controller controller, byte[] packet, ProtocolTSO tso)
        {
            var converterBytes = new byte[2];
            short tmpValue;
            int tmpAddressPos = 0;

            foreach (ProtocolTrendItem trend in tso.TrendList)
            {
                tmpAddressPos = Util.CalAddress.mGetConverterAddressPos(trend.Address) ;
                converterBytes[0] = packet[tmpAddressPos + 1];
                converterBytes[1] = packet[tmpAddressPos];
                tmpValue = BitConverter.ToInt16(converterBytes, 0);


                tmpAddressPos = Util.CalAddress.mGetConverterAddressPos(246);

                switch (trend.Address)
                {
                    case 200:
                        var unit = (string) controller.additional_List["Unit"];
                        var multiply = (double) controller.additional_List["Multiply"];

                        panel.UpdateValue(trend.Address, string.Format($"{{0:F{multiply.ToString().Replace(".","").Length-1}}}", tmpValue * multiply),trend.Name);
                        panel.SetupValueUnit(trend.Address, unit);

                        break;
                    default:
                        panel.UpdateValue(trend.Address, string.Format("{0:F1}", tmpValue * trend.Multiply));
                        break;
                }
            }
        }
    }
}
