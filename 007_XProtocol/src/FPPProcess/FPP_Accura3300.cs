/*
 * Refreshes a floor-plan panel for one controller type. UpdateFPP checks its inputs and looks up
 * the protocol's ProtocolTSO by the controller's ProtocolKey. It then refreshes the panel layout
 * and runs the status, trend, system and output steps in that order. The trend override reads from
 * the controller's byte_recent_data buffer at offsets relative to StartTagAddress, not from the
 * packet argument, so the packet only has to be non-null and non-empty here.
 */
namespace XProtocol.FPPProcess
{
    using Common;
    using XProtocol.FPContainer;

    class FPP_Accura3300 : BaseFPPProcess
    {
        /// <summary>
        /// Single shared instance, created on the first get and returned on every later get; the
        /// protected constructor keeps code outside this class and its subclasses from making
        /// another.
        /// </summary>
        public static FPP_Accura3300 Instance
        {
            get
            {
                if (mInstance == null)
                    mInstance = new FPP_Accura3300();

                return mInstance;
            }
        }

        protected static FPP_Accura3300 mInstance = null;

        protected FPP_Accura3300() { }

        public override void UpdateFPP(FloorPlanPanel panel, Controller controller, byte[] packet)
        {
            // Any null argument or an empty packet ends the update before LayoutUpdate, so the
            // panel is left exactly as it was.
            if (panel == null) return;
            if (controller == null) return;
            if (packet == null) return;
            if (packet.Length <= 0) return;

            var tso = XProtocolManager.Instance().FindProtocolTSO(controller.ProtocolKey);

            panel.LayoutUpdate();
            UpdateFPP_Status(panel, controller, packet);
            UpdateFPP_Trend(panel, controller, packet, tso);
            UpdateFPP_System(panel, controller, packet, tso);
            UpdateFPP_Output(panel, controller, packet, tso);
        }
        protected override void UpdateFPP_Trend(FloorPlanPanel panel, Controller controller, byte[] packet, ProtocolTSO tso)
        {
            var converterBytes = new byte[2];
            float tmpValue;
            int tmpValue2 = 0;

            foreach (ProtocolTrendItem trend in tso.TrendList)
            {
                // 칸 Count 는 앞에 bit 칸만큼 밀림 시작위치도 빼줘야함.
                switch (trend.Address)
                {
                    // Only this address is read as a 32-bit integer and shown without decimals.
                    // Every other trend address falls to the default and is read as a float in
                    // ABCD order.
                    case 11073: // 우턴시간
                        tmpValue2 = Util.CalAddress.mGetConverterAddrToInt32(controller.byte_recent_data, controller.StartTagAddress, (int)trend.Address);
                        panel.UpdateValue(trend.Address, string.Format("{0}", tmpValue2 ));
                        break;
                    default:
                        tmpValue = Util.CalAddress.mGetConverterAddrToFloatABCD(controller.byte_recent_data, controller.StartTagAddress, (int)trend.Address);
                        panel.UpdateValue(trend.Address, string.Format("{0}", tmpValue));
                        break;
                }
            }
        }
    }
}
