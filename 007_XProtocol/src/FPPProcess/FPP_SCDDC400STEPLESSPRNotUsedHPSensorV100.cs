/*
 * Refreshes a floor plan panel from a controller packet through the status, trend, system and
 * output steps, with one protocol lookup shared by the last three. The trend override changes only
 * how address 252 is scaled, based on a flag word at 242, and that item is enabled either way.
 * Every other trend item is written with one decimal after scaling by its Multiply.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Common;
using Util;
using XProtocol.FPContainer;

namespace XProtocol.FPPProcess
{
    class FPP_SCDDC400STEPLESSPRNotUsedHPSensorV100 : BaseFPPProcess
    {
        #region Singleton
        protected static FPP_SCDDC400STEPLESSPRNotUsedHPSensorV100 mInstance = null;
        public static FPP_SCDDC400STEPLESSPRNotUsedHPSensorV100 Instance
        {
            get
            {
                if (mInstance == null)
                    mInstance = new FPP_SCDDC400STEPLESSPRNotUsedHPSensorV100();
                return mInstance;
            }
        }
        protected FPP_SCDDC400STEPLESSPRNotUsedHPSensorV100() { }
        #endregion

        public override void UpdateFPP(FloorPlanPanel panel, Controller controller, byte[] packet)
        {
            // Null or empty input leaves the panel untouched.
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
            byte[] buffer = new byte[2];
            short addressValue;
            int offset = 0;

            foreach (ProtocolTrendItem trend in tso.TrendList)
            {
                // Reads the item's signed word, stored high byte first, before offset is reused
                // for the flag's position.
                offset = CalAddress.mGetConverterAddressPos(trend.Address);
                buffer[0] = packet[offset + 1];
                buffer[1] = packet[offset + 0];
                addressValue = BitConverter.ToInt16(buffer, 0);

                switch (trend.Address)
                {
                    case 252:
                        offset = CalAddress.mGetConverterAddressPos(242);
                        // A zero low byte in the flag selects a fixed 0.01 scale and two decimals
                        // instead of the item's Multiply. So a raw 1234 shows as 12.34, while with
                        // a nonzero flag and a Multiply of 0.1 it would show as 123.4.
                        if (packet[offset + 1] == 0)
                        {
                            panel.SetValueEnable(trend.Address, true);
                            panel.UpdateValue(trend.Address, string.Format("{0:F2}", addressValue * 0.01));
                        }
                        else
                        {
                            panel.SetValueEnable(trend.Address, true);
                            panel.UpdateValue(trend.Address, string.Format("{0:F1}", addressValue * trend.Multiply));
                        }
                        break;
					default:
						panel.UpdateValue(trend.Address, string.Format("{0:F1}", addressValue * trend.Multiply));
						break;
                }
            }
        }
    }
}
