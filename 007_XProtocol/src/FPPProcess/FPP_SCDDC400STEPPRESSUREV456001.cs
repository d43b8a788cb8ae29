/*
 * Refreshes a floor plan panel from a controller packet through the status step, followed by the
 * trend, system and output steps, which share one protocol lookup. Its trend override treats three
 * addresses specially, each keyed to a flag word elsewhere in the packet. Address 262 switches
 * scale with 245, 263 switches its Name and Unit with 204, and 267 is disabled while 211 is zero.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using Common;
using Util;
using XProtocol.FPContainer;

namespace XProtocol.FPPProcess
{
	class FPP_SCDDC400STEPPRESSUREV456001 : BaseFPPProcess
	{
		#region Singleton
		protected static FPP_SCDDC400STEPPRESSUREV456001 mInstance = null;
		public static FPP_SCDDC400STEPPRESSUREV456001 Instance
		{
			get
			{
				if (mInstance == null)
					mInstance = new FPP_SCDDC400STEPPRESSUREV456001();
				return mInstance;
			}
		}
		protected FPP_SCDDC400STEPPRESSUREV456001() { }
		#endregion

		public override void UpdateFPP(FloorPlanPanel panel, Controller controller, byte[] packet)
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
		protected override void UpdateFPP_Trend(FloorPlanPanel panel, Controller controller, byte[] packet, ProtocolTSO tso)
		{
			byte[] buffer = new byte[2];
			short addressValue;
			int offset = 0;
			string imgName = string.Empty;

			foreach (ProtocolTrendItem trend in tso.TrendList)
			{
				// The item's own word is read first, because the gated cases reuse offset.
				offset = CalAddress.mGetConverterAddressPos(trend.Address);
				buffer[0] = packet[offset + 1];
				buffer[1] = packet[offset + 0];
				addressValue = BitConverter.ToInt16(buffer, 0);

				switch (trend.Address)
				{
					case 262:
						offset = CalAddress.mGetConverterAddressPos(245);
						// A zero low byte selects a fixed 0.01 scale and two decimals, so raw 1500
						// shows as 15.00.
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
					case 263:
						offset = CalAddress.mGetConverterAddressPos(204);
						if (packet[offset + 1] == 0)
						{
							// Changes the trend item object in place, and the value is still
							// scaled by Multiply whichever branch runs.
							trend.Name = "HP";
							trend.Unit = "Bar";
						}
						else
						{
							trend.Name = Res2Str("control_temper");
							trend.Unit = "℃";
						}
						panel.UpdateValue(trend.Address, string.Format("{0:F1}", addressValue * trend.Multiply));
						break;
					case 267:
						offset = CalAddress.mGetConverterAddressPos(211);
						if (packet[offset + 1] == 0)
						{
							// Disabled items are not written, so their previous text stays.
							panel.SetValueEnable(trend.Address, false);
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
